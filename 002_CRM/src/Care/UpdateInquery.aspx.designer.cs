namespace CRM.Care
{
    public partial class UpdateInquery
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::AgileControl.AgileRadioButtonList rblType;
        protected global::AgileControl.AgileDropDownList ddlInqueryWay;
        protected global::AgileControl.AgileDropDownList ddlStatus;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerId;
        protected global::System.Web.UI.WebControls.TextBox txtLinkManId;
        protected global::AgileControl.AgileHiddenField hfCustomerId;
        protected global::AgileControl.AgileHiddenField hfLinkManId;
        protected global::AgileControl.AgileHiddenField hfCustomer;
        protected global::AgileControl.AgileTextBox txtInqueryTime;
    }
}
