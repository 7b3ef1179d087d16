/*
 * Reads work-report flow rows through WorkReportFlowBC, either by int id or through the
 * parameterless Get.
 */
using Bussiness;
using System.Data;
namespace Proxy
{
    public class WorkReportFlowProxy : AgileBasic.ProxyBase<WorkReportFlowBC>
    {
        public WorkReportFlowProxy()
            : base(new WorkReportFlowBC())
        {
        }
        public DataTable Get(int id)
        {
            return Bussiness.Get(id);
        }
        public DataTable Get()
        {
            return Bussiness.Get();
        }
    }
}
