/*
 * Shows one monthly report for review. It loads the report row, the logged-in user's name and
 * role, and a repeater of subordinate rows, and it lets the reviewer save per-row suggestions, add
 * a task for a subordinate, or submit the report. Page_Load stores the query-string id and Title
 * in ViewState. Bind then fills the fields and the repeater, and stores RptType, UserId, Role and
 * ReportId, which the later handlers read. Reapter runs after each Bind to decide each row's
 * buttons. Data calls go through the shared WeeklyReportDetailProxy, whose numeric first argument
 * selects the query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Proxy;
using Function = Common.Common.Function;
using System.Configuration;
namespace CRM.WorkReport
{
    public partial class MonthlyReportCollect : AgileControl.AgilePage
    {
        /// <summary>
        /// Shared proxy used for the Reportcollect, UpdateStatus and InsertTask calls on this page.
        /// </summary>
        WeeklyReportDetailProxy Reportcollect = new WeeklyReportDetailProxy();
        Common.Common.Function Function = new Common.Common.Function();
        /// <summary>
        /// Dictionary lookups by name, used for the ids of the monthly-report type and of the
        /// returned status.
        /// </summary>
        DictionaryProxy proxy = new DictionaryProxy();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Both id and Title must be in the query string on first load; a missing one makes
                // ToString throw.
                string Id = Request.QueryString["id"].ToString();
                ViewState["title"] = Request.QueryString["Title"].ToString();
                ViewState["id"] = Id;
                // Bind comes first because Reapter walks the repeater items that Bind binds and
                // reads the ReportId that Bind stores.
                Bind(Id);
                Reapter();
               
               
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="id"></param>
        public void Bind(string id)
        {

            // The monthly-report dictionary id is kept as RptType for the DeleteTask calls made on
            // submit.
            Entity.Dictionary Month1 = proxy.Bussiness.GetDictionaryByName("月报表");//获得月报表字典ID
            ViewState["RptType"] = Month1.Id.ToString();
            string sessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();

            Entity.SysUser loginUser = Session[sessionName] as Entity.SysUser;


            Lab_Name.Text = loginUser.Name;

            //获得当前登录用户的角色名称
            Lab_Role.Text= Reportcollect.Reportcollect(11, loginUser.Id.ToString(), "", "", "").Rows[0]["Role"].ToString();
            // The user id and role are kept in ViewState so the repeater query and later handlers
            // can read them after postbacks.
            ViewState["UserId"] = loginUser.Id.ToString();
            ViewState["Role"] = Lab_Role.Text;

            //获得月报的相教数据
            DataTable dt = Reportcollect.Reportcollect(9, id, "", "", "");
            // Only the first row of the call-9 result is used, so that call must return at least
            // one row; its id becomes ReportId and is copied into both hidden fields.
            ViewState["ReportId"] = hfId.Value = dt.Rows[0]["id"].ToString();
            hfReportId.Value = hfId.Value;
            
            // Empty dates stay blank, and non-empty ones go through FormartDateTimeString; the
            // else-if is just the complement of the if.
            if (dt.Rows[0]["StartDate"].ToString() != "")
            {
                txtStartDate.Text = Function.FormartDateTimeString(dt.Rows[0]["StartDate"].ToString());
            }
            else if (dt.Rows[0]["StartDate"].ToString() == "")
            {
                txtStartDate.Text = "";
            }
            if (dt.Rows[0]["EndDate"].ToString() != "")
            {
                txtEndDate.Text = Function.FormartDateTimeString(dt.Rows[0]["EndDate"].ToString());
            }
            else if (dt.Rows[0]["EndDate"].ToString() == "")
            {
                txtEndDate.Text = "";
            }
            txtAreaContent.Text = dt.Rows[0]["Content"].ToString();
            txtAreaPlans.Text = dt.Rows[0]["Plans"].ToString();
            txtAreaSuport.Text = dt.Rows[0]["Suport"].ToString();
            txtAreaNeedPublic.Text = dt.Rows[0]["NeedPublic"].ToString();
            txtAreaDepartmentManagerSuggestion.Text = dt.Rows[0]["DepartmentManagerSuggestion"].ToString();
            txtAreaManagerSuggestion.Text = dt.Rows[0]["ManagerSuggestion"].ToString();
            txtAreaOtherSuggestion.Text = dt.Rows[0]["OtherSuggestion"].ToString();
            txtAreaRemark.Text = dt.Rows[0]["Remark"].ToString();
            
           // The status decides which text areas stay editable; see ShowControl.
           ShowControl(dt.Rows[0]["Status"].ToString(), this.ViewState["Role"].ToString());
            //绑定结果集
          
            DataTable dtResult = Reportcollect.Reportcollect(7, this.ViewState["UserId"].ToString(),  this.ViewState["id"].ToString(), "", "");
            // Repeater rows come from call 7 with the current user id and the page's query id.
            Repeater1.DataSource = dtResult;
            Repeater1.DataBind();
           
        }
        /// <summary>
        /// 提交
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            // Equal start and end text is rejected, which also catches both fields being empty.
            if (txtEndDate.Text == txtStartDate.Text)
            {
                PubFunc.RunScript(this, "alert('请选择正确的周报日期')");
                return;
            }
            else
            {
                for (int i = 0; i < Repeater1.Items.Count; i++)
                {
                    TextBox txtSuggestions = (TextBox)Repeater1.Items[i].FindControl("txtSuggestions");//文本框
                    HiddenField MonthlyReportDetailId = (HiddenField)Repeater1.Items[i].FindControl("MonthlyReportDetailId");//下级ID
                    // Only rows with a non-empty suggestion are written, each through
                    // UpdateStatus(21) keyed by that row's MonthlyReportDetailId.
                    if (txtSuggestions.Text != "")
                    {
                        txtSuggestions.Text = "" + txtSuggestions.Text + "";
                        Reportcollect.UpdateStatus(21, MonthlyReportDetailId.Value, "", "", txtSuggestions.Text);
                    }
                }
                // The report itself is saved after the row suggestions.
                this.Update();
                PubFunc.RunScript(this, "alert('保存成功！')");
            }
        }

        /// <summary>
        /// True for any non-empty id.
        /// </summary>
        public bool Show(string id)
        {
            if (id != "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 展示添加按钮
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public bool ShowBackbutton(string status)
        {
            // ShowBackbutton is the exact inverse of ShowBack: both compare the status string with
            // the returned-status dictionary id, which is fetched again on each call.
            Entity.Dictionary d = proxy.Bussiness.GetDictionaryByName("退还");
            if (status == d.Id.ToString())//模块状态退还阶段ID
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 展示退还按钮
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public bool ShowBack(string status)
        {
            Entity.Dictionary d = proxy.Bussiness.GetDictionaryByName("退还");
            if (status == d.Id.ToString())//模块状态退还阶段ID
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据状态值是否为退还展示退还字样
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public string ShowBackFormart(string status)
        {
            // Reapter disables any suggestion box whose text equals this same string.
            Entity.Dictionary d = proxy.Bussiness.GetDictionaryByName("退还");
            if (status == d.Id.ToString())//模块状态退还阶段ID
            {
                return "已退回";
            }
            return "";
        }
        /// <summary>
        /// 图片转换
        /// </summary>
        /// <param name="ReportId">模块ID</param>
        /// <returns></returns>
        public string ChanageImage(string ReportId)
        {
            // ChanageImage, Showtitle and ChangeCssClass all branch on an empty ReportId, so a
            // row's image, caption and style agree: add for empty, back otherwise.
            if (ReportId == "")
            { 
                return "~/images/add.png"; 
            }
            return "~/images/back.png";
        }

        /// <summary>
        /// 按钮显示文本
        /// </summary>
        /// <param name="ReportId"></param>
        /// <returns></returns>
        public string Showtitle(string ReportId)
        {
            if (ReportId != "")
            {
                return "退回";
            }
            return "添加任务";
        }

        public string ChangeCssClass(string ReportId)
        {
            if (ReportId == "")
            {
                return "BtnAdd";
            }
            return "BtnBack";
        }

        /// <summary>
        /// 返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("MyTask.aspx");
        }

        #region =========绑定周期模块数据==========
        /// <summary>
        /// Back only rebinds the page and reruns Reapter; it writes nothing.
        /// </summary>
        protected void Btn_Back_Click(object sender, ImageClickEventArgs e)
        {
            Bind(this.ViewState["id"].ToString());

            Reapter();
        }
        protected void Btn_Add_Click(object sender, ImageClickEventArgs e)
        {
            WeeklyReportDetailProxy proxy = new WeeklyReportDetailProxy();
            DictionaryProxy Dproxy = new DictionaryProxy();
            Entity.Dictionary Month = Dproxy.Bussiness.GetDictionaryByName("月报表");//获得月报表字典ID
            txtRptType.Text = Month.Id.ToString();
            // The period number is the two-digit month of the end date, so an end date in March
            // gives "03"; an empty or unparseable end date makes Convert.ToDateTime throw.
            txtWeekNum.Text = Convert.ToDateTime(txtEndDate.Text).ToString("MM");
            //获得当前行数索引
            ImageButton smg = (ImageButton)sender;
            // The clicked button's NamingContainer is its RepeaterItem, and that item's index
            // picks the row's hfUserId as the task's assignee.
            RepeaterItem Item = (RepeaterItem)smg.NamingContainer;
            int index = Item.ItemIndex;
            //获得当前行中的UserId
            HiddenField h = (HiddenField)Repeater1.Items[index].FindControl("hfUserId");
            txtUserId.Text = h.Value;

            txtRptId.Text = this.ViewState["ReportId"].ToString();//月报Id
            txtName.Text = this.ViewState["title"].ToString();//表列名

            txtStart.Text = txtStartDate.Text;

            txtEnd.Text = txtEndDate.Text;
            // The hidden text boxes are filled first and their values passed to InsertTask; Bind
            // and Reapter then refresh the rows so the button state reflects the new task.
            Reportcollect.InsertTask(txtName.Text, "", txtStart.Text, txtEnd.Text, txtUserId.Text, txtWeekNum.Text, txtRptType.Text, txtRptId.Text);//添加任务
            Bind(this.ViewState["id"].ToString());
            Reapter();
        }
        #endregion
        /// <summary>
        /// 提交审批流
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            //判断必须选择正确的时间格式
            if (txtEndDate.Text == txtStartDate.Text)
            {
                PubFunc.RunScript(this, "alert('请选择正确的周报日期')");
                return;
            }
            else
            {
                //1:更改月报自己状态
                for (int i = 0; i < Repeater1.Items.Count; i++)
                {
                    Label lab_back = (Label)Repeater1.Items[i].FindControl("Lab_back");
                    HiddenField hfUserId = (HiddenField)Repeater1.Items[i].FindControl("hfUserId");
                    // Each subordinate row gets DeleteTask for this report and report type before
                    // the report is saved.
                    DeleteTask(this.ViewState["ReportId"].ToString(), this.ViewState["RptType"].ToString(), hfUserId.Value);
                }
                this.Update();
                //2：删除已经完成任务
                DeleteTask(this.ViewState["ReportId"].ToString(), this.ViewState["RptType"].ToString(), this.ViewState["UserId"].ToString());
                Reportcollect.UpdateStatus(16, this.ViewState["ReportId"].ToString(), "", "", "435");
                //跳转主界面
                PubFunc.RunScript(this, "alert('提交成功！')");
                Response.Redirect("MyTask.aspx");
            }
        }

        /// <summary>
        /// 任务完成后更改月报状态
        /// </summary>
        /// <param name="ReportId"></param>
        /// <param name="RptType"></param>
        /// <param name="UserId"></param>
        public void DeleteTask(string ReportId, string RptType, string UserId)
        {

            // Thin wrapper over UpdateStatus call 14 with the report id, the report type and the
            // user id.
            Reportcollect.UpdateStatus(14, ReportId, RptType, "", UserId);
        }
        /// <summary>
        /// 根据状态值启用或禁用控件
        /// </summary>
        /// <param name="status"></param>
        /// <param name="Role"></param>
        public void ShowControl(string status, string Role)
        {
            // An empty status means a new report, so its own content stays editable and the three
            // suggestion areas are locked; any other status reverses this.
            if (status == "") //添加月报
            {
                txtAreaDepartmentManagerSuggestion.Enabled = false;
                txtAreaManagerSuggestion.Enabled = false;
                txtAreaOtherSuggestion.Enabled = false;
            }
            else//修改月报
            {
                txtAreaContent.Enabled = false;
                txtAreaPlans.Enabled = false;
                txtAreaSuport.Enabled = false;
            }
        }
        /// <summary>
        /// 重置窗体
        /// </summary>
        public void Reapter()
        {

            DictionaryProxy proxy = new DictionaryProxy();
            Entity.Dictionary d = proxy.Bussiness.GetDictionaryByName("退还");

            for (int i = 0; i < Repeater1.Items.Count; i++)
            {
                //下级HiddenField
                HiddenField hfUserId = (HiddenField)Repeater1.Items[i].FindControl("hfUserId");
                HiddenField hfReport = (HiddenField)Repeater1.Items[i].FindControl("hfReport");
                TextBox txtSuggestions = (TextBox)Repeater1.Items[i].FindControl("txtSuggestions");
                ImageButton Btn_Add = (ImageButton)Repeater1.Items[i].FindControl("Btn_Add");
                ImageButton Btn_Back = (ImageButton)Repeater1.Items[i].FindControl("Btn_Back");
                // Two queries per row, 18 and 19, on that row's user id and the current ReportId
                // decide its buttons. Back shows only when 18 is empty and 19 has rows, Add shows
                // only when both are empty, and whenever 18 has rows neither shows.
                DataTable dt = Reportcollect.Reportcollect(18, hfUserId.Value, "", "", this.ViewState["ReportId"].ToString());
                DataTable dt1 = Reportcollect.Reportcollect(19, hfUserId.Value, "", "", this.ViewState["ReportId"].ToString());

                //判断添加还是显示返回按钮
                if (dt.Rows.Count <= 0 && dt1.Rows.Count > 0)
                {
                    Btn_Add.Visible = false;
                    Btn_Back.Visible = true;
                }
                else if (dt.Rows.Count <= 0 && dt1.Rows.Count <= 0)
                {
                    Btn_Add.Visible = true;
                    Btn_Back.Visible = false;
                }
                else if (dt.Rows.Count > 0 && dt1.Rows.Count <= 0)
                {
                    Btn_Add.Visible = false;
                    Btn_Back.Visible = false;
                }
                else
                {
                    Btn_Add.Visible = false;
                    Btn_Back.Visible = false;
                }
                //根据退回状态显示退回字样
                if (txtSuggestions.Text == "已退回")
                {
                    // A suggestion box holding exactly the returned text is locked against edits.
                    txtSuggestions.Enabled = false;
                }
            }
        }
        /// <summary>
        /// 月份DATEPART
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        static int DatePart(DateTime dt)
        {
            // DayOfWeek gives Sunday 0 through Saturday 6, so subtracting intWeek + 1 days lands
            // on the Saturday before dt: a Wednesday (3) goes back 4 days, and a Saturday goes
            // back 7.
            int intWeek = Convert.ToInt32(dt.DayOfWeek);
            int i = -1 * (intWeek + 1);
            DateTime dtWeek = dt;
            dtWeek = dtWeek.AddDays(i);
            int yearInt = dtWeek.DayOfYear;
            // The result is that Saturday's day-of-year divided by 7 and rounded up, plus 1. Day
            // 10 gives 1, rounded up to 2, returned as 3; day 14 gives 2, also returned as 3.
            int resInt = yearInt / 7;
            if (yearInt % 7 != 0)
            {
                resInt++;
            }
            return resInt + 1;
        }
        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
        }
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
        }
    }
}
