/*
 * Monthly-report detail lookup over MonthlyReportDetailDA. GetMyMonth passes the user id string
 * through DataAccess and returns its table unchanged.
 */
using Entity;
using AgileBasic;
using System.Data;

namespace Bussiness
{
    public class MonthlyReportDetailBC : BussinessBase<DataAccess.MonthlyReportDetailDA>
    {
        public MonthlyReportDetailBC()
            : base(new DataAccess.MonthlyReportDetailDA())
        { }
        /// <summary>
        /// 根据用户Ｉｄ获取月报
        /// </summary>
        /// <param name="strUserId">用户Ｉｄ</param>
        /// <returns>表格</returns>
        public DataTable GetMyMonth(string strUserId)
        {
            return DataAccess.GetMyMonth(strUserId);
        }
    }
}
