/*
 * Binds a FlowHistoryBC to ProxyBase and adds no members of its own.
 */
using Entity;
using Bussiness;


namespace Proxy
{
    public class FlowHistoryProxy : AgileBasic.ProxyBase<FlowHistoryBC>
    {
        public FlowHistoryProxy()
            : base(new FlowHistoryBC())
        {
        }
    }
}
