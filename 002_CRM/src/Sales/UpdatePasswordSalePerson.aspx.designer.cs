namespace CRM.Sales
{
    public partial class UpdatePasswordSalePerson
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        protected global::AgileControl.AgileHiddenField hfId;
        protected global::System.Web.UI.WebControls.TextBox txtOldPassword;
        protected global::AgileControl.AgileTextBox hfPassword;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtRePassword;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
    }
}
