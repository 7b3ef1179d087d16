namespace CRM.CarePlan
{
    public partial class ViewCarePlan
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnUpdate;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnHome;
        protected global::AgileControl.AgileLabel lblTopic;
        protected global::AgileControl.AgileLabel lblChargePerson;
        protected global::AgileControl.AgileLabel lblCustomerId;
        protected global::AgileControl.AgileLabel lblLinkman;
        protected global::AgileControl.AgileLabel lblLinkway;
        protected global::AgileControl.AgileLabel lblPlanStart;
    }
}
