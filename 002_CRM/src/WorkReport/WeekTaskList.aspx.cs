/*
 * Lets a user assign weekly or monthly report tasks to selected users, and opens the report detail
 * behind a task. On first load the type list is filled with the report-type dictionary children
 * other than the daily type. Choosing a type pre-fills the date boxes with the current week or
 * month. Saving checks that no report has the same dates and that the range lies in the allowed
 * window, then inserts a WeeklyReport or MonthlyReport. Only after that insert does it call
 * AddTask, which needs the new report id to create one Task per selected user; if AddTask throws,
 * the report is deleted again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Proxy;
using Entity;
using System.Linq;
using Common;
using Bussiness;

namespace CRM.WorkReport
{
    public partial class WeekTaskList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the user's dropdown choice and typed values
            // across postbacks, since rebinding would reset ddlType.
            if (!IsPostBack)
            {
                BindDropDownList();

                BindGrv("");
            }
        }
        protected void BindDropDownList()
        {
            DictionaryProxy dictionaryProxy = new DictionaryProxy();

            // Parent entry whose Id must be the ParentId of every type offered in the list.
            Dictionary dicWorkReportType = dictionaryProxy.Bussiness.GetDictionaryByName("报表类型");

            Dictionary dictionary = new Dictionary();
            //日报表
            Dictionary dicDay = dictionaryProxy.Bussiness.GetDictionaryByName("日报表");

            // Keeps every Dictionary row under the report-type parent except the daily type (日报表),
            // so only weekly and monthly choices remain. The item value is the dictionary Id,
            // which the other handlers compare as a string with the weekly and monthly ids.
            ddlType.DataSource = dictionary.GetAll().Where(dic => dic.ParentId == dicWorkReportType.Id &&
                dic.Id != dicDay.Id);

            ddlType.DataValueField = "Id";
            ddlType.DataTextField = "Name";
            ddlType.DataBind();
            // The placeholder ("please select") has an empty value, which AddTask sets back as
            // SelectedValue to clear the choice. ListItem equality compares text and value, so the
            // placeholder is inserted at index 0 only once.
            ListItem emptyItem = new ListItem("请选择", "");
            if (!ddlType.Items.Contains(emptyItem))
            {
                ddlType.Items.Insert(0, emptyItem);
            }
        }

        protected void BindGrv(string strType)
        {
            // Queries tasks with an empty user id and the given report type name: "" for all, or
            // the weekly or monthly name from the filter buttons. Any exception is swallowed.
            try
            {
                TaskProxy taskProxy = new TaskProxy();
                DataTable dt = new DataTable();
                dt = taskProxy.GetTaskDtByUserId("", strType);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds the period label for a task from its WeekNum N. The weekly type name gives "第N周"
        /// (week N) and the monthly type gives "第N月" (month N); any other type returns an empty
        /// string. AddTask fills WeekNum with a week number or a month number to match.
        /// </summary>
        protected string strMark(string strType, string strTaskId)// 周报表
        {
            string str = "";
            if (strType == "周报表")
            {
                Task entity = new Task();
                string strWeekNum = entity.GetEntity(strTaskId).WeekNum.ToString();
                str = "第" + strWeekNum + "周";
            }
            if (strType == "月报表")// 月报表
            {
                Task entity = new Task();
                string strWeekNum = entity.GetEntity(strTaskId).WeekNum.ToString();
                str = "第" + strWeekNum + "月";
            }
            return str;
                

        }

        /// <summary>
        /// Returns false only when the dictionary entry for the given status id is named "完成"
        /// (finished), and true otherwise.
        /// </summary>
        public bool Show(string status)
        {
            Entity.Dictionary dic = new Dictionary();
            if (dic.GetEntity(status).Name == "完成")
            {
                return false;
            }
            return true;
            
        }

        /// <summary>
        /// Creates one Task per user id in hfSelectUser. Every task shares the entered name and
        /// dates, the report id, and the selected type id as RptType.
        /// </summary>
        protected void AddTask(int intRptId)//周报表添加任务
        {
            string strUsers = hfSelectUser.Value.Trim();
            // The hidden value is expected to end with a separator, so the last character is
            // dropped before splitting: "3;7;" becomes "3;7" and yields two tasks. An empty value
            // makes Substring throw, and a non-numeric id fails in ToInt32; either exception
            // propagates to the caller, which then deletes the report.
            strUsers = strUsers.Substring(0, strUsers.Length - 1);
            string[] strUserId = strUsers.Split(';');
            for (int i = 0; i <strUserId.Length; i++)
	        {
		        Task task  = new Task();
                task.Name = txtTaskName.Text.Trim();
                task.UserId = Convert.ToInt32(strUserId[i]);
                task.StartDate = Convert.ToDateTime(txtBeginDate.Text.Trim());
                task.EndDate = Convert.ToDateTime(txtEndDate.Text.Trim());
                DictionaryProxy proxy = new DictionaryProxy();

                Dictionary dicWeekReport = proxy.Bussiness.GetDictionaryByName("周报表");

                // Weekly tasks store DatePart of the end date in WeekNum. Monthly tasks store the
                // end date's month, so an end date in March formats as "03" and is stored as 3.
                if (ddlType.SelectedValue == dicWeekReport.Id.ToString())
                {
                    task.WeekNum = DatePart(Convert.ToDateTime(txtEndDate.Text.Trim()));
                }
                Dictionary dicMonthReport = proxy.Bussiness.GetDictionaryByName("月报表");

                if (ddlType.SelectedValue == dicMonthReport.Id.ToString())
                {
                    task.WeekNum = Convert.ToInt32(Convert.ToDateTime(txtEndDate.Text.Trim()).ToString("MM"));
                }
                task.RptId = intRptId;
                task.RptType = Convert.ToInt32(ddlType.SelectedValue);
                task.Insert();
	        }

            // After all inserts the task query is rerun and every input is cleared, including the
            // user picker's visible text and its hidden id list.
            BindGrv("");
            this.txtTaskName.Text = "";
            this.ddlType.SelectedValue = "";
            this.hfSelectUser.Value = "";
            this.txtSelectUser.Text = "";
            this.txtBeginDate.Text = "";
            this.txtEndDate.Text = "";
        }


        /// <summary>
        /// Week number used for weekly reports and tasks. DayOfWeek counts Sunday as 0, so stepping
        /// back DayOfWeek+1 days lands on the Saturday before the date's Sunday-based week. That
        /// Saturday's day of year is rounded up to whole weeks, then 1 is added. Example: a Friday
        /// (5) steps back 6 days; if that Saturday is day 15, 15/7 = 2, the remainder raises it to
        /// 3, and the result is 4. If the step crosses into the previous year, that year's day
        /// count is used.
        /// </summary>
        private static int DatePart(DateTime dt) 
        {
            int intlastDay = Convert.ToInt32(dt.DayOfWeek);
            int intDay_WeekLast = -1 * (intlastDay + 1);// 向前推到的天数

            var dYear =dt;
             dYear= dYear.AddDays(intDay_WeekLast);
            int intYear = dYear.DayOfYear;

            int week = intYear / 7;
            if (intYear % 7 != 0)   //余数不为0，则计算结果尚不是完整的周
            {
                week = week + 1;
            }      
          
               
            return week = week + 1;
            

           
        }

        /// <summary>
         /// 判断当前时间是否在录入的时间中
        /// </summary>
        /// <param name="intIdea"></param>
        /// <returns></returns>
        protected bool IsExsitDate(int intIdea)
        {
            // Starts as true and stays true for an empty result or any exception. It becomes false
            // only when the entered start lies in MinS..MaxS or the entered end lies in MinE..MaxE
            // of the first row returned for intIdea, so false signals an overlap.
            bool isExsit = true;
            try
            {
                TaskProxy taskP = new TaskProxy();
                DataTable dt = taskP.GetDtByMaxAndMin(intIdea);
                if (dt.Rows.Count > 0)
                {
                    DateTime dtStart = Convert.ToDateTime(txtBeginDate.Text.Trim());
                    DateTime dtEnd = Convert.ToDateTime(txtEndDate.Text.Trim());
                    DateTime dtMaxStart = Convert.ToDateTime(dt.Rows[0]["MaxS"].ToString());
                    DateTime dtMinStart = Convert.ToDateTime(dt.Rows[0]["MinS"].ToString());
                    DateTime dtMaxEnd = Convert.ToDateTime(dt.Rows[0]["MaxE"].ToString());
                    DateTime dtMinEnd = Convert.ToDateTime(dt.Rows[0]["MinE"].ToString());
                    if ((dtStart >= dtMinStart && dtStart <= dtMaxStart) || (dtEnd >= dtMinEnd && dtEnd <= dtMaxEnd))
                    {
                        isExsit = false;
                    }
                }
            }
            catch
            {
                isExsit = true;
            }
            return isExsit;
        }

       

        #region 页面按钮事件
       

        

        protected void lbtnReceive_Click(object sender, EventArgs e)
        {
            try
            {
                object rptDetail = new object();
                // Handles the receive link on a task row: the task id comes from the button's
                // CommandArgument. Any exception in the handler ends in a failure alert.
                int intTaskId = Convert.ToInt32(((LinkButton)sender).CommandArgument);
               
                Task taskBC = new Task();
                // RptType holds the dictionary id of the report type, set from ddlType in AddTask,
                // so it is compared with the weekly and monthly dictionary ids below.
                int intIdea = taskBC.GetEntity(intTaskId).RptType;
                int intUserId = taskBC.GetEntity(intTaskId).UserId;

                DictionaryProxy proxy = new DictionaryProxy();

                Dictionary dicWeekReport = proxy.Bussiness.GetDictionaryByName("周报表");

             

                if (intIdea == dicWeekReport.Id)
                {
                    Entity.WeeklyReportDetail weekBC = new Entity.WeeklyReportDetail();

                    int intRptId = taskBC.GetEntity(intTaskId).RptId;
                    try
                    {
                        // Single throws when no detail or more than one detail matches this user
                        // and report. Both cases fall to the catch and count as no detail, which
                        // opens the detail page without an Id.
                        rptDetail = weekBC.GetAll().Where(dic => (dic.UserId == intUserId) &&
                            (dic.ReportId == intRptId)).Single();

                    }
                    catch
                    {
                        rptDetail = null;
                    }

                    if (rptDetail != null)
                    {
                        Entity.WeeklyReportDetail weekEntity = (Entity.WeeklyReportDetail)rptDetail;
                        // An existing detail is opened by its own Id; otherwise the page receives
                        // the task and user ids so it can start a new detail.
                        Response.Redirect("WeeklyReportDetail.aspx?Id=" + weekEntity.Id + "&TaskId=" + intTaskId);
                    }
                    else
                    {
                        Response.Redirect("WeeklyReportDetail.aspx?TaskId=" + intTaskId + "&UserId=" + intUserId);
                    }
                }

                Dictionary dicMonthReport = proxy.Bussiness.GetDictionaryByName("月报表");

               

                if (intIdea ==  dicMonthReport.Id)
                {
                    
                    MonthlyReportDetail monthBC = new MonthlyReportDetail();

                    int intRptId = taskBC.GetEntity(intTaskId).RptId;
                    try
                    {
                        // Same lookup as the weekly branch, against monthly report details, with
                        // the same none-or-many rule.
                        rptDetail = monthBC.GetAll().Where(dic => (dic.UserId == intUserId) &&
                            (dic.ReportId == intRptId)).Single();

                    }
                    catch
                    {
                        rptDetail = null;
                    }

                    if (rptDetail != null)
                    {
                        MonthlyReportDetail monthEntity = (MonthlyReportDetail)rptDetail;
                        Response.Redirect("MonthReportDetail.aspx?Id=" + monthEntity.Id + "&TaskId=" + intTaskId);
                    }
                    else
                    {

                        Response.Redirect("MonthReportDetail.aspx?TaskId=" + intTaskId + "&UserId=" + intUserId);
                    }
                }
              
            }
            catch
            {
                PubFunc.RunScript(this, "alert('操作失败！');", 2);
            }
        }

        #endregion

        /// <summary>
        /// The filter buttons pass the dictionary name of the report type to BindGrv, not its id.
        /// </summary>
        protected void lbtnAll_Click(object sender, EventArgs e)
        {
            BindGrv("");
        }

        protected void lbtnWeek_Click(object sender, EventArgs e)
        {
            BindGrv("周报表");
        }

        protected void lbtnMonth_Click(object sender, EventArgs e)
        {
            BindGrv("月报表");
        }
      
        protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            DictionaryProxy proxy = new DictionaryProxy();
            
            Dictionary dicWeekReport = proxy.Bussiness.GetDictionaryByName("周报表");

            // With d = DayOfWeek (Sunday 0), adding 1-d and 5-d days gives Monday and Friday. On a
            // Wednesday (3) that is two days back and two days ahead; on a Sunday (0) it gives the
            // following Monday to Friday.
            if (ddlType.SelectedValue == dicWeekReport.Id.ToString())
            {
                   int intlastDay = Convert.ToInt32(DateTime.Now.DayOfWeek);
                   txtBeginDate.Text = DateTime.Now.AddDays(1 - intlastDay).ToString("yyyy-MM-dd");
                   txtEndDate.Text = DateTime.Now.AddDays(5 - intlastDay).ToString("yyyy-MM-dd");
            }
            Dictionary dicMonthReport = proxy.Bussiness.GetDictionaryByName("月报表");

            if (ddlType.SelectedValue == dicMonthReport.Id.ToString())
            {
                // Subtracting Day-1 gives the first of the month, and adding a month then stepping
                // back a day gives its last day. On the 20th of a 30-day month: back 19 days to
                // the 1st, then forward to the 30th.
                DateTime dt = DateTime.Now.AddDays(1 - DateTime.Now.Day);
                DateTime LastMonthDay = dt.AddMonths(1).AddDays(-1);
                txtBeginDate.Text = dt.ToString("yyyy-MM-dd");
                txtEndDate.Text = LastMonthDay.ToString("yyyy-MM-dd");//本月的最后一天
            }
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            // Stays 0 until a report row is inserted; AddTask and the rollback both use it.
            int intRptId = 0;
            try{
                DictionaryProxy proxyDictionary = new DictionaryProxy();
                bool isSuccess = true;
                Dictionary dicWeekReport = proxyDictionary.Bussiness.GetDictionaryByName("周报表");

                if (ddlType.SelectedValue == dicWeekReport.Id.ToString())
                {
                    int intlastDay = Convert.ToInt32(DateTime.Now.DayOfWeek);

                    // Window bounds are built as dates without time, with d = DayOfWeek (Sunday
                    // 0). 1-d-8 is the Sunday before last week's Monday, and 8-d is next Monday.
                    // The strict comparisons below therefore accept a begin date from last Monday
                    // and an end date up to this Sunday; on a Wednesday the bounds are 10 days
                    // back and 5 days ahead.
                    string strSDateTemp = DateTime.Now.AddDays(1 - intlastDay - 8).ToString("yyyy-MM-dd");

                    string strEDateTemp = DateTime.Now.AddDays(7 - intlastDay + 1).ToString("yyyy-MM-dd");

                    // A weekly report with exactly the same start and end dates counts as already
                    // assigned and stops the save; only an exact match of both dates is checked
                    // here.
                    List<WeeklyReport> lisWeek = new WeeklyReport().GetAll().Where(week => 
                        week.StartDate == Convert.ToDateTime(txtBeginDate.Text.Trim()) && 
                        week.EndDate == Convert.ToDateTime(txtEndDate.Text.Trim())).ToList();
                    if (lisWeek.Count > 0)
                    {
                        PubFunc.RunScript(this, "alert('此时间段的周报已经被分配,请重新填写新的日期!');", 2);
                        return;
                    }
                    if (Convert.ToDateTime(txtBeginDate.Text) > Convert.ToDateTime(strSDateTemp) &&
                        Convert.ToDateTime(txtEndDate.Text) < Convert.ToDateTime(strEDateTemp))
                    {
                        WeeklyReport blWeek = new WeeklyReport();
                        blWeek.StartDate = Convert.ToDateTime(txtBeginDate.Text.Trim());
                        blWeek.EndDate = Convert.ToDateTime(txtEndDate.Text.Trim());
                        blWeek.WeekNum = DatePart(Convert.ToDateTime(txtEndDate.Text.Trim()));
                        WeeklyReport entity = blWeek.Insert();
                        intRptId = entity.Id;
                        // If AddTask throws, the new report row is deleted and DelTaskByRptId is
                        // called with its id and the weekly type id. A failure of that call is
                        // ignored, and the user sees the failure alert instead of the success
                        // alert.
                        try
                        {
                            AddTask(intRptId);
                        }
                        catch
                        {
                            isSuccess = false;
                            WeeklyReport weekTemp = new WeeklyReport();
                            weekTemp.Id = intRptId;
                            weekTemp.Delete();
                            try
                            {

                                TaskProxy taskProxy = new TaskProxy();

                                taskProxy.DelTaskByRptId(intRptId, dicWeekReport.Id);
                            }
                            catch
                            {
                            }
                        }

                        if (isSuccess)
                        {
                            PubFunc.RunScript(this, "alert('任务分配成功!');", 2);
                        }
                        else
                        {
                            PubFunc.RunScript(this, "alert('任务分配失败!');", 2);
                        }
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('最多只能分配本周和上一周的周报表,请重新填写新的日期!');", 2);
                    }
                }

                Dictionary dicMonthReport = proxyDictionary.Bussiness.GetDictionaryByName("月报表");
                if (ddlType.SelectedValue == dicMonthReport.Id.ToString())
                {
                    // Going back one month and then back by the current day number lands on the
                    // last day of the month before last, keeping the current time. The end bound
                    // is the last day of the current month at the current time. On the 15th of
                    // month M this accepts begin dates from the 1st of M-1 and end dates through
                    // the last day of M.
                    DateTime dtSDateTemp = DateTime.Now.AddMonths(-1).AddDays(-DateTime.Now.Day);
                    DateTime dtEDateTemp = DateTime.Now.AddDays(1 - DateTime.Now.Day).AddMonths(1).AddDays(-1);
                    List<MonthlyReport> lisMonth = new MonthlyReport().GetAll().Where(month =>
                        month.StartDate == Convert.ToDateTime(txtBeginDate.Text.Trim()) &&
                        month.EndDate == Convert.ToDateTime(txtEndDate.Text.Trim())).ToList();
                    if (lisMonth.Count > 0)
                    {
                        PubFunc.RunScript(this, "alert('此时间段的月报已经被分配,请重新填写新的日期!');", 2);
                        return;
                    }
                    if (Convert.ToDateTime(txtBeginDate.Text) > dtSDateTemp &&
                        Convert.ToDateTime(txtEndDate.Text) < dtEDateTemp)
                    {
                        MonthlyReport blMonth = new MonthlyReport();
                        blMonth.StartDate = Convert.ToDateTime(txtBeginDate.Text.Trim());
                        blMonth.EndDate = Convert.ToDateTime(txtEndDate.Text.Trim());
                        // The end date's month number goes into WeekNum, as AddTask does for
                        // monthly tasks.
                        blMonth.WeekNum = Convert.ToInt32(Convert.ToDateTime(txtEndDate.Text.Trim()).ToString("MM"));
                        MonthlyReport entity = blMonth.Insert();
                        intRptId = entity.Id;
                        // Same rollback as the weekly branch, using the monthly type id.
                        try
                        {
                            AddTask(intRptId);
                        }
                        catch
                        {
                            isSuccess = false;
                            MonthlyReport monthTemp = new MonthlyReport();
                            monthTemp.Id = intRptId;
                            monthTemp.Delete();
                            try
                            {

                                TaskProxy taskProxy = new TaskProxy();

                                taskProxy.DelTaskByRptId(intRptId, dicMonthReport.Id);
                            }
                            catch
                            {
                            }
                        }

                        if (isSuccess)
                        {
                            PubFunc.RunScript(this, "alert('任务分配成功!');", 2);
                        }
                        else
                        {
                            PubFunc.RunScript(this, "alert('任务分配失败!');", 2);
                        }
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('最多只能分配本月和上一月的月报表,请重新填写新的日期!');", 2);
                    }
                
                }

            }
            catch
            {
                // Any other exception, such as a date box that does not parse, ends in this
                // generic failure alert.
                PubFunc.RunScript(this, "alert('操作失败!');", 2);
            }

           

        }

    }
}
