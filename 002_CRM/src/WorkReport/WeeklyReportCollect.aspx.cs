/*
 * Shows a weekly report together with a repeater of per-user rows, where the reviewer can add
 * suggestions, assign or return tasks, and submit. Page_Load needs id and Title in the query. Bind
 * loads the logged-in user's role, the report fields and the repeater rows through
 * WeeklyReportDetailProxy, and Reapter then sets each row's add and back buttons from two more
 * queries. Bind must run before Reapter, because Reapter reads the repeater items and the
 * ViewState ReportId that Bind fills. Saving writes each non-empty row suggestion; submitting
 * clears the row tasks and the user's own task, updates the status and returns to MyTask.aspx.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using AgileControl;
using Entity;
using Proxy;
using Function = Common.Common.Function;
using System.Web;
using System.Configuration;
using Bussiness;

namespace CRM.WorkReport
{
public partial class WeeklyReportCollect : AgilePage
{
    private WeeklyReportDetailProxy Reportcollect = new WeeklyReportDetailProxy();
    /// <summary>
    /// Function is the alias for Common.Common.Function; Bind uses it to format the report dates.
    /// </summary>
    private Function Function = new Function();
    private DictionaryProxy proxy = new DictionaryProxy();
    private WeeklyReportDetailProxy WeeklyReportDetailProxy = new WeeklyReportDetailProxy();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Calling ToString on a missing id or Title query value throws, so the page must be
            // opened with both.
            string id = Request.QueryString["id"].ToString();
            this.ViewState["title"] = Request.QueryString["Title"].ToString();
            ViewState["id"] = id;
            ReportId.Value = id;
            Bind(id);

            Reapter();
        }
    }
    #region - Function -

    public void Bind(string id)
    {
        DataTable tb = null;
        Dictionary R = proxy.Bussiness.GetDictionaryByName("周报表");
        ViewState["RptType"] = R.Id;
        string sessionName = ConfigurationSettings.AppSettings["LoginSessionName"].ToString();
        SysUser user = Session[sessionName] as SysUser;
        Lab_Name.Text = user.Name;
        // Operation code 4 with the user id returns a table whose first row holds the role; the
        // role is also kept in ViewState for the ShowControl call below.
        Lab_Role.Text = Reportcollect.Reportcollect(4, user.Id.ToString(), "", "", "").Rows[0]["Role"].ToString();
        ViewState["UserId"] = user.Id.ToString();
        ViewState["Role"] = Lab_Role.Text;
        // Operation 3 loads the report row for the query id, and an empty result makes Rows[0]
        // throw. The row's own id column, not the query id, becomes the ViewState ReportId that
        // later tasks and status updates use.
        tb = Reportcollect.Reportcollect(3, id, "", "", "");        
        ViewState["ReportId"] = hfId.Value = tb.Rows[0]["id"].ToString();
        hfReportId.Value = hfId.Value;
        txtStartDate.Text = Function.FormartDateTimeString(tb.Rows[0]["StartDate"].ToString());
        txtEndDate.Text = Function.FormartDateTimeString(tb.Rows[0]["EndDate"].ToString());
        txtAreaContent.Text = tb.Rows[0]["Content"].ToString();
        txtAreaPlans.Text = tb.Rows[0]["Plans"].ToString();
        txtAreaSuport.Text = tb.Rows[0]["Suport"].ToString();
        txtAreaNeedPublic.Text = tb.Rows[0]["NeedPublic"].ToString();
        txtAreaDepartmentManagerSuggestion.Text = tb.Rows[0]["DepartmentManagerSuggestion"].ToString();
        txtAreaManagerSuggestion.Text = tb.Rows[0]["ManagerSuggestion"].ToString();
        txtAreaOtherSuggestion.Text = tb.Rows[0]["OtherSuggestion"].ToString();
        txtAreaRemark.Text = tb.Rows[0]["Remark"].ToString();
        // The role is passed along, but ShowControl decides which fields to enable from the status
        // alone.
        ShowControl(tb.Rows[0]["Status"].ToString(), this.ViewState["Role"].ToString());

        // Operation 1 with the user id and the query id yields the per-user rows; DataBind creates
        // the repeater items that Reapter and the click handlers later search with FindControl.
        DataTable table = Reportcollect.Reportcollect(1, this.ViewState["UserId"].ToString(), this.ViewState["id"].ToString(), "", ""); 
        Repeater1.DataSource = table;
        Repeater1.DataBind();
    }

    protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
    {
        if (txtEndDate.Text == txtStartDate.Text)
        {
            PubFunc.RunScript(this, "alert('请选择正确的周报日期')");
            return;
        }
        for (int i = 0; i < Repeater1.Items.Count; i++)
        {
            TextBox Text_Content = (TextBox)Repeater1.Items[i].FindControl("txtSuggestion");
            HiddenField hfMonthlyReportDetailId = (HiddenField)Repeater1.Items[i].FindControl("MonthlyReportDetailId");
            // Rows with an empty suggestion are skipped; each filled one is copied into
            // txtSuggestions and written through operation 22 against that row's
            // MonthlyReportDetailId hidden value.
            if (Text_Content.Text != "")
            {
                txtSuggestions.Text = Text_Content.Text;
                String a = hfMonthlyReportDetailId.Value;
                Reportcollect.UpdateStatus(22, hfMonthlyReportDetailId.Value, "", "", txtSuggestions.Text);
            }
        }

        Update();
        PubFunc.RunScript(this, "alert('保存成功！')");
    }

    public bool Show(string id)
    {
        if (id != "")
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool ShowBackbutton(string status)
    {
        // Each call looks up the dictionary entry by name again and compares its Id text with the
        // status; a match hides this button, while ShowBack below returns the opposite answer.
        Dictionary R = proxy.Bussiness.GetDictionaryByName("退还");
        if (status == R.Id.ToString())
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    public bool ShowBack(string status)
    {
        Dictionary R = proxy.Bussiness.GetDictionaryByName("退还");
        if (status == R.Id.ToString())
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    public string ShowBackFormart(string status)
    {
        // The marker text returned on a match is the same text Reapter checks when it disables a
        // row's suggestion box.
        Dictionary R = proxy.Bussiness.GetDictionaryByName("退还");
        if (status == R.Id.ToString())
        {
            return "已退回";
        }
        else
        {
            return "";
        }
    }

    public string ChanageImage(string ReportId)
    {
        // An empty report id gives the add image; any other value gives the back image. Showtitle
        // and ChangeCssClass switch on the same empty-string test.
        if (ReportId == "")
        {
            return "~/images/add.png";
        }
        else
        {
            return "~/images/back.png";
        }
    }
    public string Showtitle(string ReportId)
    {
        if (ReportId != "")
        {
            return "退回";
        }
        else
        {
            return "添加任务";
        }
    }

    public string ChangeCssClass(string ReportId)
    {
        if (ReportId == "")
        {
            return "BtnAdd";
        }
        else
        {
            return "BtnBack";
        }
    }

    protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("MyTask.aspx");
    }


    protected void Btn_Back_Click(object sender, ImageClickEventArgs e)
    {
        // Rebinding reloads the report and rows from the data source and recomputes the button
        // states, which discards any unsaved edits on the page.
        Bind(this.ViewState["id"].ToString());
        Reapter();
    }

    protected void Btn_Add_Click(object sender, ImageClickEventArgs e)
    {
        WeeklyReportDetailProxy reporter = new WeeklyReportDetailProxy();
        DictionaryProxy dictionaryProxy = new DictionaryProxy();

        Dictionary dicRptType = dictionaryProxy.Bussiness.GetDictionaryByName("周报表");
        txtRptType.Text = dicRptType.Id.ToString();
        // The week number comes from DatePart applied to the end date; Convert.ToDateTime throws
        // if txtEndDate does not hold a valid date.
        txtWeekNum.Text = DatePart(Convert.ToDateTime(txtEndDate.Text)).ToString();
        ImageButton bt = (ImageButton)sender;
        //获取rowindex
        int row = ((RepeaterItem)bt.NamingContainer).ItemIndex;
        // The clicked button's NamingContainer is its RepeaterItem, and that item's ItemIndex
        // picks the row whose hfUserId names the task's user.
        HiddenField hf = (HiddenField)Repeater1.Items[row].FindControl("hfUserId");
        txtUserId.Text = hf.Value;

        txtRptId.Text = this.ViewState["ReportId"].ToString();
        txtStart.Text = txtStartDate.Text;
        txtEnd.Text = txtEndDate.Text;
        txtName.Text = this.ViewState["title"].ToString();

        // The task gets the report title, the report dates, the row's user, the week number, the
        // report type Id and the report row id. Rebinding afterwards shows the button state for
        // the new task.
        Reportcollect.InsertTask(txtName.Text, "", txtStart.Text, txtEnd.Text, txtUserId.Text, txtWeekNum.Text, txtRptType.Text, txtRptId.Text);
        Bind(this.ViewState["id"].ToString());
        Reapter();
    }

    protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
    {
        if (txtEndDate.Text == txtStartDate.Text)
        {
            PubFunc.RunScript(this, "alert('请选择正确的周报日期')");
            return;
        }

        for (int i = 0; i < Repeater1.Items.Count; i++)
        {
            HiddenField hfUserId = (HiddenField)Repeater1.Items[i].FindControl("hfUserId");
            // Tasks of every repeater user for this report and type are cleared first. After
            // Update, the current user's own task is cleared and the report status is set through
            // operation 15.
            DeleteTask(this.ViewState["ReportId"].ToString(), this.ViewState["RptType"].ToString(), hfUserId.Value);

        }
        Update();

        DeleteTask(this.ViewState["ReportId"].ToString(), this.ViewState["RptType"].ToString(), this.ViewState["UserId"].ToString());
        Reportcollect.UpdateStatus(15, this.ViewState["ReportId"].ToString(), "", "", "435");
        PubFunc.RunScript(this, "alert('提交成功！')");
        Response.Redirect("MyTask.aspx");
    }

    public void DeleteTask(string ReportId, string RptType, string UserId)
    {
        Reportcollect.UpdateStatus(14, ReportId, RptType, "", UserId);
    }

    //-------------------------------------------------------------
    public void ShowControl(string status, string Role)
    {
        // An empty status keeps the writer's fields editable and disables the three suggestion
        // boxes; any other status locks content, plans and support instead.
        if (status == "")
        {
            txtAreaDepartmentManagerSuggestion.Enabled = false;
            txtAreaManagerSuggestion.Enabled = false;
            txtAreaOtherSuggestion.Enabled = false;
        }
        else
        {
            txtAreaContent.Enabled = false;
            txtAreaPlans.Enabled = false;
            txtAreaSuport.Enabled = false;
        }
    }

    //---------------------------------------
    public void Reapter()
    {
        for (int i = 0; i < Repeater1.Items.Count; i++)
        {
            HiddenField hfUserId = (HiddenField)Repeater1.Items[i].FindControl("hfUserId");
            HiddenField hf = (HiddenField)Repeater1.Items[i].FindControl("hfReport");
            TextBox Text_Content = (TextBox)Repeater1.Items[i].FindControl("txtSuggestion");
            ImageButton hfAdd = (ImageButton)Repeater1.Items[i].FindControl("Btn_Add");
            ImageButton hfBack = (ImageButton)Repeater1.Items[i].FindControl("Btn_Back");
            // Operations 18 and 20 run per row with the user id and report id, and only their row
            // counts decide the buttons. No rows from 18 but some from 20 shows back only; no rows
            // from either shows add only; any rows from 18 hide both.
            DataTable Table3 = Reportcollect.Reportcollect(18, hfUserId.Value, "", "", this.ViewState["ReportId"].ToString());
            DataTable Table4 = Reportcollect.Reportcollect(20, hfUserId.Value, "", "", this.ViewState["ReportId"].ToString());

            //退回按钮可见
            if (Table3.Rows.Count <= 0 && Table4.Rows.Count > 0)
            {
                hfAdd.Visible = false;
                hfBack.Visible = true;
            }
            //添加按钮可见
            else if (Table3.Rows.Count <= 0 && Table4.Rows.Count <= 0)
            {
                hfAdd.Visible = true;
                hfBack.Visible = false;
            }
            //没有按钮
            else if (Table3.Rows.Count > 0 && Table4.Rows.Count <= 0)
            {
                hfAdd.Visible = false;
                hfBack.Visible = false;
            }
            //没有按钮
            else
            {
                hfAdd.Visible = false;
                hfBack.Visible = false;
            }

            // A suggestion box holding the returned marker text is disabled, so a returned row
            // cannot be edited.
            if (Text_Content.Text == "已退回")
            {
                Text_Content.Enabled = false;
            }
        }

    }

    /// <summary>
    /// Steps back to the Saturday before dt's week (Sunday is 0, so the shift is 1 day for Sunday
    /// and 7 for Saturday). It then divides that day of the year by 7, rounds up and adds one.
    /// Example: a Wednesday on day 17 goes back 4 days to day 13; 13/7 is 1 with remainder 6,
    /// giving 2, so the result is 3. Early January dates can land in the previous year and use that
    /// year's day number.
    /// </summary>
    private static int DatePart(DateTime dt)
    {
        int dayofweek = Convert.ToInt32(dt.DayOfWeek);
        int diff = -1 * (dayofweek + 1);
        int dayofyear, week;

        DateTime date = dt;
        date = date.AddDays(diff);

        dayofyear = date.DayOfYear;

        week = dayofyear / 7;

        if ((dayofyear % 7) != 0) week++;

        return week + 1;
    }

    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {

    }
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {

    }
    protected void Add_Task_Click(object sender, EventArgs e)
    {

    }
    #endregion
}
}
