/*
 * Fronts the customer business layer with a wide condition search, favourite and shared-customer
 * lists, share details, a delete check and removal of favourite and share links. Every method
 * forwards its arguments in order to the CustomerBC created for ProxyBase and returns its result
 * untouched.
 */
using AgileBasic;
using Entity;
using Bussiness;
using System.Data;

namespace Proxy
{
    public class CustomerProxy : AgileBasic.ProxyBase<CustomerBC>
    {
        public CustomerProxy()
            : base(new CustomerBC())
        {
        
        }
		public DataTable GetCustomerByCondition(int intIdea,string strReputation,string strBelongTo,string strLoyalty,string strEnterpriseNature,string strProvince,string strCity,string strRegion,string strSource,string strRegisteredCapital,string strParentType,string strChildType,string strParentIndustry,string strChildIndustry,string strBegin,string strEnd,string strColName,string strColContent, string strSales, string strDays, object objActionTime, string strIsAll, string strType)
		{
			// All twenty-three arguments keep their order; objActionTime is the only one typed
			// object, so the business layer alone decides what value it accepts.
			return this.Bussiness.GetCustomerByCondition(intIdea,strReputation, strBelongTo, strLoyalty,strEnterpriseNature,strProvince,strCity,strRegion,strSource,strRegisteredCapital, strParentType, strChildType, strParentIndustry, strChildIndustry, strBegin, strEnd, strColName, strColContent, strSales, strDays, objActionTime, strIsAll,strType);
		}
		public DataTable GetFavouriteByCondition(string strUserId)
		{
			return this.Bussiness.GetFavouriteByCondition(strUserId);
		}
        public DataTable GetShareByCondition(string strShareUserId)
        {
            return this.Bussiness.GetShareByCondition(strShareUserId);
        }
		public bool CanDeleteCustomerByCustomerId(string strCustomerId)
		{
			return this.Bussiness.CanDeleteCustomerByCustomerId(strCustomerId);
		}
        public DataTable GetShareEntityTable(int Id)
        {
            return this.Bussiness.GetShareEntityTable(Id);
        }

		public int DelCustomerFavoriteAndShare(int intIdea, string strCustomer)
		{
			// The int result comes back from CustomerBC as is.
			return this.Bussiness.DelCustomerFavoriteAndShare(intIdea, strCustomer);
		}
    }

}
