namespace CRM.Report
{
    public partial class Report_SysuserAction
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.ImageButton imgBack;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnToPDF;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnToExcel;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnToWord;
        protected global::System.Web.UI.WebControls.TextBox txt_ActiontimeF;
        protected global::System.Web.UI.WebControls.TextBox txt_ActiontimeS;
        protected global::System.Web.UI.WebControls.Button btn_click;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::Microsoft.Reporting.WebForms.ReportViewer ReportViewer_Sysuser;
    }
}
