/*
 * Binds a WeeklyReportBC to ProxyBase and adds no members.
 */
using Bussiness;
namespace Proxy
{
    public class WeeklyReportProxy : AgileBasic.ProxyBase<WeeklyReportBC>
    {
		 public WeeklyReportProxy():base(new WeeklyReportBC())
        {
        }
    
    }

}
