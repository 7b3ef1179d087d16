/*
 * Fills and saves a monthly report detail in one of two modes: "UserId" starts a new entry for
 * that user, optionally tied to a task that supplies the report id, and "Id" loads an existing
 * detail for editing. Hidden fields carry the user and report ids across the save postback. Saving
 * writes the text areas as the signed-in session user, marks the entry submitted, deletes the
 * related task if one was given, and reports success or failure in an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using AgileControl;
using AgileBasic;
using Proxy;
using Entity;

namespace CRM.WorkReport
{
    public partial class MonthReportDetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {                
                // UserId is checked before Id, here and again in the save handler, so a request
                // carrying both is treated as a new entry.
                if(Request.QueryString["UserId"]!=null)
                {
                    string userId = Request.QueryString["UserId"];

                    hfUserId.Value = userId;
                    SysUser user = new SysUser();
                    lblUserName.Text = user.GetEntity(userId).Name;

                    if (Request.QueryString["TaskId"] != null)
                    {
                        Task task = new Task();
                        int taskId = Convert.ToInt32(Request.QueryString["TaskId"]);
                        // Without a TaskId the report id field stays empty, and the save then
                        // fails at Convert.ToInt32 and shows the failure alert.
                        hfRptId.Value = task.GetEntity(taskId).RptId.ToString();
                    }
                }
                else
                {
                    if (Request.QueryString["Id"] != null)
                    {
                        MonthlyReportDetail spirit = new MonthlyReportDetail();
                        MonthlyReportDetail rptInfo = spirit.GetEntity(Convert.ToInt32(Request.QueryString["Id"]));

                        hfUserId.Value = rptInfo.UserId.ToString();
                        SysUser user = new SysUser();
                        lblUserName.Text = user.GetEntity(rptInfo.UserId).Name;

                        txtAreaTechStudy.Text = rptInfo.TechStudy;
                        txtAreaBizStudy.Text = rptInfo.BizStudy;
                        txtAreaCstDev.Text = rptInfo.CstDev;
                        txtAreaPrimaryWork.Text = rptInfo.PrimaryWork;
                        txtAreaNeedSupport.Text = rptInfo.NeedSupport;
                        hfRptId.Value = rptInfo.ReportId.ToString();
                    }

                }
            }
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                Task task = new Task();
                MonthlyReportDetail rpt = new MonthlyReportDetail();

                // The author is always the session user, stored under a key read from appSettings;
                // a missing session or key throws and ends in the failure alert.
                rpt.UserId = ((SysUser)Session[System.Configuration.ConfigurationManager.AppSettings["LoginSessionName"].ToString()]).Id;
                // Only this field is trimmed; the other text areas are stored exactly as typed.
                rpt.TechStudy = txtAreaTechStudy.Text.Trim();
                rpt.BizStudy = txtAreaBizStudy.Text;
                rpt.CstDev = txtAreaCstDev.Text;
                rpt.PrimaryWork = txtAreaPrimaryWork.Text;
                rpt.NeedSupport = txtAreaNeedSupport.Text;
                rpt.ReportId = Convert.ToInt32(hfRptId.Value);

                DictionaryProxy dicPro = new DictionaryProxy();
                Dictionary dic = dicPro.Bussiness.GetDictionaryByName("已提交");
                // Every save, new or edited, sets the status to the "submitted" dictionary entry.
                rpt.Status = dic.Id;

                if (Request.QueryString["UserId"] != null)
                {
                    rpt.Insert();
                }
                else if (Request.QueryString["Id"] != null)
                {
                    rpt.Id = Convert.ToInt32(Request.QueryString["Id"]);
                    MonthlyReportDetail stored = new MonthlyReportDetail().GetEntity(rpt.Id);
                    // Only the stored author may update an entry; anyone else gets an exception,
                    // which the catch turns into the failure alert.
                    if (stored.UserId != rpt.UserId) throw new UnauthorizedAccessException();
                    // Suggestion is copied from the stored row because the form has no field for
                    // it.
                    rpt.Suggestion = stored.Suggestion;
                    rpt.Update();
                }

                if (Request.QueryString["TaskId"] != null)
                {
                    task.Id = Convert.ToInt32(Request.QueryString["TaskId"]);
                    // The task is removed only after the insert or update succeeds, since an
                    // exception jumps straight to the catch.
                    task.Delete();
                }

                PubFunc.RunScript(this, "alert('提交成功!');Redirect('MyTask.aspx');", 2);
            }
            catch
            {
                PubFunc.RunScript(this, "alert('提交失败!');", 2);
            }
        }

        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("MyTask.aspx");
        }
    }
}
