/*
 * Customer queries and delete helpers layered over CustomerDA. BussinessBase receives a new
 * CustomerDA, and every method here is a single call through DataAccess with its arguments
 * unchanged. The condition search handles quick and advanced search and the customer, favourite
 * and share lists, chosen by strIsAll and strType. Separate methods return favourites, shares and
 * share entries, check whether a customer can be deleted, and remove a customer's favourite and
 * share rows. Nothing is validated or converted at this level, so rules for empty or bad input
 * live in the data layer.
 */
using AgileBasic;
using Entity;
using System.Data;
namespace Bussiness
{
    public class CustomerBC : BussinessBase<DataAccess.CustomerDA>
    {
        public CustomerBC()
            : base(new DataAccess.CustomerDA())
        { }

        /// <summary>
        /// 条件查询客户
        /// </summary>
        /// <param name="strReputation">客户信誉度</param>
        /// <param name="strBelongTo">所属类别</param>
        /// <param name="strLoyalty">客户忠诚度</param>
        /// <param name="strEnterpriseNature">企业性质</param>
        /// <param name="strProvince">省份</param>
        /// <param name="strCity">城市</param>
        /// <param name="strRegion">区县</param>
        /// <param name="strSource">客户来源</param>
        /// <param name="strRegisteredCapital">注册资本</param>
        /// <param name="strParentType">客户类别(父类别)</param>
        /// <param name="strChildType">客户类别(子类别)</param>
        /// <param name="strParentIndustry">行业类别(父类别)</param>
        /// <param name="strChildIndustry">行业类别(子类别)</param>
        /// <param name="strBegin">开始时间</param>
        /// <param name="strEnd">结束时间</param>
        /// <param name="strColName">查询的列名</param>
        /// <param name="strColContent">查询的列内容</param>
        /// <param name="strSales">销售员</param>
        /// <param name="strDays">合作天数</param>
        /// <param name="objActionTime">行动的时间</param>
        /// <param name="strIsAll">快速查询或者高级查询(0为快速查询... 1为高级查询)</param>
        /// <param name="strType">"customer":客户查询；"favourite":收藏，"share":共享</param>
        /// <returns>客户信息集</returns>
        public DataTable GetCustomerByCondition(int intIdea, string strReputation, string strBelongTo, string strLoyalty,
                                               string strEnterpriseNature, string strProvince, string strCity,
                                               string strRegion, string strSource, string strRegisteredCapital,
                                               string strParentType, string strChildType, string strParentIndustry,
                                               string strChildIndustry,
                                               string strBegin, string strEnd, string strColName, string strColContent,
                                               string strSales, string strDays, object objActionTime, string strIsAll,
                                               string strType)
        {
            // The twenty-three arguments are passed in declared order. All but intIdea and
            // objActionTime are strings, so a swapped pair compiles silently. objActionTime is
            // typed as object, which leaves its expected runtime type to the data layer.
            return DataAccess.GetCustomerByCondition(intIdea, strReputation, strBelongTo, strLoyalty,
                                               strEnterpriseNature, strProvince, strCity,
                                               strRegion, strSource, strRegisteredCapital,
                                               strParentType, strChildType, strParentIndustry,
                                               strChildIndustry,
                                               strBegin,
                                               strEnd, strColName, strColContent, strSales, strDays, objActionTime, strIsAll, strType);
        }

        /// <summary>
        /// 查询收藏客户
        /// </summary>
        /// <param name="strUserId">客户编号</param>
        /// <returns>表格</returns>
        public DataTable GetFavouriteByCondition(string strUserId)
        {
            // Passes the single id string on untouched and returns the data layer's table without
            // further filtering.
            return DataAccess.GetFavouriteByCondition(strUserId);
        }

        /// <summary>
        /// 查询共享客户
        /// </summary>
        /// <param name="strShareUserId">共享的人编号</param>
        /// <returns>表格</returns>
        public DataTable GetShareByCondition(string strShareUserId)
        {
            // Like the favourite lookup, this takes one string id and applies no filter of its
            // own.
            return DataAccess.GetShareByCondition(strShareUserId);
        }

        /// <summary>
        /// 判断此客户下面是否有联系人，合作记录，报价单，销售单
        /// </summary>
        /// <param name="strCustomerId">当前客户编号</param>
        /// <returns>是或否</returns>
        public bool CanDeleteCustomerByCustomerId(string strCustomerId)
        {
            // No method in this class calls this check before deleting, so the guard applies only
            // if the caller runs it first and acts on the result.
            return DataAccess.CanDeleteCustomerByCustomerId(strCustomerId);
        }
  
        /// <summary>
        /// 获取共享人信息表格
        /// </summary>
        /// <param name="Id"></param>
        /// <returns>表格</returns>
        public DataTable GetShareEntityTable(int Id)
        {
            // Takes an int id, while the share lookup above takes a string, so the two share
            // queries are not interchangeable.
            return DataAccess.GetShareEntityTable(Id);
        }

        /// <summary>
        /// 删除这客户在收藏，共享，详细信息中口
        /// </summary>
        /// <param name="strCustomer">客户</param>
        /// <returns>执行影响行数</returns>
        public int DelCustomerFavoriteAndShare(int intIdea, string strCustomer)
        {
            // Returns the data layer's affected-row count unchanged; intIdea is passed alongside
            // the customer string in that order.
            return DataAccess.DelCustomerFavoriteAndShare(intIdea, strCustomer);
        }

       
    }
}
