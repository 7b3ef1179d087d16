/*
 * Lists flows filtered by name, active flag and report type, all given as strings, by forwarding
 * them to FlowBC.
 */
using Bussiness;
using System.Data;


namespace Proxy
{
    public class FlowProxy : AgileBasic.ProxyBase<FlowBC>
    {
        public FlowProxy()
            : base(new FlowBC())
        {
        }
        public DataTable Get( string flowName, string isActived, string forRptType)
        {
            return Bussiness.Get(flowName, isActived, forRptType);
        }
    }
}
