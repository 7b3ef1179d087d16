/*
 * Shows the logged-in user's tasks and adds pending daily report tasks for recent work days that
 * have no daily report yet. BindGrv loads the stored tasks, adds one generated row for each
 * missing work day, and pages the table into the grid. Generated rows carry an id of zero or less,
 * equal to minus the day offset, and lbtnReceive_Click turns that id back into a date for a new
 * daily report. Positive ids are stored tasks, and their report type picks the daily, weekly or
 * monthly page. Both paths use GetWorkDay to move weekend dates onto Friday.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using Entity;
using AgileBasic;
using Proxy;

namespace CRM.WorkReport
{
    public partial class MyTask : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindGrv();
            }
        }

        protected void BindGrv()
        {
            try
            {
                string sessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                SysUser sysUser = HttpContext.Current.Session[sessionName] as SysUser;
                string strUserId = sysUser.Id.ToString();
                string strUserName = sysUser.Name;
                int intRoleId = Convert.ToInt32(sysUser.Role);
                DictionaryProxy proxy = new DictionaryProxy();
                // dailyReportDuration sets how many days are checked, counting back from today at
                // offset 0.
                int days = Convert.ToInt32(ConfigurationManager.AppSettings["dailyReportDuration"]);
                DataTable dt = new DataTable();
                Proxy.TaskProxy taskproxy = new Proxy.TaskProxy();
                dt = taskproxy.GetTaskDtByUserId(strUserId, "");
                for (int i = 0; i < days; i++)
                {
                    DateTime searchDate = new DateTime();
                    // Weekends collapse onto Friday. On a Monday with a duration of 3, offsets 0,
                    // 1 and 2 give Monday, Friday and Friday, and the duplicate check below keeps
                    // only one Friday row.
                    searchDate = GetWorkDay(DateTime.Now.AddDays(-i));
                    DataTable dr = new Proxy.DailyReportProxy().Get(2, strUserId, searchDate.ToString("yyyy-MM-dd"));
                    string strName = searchDate.ToString("yyyy-MM-dd") + "日报";
                    // Start and end are the same date at midnight, because formatting and
                    // reparsing drops the time of day.
                    DateTime startTime = Convert.ToDateTime(searchDate.ToString("yyyy-MM-dd"));
                    DateTime endTime = Convert.ToDateTime(searchDate.ToString("yyyy-MM-dd"));
                    // day holds the day of the month, for example 7 for the 7th.
                    int day = Convert.ToInt32(Convert.ToDateTime(searchDate.ToString("yyyy-MM-dd")).ToString("dd"));
                    // The daily report type's Id and Name are looked up again for each day and
                    // fill the RptType and type name columns of generated rows.
                    int intRptType = proxy.Bussiness.GetDictionaryByName("日报表").Id;
                    string strTypeName = proxy.Bussiness.GetDictionaryByName("日报表").Name;
                    //生成日报表任务
                    RoleList role = new Proxy.RoleListProxy().GetRoleListByName("系统管理员");
                    // A row is generated only when no daily report exists for that date and the
                    // user's Role differs from the Id of the role fetched by name.
                    if (dr.Rows.Count == 0 && sysUser.Role != role.Id)
                    {
                        bool bolFlag = true; //开始时间不存在 则添加该任务
                        // The scan also sees rows added in earlier iterations, which is what stops
                        // a work day from being added twice.
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            if (startTime == Convert.ToDateTime(dt.Rows[j]["StartDate"]) && dt.Rows[j]["RptType"].ToString() == intRptType.ToString())
                            {
                                bolFlag = false;
                            }
                        }
                        if (bolFlag == true)
                        {
                            // The values are positional, so they must match the column order of
                            // the table from GetTaskDtByUserId. The id -i lets the click handler
                            // rebuild the date.
                            dt.Rows.Add(-i, strName, startTime, endTime, strUserId, "", strUserName, day, intRptType, strTypeName);
                        }
                    }
                }
                pageTask.InitPageControl(gvTask, dt, true);
            }
            catch
            { }
        }
        #region 判断是否为工作日，若不是，则返回上一个工作日
        /// <summary>
        /// Saturday moves back one day and Sunday two, so both land on Friday. Weekdays and the
        /// time of day are returned unchanged.
        /// </summary>
        protected DateTime GetWorkDay(DateTime dt)
        {

            DateTime dtReturn = dt;
            DayOfWeek day = dt.DayOfWeek;
            if (day == DayOfWeek.Saturday)
            {
                dtReturn = dt.AddDays(-1);
            }
            if (day == DayOfWeek.Sunday)
            {
                dtReturn = dt.AddDays(-2);
            }
            return dtReturn;
        }
        #endregion
        protected void lbtnReceive_Click(object sender, EventArgs e)
        {
            
                try
                {
                    string sessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                    SysUser sysUser = HttpContext.Current.Session[sessionName] as SysUser;

                    int intRoleId = Convert.ToInt32(sysUser.Role);
                    ReportSupervisor supervisor = new ReportSupervisor();
                    // A non-empty list means the user's role appears among the report supervisors.
                    // Weekly and monthly tasks without a detail record then go to the collect
                    // pages.
                    List<ReportSupervisor> reportSupervisorList = supervisor.GetAll().Where(entity => entity.RoleId == intRoleId).ToList(); 

                    object rptDetail = new object();
                    // CommandArgument holds the row id, and a value of 0 or less marks a generated
                    // daily report row.
                    int intRptId = Convert.ToInt32(((LinkButton)sender).CommandArgument);
                    Entity.Task task = new Entity.Task();

                    int intRptType = 0;
                    int intUserId = 0;
                    if (intRptId > 0)
                    {
                        // For a stored task, its report type and owner drive the branches below.
                        intRptType = task.GetEntity(intRptId).RptType;
                        intUserId = task.GetEntity(intRptId).UserId;
                    }
                    else
                    {
                        // For a generated row with id -3, this opens the daily report for
                        // GetWorkDay(today minus three days).
                        Response.Redirect("DailyReport.aspx?Date=" + GetWorkDay(DateTime.Now.AddDays(intRptId)).ToString("yyyy-MM-dd"));
                    }
                    DictionaryProxy proxy = new DictionaryProxy();
                    Dictionary DicType1 = proxy.Bussiness.GetDictionaryByName("日报表");
                    if (intRptType == DicType1.Id)
                    {
                        // A non-zero RptId means the daily report already exists, so it is opened
                        // for update.
                        int id = task.GetEntity(intRptId).RptId;
                        if (id != 0)
                        {
                            Response.Redirect("UpdateDailyReport.aspx?Id=" + id);
                        }
                        else
                        {
                            Response.Redirect("DailyReport.aspx?Date=" + GetWorkDay(DateTime.Now.AddDays(intRptId)).ToString("yyyy-MM-dd"));
                        }
                    }
                    Dictionary DicType = proxy.Bussiness.GetDictionaryByName("周报表");
                    if (intRptType == DicType.Id)
                    {
                        int rptId = task.GetEntity(intRptId).RptId;
                        //判断周报任务明细表是否有记录
                        Entity.WeeklyReportDetail entityWeeklyReportDetail = new Entity.WeeklyReportDetail();
                        try
                        {
                            // Single throws when no detail matches or more than one does, and the
                            // catch turns both cases into null.
                            rptDetail = entityWeeklyReportDetail.GetAll().Where(dic =>dic.UserId == intUserId && dic.ReportId == rptId).Single();
                        }
                        catch
                        {
                            rptDetail = null;
                        }
                        if (rptDetail != null)
                        {
                            Entity.WeeklyReportDetail entity = (Entity.WeeklyReportDetail)rptDetail;
                            // An existing detail is opened together with its task id.
                            Response.Redirect("WeeklyReportDetail.aspx?Id=" + entity.Id + "&TaskId=" + intRptId);
                        }
                        else
                        {
                            string strTitle = task.GetEntity(intRptId).Name;
                            if (reportSupervisorList.Count > 0)//如果是周报汇总主管，则跳到周报汇总页面
                            {                                 
                                Response.Redirect("WeeklyReportCollect.aspx?Id=" + rptId + "&Title=" + strTitle);
                            }
                            else
                            {
                                Response.Redirect("WeeklyReportDetail.aspx?TaskId=" + intRptId + "&UserId=" + intUserId);
                            }
                        }
                    }
                    Dictionary DicType2 = proxy.Bussiness.GetDictionaryByName("月报表");
                    if (intRptType == DicType2.Id)
                    {
                        int rptId = task.GetEntity(intRptId).RptId;
                        //判断月报任务明细表是否有记录
                        MonthlyReportDetail entityMonthlyReportDetail = new MonthlyReportDetail();
                        try
                        {
                            // Same lookup as the weekly branch, run against the monthly detail
                            // records.
                            rptDetail = entityMonthlyReportDetail.GetAll().Where(dic => dic.UserId == intUserId && dic.ReportId == rptId).Single();
                        }
                        catch
                        {
                            rptDetail = null;
                        }
                        if (rptDetail != null)
                        {
                            MonthlyReportDetail entity = (MonthlyReportDetail)rptDetail;
                            Response.Redirect("MonthReportDetail.aspx?Id=" + entity.Id + "&TaskId=" + intRptId);
                        }
                        else
                        {
                            string strTitle = task.GetEntity(intRptId).Name;
                            if (reportSupervisorList.Count > 0)//如果是月报汇总主管，则跳到月报汇总页面
                            {

                                Response.Redirect("MonthlyReportCollect.aspx?Id=" + rptId + "&Title=" + strTitle);
                            }
                            else
                            {
                                Response.Redirect("MonthReportDetail.aspx?TaskId=" + intRptId + "&UserId=" + intUserId);
                            }
                        }
                    }

                }
                catch
                {
                    // Any exception in the handler shows a generic failure alert.
                    PubFunc.RunScript(this, "alert('操作失败！');", 2);
                }
        }
    }
}
