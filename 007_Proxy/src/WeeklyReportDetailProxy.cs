/*
 * Collects, updates and adds weekly report data, split between two WeeklyReportDetailBC instances:
 * the field below serves Reportcollect, UpdateStatus and InsertTask, and the base class's
 * Bussiness serves GetMyWeek.
 */
using Bussiness;
using System.Data;
namespace Proxy
{
    public class WeeklyReportDetailProxy : AgileBasic.ProxyBase<WeeklyReportDetailBC>
    {
        WeeklyReportDetailBC WeeklyReportDetailBC = new WeeklyReportDetailBC();
		 public WeeklyReportDetailProxy():base(new WeeklyReportDetailBC())
        {
        }
         public DataTable Reportcollect(int idea, string id, string StartDate, string EndDate, string Status)
         {
             // Reportcollect forwards to the business method spelled Reortcollect, keeping the
             // arguments in the same order.
             return WeeklyReportDetailBC.Reortcollect(idea,id,StartDate,EndDate,Status);
         }
         public void UpdateStatus(int idea, string id, string StartDate, string EndDate, string Status)
         {
             WeeklyReportDetailBC.UpdateStatus(idea, id, StartDate, EndDate, Status);
         }
         public void InsertTask(string Name, string Description, string StartDate, string EndDate, string UserId,string WeekNum,string RptType,string RptId)
         {
             // Every InsertTask argument, dates and ids included, is a string, so any parsing
             // happens in WeeklyReportDetailBC.
             WeeklyReportDetailBC.InsertTask(Name, Description, StartDate, EndDate, UserId, WeekNum, RptType, RptId);
         }
		public DataTable GetMyWeek(string strUserId)
		{
			return this.Bussiness.GetMyWeek(strUserId);
		}

    }

}
