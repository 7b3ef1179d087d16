/*
 * Searches inquiries by user id plus nine string filters, including customer, status, inquiry and
 * contact ways, type and a time range, through InqueryBC.
 */
using Entity;
using Bussiness;
using System;
using System.Data;

namespace Proxy
{
    public class InqueryProxy : AgileBasic.ProxyBase<InqueryBC>
    {
        public InqueryProxy()
            : base(new InqueryBC())
        {
          
        }
        public DataTable Get(int userId, string CustomerID, string title, string InqueryPerson, string Status, string InqueryWay, string ContactWay, string Type, string InqueryTimeFrom, string InqueryTimeTo)
        {
            return this.Bussiness.Get(userId, CustomerID, title, InqueryPerson, Status, InqueryWay, ContactWay, Type, InqueryTimeFrom, InqueryTimeTo);
        }
    }
}
