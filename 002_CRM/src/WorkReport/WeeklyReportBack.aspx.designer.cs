namespace CRM.WorkReport
{
    public partial class WeeklyReportBack
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AgileControl.AgileTextArea txtAreaReason;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Cancel;
    }
}
