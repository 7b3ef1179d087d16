/*
 * Business-layer class for action-plan queries. It hands a new ActionPlanDA to the BussinessBase
 * constructor and passes its single filter query straight through, adding no checks or conversions
 * of its own.
 */
using Entity;
using System.Data;
using AgileBasic;

namespace Bussiness
{
    public class ActionPlanBC : BussinessBase<DataAccess.ActionPlanDA>
    {
        public ActionPlanBC()
            : base(new DataAccess.ActionPlanDA())
        { }
         /// <summary>
        /// 获取行动计划数据
        /// </summary>
        /// <param name="strUser">用户</param>
        /// <param name="strCustomerName">客户名称</param>
        /// <param name="strActionName">行动类型</param>
        /// <param name="strBeginDate">开始日期</param>
        /// <param name="stEndDate">结束日期</param>
        /// <param name="strActionType">行动计划子类型</param>
        /// <param name="strActionWay">行动方式</param>
        /// <returns>表格</returns>
        public DataTable GetActionPlanByCondition(string strUser, string strCustomerName, string strActionName, string strBeginDate,
                                                   string stEndDate, string strActionType, string strActionWay)
        {
            // All seven filters, including both dates, are passed through unchanged as strings, so
            // any parsing or handling of empty values happens in the data-access method.
            return DataAccess.GetActionPlanByCondition(strUser, strCustomerName, strActionName, strBeginDate,
                                                   stEndDate, strActionType, strActionWay);
        }
    }
}
