/*
 * Binds BussinessBase to a new FlowHistoryDA and adds no members of its own.
 */
using AgileBasic;
using Entity;

namespace Bussiness
{
    public class FlowHistoryBC : BussinessBase<DataAccess.FlowHistoryDA>
    {
        public FlowHistoryBC()
            : base(new DataAccess.FlowHistoryDA())
        { }
    }
}
