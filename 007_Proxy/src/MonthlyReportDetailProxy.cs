/*
 * Returns a user's monthly report details from MonthlyReportDetailBC as an unchanged DataTable.
 */
using Bussiness;
using System.Data;
namespace Proxy
{
    public class MonthlyReportDetailProxy : AgileBasic.ProxyBase<MonthlyReportDetailBC>
    {
		 public MonthlyReportDetailProxy():base(new MonthlyReportDetailBC())
        {
        }
		public DataTable GetMyMonth(string strUserId)
		{
			return this.Bussiness.GetMyMonth(strUserId);
		}

    }

}
