namespace CRM.WorkReport
{
    public partial class MyTask
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView gvTask;
        protected global::CRM.Pagenation.Pagenation pageTask;
    }
}
