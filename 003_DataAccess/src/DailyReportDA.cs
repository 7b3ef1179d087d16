/*
 * Fetches daily-report data through DataAccessBase.ExecuteDataSet, one overload filtering by idea,
 * supervisor ID and date against DailyReportCollect, the other by idea alone against
 * P_DailyReport_Search.
 */
using System.Data;
using AgileBasic;
using System.Data.SqlClient;
using Entity;

namespace DataAccess
{
    /// <summary>
    /// 日报
    /// </summary>
    public class DailyReportDA:DataAccessBase
    {
        public DataTable Get(int idea, string supervisorId,string date)
        {

            SqlParameter[] s = new SqlParameter[] 
                { 
                    new SqlParameter("@idea",idea), 
                    new SqlParameter("@SupervisorId",supervisorId), 
                    new SqlParameter("@Date",date)
                };

            DataSet ds = ExecuteDataSet("DailyReportCollect", s);

            // Only the first result set is handed back; when the procedure yields none, an empty
            // DataTable is returned so callers get a table instead of an index error.
            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }
        public DataTable Get(int idea)
        {

            SqlParameter[] s = new SqlParameter[]
            { 
                new SqlParameter("@idea",idea)
              
            };

            DataSet ds = ExecuteDataSet("P_DailyReport_Search", s);

            // Same first-table-or-empty rule as the overload above.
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
