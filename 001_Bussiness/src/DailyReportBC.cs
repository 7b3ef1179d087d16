/*
 * Daily-report lookups over DailyReportDA. The two Get overloads are chosen by argument count, and
 * both pass through DataAccess without checks.
 */
using Entity;
using AgileBasic;
using System.Data;

namespace Bussiness
{
    public class DailyReportBC : BussinessBase<DataAccess.DailyReportDA>
    {
        public DailyReportBC()
            : base(new DataAccess.DailyReportDA())
        { }

        /// <summary>
        /// 根据单位主管编号与当前日期查询该单位下面所有员工的日志
        /// </summary>
        /// <param name="idea">公司Id</param>
        /// <param name="supervisorId">单位主管编号</param>
        /// <param name="date">当前日期</param>
        /// <returns></returns>
        public DataTable Get(int idea, string supervisorId, string date)
        {
            // The date is passed as a string, so the data layer interprets its format, not this
            // method.
            return DataAccess.Get(idea, supervisorId, date);
        }

        /// <summary>
        /// 查询当前登录人信息，并且判断是否是一个单位的主管
        /// </summary>
        /// <param name="idea">公司Id</param>
        /// <returns></returns>
        public DataTable Get(int idea)
        {
            // With only the int argument, this overload is picked instead of the three-argument
            // supervisor query.
            return DataAccess.Get(idea);
        }
    }
}
