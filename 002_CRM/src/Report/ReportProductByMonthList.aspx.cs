/*
 * Builds a monthly product sales report in a ReportViewer local report, with drill-through from a
 * product row to its detail report and export to PDF, Excel or Word. The first load fills the
 * product-type filter, and the report is bound only when the report button is pressed. A
 * drill-through swaps in the detail definition and data using the year and month boxes as they are
 * at that moment. The back button returns to the parent report. The export buttons are registered
 * for full postbacks on every request, so their file responses are not sent through the
 * UpdatePanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Reporting.WebForms;
using Entity;
using Proxy;

namespace CRM.Report
{
    public partial class ReportProductByMonthList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindDropDownList();
            }
            // The registration has to be repeated on every request, because a file download cannot
            // be delivered through an UpdatePanel's partial postback.
            ScriptManager1.RegisterPostBackControl(imgBtnToWord);
            ScriptManager1.RegisterPostBackControl(imgBtnToPDF);
            ScriptManager1.RegisterPostBackControl(imgBtnToExcel);
            AddPagenationClass();
        }
        private void AddPagenationClass()//类型为报表
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "a", "ShowNav();", true);
        }
        protected void BindDropDownList()
        {
            try
            {
                 Proxy.DictionaryProxy dictionaryProxy = new Proxy.DictionaryProxy();
                 // The dictionary entry with this name is the parent node, and its Id selects the
                 // product types listed below.
                 Entity.Dictionary dicType = dictionaryProxy.Bussiness.GetDictionaryByName("产品类型");

                Entity.Dictionary dic = new Entity.Dictionary();
                // All dictionary rows are loaded and filtered in memory by ParentId; if the parent
                // lookup returned null, the exception is swallowed below and the list stays empty.
                ddlType.DataSource = dic.GetAll().Where(r => r.ParentId == dicType.Id).ToList();
                ddlType.DataValueField = "Id";
                ddlType.DataTextField = "Name";
                ddlType.DataBind();
                // ListItem equality compares text and value, so the Contains check stops a second
                // placeholder with an empty value from being added.
                ListItem li = new ListItem("请选择", "");
                if (!ddlType.Items.Contains(li))
                {
                    ddlType.Items.Insert(0, li);
                }
            }
            catch
            {
            }
        }
        protected void Bind()
        {
            // Back, PDF and Word are hidden on a fresh summary; Excel is left as it is.
            imgBack.Style["display"] = "none";
            imgBtnToPDF.Style["display"] = "none";
            imgBtnToWord.Style["display"] = "none";
            try
            {
                ReportProxy rptPro = new ReportProxy();
                // Mode 1 with no product id asks for the summary, filtered by the trimmed year and
                // month text and the selected type; the drill-through calls the same method with
                // mode 2.
                ReportSource_Sales rptSource = rptPro.ReportProductByMonth(1, null, txtYear.Text.Trim(), txtMonth.Text.Trim(), ddlType.SelectedValue);
                // Path separators are backslashes, and MapPath resolves them to the file on the
                // server.
                rvProductList.LocalReport.ReportPath = Server.MapPath("~\\Report\\ReportProductByMonth.rdlc");
                // Clearing first keeps a second Bind from stacking a duplicate data source on the
                // report.
                rvProductList.LocalReport.DataSources.Clear();
                // The name "DSProductMonth" must match the dataset name in the .rdlc, or the
                // report finds no data.
                ReportDataSource RDSource = new ReportDataSource("DSProductMonth", rptSource.Tables["ProductByMonth"]);
                rvProductList.LocalReport.DataSources.Add(RDSource);
                rvProductList.LocalReport.Refresh();
            }
 
            catch
            {
            }
          }

        protected void rvProductList_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            imgBack.Style["display"] = "inline";
            imgBtnToPDF.Style["display"] = "none";
            imgBtnToWord.Style["display"] = "none";
            // The first value of the clicked report's first parameter is taken as the product id.
            string ProductId = e.Report.GetParameters()[0].Values[0];
            ReportProxy rptPro = new ReportProxy();
            // Mode 2 uses the product id and the current year and month boxes and passes no type,
            // so editing the boxes between runs changes the detail shown.
            ReportSource_Sales rptSource = rptPro.ReportProductByMonth(2,ProductId, txtYear.Text.Trim(), txtMonth.Text.Trim(), null);
            (e.Report as Microsoft.Reporting.WebForms.LocalReport).ReportPath = Server.MapPath("~\\Report\\ReportProductByMonthDetail.rdlc");
            (e.Report as Microsoft.Reporting.WebForms.LocalReport).DataSources.Clear();// 打开钻透报表时，清除数据集中原来的数据。      
            ReportDataSource RDSource = new ReportDataSource("DSProductMonthDetail", rptSource.Tables["ProductByMonthDetail"]);// 实例化要连接报表要显示数据的数据集。
            (e.Report as Microsoft.Reporting.WebForms.LocalReport).DataSources.Add(RDSource); // 将数据集添加到报表资源。
            (e.Report as Microsoft.Reporting.WebForms.LocalReport).Refresh();// 刷新报表
        }

        protected void btnReport_Click(object sender, EventArgs e)
        {
            Bind();
        }
        protected void imgBack_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // PerformBack throws when no parent report exists, and the catch turns that into a
                // "first report" alert.
                rvProductList.PerformBack();
                imgBack.Style["display"] = "none";
                imgBtnToPDF.Style["display"] = "none";
                imgBtnToWord.Style["display"] = "none";
            }
            catch
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "back", "alert('已经是第一张报表！');", true);
            }
        }

        protected void imgBtnToPDF_Click(object sender, ImageClickEventArgs e)
        {
            // The export uses whatever report the viewer holds, so after a drill-through it
            // exports the detail report, not the summary.
            PubFunc.ExportReport(PubFunc.ExportType.PDF, System.Web.HttpContext.Current, this.rvProductList, "产品销售汇总");
        }

        protected void imgBtnToExcel_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Excel, System.Web.HttpContext.Current, this.rvProductList, "产品销售汇总");
        }

        protected void imgBtnToWord_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Word, System.Web.HttpContext.Current, this.rvProductList, "产品销售汇总");
        }

    }
}
