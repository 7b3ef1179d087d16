/*
 * Binds a ReportSupervisorBC to ProxyBase and adds no members.
 */
using Bussiness;
namespace Proxy
{
    public class ReportSupervisorProxy : AgileBasic.ProxyBase<ReportSupervisorBC>
    {
		 public ReportSupervisorProxy():base(new ReportSupervisorBC())
        {
        }
    }

}
