using Entity;
using System.Data;
using AgileBasic;

namespace Bussiness
{
    /// <summary>
    /// Pass-through to CarePlanDA for care plan queries.
    /// </summary>
    public class CarePlanBC : BussinessBase<DataAccess.CarePlanDA>
    {
        public CarePlanBC()
            : base(new DataAccess.CarePlanDA())
        {}
         /// <summary>
        /// 查询
        /// </summary>
        /// <param name="userId">当前登录用户</param>
        /// <param name="CustomerId">客户Id</param>
        /// <param name="Linkman">客户联系人</param>
        /// <param name="Linkway">联系方式类型</param>
        /// <param name="Topic">任务主题</param>
        /// <param name="PlanStart">计划开始时间</param>
        /// <param name="PlanEnd">计划结束时间</param>
        /// <param name="ChargePerson">客户负责人</param>
        /// <returns></returns>
        public DataTable Get(int userId,string CustomerId, string Linkman, string Linkway, string Topic,string PlanStart,
            string PlanEnd, string ChargePerson)
        {
            // userId is the logged-in user; every other filter, including dates, is passed as a
            // string unchanged.
            return DataAccess.Get(userId, CustomerId, Linkman, Linkway, Topic, PlanStart,PlanEnd, ChargePerson);
        }
    }
}
