namespace CRM.WorkReport
{
    public partial class MonthlyReportCollectView
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnUpdate;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        protected global::AgileControl.AgileHiddenField hfId;
        protected global::System.Web.UI.WebControls.Label Lab_StartDate;
        protected global::System.Web.UI.WebControls.Label Lab_EndDate;
        protected global::System.Web.UI.WebControls.Label Lab_Name;
        protected global::System.Web.UI.WebControls.Label Lab_Role;
        protected global::AgileControl.AgileLabel lblAreaContent;
        protected global::AgileControl.AgileLabel lblAreaPlans;
        protected global::AgileControl.AgileLabel lblAreaSuport;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::AgileControl.AgileLabel lblAreaNeedPublic;
        protected global::AgileControl.AgileLabel lblAreaDepartmentManagerSuggestion;
        protected global::AgileControl.AgileLabel lblAreaManagerSuggestion;
        protected global::AgileControl.AgileLabel lblAreaOtherSuggestion;
        protected global::AgileControl.AgileLabel lblAreaRemark;
    }
}
