/*
 * Lets the logged-in user fill in and submit a daily report for the day given in the Date query
 * value. Saving inserts a new report whose status is the dictionary entry named "已提交". The browser
 * then returns to MyTask.aspx, or to DailyReportList.aspx when the isList query value is present.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using AgileBasic;
using Proxy;
using AgileControl;
namespace CRM.WorkReport
{
    public class DailyReport : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ImageButton imgBtnSave;
        protected ImageButton imgBtnBack;
        protected Label lblDate;
        protected AgileTextArea txtAreaTechStudy;
        protected AgileTextArea txtAreaBizStudy;
        protected AgileTextArea txtAreaCstDev;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The label shows the day only, in yyyy-MM-dd form.
                if (Request.QueryString["Date"] != null)
                    this.lblDate.Text = DateTime.Parse(Request.QueryString["Date"].ToString()).ToString("yyyy-MM-dd");
            }
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            string sessionName = System.Configuration.ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            SysUser user = Session[sessionName] as SysUser;
            new Entity.DailyReport()
            {
                // The user is taken from the session under the key named in appSettings. Date is
                // parsed again from the query string rather than from the label, and the round
                // trip through yyyy-MM-dd drops any time part, so a value at 14:30 becomes
                // midnight of that same day.
                userId = user.Id,
                Status = new DictionaryProxy().GetDictionaryByName("已提交").Id,
                BizStudy = this.txtAreaBizStudy.Text,
                CstDev = this.txtAreaCstDev.Text,
                Date = DateTime.Parse(DateTime.Parse(Request.QueryString["Date"]).ToString("yyyy-MM-dd")),
                TechStudy = this.txtAreaTechStudy.Text,
            }.Insert();
            if (Request.QueryString["isList"] == null)
            {
                PubFunc.RunScript(this, "alert('提交成功');Redirect('MyTask.aspx')");
            }
            else
            {
                PubFunc.RunScript(this, "alert('提交成功');Redirect('DailyReportList.aspx')");
            }
        }
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["isList"] == null)
            {
                // The task page is reached by a server redirect, while the list page is reached by
                // a client-side script.
                Response.Redirect("MyTask.aspx");
            }
            else
            {
                PubFunc.RunScript(this, "Redirect('DailyReportList.aspx')");
            }
        }
        protected void txtAreaBizStudy_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
