namespace CRM.WorkReport
{
    public partial class ViewMonthReportDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        protected global::AgileControl.AgileLabel lblTechStudy;
        protected global::AgileControl.AgileLabel lblBizStudy;
        protected global::AgileControl.AgileLabel lblCstDev;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow mangerIdea;
        protected global::AgileControl.AgileLabel lblPrimaryWork;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow Tr2;
        protected global::AgileControl.AgileLabel lblNeedSupport;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow Tr1;
        protected global::AgileControl.AgileLabel lblStatus;
    }
}
