/*
 * Shows a user report in a ReportViewer with two kinds of drillthrough, to customer and to
 * business detail, plus export buttons. The first request hides the back button, and every request
 * registers the export buttons for full postbacks and the ShowNav script. Button1 loads the top
 * report. The drillthrough handler picks its data by the target report's path, and the back button
 * walks back through the viewer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using Microsoft.Reporting.WebForms;
using Proxy;
using Entity;

namespace CRM.Report
{
    public partial class Report_Sysuser : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.imgBack.Style["display"] = "none";
                this.SetNavInVisible();
                
            }
            // The export buttons must do full postbacks to stream a file, and this registration
            // has to be repeated on each request.
            this.ScriptManager1.RegisterPostBackControl(this.imgBtnToWord);
            this.ScriptManager1.RegisterPostBackControl(this.imgBtnToPDF);
            this.ScriptManager1.RegisterPostBackControl(this.imgBtnToExcel);
            this.AddPagenationClass();
        }
        
        /// <summary>
        /// Loads mode-1 data with a null second argument and binds the "DataSysuser" table under
        /// the data source name "ReportSourse_SysUser".
        /// </summary>
        public void BindReport()
        {
            ReportProxy reportProxy = new ReportProxy();
            ReportSourse_SysUser ds=reportProxy.Report_Sysuser(1,null);
            DataTable dt=ds.Tables[0] ;
                ReportViewer_Sysuser.LocalReport.ReportPath = Server.MapPath("~\\Report\\Report_Sysuser.rdlc");
                ReportViewer_Sysuser.LocalReport.DataSources.Clear();
                DataTable myDT1 = ds.Tables["DataSysuser"];
                
                ReportDataSource rds = new ReportDataSource("ReportSourse_SysUser", ds.Tables["DataSysuser"]);
                ReportViewer_Sysuser.LocalReport.DataSources.Add(rds);
                ReportViewer_Sysuser.LocalReport.Refresh();
        }

        private void AddPagenationClass()
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "a", "ShowNav();", true);
        }

       

        /// <summary>
        /// The drillthrough target already carries its definition path, so checking for
        /// Report_Customer.rdlc picks customer data in mode 2. Any other target is pointed at the
        /// business definition and gets mode-3 data. Both branches bind under the single name
        /// "ReportSourse_SysUser", so every definition must use that data source name.
        /// </summary>
        protected void ReportViewer_Sysuser_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            ReportProxy reportProxy = new ReportProxy();
            // The first value of the first parameter is passed on as the id for either query.
            string strCategoryId = e.Report.GetParameters()[0].Values[0];
            if ((e.Report as LocalReport).ReportPath.Contains("Report_Customer.rdlc"))
            {
                this.imgBack.Style["display"] = "inline";
                this.imgBtnToPDF.Style["display"] = "none";
                this.imgBtnToWord.Style["display"] = "none";
                SetNavVisible();
                ReportSourse_SysUser ds = reportProxy.Report_Customer(2, strCategoryId);
                (e.Report as LocalReport).ReportPath = Server.MapPath("~\\Report\\Report_Customer.rdlc");
                (e.Report as LocalReport).DataSources.Clear();
                ReportDataSource rds = new ReportDataSource("ReportSourse_SysUser", ds.Tables["DataCustomer"]);
                
                (e.Report as LocalReport).DataSources.Add(rds);
                (e.Report as LocalReport).Refresh();
            }
            else
            {
                this.imgBack.Style["display"] = "inline";
                this.imgBtnToPDF.Style["display"] = "none";
                this.imgBtnToWord.Style["display"] = "none";
                ReportSourse_SysUser ds = reportProxy.report_Bussiness(3, strCategoryId,null,null);
                (e.Report as LocalReport).ReportPath = Server.MapPath("~\\Report\\Report_Bussiness.rdlc");
                (e.Report as LocalReport).DataSources.Clear();
                ReportDataSource rds = new ReportDataSource("ReportSourse_SysUser", ds.Tables["DataBussiness"]);
                (e.Report as LocalReport).DataSources.Add(rds);
                (e.Report as LocalReport).Refresh();
            }
        }

        /// <summary>
        /// Empty, so calling it in the customer branch changes nothing on the page.
        /// </summary>
        private void SetNavVisible()
        {
        }

        private void SetNavInVisible()
        {
        }

        protected void imgback_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                // After a successful back, PDF and Word are shown again, while a drillthrough
                // hides them. If PerformBack throws, the catch assumes the viewer is already on
                // the first report.
                this.ReportViewer_Sysuser.PerformBack();
                this.imgBack.Style["display"] = "none";
                this.imgBtnToPDF.Style["display"] = "inline";
                this.imgBtnToWord.Style["display"] = "inline";
                SetNavInVisible();
            }
            catch
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "back", "alert('已经是第一张报表！');", true);
            }
        }
        protected void imgBtnToPDF_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The three export handlers differ only in format, and all of them pass the viewer and
            // the fixed title "Report_Sysuser".
            PubFunc.ExportReport(PubFunc.ExportType.PDF, HttpContext.Current, this.ReportViewer_Sysuser, "Report_Sysuser");
        }

        protected void imgBtnToExcel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Excel, HttpContext.Current, this.ReportViewer_Sysuser, "Report_Sysuser");
        }

        protected void imgBtnToWord_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Word, HttpContext.Current, this.ReportViewer_Sysuser, "Report_Sysuser");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The report is empty until this button is pressed, because Page_Load never binds it.
            this.BindReport();
        }
    }
}
