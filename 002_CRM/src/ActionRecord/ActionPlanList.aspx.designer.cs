namespace CRM.ActionRecord
{
    public partial class ActionPlanList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbSearch;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtBeginDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtCustomer;
        protected global::System.Web.UI.WebControls.HiddenField hfCustomerId;
        protected global::System.Web.UI.WebControls.HiddenField hfCName;
        protected global::AgileControl.AgileDropDownList ddlActionType;
        protected global::AgileControl.AgileDropDownList ddlActionWay;
        protected global::System.Web.UI.WebControls.GridView gvActionPlan;
        protected global::CRM.Pagenation.Pagenation pageActionPlan;
    }
}
