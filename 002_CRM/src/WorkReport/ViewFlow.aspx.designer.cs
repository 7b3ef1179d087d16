namespace CRM.WorkReport
{
    public partial class ViewFlow
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnUpdate;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnHome;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::AgileControl.AgileLabel lblFlowName;
        protected global::AgileControl.AgileLabel lblStepNum;
        protected global::AgileControl.AgileLabel lblForRptType;
        protected global::AgileControl.AgileLabel lblIsActived;
        protected global::AgileControl.AgileGridView GridFlowStep;
        protected global::CRM.Pagenation.Pagenation paging;
    }
}
