namespace CRM.Report
{
    public partial class Report_Sysuser
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.ImageButton imgBack;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnToPDF;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnToExcel;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnToWord;
        protected global::Microsoft.Reporting.WebForms.ReportViewer ReportViewer_Sysuser;
        protected global::System.Web.UI.WebControls.Button btnGet;
    }
}
