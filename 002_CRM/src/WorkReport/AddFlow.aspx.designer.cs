namespace CRM.WorkReport
{
    public partial class AddFlow
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::AgileControl.AgileTextBox txtFlowName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::AgileControl.AgileTextBox txtStepNum;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::AgileControl.AgileDropDownList ddlForRptType;
        protected global::System.Web.UI.WebControls.CheckBox chkIsActived;
        protected global::AgileControl.AgileHiddenField hfIsActived;
        protected global::System.Web.UI.WebControls.TextBox txtStepName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtRoleList;
        protected global::System.Web.UI.WebControls.HiddenField hfRoleList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.Button BtnAddStep;
        protected global::AgileControl.AgileGridView GridFlowStep;
        protected global::CRM.Pagenation.Pagenation paging;
    }
}
