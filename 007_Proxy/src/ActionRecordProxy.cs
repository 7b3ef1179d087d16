/*
 * Passes action-record searches straight to the ActionRecordBC given to ProxyBase and returns its
 * DataTable unchanged; its nine string filters add action result and customer id to the
 * action-plan filters.
 */
using Bussiness;
using System.Data;

namespace Proxy
{
    public class ActionRecordProxy : AgileBasic.ProxyBase<ActionRecordBC>
    {
        public ActionRecordProxy()
            : base(new ActionRecordBC())
        { 
        }
		public DataTable GetActionRecordByCondition(string strUser,string strCustomerName,string strActionName,string strBeginDate,string stEndDate,string strActionType,string strActionWay,string strActionResult,string strCstId)
		{
			return this.Bussiness.GetActionRecordByCondition(strUser,strCustomerName,strActionName,strBeginDate,stEndDate,strActionType,strActionWay,strActionResult,strCstId);
		}
    }

}
