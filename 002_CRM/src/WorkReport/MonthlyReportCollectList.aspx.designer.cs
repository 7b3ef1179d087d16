namespace CRM.WorkReport
{
    public partial class MonthlyReportCollectList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
