namespace CRM.Customer
{
    public partial class LinkManList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtCustomer;
        protected global::System.Web.UI.WebControls.TextBox txtFrom;
        protected global::System.Web.UI.WebControls.TextBox txtTo;
        protected global::System.Web.UI.WebControls.TextBox txtKeyword;
        protected global::System.Web.UI.WebControls.HiddenField hfCustomer;
        protected global::System.Web.UI.WebControls.HiddenField hfCstName;
        protected global::System.Web.UI.WebControls.RadioButtonList rblGender;
        protected global::System.Web.UI.WebControls.RadioButtonList rblIsPrimary;
        protected global::AgileControl.AgileDropDownList ddlStatus;
        protected global::AgileControl.AgileDropDownList ddlCapacity;
        protected global::AgileControl.AgileDropDownList ddlRelationship;
        protected global::AgileControl.AgileDropDownList ddlImportance;
        protected global::AgileControl.AgileDropDownList ddlPower;
        protected global::System.Web.UI.WebControls.DropDownList ddlKeyword;
        protected global::System.Web.UI.WebControls.GridView gvLinkMan;
        protected global::CRM.Pagenation.Pagenation Pagenation1;
    }
}
