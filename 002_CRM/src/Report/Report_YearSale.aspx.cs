/*
 * Shows a yearly sales report in a local RDLC ReportViewer, with drillthrough to detail, a back
 * button and export to PDF, Excel and Word. The report loads only when the bind button is clicked,
 * which fills the YearSales data source from ReportProxy. A drillthrough replaces the shown report
 * with a detail report for the clicked item, shows the back button and hides PDF and Word export
 * until PerformBack returns to the summary. Exports pass the viewer to PubFunc.ExportReport with a
 * fixed title.
 */
using System;
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;
using System.Data;
using Microsoft.Reporting.WebForms;
using Entity;
using Proxy;


namespace CRM.Report
{
    public partial class Report_YearSale : System.Web.UI.Page
    {
        ReportProxy ReportProxy = new ReportProxy();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The export handlers write a file to the response, which a partial asynchronous
            // postback cannot deliver. These buttons are therefore registered for full postbacks
            // on every load.
            ScriptManager1.RegisterPostBackControl(imgBtnToWord);
            ScriptManager1.RegisterPostBackControl(imgBtnToPDF);
            ScriptManager1.RegisterPostBackControl(imgBtnToExcel);
            AddPagenationClass();
        }

        /// <summary>
        /// 添加分页效果
        /// </summary>
        private void AddPagenationClass()
        {
            // Re-registered on each request, so the ShowNav call is emitted again whenever the
            // page renders.
            ScriptManager.RegisterStartupScript(this, GetType(), "a", "ShowNav();", true);
        }
        public void BindYearSale()
        {
            imgBack.Style["display"] = "none";
            ReportSource_Sales ReportSource_Sales = ReportProxy.Report_YearSale(1, null);
            //设置RDLC路径
            ReportViewer_YearSale.LocalReport.ReportPath = Server.MapPath(@"~\Report\Report_YearSale.rdlc");
            //绑定数据源并添加到ReportViewer控件
            ReportViewer_YearSale.LocalReport.DataSources.Clear();
            // The data source name must match the dataset name inside the RDLC; the table is taken
            // by the same name from the proxy result.
            ReportDataSource rds_Sales = new ReportDataSource("YearSales", ReportSource_Sales.Tables["YearSales"]);
            DataTable dt = ReportSource_Sales.Tables["YearSales"];
            ReportViewer_YearSale.LocalReport.DataSources.Add(rds_Sales);
            ReportViewer_YearSale.LocalReport.Refresh();
        }

        protected void ReportViewer_YearSale_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            imgBack.Style["display"] = "inline";
            imgBtnToPDF.Style["display"] = "none";
            imgBtnToWord.Style["display"] = "none";
            // The detail key is the first value of the first parameter passed by the summary
            // report's drillthrough action.
            string TitleID = e.Report.GetParameters()[0].Values[0];

            // e.Report is the drillthrough target, so setting its path and data here changes only
            // the detail report. The summary stays available for PerformBack.
            ReportSource_Sales ReportSource_Sales = ReportProxy.Report_YearSaleInfo(2, TitleID);
            ((LocalReport)e.Report).ReportPath = Server.MapPath(@"~\Report\Report_YearSaleInfo.rdlc");
            ((LocalReport)e.Report).DataSources.Clear();
            ReportDataSource rdsYear = new ReportDataSource("YearSaleInfo", ReportSource_Sales.Tables["YearSaleInfo"]);
            ((LocalReport)e.Report).DataSources.Add(rdsYear);
            ((LocalReport)e.Report).Refresh();
        }
        protected void imgBack_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // Any exception from PerformBack is treated as already being at the top report,
                // and the button styles are left unchanged.
                ReportViewer_YearSale.PerformBack();
                imgBack.Style["display"] = "none";
                imgBtnToPDF.Style["display"] = "inline";
                imgBtnToWord.Style["display"] = "inline";
            }
            catch
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "back", "alert('已经是第一张报表！');", true);
                return;
            }
        }

        protected void imgBtnToPDF_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.PDF, HttpContext.Current, ReportViewer_YearSale, "年度销售额走势");
        }
        protected void imgBtnToExcel_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Excel, HttpContext.Current, ReportViewer_YearSale, "年度销售额走势");
        }
        protected void imgBtnToWord_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Word, HttpContext.Current, ReportViewer_YearSale, "年度销售额走势");
        }
        protected void btnBind_Click(object sender, EventArgs e)
        {
            BindYearSale();
        }

    }
}
