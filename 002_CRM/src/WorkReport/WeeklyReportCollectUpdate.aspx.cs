/*
 * Shows a stored weekly report summary for one report id so it can be edited and saved. The id
 * comes from the query string on the first request and is kept in ViewState. ReportView fills the
 * staff labels, the task repeater and every text field from proxy queries. The save button calls
 * Update before confirming, and the back button returns to the view page with the same id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AgileControl;
using System.Configuration;
using Entity;
using Proxy;
using System.Data;
using Function = Common.Common.Function;

namespace CRM.WorkReport
{
    public partial class WeeklyReportCollectUpdate : AgileControl.AgilePage
    {
        /// <summary>
        /// Formats the date strings from the main record for the two date boxes.
        /// </summary>
        private Function Time = new Function();
        /// <summary>
        /// One proxy serves every query on the page; the calls differ in their first argument.
        /// </summary>
        private WeeklyReportDetailProxy Reportcollect = new WeeklyReportDetailProxy();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A missing ReportId parameter makes ToString throw on null. The value is kept in
                // ViewState for the back button.
                string ReportId = Request.QueryString["ReportId"].ToString();
                ViewState["ReportId"] = ReportId;
                ReportView(ReportId);
            }
        }
        /// <summary>
        /// 当前周最新报表
        /// </summary>
        /// <param name="id"></param>
        public void ReportView(string  id)
        {
            // The logged-in user is read from the session under the key named by the
            // LoginSessionName app setting; the labels below need that user to be present.
            string sessionLogin = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            SysUser user = Session[sessionLogin] as SysUser;  //当前登录员工

            Lab_Name.Text = user.Name; //员工Id只有员工登录有，当用户登录Id为0时，是有问题的
            Lab_Role.Text = Reportcollect.Reportcollect(4, user.Id.ToString(),"","","").Rows[0]["Role"].ToString();
            //查询任务
            DataTable TaskDT = Reportcollect.Reportcollect(5, id, "", "", "");
            Repeater1.DataSource = TaskDT;
            Repeater1.DataBind();

            // Every editable field comes from the first row of the query made with 3 and the
            // report id, so at least one row must exist. hfId keeps that row's id.
            DataTable MainDT = Reportcollect.Reportcollect(3, id, "", "", "");
            hfId.Value = MainDT.Rows[0]["id"].ToString();
            txtStartDate.Text = Time.FormartDateTimeString(MainDT.Rows[0]["StartDate"].ToString());
            txtEndDate.Text = Time.FormartDateTimeString(MainDT.Rows[0]["EndDate"].ToString());
            txtAreaContent.Text = MainDT.Rows[0]["Content"].ToString();
            txtAreaPlans.Text = MainDT.Rows[0]["Plans"].ToString();
            txtAreaSuport.Text = MainDT.Rows[0]["Suport"].ToString();
            txtAreaNeedPublic.Text = MainDT.Rows[0]["NeedPublic"].ToString();
            txtAreaDepartmentManagerSuggestion.Text = MainDT.Rows[0]["DepartmentManagerSuggestion"].ToString();
            txtAreaManagerSuggestion.Text = MainDT.Rows[0]["ManagerSuggestion"].ToString();
            txtAreaOtherSuggestion.Text = MainDT.Rows[0]["OtherSuggestion"].ToString();
            txtAreaRemark.Text = MainDT.Rows[0]["Remark"].ToString();
        }

        /// <summary>
        /// 汇报
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {

            // The success alert runs only if Update returns without throwing.
            Update();
            PubFunc.RunScript(this, "alert('更新成功！')");
        }

        /// <summary>
        /// 返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            // Uses the id kept in ViewState at first load.
            Response.Redirect("WeeklyReportCollectView.aspx?id="+this.ViewState["ReportId"]);
        }
    }
}
