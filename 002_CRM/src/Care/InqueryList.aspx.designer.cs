namespace CRM.Care
{
    public partial class InqueryList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::AgileControl.AgileRadioButtonList rblType;
        protected global::AgileControl.AgileTextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerId;
        protected global::AgileControl.AgileHiddenField hfCustomerId;
        protected global::System.Web.UI.WebControls.TextBox txtLinkManId;
        protected global::AgileControl.AgileHiddenField hfLinkManId;
        protected global::AgileControl.AgileTextBox txtContactWay;
        protected global::AgileControl.AgileDropDownList ddlInqueryWay;
        protected global::System.Web.UI.WebControls.TextBox txtFrom;
        protected global::System.Web.UI.WebControls.TextBox txtTo;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::AgileControl.AgileDropDownList ddlStatus;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.GridView gvInquery;
        protected global::CRM.Pagenation.Pagenation Pagenation1;
        protected global::AgileControl.AgileHiddenField hfCustomer;
        protected global::System.Web.UI.WebControls.HiddenField hfLMName;
        protected global::System.Web.UI.WebControls.HiddenField hfCstName;
    }
}
