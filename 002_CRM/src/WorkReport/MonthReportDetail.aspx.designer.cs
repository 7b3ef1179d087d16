namespace CRM.WorkReport
{
    public partial class MonthReportDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        protected global::System.Web.UI.WebControls.Label lblUserName;
        protected global::AgileControl.AgileHiddenField hfUserId;
        protected global::System.Web.UI.WebControls.HiddenField hfRptId;
        protected global::AgileControl.AgileTextArea txtAreaTechStudy;
        protected global::AgileControl.AgileTextArea txtAreaBizStudy;
        protected global::AgileControl.AgileTextArea txtAreaCstDev;
        protected global::AgileControl.AgileTextArea txtAreaPrimaryWork;
        protected global::AgileControl.AgileTextArea txtAreaNeedSupport;
    }
}
