/*
 * Shows a month trend report in a ReportViewer and lets the user drill into one month, step back
 * and export. Bind loads the summary for the year typed in txtYear. A drillthrough loads the
 * detail for the chosen month of that year into the target report. imgBack returns to the summary
 * and restores the buttons the drillthrough hid, and the three export buttons pass the viewer to
 * PubFunc.ExportReport.
 */
using Entity;
using Microsoft.Reporting.WebForms;
using Proxy;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CRM.Report
{
  public class ReportMonthTrendList : Page
  {
    protected Button btnReport;
    protected HtmlForm form1;
    protected ImageButton imgBack;
    protected ImageButton imgBtnToExcel;
    protected ImageButton imgBtnToPDF;
    protected ImageButton imgBtnToWord;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected ReportViewer rvMonth;
    protected ScriptManager ScriptManager1;
    protected TextBox txtYear;
    protected UpdatePanel UpdatePanel1;

    protected void Page_Load(object sender, EventArgs e)
    {
      // The year defaults to the current one only on first load, so a typed year survives
      // postbacks.
      if (!this.IsPostBack)
        this.txtYear.Text = DateTime.Now.ToString("yyyy");
      // Runs on every request. RegisterPostBackControl makes these buttons do full postbacks
      // rather than asynchronous partial ones.
      this.ScriptManager1.RegisterPostBackControl(this.imgBtnToWord);
      this.ScriptManager1.RegisterPostBackControl(this.imgBtnToPDF);
      this.ScriptManager1.RegisterPostBackControl(this.imgBtnToExcel);
      this.AddPagenationClass();
    }

    private void AddPagenationClass()
    {
      // Registered on every load under the key "a", so ShowNav() runs after each response.
      ScriptManager.RegisterStartupScript(this, this.GetType(), "a", "ShowNav();", true);
    }

    protected void Bind()
    {
      this.imgBack.Style["display"] = "none";
      ReportProxy reportProxy = new ReportProxy();
      // Mode 1 with a null month requests the year summary.
      ReportSource_Sales dataSet = reportProxy.ReportMonthTrend(1, this.txtYear.Text.Trim(), null);
      this.rvMonth.LocalReport.ReportPath = this.Server.MapPath("~\\Report\\ReportMonthTrend.rdlc");
      // Clearing first keeps repeated Report clicks from stacking data sources. The name
      // "DSYearTrend" has to match the data set name in the .rdlc file.
      this.rvMonth.LocalReport.DataSources.Clear();
      ReportDataSource reportDataSource = new ReportDataSource("DSYearTrend", dataSet.Tables["MonthTrend"]);
      this.rvMonth.LocalReport.DataSources.Add(reportDataSource);
      this.rvMonth.LocalReport.Refresh();
    }

    protected void rvMonth_Drillthrough(object sender, DrillthroughEventArgs e)
    {
      this.imgBack.Style["display"] = "inline";
      this.imgBtnToPDF.Style["display"] = "none";
      this.imgBtnToWord.Style["display"] = "none";
      // The month is the first value of the first parameter passed by the drillthrough. txtYear is
      // read again here, so its current text supplies the year.
      string monthNum = e.Report.GetParameters()[0].Values[0];
      ReportProxy reportProxy = new ReportProxy();
      ReportSource_Sales dataSet = reportProxy.ReportMonthTrend(2, this.txtYear.Text.Trim(), monthNum);
      // e.Report is the drillthrough target, not the viewer's main report, so the detail path and
      // data go onto that report.
      LocalReport detailReport = e.Report as LocalReport;
      detailReport.ReportPath = this.Server.MapPath("~\\Report\\ReportMonthTrendDetail.rdlc");
      detailReport.DataSources.Clear();
      ReportDataSource reportDataSource = new ReportDataSource("DSMonthTrendDetail", dataSet.Tables["MonthTrendDetail"]);
      detailReport.DataSources.Add(reportDataSource);
      detailReport.Refresh();
    }

    protected void btnReport_Click(object sender, EventArgs e)
    {
      this.Bind();
    }

    protected void imgBack_Click(object sender, ImageClickEventArgs e)
    {
      try
      {
        // PerformBack throws when there is no parent report to return to, and the catch then shows
        // an alert.
        this.rvMonth.PerformBack();
        this.imgBack.Style["display"] = "none";
        this.imgBtnToPDF.Style["display"] = "inline";
        this.imgBtnToWord.Style["display"] = "inline";
      }
      catch
      {
        ScriptManager.RegisterStartupScript(this, this.GetType(), "back", "alert('已经是第一张报表！');", true);
      }
    }

    protected void imgBtnToPDF_Click(object sender, ImageClickEventArgs e)
    {
      PubFunc.ExportReport(PubFunc.ExportType.PDF, HttpContext.Current, this.rvMonth, "月度销售额走势");
    }

    protected void imgBtnToExcel_Click(object sender, ImageClickEventArgs e)
    {
      PubFunc.ExportReport(PubFunc.ExportType.Excel, HttpContext.Current, this.rvMonth, "月度销售额走势");
    }

    protected void imgBtnToWord_Click(object sender, ImageClickEventArgs e)
    {
      PubFunc.ExportReport(PubFunc.ExportType.Word, HttpContext.Current, this.rvMonth, "月度销售额走势");
    }
  }
}
