namespace CRM.WorkReport
{
    public partial class SetRoles
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSetRole;
        protected global::System.Web.UI.WebControls.GridView gvRole;
        protected global::System.Web.UI.WebControls.HiddenField HidIds;
        protected global::System.Web.UI.WebControls.HiddenField HidRoleNames;
        protected global::System.Web.UI.WebControls.HiddenField HidIdsM;
        protected global::System.Web.UI.WebControls.HiddenField HidRoleNamesM;
    }
}
