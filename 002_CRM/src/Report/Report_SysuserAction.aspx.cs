/*
 * Shows system users' actions over a date range in a ReportViewer local report, with drill-through
 * from a user to that user's action details and export to PDF, Excel or Word. On first load the
 * end-date box is set to today and the summary is built at once; the query button rebuilds it from
 * the current boxes. Each report run goes through the shared proxy field. The export buttons are
 * registered as full-postback controls on every request, so downloads bypass the UpdatePanel.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Proxy;
using Microsoft.Reporting.WebForms;
using Entity;
using CRM;

namespace CRM.Report
{
    public partial class Report_SysuserAction : System.Web.UI.Page
    {
        /// <summary>
        /// A page object lives for one request, so a new proxy is created on every request.
        /// </summary>
        private Proxy.ReportProxy ReportProxy = new ReportProxy();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                imgBack.Style["display"] = "none";
                // Both boxes are empty on a first load, so this branch always runs then and the
                // report is never left unbound.
                if (txt_ActiontimeS.Text == "" && txt_ActiontimeF.Text == "")
                {
                    // ToShortDateString uses the server's current culture, so the date text passed
                    // to the proxy follows that culture's format.
                    txt_ActiontimeF.Text = System.DateTime.Now.ToShortDateString();
                    BindReportSysuserAction();
                }
                
            }
            ScriptManager1.RegisterPostBackControl(imgBtnToWord);
            ScriptManager1.RegisterPostBackControl(imgBtnToPDF);
            ScriptManager1.RegisterPostBackControl(imgBtnToExcel);
            AddPagenationClass();
        }
        public void BindReportSysuserAction()
        {
            // Mode 4 is called with the end-date box before the start-date box, passing the raw
            // box text.
            ReportSourse_SysUser rptSource = ReportProxy.ReportSysuser_Action(4,null, txt_ActiontimeF.Text, txt_ActiontimeS.Text);
            ReportViewer_Sysuser.LocalReport.ReportPath = Server.MapPath("~\\Report\\Report_SysuserAction.rdlc");
            ReportViewer_Sysuser.LocalReport.DataSources.Clear();
            
            // "ReportSourse_SysUser" must match the dataset name in the summary .rdlc.
            ReportDataSource RDSource = new ReportDataSource("ReportSourse_SysUser", rptSource.Tables["DataSysuserAction"]);
            DataTable dts = rptSource.Tables["DataSysuserAction"];
            ReportViewer_Sysuser.LocalReport.DataSources.Add(RDSource);
            ReportViewer_Sysuser.LocalReport.Refresh();
           
        }
        private void SetNavVisible()
        {
        }
        private void AddPagenationClass()//类型为报表
        {

            ScriptManager.RegisterStartupScript(this, this.GetType(), "a", "ShowNav();", true);

        }
        //报表钻取
        protected void ReportViewer_Sysuser_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            imgBack.Style["display"] = "inline";
            imgBtnToPDF.Style["display"] = "none";
            imgBtnToWord.Style["display"] = "none";
            // The first value of the clicked report's first parameter identifies the user whose
            // details are loaded.
            string User= e.Report.GetParameters()[0].Values[0];
            // Detail rows come from a separate proxy method in mode 5, keyed only by user, so the
            // date range does not narrow the drill-through.
            ReportSourse_SysUser rptSource = ReportProxy.ReportSysuser_ActionInfo(5, User);
            (e.Report as Microsoft.Reporting.WebForms.LocalReport).ReportPath = Server.MapPath("~\\Report\\ReportSysuserActionInfo.rdlc");
            (e.Report as Microsoft.Reporting.WebForms.LocalReport).DataSources.Clear(); // 打开钻透报表时，清除数据集中原来的数据。               
            // The dataset name and the table name are the same here, and both must match the
            // detail .rdlc.
            ReportDataSource RDSource = new ReportDataSource("DataSysuserActionInfo", rptSource.Tables["DataSysuserActionInfo"]);// 实例化要连接报表要显示数据的数据集。
            DataTable dts = rptSource.Tables["DataSysuserActionInfo"];
            (e.Report as Microsoft.Reporting.WebForms.LocalReport).DataSources.Add(RDSource); // 将数据集添加到报表资源。
            (e.Report as Microsoft.Reporting.WebForms.LocalReport).Refresh();// 刷新报表。           
        }

        protected void imgBtnToPDF_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.PDF, System.Web.HttpContext.Current, this.ReportViewer_Sysuser, "Report_SysuserAction");
        }

        protected void imgBtnToExcel_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Excel, System.Web.HttpContext.Current, this.ReportViewer_Sysuser, "Report_SysuserAction");
        }

        protected void imgBtnToWord_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Word, System.Web.HttpContext.Current, this.ReportViewer_Sysuser, "Report_SysuserAction");
        }
        protected void imgback_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // After a successful back, PDF and Word are shown again, because the summary
                // report is on screen once more.
                ReportViewer_Sysuser.PerformBack();
                imgBack.Style["display"] = "none";
                imgBtnToPDF.Style["display"] = "inline";
                imgBtnToWord.Style["display"] = "inline";

            }
            catch
            {
                // PerformBack throws when there is no parent report, so an exception here means
                // the summary is already showing.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "back", "alert('已经是第一张报表！');", true);
            }
        }

        protected void btn_click_Click(object sender, EventArgs e)
        {
            // Rebuilds the summary from the current box values; the page's validators decide
            // whether this click is allowed to post back.
            BindReportSysuserAction();
        }
    }
}
