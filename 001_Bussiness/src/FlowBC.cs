/*
 * Flow lookups over FlowDA. Get passes the name, active flag and report type, all as strings and
 * in that order, through DataAccess.
 */
using Entity;
using AgileBasic;
using System.Data;

namespace Bussiness
{
    public class FlowBC : BussinessBase<DataAccess.FlowDA>
    {
        public FlowBC()
            : base(new DataAccess.FlowDA())
        { }

        /// <summary>
        /// 根据条件查询流程
        /// </summary>
        /// <param name="flowName"></param>
        /// <param name="isActived"></param>
        /// <param name="forRptType">0：销售机会1：客户2：日志：3：周报</param>
        /// <returns></returns>
        public DataTable Get(string flowName, string isActived,string forRptType)
        {
            return DataAccess.Get(flowName, isActived,forRptType);
        }

    }
}
