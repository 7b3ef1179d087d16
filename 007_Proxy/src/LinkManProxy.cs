/*
 * Searches contacts by user, customer, personal attributes, a birthday range and a keyword
 * name-value pair, and checks whether a contact can be deleted, both via LinkManBC.
 */
using AgileBasic;
using Entity;
using Bussiness;
using System.Data;

namespace Proxy
{
    public class LinkManProxy : AgileBasic.ProxyBase<LinkManBC>
    {
        public LinkManProxy()
            : base(new LinkManBC())
        {
        }

		public DataTable SearchLinkMan(int userId, string customerId, string gender, string status, string isPrimary, string capacity, string relationship, string importance, string power, string birthdayFrom, string birthdayTo, string keywordName, string keywordValue)
		{
			return this.Bussiness.SearchLinkMan(userId, customerId, gender, status, isPrimary, capacity, relationship, importance, power, birthdayFrom, birthdayTo, keywordName,  keywordValue);
		}

		public bool CanDel(string Id)
		{
			// Returns LinkManBC's answer for the id unchanged.
			return this.Bussiness.CanDel(Id);
		}
    }

}
