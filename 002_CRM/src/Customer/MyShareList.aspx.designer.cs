namespace CRM.Customer
{
    public partial class MyShareList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.GridView gvShare;

        protected global::CRM.Pagenation.Pagenation pageShare;
    }
}
