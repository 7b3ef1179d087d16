/*
 * Runs the care-plan search procedure P_CarePlan_Search with the caller's user id and seven filter
 * strings, and returns the first result set as a DataTable. Filter strings are passed exactly as
 * given, so empty strings or nulls reach the procedure unchanged.
 */
using AgileBasic;
using System.Data;
using Entity;
using System.Data.SqlClient;

namespace DataAccess
{
    public class CarePlanDA : DataAccessBase
    {
        public DataTable Get(int userId,string CustomerId,string Linkman,string Linkway,string Topic,string PlanStart,string PlanEnd,string ChargePerson)
        {
            SqlParameter[] spr = new SqlParameter[]{
                new SqlParameter("@user",userId),
                new SqlParameter("@CustomerId",CustomerId),
                new SqlParameter("@Linkman",Linkman),
                new SqlParameter("@Linkway",Linkway),
                new SqlParameter("@Topic",Topic),
                new SqlParameter("@PlanStart",PlanStart),
                new SqlParameter("@PlanEnd",PlanEnd),
                new SqlParameter("@ChargePerson",ChargePerson)
            };

            DataSet ds = ExecuteDataSet("P_CarePlan_Search", spr);

            // When the procedure returns no result set, a new empty DataTable is returned instead,
            // so callers can bind or loop over the result without a null check.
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
