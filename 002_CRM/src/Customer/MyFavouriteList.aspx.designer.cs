namespace CRM.Customer
{
    public partial class MyFavouriteList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.GridView gvFavourite;

        protected global::CRM.Pagenation.Pagenation pageFavourite;
    }
}
