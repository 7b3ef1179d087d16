/*
 * Reads daily reports through the DailyReportBC given to ProxyBase, with one Get filtered by
 * supervisor id and date string and one keyed only by the int.
 */
using Bussiness;
using System.Data;
namespace Proxy
{
    public class DailyReportProxy : AgileBasic.ProxyBase<DailyReportBC>
    {
        public DailyReportProxy()
            : base(new DailyReportBC())
        {
        }
        public DataTable Get(int idea,string supervisorId, string date)
        {
            return this.Bussiness.Get(idea,supervisorId, date);
        }
        public DataTable Get(int idea)
        {
            return Bussiness.Get(idea);
        }
    }
}
