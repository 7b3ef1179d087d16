namespace CRM.ActionRecord
{
    public partial class ViewActionPlan
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;

        protected global::System.Web.UI.WebControls.ImageButton imgBtnUpdate;

        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;

        protected global::System.Web.UI.WebControls.ImageButton imgBtnHome;

        protected global::AgileControl.AgileLabel lblName;

        protected global::AgileControl.AgileLabel lblActionTime;

        protected global::AgileControl.AgileLabel lblCustomerId;

        protected global::AgileControl.AgileLabel lblContactWith;

        protected global::AgileControl.AgileLabel lblActionWay;

        protected global::AgileControl.AgileLabel lblActionType;

        protected global::AgileControl.AgileLabel lblChargePerson;

        protected global::AgileControl.AgileLabel lblTarget;
    }
}
