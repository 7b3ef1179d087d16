/*
 * Edits one weekly report detail in two modes chosen by the query string. With UserId it prepares
 * a new entry for that user, taking the report id from the task named by TaskId. With Id it loads
 * an existing entry's text into the form. Saving builds the entry from the session user and the
 * form, marks it submitted, and inserts or updates it by the same precedence. It then deletes the
 * originating task when TaskId is present.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CRM.WorkReport
{
    public partial class WeeklyReportDetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // UserId is checked before Id, so when both are present the page treats it as a
                // new entry, both here and on save.
                if (Request.QueryString["UserId"] != null)
                {
                    string userId = Request.QueryString["UserId"];
                    hfUserId.Value = userId;
                    Entity.SysUser curUser = new Entity.SysUser();
                    lblUserName.Text = curUser.GetEntity(userId).Name;

                    // 从列表页面跳转过来的页面，可以获取到rptId
                    if (Request.QueryString["TaskId"] != null)
                    {
                        Entity.Task rptTask = new Entity.Task();
                        int taskId = Convert.ToInt32(Request.QueryString["TaskId"]);
                        // hfRptId carries the report id through to the save, where it must parse
                        // as an integer.
                        hfRptId.Value = rptTask.GetEntity(taskId).RptId.ToString();
                    }
                }
                else if (Request.QueryString["Id"] != null)
                {
                    Entity.WeeklyReportDetail weeklyReportEntity = new Entity.WeeklyReportDetail();
                    Entity.WeeklyReportDetail rpt = weeklyReportEntity.GetEntity(Convert.ToInt32(Request.QueryString["Id"]));

                    hfUserId.Value = rpt.UserId.ToString();
                    Entity.SysUser curUser = new Entity.SysUser();
                    lblUserName.Text = curUser.GetEntity(rpt.UserId).Name;

                    txtAreaTechStudy.Text = rpt.TechStudy;
                    txtAreaBizStudy.Text = rpt.BizStudy;
                    txtAreaCstDev.Text = rpt.CstDev;
                    txtAreaPrimaryWork.Text = rpt.PrimaryWork;
                    txtAreaNeedSupport.Text = rpt.NeedSupport;

                    hfRptId.Value = rpt.ReportId.ToString();
                }
            }
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                Entity.Task task = new Entity.Task();
                Entity.WeeklyReportDetail rptDetail = new Entity.WeeklyReportDetail();
                // The owner is set from the session user, not from the UserId in the query string.
                rptDetail.UserId = ((Entity.SysUser)Session[System.Configuration.ConfigurationManager.AppSettings["LoginSessionName"].ToString()]).Id;
                rptDetail.TechStudy = txtAreaTechStudy.Text.Trim();
                rptDetail.BizStudy = txtAreaBizStudy.Text;
                rptDetail.CstDev = txtAreaCstDev.Text;
                rptDetail.PrimaryWork = txtAreaPrimaryWork.Text;
                rptDetail.NeedSupport = txtAreaNeedSupport.Text;
                rptDetail.ReportId = Convert.ToInt32(hfRptId.Value);
                Proxy.DictionaryProxy proxy = new Proxy.DictionaryProxy();

                // Every save sets the status to the dictionary entry named 已提交, so edits also
                // reset it to that status.
                Entity.Dictionary rd = proxy.Bussiness.GetDictionaryByName("已提交");
                rptDetail.Status = rd.Id;

                if (Request.QueryString["UserId"] != null)
                {
                    rptDetail.Insert();
                }
                else if (Request.QueryString["Id"] != null)
                {
                    rptDetail.Id = Convert.ToInt32(Request.QueryString["Id"]);
                    Entity.WeeklyReportDetail stored = new Entity.WeeklyReportDetail().GetEntity(rptDetail.Id);
                    // An update is refused when the stored entry belongs to another user.
                    // Suggestion is copied from the stored row because the form has no field for
                    // it.
                    if (stored.UserId != rptDetail.UserId) throw new UnauthorizedAccessException();
                    rptDetail.Suggestion = stored.Suggestion;
                    rptDetail.Update();
                }

                // 如果是从我的任务管理列表过来的
                if (Request.QueryString["TaskId"] != null)
                {
                    task.Id = Convert.ToInt32(Request.QueryString["TaskId"]);
                    // The task is deleted only after the insert or update has succeeded.
                    task.Delete();
                }

                PubFunc.RunScript(this, "alert('提交成功!');Redirect('MyTask.aspx');", 2);
            }
            catch
            {
                // Any exception ends here with only a failure alert, including the ownership check
                // and bad numbers in the query or hidden field.
                PubFunc.RunScript(this, "alert('提交失败!');", 2);
            }
        }

        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("MyTask.aspx");
        }
    }
}
