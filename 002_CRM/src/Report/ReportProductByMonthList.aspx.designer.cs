namespace CRM.Report
{
    public partial class ReportProductByMonthList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.ImageButton imgBack;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnToPDF;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnToExcel;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnToWord;
        protected global::System.Web.UI.WebControls.TextBox txtYear;
        protected global::System.Web.UI.WebControls.TextBox txtMonth;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::System.Web.UI.WebControls.Button btnReport;
        protected global::Microsoft.Reporting.WebForms.ReportViewer rvProductList;
    }
}
