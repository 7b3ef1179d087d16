namespace CRM.Report
{
    public partial class Report_YearSale
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnToWord;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnToPDF;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnToExcel;
        protected global::System.Web.UI.WebControls.ImageButton imgBack;
        protected global::Microsoft.Reporting.WebForms.ReportViewer ReportViewer_YearSale;
    }
}
