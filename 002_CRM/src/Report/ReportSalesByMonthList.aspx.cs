/*
 * Shows a monthly sales report in a ReportViewer for a chosen year, month and region, with
 * drillthrough into a per-person detail report and export to PDF, Excel or Word. The first request
 * fills year and month from the current date and loads the region list. Each request then
 * registers the export buttons for full postbacks and a ShowNav startup script. Bind loads the
 * summary on request, the drillthrough swaps in the detail report, and the back button returns
 * through the viewer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using System.Data;
using Microsoft.Reporting.WebForms;
using System.Web.Services;
using Proxy;

namespace CRM.Report
{
    public partial class ReportSalesByMonthList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                txtYear.Text = DateTime.Now.ToString("yyyy");
                txtMonth.Text = DateTime.Now.ToString("MM");
                BindDrop();
            }
            // The buttons sit in an UpdatePanel, and a partial postback cannot send a file
            // download, so they are registered for full postbacks. The registration is not kept
            // between requests, so it runs on every request and not only the first.
            this.ScriptManager1.RegisterPostBackControl(this.imgBtnToWord);
            this.ScriptManager1.RegisterPostBackControl(this.imgBtnToPDF);
            this.ScriptManager1.RegisterPostBackControl(this.imgBtnToExcel);
            this.AddPagenationClass();
        }




        /// <summary>
        /// Fills the region list with the children of the named dictionary entry, then puts a fixed
        /// "unassigned" item and a blank-valued prompt at the top. Any exception, for example a
        /// missing dictionary entry, is swallowed and can leave the list partly filled.
        /// </summary>
        protected void BindDrop()
        {
            try
            {
                DictionaryProxy dictionaryProxy = new DictionaryProxy();
                Entity.Dictionary dicRegion = dictionaryProxy.Bussiness.GetDictionaryByName("销售大区");

                Entity.Dictionary dictionary = new Entity.Dictionary();
                ddlRegion.DataSource = dictionary.GetAll().Where(r => r.ParentId == dicRegion.Id).ToList();
                ddlRegion.DataValueField = "Id";
                ddlRegion.DataTextField = "Name";
                ddlRegion.DataBind();

                ListItem item = new ListItem("未分配区域", "R");
                // ListItem equality compares both text and value, so each fixed item is inserted
                // only if an equal one is not already present. The prompt goes in last, which
                // places it at index 0 above the "R" item.
                if (ddlRegion.Items.Contains(item)==false)
                {
                    ddlRegion.Items.Insert(0, item);
                }

                ListItem li = new ListItem("请选择", "");
                if (ddlRegion.Items.Contains(li) == false)
                {
                    ddlRegion.Items.Insert(0, li);
                }
            }
            catch { }

        }

        private void AddPagenationClass()
        {
            // The fixed key "a" lets ASP.NET register this script only once per request, even if
            // it is called again.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "a", "ShowNav();", true);
        }

        /// <summary>
        /// Hides the back, PDF and Word buttons, leaves Excel as it is, and loads summary data in
        /// mode 1 into the monthly report.
        /// </summary>
        protected void Bind()
        {
            this.imgBack.Style["display"] = "none";
            this.imgBtnToPDF.Style["display"] = "none";
            this.imgBtnToWord.Style["display"] = "none";

            ReportProxy reportProxy = new ReportProxy();
            ReportSource_Sales ds = new ReportSource_Sales();
            // With no region selected, the fourth argument is null. Otherwise it is "S", and the
            // selected value is passed either way, "R" for unassigned or "" for the prompt.
            if (ddlRegion.SelectedIndex == -1)
            {
                 ds = reportProxy.ReportSalesByMonth(1, txtYear.Text.Trim(), this.txtMonth.Text.Trim(),null,ddlRegion.SelectedValue);
            }
            else
            {
                ds = reportProxy.ReportSalesByMonth(1, txtYear.Text.Trim(), this.txtMonth.Text.Trim(), "S", ddlRegion.SelectedValue);
            }
            
            this.rvSalesByMonth.LocalReport.ReportPath = Server.MapPath("~\\Report\\ReportSalesByMonth.rdlc");
            // The old sources are cleared so that each rebind leaves only one source under the
            // name the report definition expects.
            this.rvSalesByMonth.LocalReport.DataSources.Clear();
            ReportDataSource rds = new ReportDataSource("DSSalesMonth", ds.Tables["SalesByMonth"]);
            this.rvSalesByMonth.LocalReport.DataSources.Add(rds);
            this.rvSalesByMonth.LocalReport.Refresh();

        }

        protected void btnReport_Click(object sender, EventArgs e)
        {
            this.Bind();
        }

        /// <summary>
        /// Runs when a summary row is drilled into. It shows the back button and binds mode-2
        /// detail data for the chosen name into the detail report definition.
        /// </summary>
        protected void rvSalesByMonth_Drillthrough(object sender, DrillthroughEventArgs e)
        {         
            this.imgBack.Style["display"] = "inline";
            this.imgBtnToPDF.Style["display"] = "none";
            this.imgBtnToWord.Style["display"] = "none";

            // The first value of the first report parameter is taken as the person's name, so the
            // report must pass it as its first parameter.
            string strRealName = e.Report.GetParameters()[0].Values[0];
            ReportProxy reportProxy = new ReportProxy();

            // The detail query uses the current text-box values rather than values kept from the
            // summary run, so editing them before the drillthrough changes the detail period.
            ReportSource_Sales ds = reportProxy.ReportSalesByMonth(2, txtYear.Text.Trim(), this.txtMonth.Text.Trim(), strRealName, null);
            
            (e.Report as LocalReport).ReportPath = Server.MapPath("~\\Report\\ReportSalesByMonthDetail.rdlc");
            (e.Report as LocalReport).DataSources.Clear();

            ReportDataSource rds = new ReportDataSource("DSSalesMonthDetail", ds.Tables["SalesByMonthDetail"]);

            (e.Report as LocalReport).DataSources.Add(rds);

            (e.Report as LocalReport).Refresh();
        }

        protected void imgBtnToPDF_Click(object sender, ImageClickEventArgs e)
        {
            // Each export button differs only in the format it passes, and all of them use the
            // same viewer and the same file title.
            PubFunc.ExportReport(PubFunc.ExportType.PDF, HttpContext.Current, this.rvSalesByMonth, "销售人员月报表");
        }

        protected void imgBtnToExcel_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Excel, HttpContext.Current, this.rvSalesByMonth, "销售人员月报表");
        }

        protected void imgBtnToWord_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Word, HttpContext.Current, this.rvSalesByMonth, "销售人员月报表");
        }

        protected void imgback_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                // Any exception, for example when there is no earlier report to return to, is
                // caught and reported as already being on the first report.
                this.rvSalesByMonth.PerformBack();
                this.imgBack.Style["display"] = "none";
                this.imgBtnToPDF.Style["display"] = "none";
                this.imgBtnToWord.Style["display"] = "none";
            }
            catch
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "back", "alert('已经是第一张报表！');", true);
            }
        }
    }
}
