namespace CRM.WorkReport
{
    public partial class DailyReportCollectList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnUpdate;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.Repeater rptDailyGrid;
        protected global::CRM.Pagenation.Pagenation Pagenation1;
    }
}
