/*
 * Flow-step lookups over FlowStepDA with two Get overloads. The argument's type alone selects the
 * query: an int looks up by flow id, a string by parent step.
 */
using Entity;
using AgileBasic;
using System.Data;

namespace Bussiness
{
    public class FlowStepBC : BussinessBase<DataAccess.FlowStepDA>
    {
        public FlowStepBC()
            : base(new DataAccess.FlowStepDA())
        { }

        /// <summary>
        /// 根据流程Id查询所有层级为1的所有步骤(流程的根步骤)
        /// </summary>
        /// <param name="flowId">流程Id</param>
        /// <returns></returns>
        public DataTable Get(int flowId)
        {
            return DataAccess.Get(flowId);
        }

        /// <summary>
        /// 根据父亲id查询孩子们
        /// </summary>
        /// <param name="parentStep"></param>
        /// <returns></returns>
        public DataTable Get(string parentStep)
        {
            return DataAccess.Get(parentStep);
        }
    }
}
