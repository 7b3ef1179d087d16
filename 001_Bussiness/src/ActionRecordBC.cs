/*
 * Business-layer class for action-record queries. It is built on BussinessBase with a new
 * ActionRecordDA and passes its single search straight to that data-access type.
 */
using Entity;
using System.Data;
using AgileBasic;

namespace Bussiness
{
    public class ActionRecordBC : BussinessBase<DataAccess.ActionRecordDA>
    {
        public ActionRecordBC()
            : base(new DataAccess.ActionRecordDA())
        { }

        /// <summary>
        /// 获取行动记录数据
        /// </summary>
        /// <param name="strUser">用户</param>
        /// <param name="strCustomerName">客户名称</param>
        /// <param name="strActionName">行动类型</param>
        /// <param name="strBeginDate">开始日期</param>
        /// <param name="stEndDate">结束日期</param>
        /// <param name="strActionType">行动记录子类型</param>
        /// <param name="strActionWay">行动方式</param>
        /// <param name="strActionResult">行动结果</param>
        /// <param name="strCstId">客户号</param>
        /// <returns></returns>
        public DataTable GetActionRecordByCondition(string strUser, string strCustomerName, string strActionName, string strBeginDate,
                                                   string stEndDate, string strActionType, string strActionWay,
                                                   string strActionResult, string strCstId)
        {
            // The nine string filters are passed in the same order without validation, with
            // strActionResult and strCstId last. Every parameter is a string, so swapping two of
            // them still compiles and only changes what is searched.
            return DataAccess.GetActionRecordByCondition(strUser, strCustomerName, strActionName, strBeginDate,
                                                   stEndDate, strActionType, strActionWay, strActionResult, strCstId);
        }

    }
}
