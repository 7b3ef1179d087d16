namespace CRM.CFG
{
    public partial class Left
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton BtnClospan;
        protected global::System.Web.UI.WebControls.ImageButton BtnExpand;
        protected global::System.Web.UI.WebControls.TreeView DictionaryTree;
    }
}
