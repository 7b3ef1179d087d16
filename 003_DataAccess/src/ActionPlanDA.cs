/*
 * Looks up action plans by running the stored procedure P_ActionPlan_Select through
 * DataAccessBase.GetTable, passing seven filter values as named parameters and returning its rows
 * as one DataTable.
 */
using System.Data;
using AgileBasic;
using System.Data.SqlClient;

namespace DataAccess
{
    public class ActionPlanDA:DataAccessBase
    {
        public DataTable GetActionPlanByCondition(string strUser, string strCustomerName, string strActionName, string strBeginDate,
          string stEndDate, string strActionType, string strActionWay)
        {
            // Every filter, the dates included, goes in as a string, so each parameter is typed
            // NVarChar from its value and any date conversion happens on the server.
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@User",strUser),
                new SqlParameter("@CustomerName",strCustomerName),
                new SqlParameter("@ActionName",strActionName),
                new SqlParameter("@BeginDate",strBeginDate),
                new SqlParameter("@EndDate",stEndDate),
                new SqlParameter("@ActionType",strActionType),
                new SqlParameter("@ActionWay",strActionWay)
            };
            return base.GetTable(CommandType.StoredProcedure, "P_ActionPlan_Select", parameters);
        }  
    }
}
