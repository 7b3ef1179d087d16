namespace CRM.WorkReport
{
    public partial class FlowHistoryList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.GridView gvCarePlan;

        protected global::CRM.Pagenation.Pagenation Pagenation1;
    }
}
