namespace CRM.ActionRecord
{
    public partial class ActionRecordList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbSearch;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtCustomer;
        protected global::System.Web.UI.WebControls.HiddenField hfCustomerId;
        protected global::System.Web.UI.WebControls.HiddenField hfCustomerName;
        protected global::AgileControl.AgileDropDownList ddlActionType;
        protected global::System.Web.UI.WebControls.TextBox txtBeginDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::AgileControl.AgileDropDownList ddlActionWay;
        protected global::AgileControl.AgileDropDownList ddlResult;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.GridView gvActionRecord;
        protected global::CRM.Pagenation.Pagenation pageActionRecord;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
