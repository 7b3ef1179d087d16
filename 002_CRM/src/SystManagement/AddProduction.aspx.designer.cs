namespace CRM.SystManagement
{
    public partial class AddProduction
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AgileControl.AgileTextBox txtName;
        protected global::AgileControl.AgileTextBox txtCode;
        protected global::AgileControl.AgileTextArea txtAreaDescription;
        protected global::AgileControl.AgileTextBox txtModelNo;
        protected global::AgileControl.AgileTextBox txtArtNo;
        protected global::AgileControl.AgileTextBox txtNumber;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator validationProductionNum;
        protected global::AgileControl.AgileDropDownList ddlType;
        protected global::AgileControl.AgileDropDownList ddlUnit;
        protected global::AgileControl.AgileTextBox txtPrice;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator validationPrice;
        protected global::AgileControl.AgileTextBox txtPurchasePrice;
        protected global::AgileControl.AgileTextBox txtPhoto;
    }
}
