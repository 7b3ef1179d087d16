/*
 * Searches action records with the stored procedure P_ActionRecord_Select, sending nine string
 * filters, a customer ID among them, through DataAccessBase.GetTable and returning the resulting
 * DataTable.
 */
using System.Data;
using AgileBasic;
using System.Data.SqlClient;

namespace DataAccess
{
    public class ActionRecordDA:DataAccessBase
    {
        public DataTable GetActionRecordByCondition(string strUser, string strCustomerName, string strActionName, string strBeginDate,
            string stEndDate, string strActionType, string strActionWay, string strActionResult, string strCstId)
        {
            // Names must match the procedure's own; the order in this array does not matter,
            // because SqlClient binds stored-procedure parameters by name.
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@User",strUser),
                new SqlParameter("@CustomerName",strCustomerName),
                new SqlParameter("@ActionName",strActionName),
                new SqlParameter("@BeginDate",strBeginDate),
                new SqlParameter("@EndDate",stEndDate),
                new SqlParameter("@ActionType",strActionType),
                new SqlParameter("@ActionWay",strActionWay),
                new SqlParameter("@ActionResult",strActionResult),
                new SqlParameter("@CstId",strCstId)
            };
            return base.GetTable(CommandType.StoredProcedure, "P_ActionRecord_Select", parameters);
        }
    }
}
