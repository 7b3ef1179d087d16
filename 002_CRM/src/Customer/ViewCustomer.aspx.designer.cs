namespace CRM.Customer
{
    public partial class ViewCustomer
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnUpdate;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
        protected global::System.Web.UI.WebControls.ImageButton shareBtn;
        protected global::System.Web.UI.WebControls.ImageButton lbtnCollection;
        protected global::AgileControl.AgileLabel lblIsPrivated;
        protected global::AgileControl.AgileLabel lblSalesMan;
    }
}
