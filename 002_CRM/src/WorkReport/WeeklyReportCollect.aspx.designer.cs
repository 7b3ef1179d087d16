namespace CRM.WorkReport
{
    public partial class WeeklyReportCollect
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnUpdate;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        protected global::System.Web.UI.WebControls.TextBox txtStart;
        protected global::System.Web.UI.WebControls.TextBox txtEnd;
        protected global::System.Web.UI.WebControls.TextBox txtRptType;
        protected global::System.Web.UI.WebControls.TextBox txtUserId;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtWeekNum;
        protected global::System.Web.UI.WebControls.TextBox txtRptId;
        protected global::AgileControl.AgileHiddenField hfReportId;
        protected global::System.Web.UI.WebControls.HiddenField hfId;
        protected global::System.Web.UI.WebControls.HiddenField hfUsersId;
        protected global::AgileControl.AgileHiddenField ReportId;
        protected global::System.Web.UI.WebControls.TextBox txtStatus;
        protected global::AgileControl.AgileTextBox txtStartDate;
        protected global::AgileControl.AgileTextBox txtEndDate;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Label Lab_Name;
        protected global::System.Web.UI.WebControls.Label Lab_Role;
        protected global::AgileControl.AgileTextArea txtAreaContent;
        protected global::AgileControl.AgileTextArea txtAreaPlans;
        protected global::AgileControl.AgileTextArea txtAreaSuport;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::AgileControl.AgileTextArea txtAreaNeedPublic;
        protected global::AgileControl.AgileTextArea txtAreaDepartmentManagerSuggestion;
        protected global::AgileControl.AgileTextArea txtAreaManagerSuggestion;
        protected global::AgileControl.AgileTextArea txtAreaOtherSuggestion;
        protected global::AgileControl.AgileTextArea txtAreaRemark;
        protected global::System.Web.UI.WebControls.Button CheckTask;
        protected global::System.Web.UI.WebControls.TextBox txtSuggestions;
    }
}
