/*
 * Weekly-report details with two data-access objects. The WeeklyReportDetailDA field serves
 * collection, status update and task insert, while GetMyWeek goes through DataAccess from the
 * base.
 */
using AgileBasic;
using System.Data;
using Entity;

namespace Bussiness
{
    public class WeeklyReportDetailBC : BussinessBase<DataAccess.WeeklyReportDetailDA>
    {
         /// <summary>
         /// A second WeeklyReportDetailDA, separate from the one passed to the base constructor.
         /// </summary>
         DataAccess.WeeklyReportDetailDA WeeklyReportDetailDA = new DataAccess.WeeklyReportDetailDA();

        public WeeklyReportDetailBC()
            : base(new DataAccess.WeeklyReportDetailDA())
        { }

        public DataTable Reortcollect(int idea, string id, string StartDate, string EndDate, string Status)
        {
            // Calls ReportCollect on the field, passing the five arguments in order.
            return WeeklyReportDetailDA.ReportCollect(idea, id, StartDate, EndDate, Status);
        }

        public void UpdateStatus(int idea, string id, string StartDate, string EndDate, string Status)
        {
            WeeklyReportDetailDA.UpdateStatus(idea, id, StartDate, EndDate, Status);
        }

        public void InsertTask(string Name, string Description, string StartDate, string EndDate, string UserId, string WeekNum, string RptType, string RptId)
        {
            // Every argument here, including dates, ids and week number, is a string and is passed
            // in the same order.
            WeeklyReportDetailDA.InsertTask(Name,Description,StartDate,EndDate,UserId,WeekNum,RptType,RptId);
        }

        /// <summary>
        /// 根据用户Ｉｄ获取周报
        /// </summary>
        /// <param name="strUserId">用户Ｉｄ</param>
        /// <returns>表格</returns>
        public DataTable GetMyWeek(string strUserId)
        {
            return DataAccess.GetMyWeek(strUserId);
        }
    }
}
