/*
 * Searches flows through P_Flow_Search by name, active flag and report type, all passed as
 * strings. It returns the first result set, or a new empty DataTable when the procedure yields
 * none, so callers never receive null.
 */
using AgileBasic;
using Entity;
using System.Data;
using System.Data.SqlClient;


namespace DataAccess
{
    public class FlowDA : DataAccessBase
    {
        public DataTable Get(string flowName, string isActived, string forRptType)
        {
            SqlParameter[] p={
                                new SqlParameter("@FlowName",flowName),
                                new SqlParameter("@IsActived",isActived),
                                new SqlParameter("@ForRptType",forRptType)
            };
            DataSet ds = ExecuteDataSet("P_Flow_Search", p);

            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }
    }
}
