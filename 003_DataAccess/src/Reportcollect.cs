/*
 * Calls the ReportCollect procedure with only @idea set and returns its table.
 * WeeklyReportDetailDA calls the same procedure with four more parameters.
 */
using AgileBasic;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
    public class Reportcollect : DataAccessBase
    {
        public DataTable Reortcollect(int idea)
        {
            SqlParameter[] p ={
                                 new SqlParameter("@idea",idea)
                             };

            return GetTable(CommandType.StoredProcedure, "ReportCollect", p);
        }

    }
}
