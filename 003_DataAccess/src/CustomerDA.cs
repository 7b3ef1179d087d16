/*
 * Wraps six customer-related stored procedures: a broad customer search, lookups of shared and
 * favourite customers, a deletability check, a share entity lookup and a per-user removal of
 * favourites and shares. Each method packs its arguments into SqlParameter objects and passes them
 * through the inherited GetTable, ExecuteDataSet or ExceuteNonQuery. The class keeps no state of
 * its own, so the methods can be called in any order.
 */
using System;
using AgileBasic;
using Entity;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
    public class CustomerDA:DataAccessBase
    {
        /// <summary>
        /// 查询客户列表
        /// </summary>
        /// <param name="strReputation"></param>
        /// <param name="strBelongTo"></param>
        /// <param name="strEnterpriseNature"></param>
        /// <param name="strRegisteredCapital"></param>
        /// <returns></returns>
        public DataTable GetCustomerByCondition(int intIdea, string strReputation, string strBelongTo, string strLoyalty, string strEnterpriseNature, string strProvince, string strCity, string strRegion, string strSource, string strRegisteredCapital, string strParentType, string strChildType,string strParentIndustry, string strChildIndustry, string strBegin,string strEnd, string strColName, string strColContent, string strSales, string strDays, object objActionTime, string strIsAll,string strType)
        {
            // All twenty-three values go to P_Customer_Select as given. The strings are not
            // trimmed or turned into DBNull.Value, and objActionTime is passed as an object, so
            // the caller decides its runtime type.
            SqlParameter[] p ={
                                 new SqlParameter("@idea",intIdea), 
                                 new SqlParameter("@Reputation",strReputation), 
                                 new SqlParameter("@BelongTo",strBelongTo),
                                 new SqlParameter("@Loyalty",strLoyalty),
                                 new SqlParameter("@EnterpriseNature",strEnterpriseNature),       
                                 new SqlParameter("@Province",strProvince),       
                                 new SqlParameter("@City",strCity),       
                                 new SqlParameter("@Region",strRegion),       
                                 new SqlParameter("@Source",strSource),       
                                 new SqlParameter("@RegisteredCapital",strRegisteredCapital),                                 
                                 new SqlParameter("@ParentType",strParentType),       
                                 new SqlParameter("@ChidType",strChildType),
                                 new SqlParameter("@ParentIndustry", strParentIndustry),       
                                 new SqlParameter("@ChildIndustry",strChildIndustry),
                                 new SqlParameter("@BeginDate",strBegin),
                                 new SqlParameter("@EndDate",strEnd),
                                 new SqlParameter("@ColName",strColName),
                                 new SqlParameter("@ColContent",strColContent),
                                 new SqlParameter("@SalesMan",strSales),
                                 new SqlParameter("@Days",strDays),
                                 new SqlParameter("@ActionTime",objActionTime),
                                 new SqlParameter("@IsAll",strIsAll),
                                 new SqlParameter("@Type",strType)
                             };

            return GetTable(CommandType.StoredProcedure, "P_Customer_Select", p);
        }

        /// <summary>
        /// 查询共享客户列表
        /// </summary>
        /// <param name="strShareUserId"></param>
        /// <returns></returns>
        public DataTable GetShareByCondition(string strShareUserId)
        {
            // Only the sharing user's id is sent, and the result is whatever table P_Share_Select
            // returns for it.
            SqlParameter[] p ={
                                 new SqlParameter("@ShareUserId",strShareUserId)                                 
                             };

            return GetTable(CommandType.StoredProcedure, "P_Share_Select", p);
        }

        /// <summary>
        /// 查询收藏列表
        /// </summary>
        /// <param name="strUserId"></param>
        /// <returns></returns>
        public DataTable GetFavouriteByCondition(string strUserId)
        {
            // The user id travels as a string and is not parsed or validated before the call.
            SqlParameter[] p ={
                                 new SqlParameter("@UserId",strUserId)                                 
                             };

            return GetTable(CommandType.StoredProcedure, "P_Favourite_Select", p);
        }

        /// <summary>
        /// 查询客户是否可以删除
        /// </summary>
        /// <param name="strCustomerId"></param>
        /// <returns></returns>
        public bool CanDeleteCustomerByCustomerId(string strCustomerId)
        {

            bool can = false;

            SqlParameter[] p ={
                     new SqlParameter("@customerId",strCustomerId)
                 };

            DataTable dt = GetTable(CommandType.StoredProcedure, "P_CanDeleteCustomer", p);

            // Only a first cell whose text is exactly "0" yields true. Any other value, including
            // DBNull, whose ToString is empty, means the customer cannot be deleted. If the table
            // has no rows, Rows[0] throws IndexOutOfRangeException.
            if (dt.Rows[0][0].ToString() == "0")
            {
                can = true;
            }
            else
            {
                can = false;
            }

            return can;
        }


        /// <summary>
        /// 查询共享实体表
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public DataTable GetShareEntityTable(int Id)
        {
            // Unlike the other readers in this class, this takes Tables[0] with no count check. A
            // procedure that returns no result set makes this line throw IndexOutOfRangeException.
            return this.ExecuteDataSet("P_Share_getEntityTable", new SqlParameter[] { new SqlParameter("@sId", Id) }).Tables[0];
        }

        /// <summary>
        /// 将收藏与共享客户删除
        /// </summary>
        /// <param name="intIdea"></param>
        /// <param name="strCustomer"></param>
        /// <returns></returns>
        public int DelCustomerFavoriteAndShare(int intIdea,string strCustomer)
        {
            // intIdea and the customer id go to P_Customer_DelByUser, and the integer from
            // ExceuteNonQuery is returned to the caller unchanged.
            SqlParameter[] p ={
                     new SqlParameter("@idea",intIdea),
                     new SqlParameter("@Customer",strCustomer)                     
                 };

            return ExceuteNonQuery(CommandType.StoredProcedure, "P_Customer_DelByUser", p);
        }

    }
}
