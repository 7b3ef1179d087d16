namespace CRM.BussinessChance
{
    public partial class ViewBussinessChance
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnUpdate;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnHome;
        protected global::AgileControl.AgileHiddenField hfId;
        protected global::AgileControl.AgileLabel lblName;
        protected global::AgileControl.AgileLabel lblCustomerId;
        protected global::AgileControl.AgileLabel lblCode;
        protected global::AgileControl.AgileLabel lblPhase;
        protected global::AgileControl.AgileLabel lblProduction;
        protected global::AgileControl.AgileLabel lblImportance;
        protected global::AgileControl.AgileLabel lblSaleAmount;
        protected global::AgileControl.AgileLabel lblHitRate;
        protected global::AgileControl.AgileLabel lblStartFrom;
        protected global::AgileControl.AgileLabel lblPlanToEnd;
        protected global::AgileControl.AgileLabel lblSalesman;
        protected global::AgileControl.AgileLabel lblSummary;
        protected global::AgileControl.AgileLabel lblAnalysis;
    }
}
