namespace CRM.Production
{
    public partial class ProductionList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.TextBox txtModeNo;
        protected global::System.Web.UI.WebControls.TextBox txtArtNo;
        protected global::System.Web.UI.WebControls.Button BtmSelect;
        protected global::System.Web.UI.WebControls.GridView Grid_Production;
        protected global::CRM.Pagenation.Pagenation paging;
    }
}
