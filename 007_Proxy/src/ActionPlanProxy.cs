/*
 * Exposes action-plan search by passing the user, customer, action name, date range, type and way
 * filters unchanged to the ActionPlanBC handed to ProxyBase, returning its DataTable as is.
 */
using Bussiness;
using System.Data;

namespace Proxy
{
    public class ActionPlanProxy : AgileBasic.ProxyBase<ActionPlanBC>
    {
        public ActionPlanProxy()
            : base(new ActionPlanBC())
        { 
        }
		public DataTable GetActionPlanByCondition(string strUser, string strCustomerName, string strActionName, string strBeginDate, string stEndDate, string strActionType, string strActionWay)
		{
			return this.Bussiness.GetActionPlanByCondition(strUser, strCustomerName, strActionName, strBeginDate, stEndDate, strActionType, strActionWay);
		}
    }

}
