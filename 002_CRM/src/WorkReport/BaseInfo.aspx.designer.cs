namespace CRM.WorkReport
{
    public partial class BaseInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAddFlow;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbSearch;
        protected global::System.Web.UI.WebControls.TextBox txtFlowName;
        protected global::AgileControl.AgileDropDownList ddlForRptType;
        protected global::System.Web.UI.WebControls.DropDownList dropIsActive;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.GridView gvFlow;
        protected global::CRM.Pagenation.Pagenation Pagenation1;
    }
}
