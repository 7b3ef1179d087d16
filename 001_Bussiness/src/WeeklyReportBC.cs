/*
 * Binds BussinessBase to a new WeeklyReportDA and adds no members.
 */
using Entity;
using AgileBasic;

namespace Bussiness
{
    public class WeeklyReportBC : BussinessBase<DataAccess.WeeklyReportDA>
    {
        public WeeklyReportBC()
            : base(new DataAccess.WeeklyReportDA())
        { }
    }
}
