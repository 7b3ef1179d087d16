namespace CRM.CFG
{
    public partial class Right
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AgileControl.AgileTextBox txtName;
        protected global::AgileControl.AgileTextBox txtDescription;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.GridView gvDictionay;
        protected global::CRM.Pagenation.Pagenation pageCustomer;
    }
}
