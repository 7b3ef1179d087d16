namespace CRM.CarePlan
{
    public partial class CarePlanList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbSearch;
        protected global::AgileControl.AgileTextBox txtTopic;
        protected global::AgileControl.AgileDropDownList ddlLinkway;
        protected global::AgileControl.AgileTextBox txtCustomerId;
        protected global::System.Web.UI.WebControls.TextBox txtLinkManId;
        protected global::AgileControl.AgileHiddenField hfLinkManId;
        protected global::System.Web.UI.WebControls.TextBox txtFrom;
        protected global::System.Web.UI.WebControls.TextBox txtTo;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.GridView gvCarePlan;
        protected global::CRM.Pagenation.Pagenation Pagenation1;
        protected global::AgileControl.AgileHiddenField hfCustomerId;
        protected global::System.Web.UI.WebControls.HiddenField hfCstName;
        protected global::AgileControl.AgileHiddenField hfChargePerson;
        protected global::System.Web.UI.WebControls.HiddenField hfChargePersonName;
        protected global::System.Web.UI.WebControls.HiddenField hfLinkManName;
    }
}
