namespace CRM.Production
{
    public partial class ViewProduction
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnUpdate;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnHome;
        protected global::AgileControl.AgileLabel lblName;
        protected global::AgileControl.AgileLabel lblType;
        protected global::AgileControl.AgileLabel lblCode;
        protected global::AgileControl.AgileLabel lblUnit;
        protected global::AgileControl.AgileLabel lblModelNo;
        protected global::AgileControl.AgileLabel lblArtNo;
        protected global::AgileControl.AgileLabel lblPurchasePrice;
        protected global::AgileControl.AgileLabel lblNumber;
        protected global::AgileControl.AgileLabel lblPrice;
        protected global::System.Web.UI.WebControls.Image img;
        protected global::AgileControl.AgileLabel lblPhoto;
        protected global::AgileControl.AgileLabel lblDescription;
        protected global::AgileControl.AgileHiddenField hfId;
    }
}
