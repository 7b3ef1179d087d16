namespace CRM.Production
{
    public partial class AddProduction
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        protected global::AgileControl.AgileTextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::AgileControl.AgileDropDownList ddlType;
        protected global::AgileControl.AgileTextBox txtCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::AgileControl.AgileDropDownList ddlUnit;
        protected global::AgileControl.AgileTextBox txtModelNo;
        protected global::AgileControl.AgileTextBox txtArtNo;
        protected global::AgileControl.AgileTextBox txtPurchasePrice;
        protected global::AgileControl.AgileTextBox txtNumber;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator validationProductionNum;
        protected global::AgileControl.AgileTextBox txtPrice;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator validationPrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputImage img;
        protected global::CRM.Uploader.Uploader Uploader1;
        protected global::AgileControl.AgileLabel txtPhoto;
        protected global::AgileControl.AgileTextArea txtAreaDescription;
    }
}
