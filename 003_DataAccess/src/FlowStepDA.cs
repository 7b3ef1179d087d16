/*
 * Reads flow steps from P_FlowStep_Search, either by flow ID or by parent step. Both overloads
 * send the same two parameters and differ only in which one carries a value while the other is
 * given null. Only the first result set is returned, or an empty DataTable when there is none.
 */
using System.Data;
using Entity;
using AgileBasic;
using System.Data.SqlClient;

namespace DataAccess
{
    public class FlowStepDA : DataAccessBase
    {
        /// <summary>
        /// 流程流转步骤
        /// </summary>
        /// <param name="flowId">流程ID</param>
        /// <returns></returns>
        public DataTable Get(int flowId)
        {
            // A bare null reaches the object-valued SqlParameter constructor, since null cannot
            // convert to the SqlDbType enum, so Value is left null rather than DBNull.Value.
            SqlParameter[] s = new SqlParameter[] 
                    { 
                      new SqlParameter("@FlowId",flowId),
                      new SqlParameter("@parentStep",null)
                    };

            DataSet ds = ExecuteDataSet("P_FlowStep_Search", s);

            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }

        public DataTable Get(string parentStep)
        {
            SqlParameter[] s = new SqlParameter[] 
                    { 
                      new SqlParameter("@FlowId",null),
                      new SqlParameter("@parentStep",parentStep)
                    };

            DataSet ds = ExecuteDataSet("P_FlowStep_Search", s);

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
