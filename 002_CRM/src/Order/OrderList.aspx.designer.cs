namespace CRM.Order
{
    public partial class OrderList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div;
        protected global::System.Web.UI.WebControls.TextBox txtOrderCode;
        protected global::System.Web.UI.WebControls.TextBox txtOrderCustomer;
        protected global::AgileControl.AgileHiddenField hfCustomerId;
        protected global::System.Web.UI.WebControls.HiddenField hfCustomerName;
        protected global::AgileControl.AgileDropDownList ddlType;
        protected global::System.Web.UI.WebControls.TextBox txtOrderLinkMan;
        protected global::AgileControl.AgileHiddenField hfLinkManId;
        protected global::System.Web.UI.WebControls.HiddenField hfLinkMan;
        protected global::System.Web.UI.WebControls.TextBox txtOrderSaleMan;
        protected global::AgileControl.AgileHiddenField hfSalesman;
        protected global::System.Web.UI.WebControls.HiddenField hfsaleman;
        protected global::System.Web.UI.WebControls.TextBox txtOrderTime;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.TextBox LblTime;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Button BtnSelect;
        protected global::System.Web.UI.WebControls.GridView GridOrderList;
        protected global::CRM.Pagenation.Pagenation paging;
    }
}
