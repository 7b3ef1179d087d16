namespace CRM.WorkReport
{
    public partial class SetWorkReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSetRole;
        protected global::System.Web.UI.WebControls.HiddenField HfRoleIds;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAddFlow;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView gvFlow;
        protected global::CRM.Pagenation.Pagenation Pagenation1;
        protected global::System.Web.UI.WebControls.HiddenField hidType;
    }
}
