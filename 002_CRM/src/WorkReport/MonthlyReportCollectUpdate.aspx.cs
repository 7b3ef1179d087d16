/*
 * Edits a monthly summary report identified by the ReportId query value. On first load, two
 * lookups go through WeeklyReportDetailProxy.Reportcollect: the table for code 12 feeds the
 * repeater, and the first row of the table for code 9 fills the hidden id field, both date boxes
 * and every text area. Saving hands the work to AgilePage.Update. The back button returns to the
 * view page using the ReportId kept in view state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Proxy;
using AgileControl;
using AgileBasic;
namespace CRM.WorkReport
{
    public class MonthlyReportCollectUpdate : AgilePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ImageButton imgBtnSave;
        protected ImageButton imgBtnBack;
        protected AgileHiddenField hfId;
        protected AgileTextBox txtStartDate;
        protected AgileTextBox txtEndDate;
        protected CompareValidator CompareValidator1;
        protected ValidationSummary ValidationSummary1;
        protected Label Lab_Name;
        protected Label Lab_Role;
        protected AgileTextArea txtAreaContent;
        protected AgileTextArea txtAreaPlans;
        protected AgileTextArea txtAreaSuport;
        protected Repeater Repeater1;
        protected AgileTextArea txtAreaNeedPublic;
        protected AgileTextArea txtAreaDepartmentManagerSuggestion;
        protected AgileTextArea txtAreaManagerSuggestion;
        protected AgileTextArea txtAreaOtherSuggestion;
        protected AgileTextArea txtAreaRemark;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // ReportId is required, since ToString on a missing value throws. It is kept in
                // view state so that imgBtnBack_Click can build the return link during a postback.
                string id = Request.QueryString["ReportId"].ToString();
                this.ViewState["ReportId"] = id;
                ReportView(id);
            }
        }

        public void ReportView(string id)
        {
            DataTable dt = Reportcollect.Reportcollect(12, id, "", "", "");
            this.Repeater1.DataSource = dt;
            this.Repeater1.DataBind();
            DataTable dt2 = Reportcollect.Reportcollect(9, id, "", "", "");
            // The code 9 lookup must return at least one row, or Rows[0] throws; only the first
            // row is used.
            this.hfId.Value = dt2.Rows[0]["id"].ToString();
            // Both dates pass through the helper's FormartDateTimeString before they are shown.
            this.txtStartDate.Text = Time.FormartDateTimeString(dt2.Rows[0]["StartDate"].ToString());
            this.txtEndDate.Text = Time.FormartDateTimeString(dt2.Rows[0]["EndDate"].ToString());
            this.txtAreaContent.Text = dt2.Rows[0]["Content"].ToString();
            this.txtAreaPlans.Text = dt2.Rows[0]["Plans"].ToString();
            this.txtAreaSuport.Text = dt2.Rows[0]["Suport"].ToString();
            this.txtAreaNeedPublic.Text = dt2.Rows[0]["NeedPublic"].ToString();
            this.txtAreaDepartmentManagerSuggestion.Text = dt2.Rows[0]["DepartmentManagerSuggestion"].ToString();
            this.txtAreaManagerSuggestion.Text = dt2.Rows[0]["ManagerSuggestion"].ToString();
            this.txtAreaOtherSuggestion.Text = dt2.Rows[0]["OtherSuggestion"].ToString();
            this.txtAreaRemark.Text = dt2.Rows[0]["Remark"].ToString();
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            base.Update();
        }

        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("MonthlyReportCollectView.aspx?id=" + this.ViewState["ReportId"]);
        }
        /// <summary>
        /// These fields are set when the page object is constructed, so they are ready before
        /// Page_Load calls ReportView.
        /// </summary>
        Common.Common.Function Time = new Common.Common.Function();
        WeeklyReportDetailProxy Reportcollect = new WeeklyReportDetailProxy();
    }
}
