namespace CRM.WorkReport
{
    public partial class WeeklyReportCollectList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
