/*
 * Shows one daily report, chosen by the Id query value, for editing, and lets it be submitted or
 * sent back. Submitting sets the status named 已提交, saves the three text areas and deletes the
 * linked task. Sending back sets the status named 退还, removes the report's task, creates a new
 * task named 退回 for the report's author on the report date, and then saves the report. The isView
 * query value decides whether each action ends on MyTask.aspx or DailyReportList.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Proxy;
using AgileControl;
using Entity;
using AgileBasic;
namespace CRM.WorkReport
{
    public class ViewDailyReport : AgilePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ImageButton imgBtnSave;
        protected ImageButton imgBtnBack;
        protected AgileLabel lblDate;
        protected AgileTextArea txtTechStudy;
        protected AgileTextArea txtBizStudy;
        protected AgileTextArea txtCstDev;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["Id"] != null)
                {
                    base.Initial(string.Empty, Request.QueryString["Id"]);
                    Common.Common.Function fun = new Common.Common.Function();
                    // The date label is reformatted only after Initial has filled it.
                    lblDate.Text = fun.FormartDateTimeString(lblDate.Text);
                }
            }
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["Id"] == null)
            {
                return;
            }
            Entity.DailyReport report = new Entity.DailyReport().GetEntity(Request.QueryString["Id"]);
            DictionaryProxy dic = new DictionaryProxy();
            report.Status = dic.GetDictionaryByName("已提交").Id;
            report.BizStudy = this.txtBizStudy.Text;
            report.CstDev = this.txtCstDev.Text;
            report.TechStudy = this.txtTechStudy.Text;
            report.Update();
            TaskProxy tp = new TaskProxy();
            // The task is found by both the report id and the id of the dictionary entry named
            // 日报表.
            Task tsk = tp.GetTaskByRptId(report.Id.ToString(), dic.GetDictionaryByName("日报表").Id.ToString());
            tsk.Delete();
            if (Request.QueryString["isView"] == null){

                PubFunc.RunScript(this, "alert('提交成功!');window.location.href='MyTask.aspx'", 2);
            }
            else
            {
                PubFunc.RunScript(this, "alert('提交成功!');window.location.href='DailyReportList.aspx'", 2);
            }
        }
        protected void imgRptRefuse_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["Id"] == null)
            {
                return;
            }
            Entity.DailyReport report = new Entity.DailyReport().GetEntity(Request.QueryString["Id"]);
            report.Status = new DictionaryProxy().GetDictionaryByName("退还").Id;
            // Single throws when no task, or more than one, has this RptId; the empty catch then
            // skips the delete. This lookup matches on RptId alone, without the report type used
            // by the submit path.
            try
            {
                Task task = (from t in new Task().GetAll()
                             where t.RptId == report.Id
                             select t).Single();
                task.Delete();
            }
            catch
            {
            }
            finally
            {
                // The finally block runs whether or not the old task was removed, so a new task is
                // created on every send-back.
                Task task = new Task();
                task.Description = "退回";
                task.StartDate = task.EndDate = report.Date;
                task.RptType = new DictionaryProxy().GetDictionaryByName("日报表").Id;
                task.RptId = report.Id;//文档ID
                // The task name is the report day in yyyy-MM-dd form followed by 日报表.
                task.Name = DateTime.Parse(report.Date.ToString()).ToString("yyyy-MM-dd") + "日报表";
                task.UserId = int.Parse(report.userId.ToString());
                task.Insert();
                // The 退还 status is written to the database only here, after the new task has been
                // inserted.
                report.Update();
                if (Request.QueryString["isView"] == null)
                {
                    Response.Redirect("MyTask.aspx");
                }
                else
                {
                    Response.Redirect("DailyReportList.aspx");
                }
            }
        }
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["isView"] == null)
            {
                Response.Redirect("MyTask.aspx");
            }
            else
            {
                Response.Redirect("DailyReportList.aspx");
            }
        }
    }
}
