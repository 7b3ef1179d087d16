/*
 * Sales-opportunity search, code check and delete checks on top of a BussinessChanceDA given to
 * BussinessBase. Most methods call through the DataAccess member, but the search creates its own
 * data-access object.
 */
using Entity;
using AgileBasic;
using System.Data;

namespace Bussiness
{
    public class BussinessChanceBC : BussinessBase<DataAccess.BussinessChanceDA>
    {
        public BussinessChanceBC()
            : base(new DataAccess.BussinessChanceDA())
        { }

        public DataTable SelectBussinessChance(int idea, string user, string keywords, string condition, string StartTime, string EndTime, string Customer, string CreateBy, string Code)
        {
            // A new BussinessChanceDA is created for each call, so this search does not go through
            // the instance passed to the base constructor.
            DataAccess.BussinessChanceDA BussinessChance = new DataAccess.BussinessChanceDA();
            return BussinessChance.SelectBussinessChance(idea, user, keywords, condition, StartTime, EndTime, Customer, CreateBy, Code);
        }

        public bool CheckCode(int idea, string user, string keywords, string condition, string StartTime, string EndTime, string Customer, string CreateBy, string Code)
        {
            // Takes the same nine arguments as the search and returns only the data layer's yes or
            // no answer.
            return DataAccess.CheckCode(idea, user, keywords, condition, StartTime, EndTime, Customer, CreateBy, Code);
        }

        //查询销售机会是否能删除
        public bool CanDeleteBussinessChance(string BussinessChance)
        {
            return DataAccess.CanDeleteBussinessChance(BussinessChance);
        }

        public bool CanDel(string Id)
        {
            return DataAccess.CanDel(Id);
        }
    }
}
