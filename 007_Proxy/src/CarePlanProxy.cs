/*
 * Filters care plans by user id and by customer, contact, topic, plan date and person-in-charge
 * strings, forwarding them in order to the CarePlanBC held by ProxyBase.
 */
using Entity;
using Bussiness;
using System.Data;


namespace Proxy
{
    public class CarePlanProxy : AgileBasic.ProxyBase<CarePlanBC>
    {
      
        public CarePlanProxy()
            : base(new CarePlanBC())
        {
        }
        public DataTable Get(int userId, string CustomerId, string Linkman, string Linkway, string Topic, string PlanStart, string PlanEnd, string ChargePerson)
        {
            return this.Bussiness.Get(userId, CustomerId, Linkman, Linkway, Topic, PlanStart, PlanEnd, ChargePerson);
        }

    }

}
