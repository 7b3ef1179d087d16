/*
 * Binds BussinessBase to a new ReportSupervisorDA and declares nothing more.
 */
using Entity;
using AgileBasic;

namespace Bussiness
{
    public class ReportSupervisorBC : BussinessBase<DataAccess.ReportSupervisorDA>
    {
        public ReportSupervisorBC()
            : base(new DataAccess.ReportSupervisorDA())
        { }
    }
}
