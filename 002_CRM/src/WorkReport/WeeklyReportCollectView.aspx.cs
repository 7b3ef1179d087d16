/*
 * Displays one collected weekly report read-only for the logged-in user and links to its edit page
 * or back to the list. On first load the id from the query string drives ReportView. ReportView
 * fills the header from the session user and three proxy queries chosen by their first argument,
 * binds the detail rows to the repeater, and stores the report's own id in hfId for the edit
 * button. ReportViewEnable then disables the text labels.
 */
namespace CRM.WorkReport
{
    using AgileControl;
    using Function = Common.Common.Function;
    using Entity;
    using Proxy;
    using System;
    using System.Configuration;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class WeeklyReportCollectView : Page
    {
        /// <summary>
        /// One shared formatter instance, used for both report dates.
        /// </summary>
        private Function time = new Function();
        protected AgileLabel lblAreaContent;
        protected AgileLabel lblAreaDepartmentManagerSuggestion;
        protected AgileLabel lblAreaManagerSuggestion;
        protected AgileLabel lblAreaNeedPublic;
        protected AgileLabel lblAreaOtherSuggestion;
        protected AgileLabel lblAreaPlans;
        protected AgileLabel lblAreaRemark;
        protected AgileLabel lblAreaSuport;
        protected Label Lab_EndDate;
        protected Label Lab_Name;
        protected Label Lab_Role;
        protected Label Lab_StartDate;
        protected AgileHiddenField hfId;
        protected ImageButton imgBtnBack;
        protected ImageButton imgBtnUpdate;
        protected HtmlForm form1;
        private WeeklyReportDetailProxy Reportcollect = new WeeklyReportDetailProxy();
        protected Repeater Repeater1;

        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            base.Response.Redirect("WeeklyReportCollectList.aspx");
        }

        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            base.Response.Redirect("WeeklyReportCollectUpdate.aspx?ReportId=" + this.hfId.Value);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // The id query value is required; without it, calling ToString on null throws.
                string id = base.Request.QueryString["id"].ToString();
                this.ReportView(id);
                this.ReportViewEnable();
            }
        }

        public void ReportView(string id)
        {
            string linkName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            // The session key name comes from the LoginSessionName app setting. If no user is
            // stored, Response.Redirect ends the request by default, so the lines below that read
            // user are not reached.
            SysUser user = base.Session[linkName] as SysUser;
            if (user == null)
                Response.Redirect("~/Login.aspx?type=ex");
            this.Lab_Name.Text = user.Name;
            // Query 4 is run with the user's id, and the Role column of its first row fills the
            // role label; an empty result throws on Rows[0].
            this.Lab_Role.Text = this.Reportcollect.Reportcollect(4, user.Id.ToString(), "", "", "").Rows[0]["Role"].ToString();
            // Query 5 with the report id supplies the repeater rows, and query 3 supplies the
            // single report row whose fields fill the labels below.
            DataTable dt = this.Reportcollect.Reportcollect(5, id, "", "", "");
            this.Repeater1.DataSource = dt;
            this.Repeater1.DataBind();
            DataTable report = this.Reportcollect.Reportcollect(3, id, "", "", "");
            // The edit button reads this value, so editing uses the id stored on the report row
            // rather than the query string.
            this.hfId.Value = report.Rows[0]["id"].ToString();
            this.Lab_StartDate.Text = this.time.FormartDateTimeString(report.Rows[0]["StartDate"].ToString());
            this.Lab_EndDate.Text = this.time.FormartDateTimeString(report.Rows[0]["EndDate"].ToString());
            this.lblAreaContent.Text = report.Rows[0]["Content"].ToString();
            this.lblAreaPlans.Text = report.Rows[0]["Plans"].ToString();
            this.lblAreaSuport.Text = report.Rows[0]["Suport"].ToString();
            this.lblAreaNeedPublic.Text = report.Rows[0]["NeedPublic"].ToString();
            this.lblAreaDepartmentManagerSuggestion.Text = report.Rows[0]["DepartmentManagerSuggestion"].ToString();
            this.lblAreaManagerSuggestion.Text = report.Rows[0]["ManagerSuggestion"].ToString();
            this.lblAreaOtherSuggestion.Text = report.Rows[0]["OtherSuggestion"].ToString();
            this.lblAreaRemark.Text = report.Rows[0]["Remark"].ToString();
        }

        /// <summary>
        /// Disables every report text label after ReportView has filled them, so the controls
        /// render as disabled.
        /// </summary>
        public void ReportViewEnable()
        {
            this.lblAreaContent.Enabled = false;
            this.lblAreaDepartmentManagerSuggestion.Enabled = false;
            this.lblAreaManagerSuggestion.Enabled = false;
            this.lblAreaNeedPublic.Enabled = false;
            this.lblAreaOtherSuggestion.Enabled = false;
            this.lblAreaPlans.Enabled = false;
            this.lblAreaRemark.Enabled = false;
            this.lblAreaSuport.Enabled = false;
        }
    }
}
