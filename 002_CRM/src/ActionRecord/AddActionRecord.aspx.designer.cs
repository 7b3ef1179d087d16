namespace CRM.ActionRecord
{
    public partial class AddActionRecord
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        protected global::AgileControl.AgileTextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::AgileControl.AgileHiddenField hfCustomerId;
        protected global::System.Web.UI.WebControls.HiddenField hfCstName;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerId;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtChanceId;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::AgileControl.AgileHiddenField hfChanceId;
        protected global::System.Web.UI.WebControls.HiddenField hfChanceName;
        protected global::System.Web.UI.WebControls.TextBox txtLinkMan;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::AgileControl.AgileHiddenField hfContactWith;
        protected global::System.Web.UI.WebControls.HiddenField hfLinkMan;
        protected global::AgileControl.AgileTextBox txtActionTime;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::AgileControl.AgileDropDownList ddlActionType;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::AgileControl.AgileDropDownList ddlActionWay;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
        protected global::AgileControl.AgileDropDownList ddlResult;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected global::System.Web.UI.WebControls.TextBox txtChargePerson;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::AgileControl.AgileHiddenField hfChargePerson;
        protected global::System.Web.UI.WebControls.HiddenField hfCPName;
        protected global::AgileControl.AgileTextArea txtAreaSummary;
    }
}
