/*
 * Searches business chances and answers code and deletion checks for them, forwarding each call to
 * a BussinessChanceBC and returning its table or bool unchanged.
 */
using Bussiness;
using System.Data;

namespace Proxy
{
    public class BussinessChanceProxy : AgileBasic.ProxyBase<BussinessChanceBC>
    {
        public BussinessChanceProxy()
            : base(new BussinessChanceBC())
        {
        }
        public DataTable SelectBussinessChance(int idea,string user,string keywords,string condition,string StartTime,string EndTime,string Customer,string CreateBy,string Code)
        {

            // A new BussinessChanceBC is built on each search instead of using the instance passed
            // to the base constructor, which the other three methods use.
            BussinessChanceBC BussinessChanceBc = new BussinessChanceBC();
            return BussinessChanceBc.SelectBussinessChance(idea,user,keywords,condition,StartTime,EndTime,Customer,CreateBy,Code);
        }
        /// <summary>
        /// Takes the same nine parameters as the search; the business layer alone decides the bool.
        /// </summary>
        public bool CheckCode(int idea, string user, string keywords, string condition, string StartTime, string EndTime, string Customer, string CreateBy, string Code)
        {
            return this.Bussiness.CheckCode(idea, user, keywords, condition, StartTime, EndTime, Customer, CreateBy,Code);

        }
        public bool CanDeleteBussinessChance(string BussinessChance)
        {
            return this.Bussiness.CanDeleteBussinessChance(BussinessChance);
        }
        public bool CanDel(string Id)
        {
            return this.Bussiness.CanDel(Id);
        }
    }
}
