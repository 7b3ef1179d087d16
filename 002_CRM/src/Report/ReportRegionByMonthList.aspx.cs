/*
 * Shows a monthly sales-by-region report in a ReportViewer and lets the user drill from a region
 * into its detail, go back, and export. The report button calls Bind, which loads the summary for
 * the typed year and month. A drillthrough replaces the drilled report's definition and data with
 * the detail rows for the clicked region, and the back button returns to the summary. Both loads
 * fetch from Proxy.ReportProxy.ReportRegionByMonth, with mode 1 for the summary and 2 for the
 * detail.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AgileControl;

namespace CRM.Report
{
    public partial class ReportRegionByMonthList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Defaults are set only on the first load, so a year or month typed by the user
            // survives postbacks; in March the month box gets "03".
            if (!IsPostBack)
            {
                this.txtYear.Text = DateTime.Now.ToString("yyyy");
                this.txtMonth.Text = DateTime.Now.ToString("MM");
            }

            //导出报表的那三个按钮encType不能采用Ajax，否则将不起作用，通过一下代码将这三个按钮在Ajax ScriptManager中做注册
            ScriptManager1.RegisterPostBackControl(imgBtnToWord);
            ScriptManager1.RegisterPostBackControl(imgBtnToPDF);
            ScriptManager1.RegisterPostBackControl(imgBtnToExcel);

            // Runs on every request, partial postbacks included, so the startup script is
            // registered again each time.
            AddPagenationClass();
            
        }

        //隐藏报表消息窗口
        private void AddPagenationClass()
        {
            string cs = "ShowNav();";
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "a", cs, true);
          }

        protected void Bind()
        {
            // The summary is the top-level report, so there is nothing to go back to.
            imgBack.Style["display"] = "none";
            Proxy.ReportProxy _proxy = new Proxy.ReportProxy();
            // Mode 1 with a null region asks for the summary across all regions.
            Entity.ReportSource_Sales dsData = _proxy.ReportRegionByMonth(1, null, txtYear.Text.Trim(), txtMonth.Text.Trim());

            //加载报表
            this.rvRegion.LocalReport.ReportPath = Server.MapPath("~\\Report\\ReportRegionByMonth.rdlc");
            this.rvRegion.LocalReport.DataSources.Clear();
            // The name must match the dataset name inside the .rdlc file, or the report gets no
            // data for it.
            Microsoft.Reporting.WebForms.ReportDataSource reportSource = new Microsoft.Reporting.WebForms.ReportDataSource("DSRegion", dsData.Tables["RegionByMonth"]);
            this.rvRegion.LocalReport.DataSources.Add(reportSource);
            rvRegion.LocalReport.Refresh();
        }

        //向下钻取到合同明细
        protected void rvRegion_Drillthrough(object sender, Microsoft.Reporting.WebForms.DrillthroughEventArgs e)
        {
            // While the detail is shown, the back button appears and PDF and Word export are
            // hidden; Excel stays available.
            imgBack.Style["display"] = "inline";

            imgBtnToPDF.Style["display"] = "none";
            imgBtnToWord.Style["display"] = "none";

            Microsoft.Reporting.WebForms.ReportParameterInfoCollection reportPara = e.Report.GetParameters();

            // The summary report must pass the region id as its first drillthrough parameter.
            string regionId = reportPara[0].Values[0];  //当前选中的区域Id

            Proxy.ReportProxy _proxy = new Proxy.ReportProxy();
            // Mode 2 fetches the detail rows for this one region in the same year and month.
            Entity.ReportSource_Sales dsData = _proxy.ReportRegionByMonth(2, regionId, txtYear.Text.Trim(), txtMonth.Text.Trim());

            (e.Report as Microsoft.Reporting.WebForms.LocalReport).ReportPath = Server.MapPath("~\\Report\\ReportRegionByMonthDetail.rdlc");
            (e.Report as Microsoft.Reporting.WebForms.LocalReport).DataSources.Clear();
            Microsoft.Reporting.WebForms.ReportDataSource reportSource = new Microsoft.Reporting.WebForms.ReportDataSource("DCRegionDetail", dsData.Tables["RegionByMonthDetail"]);
            (e.Report as Microsoft.Reporting.WebForms.LocalReport).DataSources.Add(reportSource);
            (e.Report as Microsoft.Reporting.WebForms.LocalReport).Refresh();
        }

        protected void imgBtnToPDF_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.PDF, HttpContext.Current, rvRegion, "区域销售额对比");
        }

        protected void imgBtnToExcel_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Excel, HttpContext.Current, rvRegion, "区域销售额对比");
        }

        protected void imgBtnToWord_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Word, HttpContext.Current, rvRegion, "区域销售额对比");
        }

        protected void imgBack_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // PerformBack throws when the viewer already shows its first report; the catch
                // turns that into an alert instead of an error page.
                rvRegion.PerformBack();
                imgBack.Style["display"] = "none";

                imgBtnToPDF.Style["display"] = "inline";
                imgBtnToWord.Style["display"] = "inline";
            }
            catch
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "back", "alert('已经是第一张报表！');", true);
            }
        }

        protected void btnReport_Click(object sender, EventArgs e)
        {
            Bind();
        }
    }
}
