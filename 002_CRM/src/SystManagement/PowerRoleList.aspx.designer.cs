namespace CRM.SystManagement
{
    public partial class PowerRoleList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList ddlRole;
        protected global::System.Web.UI.WebControls.GridView gvRole;
        protected global::CRM.Pagenation.Pagenation pageRole;
    }
}
