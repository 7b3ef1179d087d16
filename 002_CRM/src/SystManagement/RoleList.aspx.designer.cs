namespace CRM.SystManagement
{
    public partial class RoleList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::AgileControl.AgileTextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::AgileControl.AgileTextBox txtDescription;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.GridView gvRole;
        protected global::System.Web.UI.WebControls.HiddenField HidIds;
        protected global::System.Web.UI.WebControls.HiddenField HidRoleNames;
    }
}
