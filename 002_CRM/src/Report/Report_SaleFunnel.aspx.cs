/*
 * Builds a sales-funnel report from a start date typed into txtFrom and lets the user drill from a
 * funnel item into the matching business-chance details. btnSearch_Click loads SaleFunnel.rdlc
 * with data fetched from that date. The drillthrough handler reads the startFrom and dicId
 * parameters carried by the clicked item and swaps the target report to BussinessChanceRpt.rdlc.
 * The back button returns to the funnel and restores the export buttons, and the export handlers
 * run only when a start date has been entered.
 */
namespace CRM.Report
{
    using Common;
    using Entity;
    using Microsoft.Reporting.WebForms;
    using Proxy;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Report_SaleFunnel : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.ImageButton imgBack;
        protected System.Web.UI.WebControls.ImageButton imgBtnToExcel;
        protected System.Web.UI.WebControls.ImageButton imgBtnToPDF;
        protected System.Web.UI.WebControls.ImageButton imgBtnToWord;
        protected ReportViewer ReportViewer1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Button btnSearch;
        protected TextBox txtFrom;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.imgBack.Style["display"] = "none";
            }
            // Registered on every load so exports bypass partial-page updates and can return a
            // file to the browser.
            this.ScriptManager1.RegisterPostBackControl(this.imgBtnToWord);
            this.ScriptManager1.RegisterPostBackControl(this.imgBtnToPDF);
            this.ScriptManager1.RegisterPostBackControl(this.imgBtnToExcel);
            AddPagenationClass();
        }

        private void AddPagenationClass()
        {
            ScriptManager.RegisterStartupScript(this, base.GetType(), "a", "ShowNav();", true);
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // DateTime.Parse uses the current culture and throws on blank or unreadable input;
            // nothing in this handler catches that.
            DateTime from = DateTime.Parse(this.txtFrom.Text.Trim());
            ReportProxy reportProxy = new ReportProxy();
            this.ReportViewer1.LocalReport.ReportPath = base.Server.MapPath(@"~\Report\SaleFunnel.rdlc");
            ReportSource_Sales Domain = reportProxy.Report_SaleFunnel(from);
            // The source name ReportSource_Sales must match the dataset name in SaleFunnel.rdlc,
            // and clearing first leaves only this one source.
            ReportDataSource item = new ReportDataSource("ReportSource_Sales", Domain.Tables["SaleFunnel"]);
            this.ReportViewer1.LocalReport.DataSources.Clear();
            this.ReportViewer1.LocalReport.DataSources.Add(item);
            this.ReportViewer1.LocalReport.Refresh();
        }

        protected void imgback_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // Throws when no parent report exists; the catch shows an alert saying this is
                // already the first report.
                this.ReportViewer1.PerformBack();
                this.imgBack.Style["display"] = "none";
                this.imgBtnToPDF.Style["display"] = "inline";
                this.imgBtnToWord.Style["display"] = "inline";
            }
            catch
            {
                ScriptManager.RegisterStartupScript(this, base.GetType(), "back", "alert('已经是第一张报表！');", true);
            }
        }

        protected void imgBtnToExcel_Click(object sender, ImageClickEventArgs e)
        {
            // With a blank start date the export is skipped silently, showing no message.
            if (this.txtFrom.Text.Trim() != string.Empty)
            {
                PubFunc.ExportReport(PubFunc.ExportType.Excel, 
                    HttpContext.Current, 
                    this.ReportViewer1, "SaleFunnel");
            }
        }

        protected void imgBtnToPDF_Click(object sender, ImageClickEventArgs e)
        {
            if (this.txtFrom.Text.Trim() != string.Empty)
            {
                PubFunc.ExportReport(PubFunc.ExportType.PDF, HttpContext.Current, this.ReportViewer1, "SaleFunnel");
            }
        }

        protected void imgBtnToWord_Click(object sender, ImageClickEventArgs e)
        {
            if (this.txtFrom.Text.Trim() != string.Empty)
            {
                PubFunc.ExportReport(PubFunc.ExportType.Word, HttpContext.Current, this.ReportViewer1, "SaleFunnel");
            }
        }

        protected void ReportViewer1_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            this.imgBack.Style["display"] = "inline";
            this.imgBtnToPDF.Style["display"] = "none";
            this.imgBtnToWord.Style["display"] = "none";
            // startFrom and dicId are read by name from the drillthrough target's parameters,
            // which the clicked funnel item supplies. A missing name throws, and both values are
            // parsed back to DateTime and int for the query.
            string from = e.Report.GetParameters()["startFrom"].Values[0].ToString();
            string dicId = e.Report.GetParameters()["dicId"].Values[0].ToString();
            ReportProxy reportProxy = new ReportProxy();
            (e.Report as LocalReport).ReportPath = base.Server.MapPath(@"~\Report\BussinessChanceRpt.rdlc");
            ReportSource_Sales Domain = reportProxy.Report_GetBizChanceDetail(DateTime.Parse(from), int.Parse(dicId));
            (e.Report as LocalReport).DataSources.Clear();
            ReportDataSource item = new ReportDataSource("ReportSource_Sales", Domain.Tables["BizChanceDetail"]);
            (e.Report as LocalReport).DataSources.Add(item);
            // Rebinding e.Report rather than the viewer's top-level report leaves the funnel as
            // the parent that imgback_Click's PerformBack returns to.
            e.Report.Refresh();
        }
    }
}
