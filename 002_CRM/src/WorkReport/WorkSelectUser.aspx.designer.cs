namespace CRM.WorkReport
{
    public partial class WorkSelectUser
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hf;
        protected global::System.Web.UI.WebControls.TreeView tvDictionary;
    }
}
