/*
 * Shows one monthly summary report read-only, chosen by the "id" query value. On first load
 * ReportView fills the labels and the Repeater from three Reportcollect queries that differ in
 * their first argument. ReportViewEnable then disables the text labels. The update button passes
 * the report id kept in hfId on to the edit page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using System.Configuration;
using Proxy;
using System.Data;

namespace CRM.WorkReport
{
    public partial class MonthlyReportCollectView : System.Web.UI.Page
    {
        private Common.Common.Function  time = new Common.Common.Function();
        WeeklyReportDetailProxy Reportcollect = new WeeklyReportDetailProxy();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A missing "id" query value makes this line throw.
                string id = Request.QueryString["id"].ToString();
                ReportView(id);
                ReportViewEnable();
            }
        }
        public void ReportView(string id)
        {
            string loginName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            SysUser user = Session[loginName] as SysUser;
            Lab_Name.Text = HttpUtility.HtmlEncode(user.Name);
            // Shows the logged-in user's name and the Role column of the first row returned for
            // their id; an empty result throws.
            Lab_Role.Text = HttpUtility.HtmlEncode(Reportcollect.Reportcollect(11, user.Id.ToString(),"","","").Rows[0]["Role"].ToString());
            DataTable dtmip = Reportcollect.Reportcollect(12,id,"","","");
            Repeater1.DataSource = dtmip;
            Repeater1.DataBind();
            DataTable dtmin = Reportcollect.Reportcollect(9, id,"","","");
            // The row's own id is kept in hfId for imgBtnUpdate_Click, which sends it as ReportId.
            this.hfId.Value = dtmin.Rows[0]["id"].ToString();
            // Dates pass through the shared FormartDateTimeString helper, while the text fields
            // below are HTML-encoded before display.
            Lab_StartDate.Text = time.FormartDateTimeString(dtmin.Rows[0]["StartDate"].ToString());
            Lab_EndDate.Text = time.FormartDateTimeString(dtmin.Rows[0]["EndDate"].ToString());
            lblAreaContent.Text = HttpUtility.HtmlEncode(dtmin.Rows[0]["Content"].ToString());
            lblAreaPlans.Text = HttpUtility.HtmlEncode(dtmin.Rows[0]["Plans"].ToString());
            lblAreaSuport.Text = HttpUtility.HtmlEncode(dtmin.Rows[0]["Suport"].ToString());
            lblAreaNeedPublic.Text = HttpUtility.HtmlEncode(dtmin.Rows[0]["NeedPublic"].ToString());
            lblAreaDepartmentManagerSuggestion.Text = HttpUtility.HtmlEncode(dtmin.Rows[0]["DepartmentManagerSuggestion"].ToString());
            lblAreaManagerSuggestion.Text = HttpUtility.HtmlEncode(dtmin.Rows[0]["ManagerSuggestion"].ToString());
            lblAreaOtherSuggestion.Text = HttpUtility.HtmlEncode(dtmin.Rows[0]["OtherSuggestion"].ToString());
            lblAreaRemark.Text = HttpUtility.HtmlEncode(dtmin.Rows[0]["Remark"].ToString());
        }
        /// <summary>
        /// Runs after ReportView, so the filled labels are shown disabled.
        /// </summary>
        public void ReportViewEnable()
        {
            lblAreaContent.Enabled = false;
            lblAreaDepartmentManagerSuggestion.Enabled = false;
            lblAreaManagerSuggestion.Enabled = false;
            lblAreaNeedPublic.Enabled = false;
            lblAreaOtherSuggestion.Enabled = false;
            lblAreaPlans.Enabled = false;
            lblAreaRemark.Enabled = false;
            lblAreaSuport.Enabled = false;
        }
        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("MonthlyReportCollectUpdate.aspx?ReportId=" + this.hfId.Value);
        }
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("MonthlyReportCollectList.aspx");
        }
    }
}
