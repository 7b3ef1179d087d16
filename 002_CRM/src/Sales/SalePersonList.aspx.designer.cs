namespace CRM.Sales
{
    public partial class SalePersonList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txt_Name;
        protected global::AgileControl.AgileDropDownList ddlRole;
        protected global::System.Web.UI.WebControls.DropDownList ddlkeywords;
        protected global::System.Web.UI.WebControls.TextBox txtkeywords;
        protected global::System.Web.UI.WebControls.TextBox txt_JoinTime;
        protected global::System.Web.UI.WebControls.TextBox txt_EndJoinTime;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Button Btn_Select;
        protected global::System.Web.UI.WebControls.GridView GridSysUser;
        protected global::CRM.Pagenation.Pagenation paging;
    }
}
