namespace CRM.CFG
{
    public partial class DictionaryTree
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.HiddenField hf;
        protected global::System.Web.UI.WebControls.TreeView tvDictionary;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnUpdate;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl view;
        protected global::System.Web.UI.WebControls.Label lblParent_view;
        protected global::System.Web.UI.WebControls.Label lblName_View;
        protected global::System.Web.UI.WebControls.Label lblDescription_View;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl add;
        protected global::System.Web.UI.WebControls.Label txtParent_add;
        protected global::System.Web.UI.WebControls.TextBox txtname_add;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtDesc_add;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl update;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtName_update;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtDesc_update;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
    }
}
