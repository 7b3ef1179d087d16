/*
 * Reads work-report flows from P_WorkReportFlow_Search, either with @Id null or with a given int
 * ID, returning the first result set or an empty DataTable.
 */
using System.Data;
using Entity;
using AgileBasic;
using System.Data.SqlClient;

namespace DataAccess
{
    public class WorkReportFlowDA : DataAccessBase
    {
        public DataTable Get()
        {
            // A bare null selects the object-valued constructor and leaves Value null rather than
            // DBNull.Value.
            SqlParameter[] s = new SqlParameter[] 
                    { 
                       new SqlParameter("@Id",null)

                    };

            DataSet ds = ExecuteDataSet("P_WorkReportFlow_Search", s);

            // An empty DataTable is returned when no result set comes back, so callers can read
            // Rows without a null check.
            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }
        public DataTable Get(int id)
        {
            SqlParameter[] s = new SqlParameter[] 
                {
                new SqlParameter("@Id",id)

                };

            DataSet ds = ExecuteDataSet("P_WorkReportFlow_Search", s);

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
