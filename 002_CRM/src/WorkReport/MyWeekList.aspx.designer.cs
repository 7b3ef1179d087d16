namespace CRM.WorkReport
{
    public partial class MyWeekList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView gvMyWeekList;
        protected global::CRM.Pagenation.Pagenation pageList;
    }
}
