namespace CRM.Customer
{
    public partial class ShareSalesMan
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtName;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.GridView gvUser;

        protected global::CRM.Pagenation.Pagenation Pagenation2;
    }
}
