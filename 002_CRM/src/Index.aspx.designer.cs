namespace CRM
{
    public partial class Index
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink easyuiTheme;
        protected global::System.Web.UI.HtmlControls.HtmlLink common;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor menuCustomer;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl customerPanel;
        protected global::System.Web.UI.WebControls.TreeView tvCustomer;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor menuSales;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl salesPanel;
        protected global::System.Web.UI.WebControls.TreeView tvSales;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor menuReport;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl reportPanel;
        protected global::System.Web.UI.WebControls.TreeView tvReport;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor menuSystem;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl sysPanel;
        protected global::System.Web.UI.WebControls.TreeView tvSystem;
    }
}
