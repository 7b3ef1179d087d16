namespace CRM.WorkReport
{
    public partial class DailyRptCollectLists
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView gvDailyRpt;
        protected global::CRM.Pagenation.Pagenation Pagenation1;
    }
}
