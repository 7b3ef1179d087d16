/*
 * Shows a monthly customer report in a ReportViewer, filtered by year, month, enterprise nature
 * and registered capital, and lets the user drill from a month into its detail report and back
 * again. The filter drop-downs are filled once from dictionary children. btnReport loads the
 * summary through ReportProxy mode 1, a drillthrough loads the detail with mode 2 for the clicked
 * month, and the image buttons export whichever report is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Proxy;
using Entity;
using Bussiness;
using Microsoft.Reporting.WebForms;
using AgileControl;

namespace CRM.Report
{
    public partial class ReportCustomerByMonthList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindDropDownList();
            }
            // Registered on every request, so the export buttons cause full postbacks rather than
            // partial ones inside the update panel.
            ScriptManager1.RegisterPostBackControl(imgBtnToWord);
            ScriptManager1.RegisterPostBackControl(imgBtnToPDF);
            ScriptManager1.RegisterPostBackControl(imgBtnToExcel);

            AddPagenationClass();
        }
        private void AddPagenationClass()
        {
            // Runs the client ShowNav function after each load, under the script key a.
            ScriptManager.RegisterStartupScript(this, GetType(), "a", "ShowNav();", true);
        }
        protected void Bind()
        {
            //excel样式
            imgBack.Style["display"] = "none";
            // The summary view hides the back, PDF and Word buttons, and only the Excel export
            // stays visible.
            imgBtnToPDF.Style["display"] = "none";
            imgBtnToWord.Style["display"] = "none";

            try
            {
                ReportProxy reportProxy = new ReportProxy();

                // Mode 1 with no month loads the summary; an unselected filter passes the empty
                // value of the placeholder item.
                ReportSource_Sales rptSource = reportProxy.ReportCustomerByMonth(1, null,
                    txtYear.Text.Trim(), txtMonth.Text.Trim(), ddlEnterpriseNature.SelectedValue, ddlRegisteredCapital.SelectedValue);

                rptCustomerMonth.LocalReport.ReportPath = Server.MapPath("~\\Report\\ReportCustomerByMonth.rdlc");
                // Old data sources are cleared first, so only the DSCustomerMonth source, filled
                // from the CustomerByMonth table, feeds the report.
                rptCustomerMonth.LocalReport.DataSources.Clear();

                ReportDataSource rdsDataSource = new ReportDataSource("DSCustomerMonth", rptSource.Tables["CustomerByMonth"]);

                rptCustomerMonth.LocalReport.DataSources.Add(rdsDataSource);
                rptCustomerMonth.LocalReport.Refresh();
            }
            catch
            {
            }
        }
        protected void BindDropDownList()
        {
            try
            {
                DictionaryProxy dictionaryProxy = new DictionaryProxy();
                //注册资金类型
                Dictionary dicRegisteredCapital = dictionaryProxy.Bussiness.GetDictionaryByName("注册资金类型");
                Dictionary dicsE = new Dictionary();
                // Each list holds the children of a named dictionary entry, matched by ParentId,
                // with Id as value and Name as text.
                ddlRegisteredCapital.DataSource = dicsE.GetAll().Where(r => r.ParentId == dicRegisteredCapital.Id).ToList<Dictionary>();
                ddlRegisteredCapital.DataValueField = "Id";
                ddlRegisteredCapital.DataTextField = "Name";
                ddlRegisteredCapital.DataBind();
                ListItem li = new ListItem("请选择", "");
                // ListItem equality compares text and value, so the empty-valued placeholder is
                // added at the top unless a bound item has the same text and value.
                if (!ddlRegisteredCapital.Items.Contains(li))
                {
                    ddlRegisteredCapital.Items.Insert(0, li);
                }
                //企业性质
                Dictionary dicEnterpriseNature = dictionaryProxy.Bussiness.GetDictionaryByName("企业性质");
                ddlEnterpriseNature.DataSource = dicsE.GetAll().Where(r => r.ParentId == dicEnterpriseNature.Id).ToList<Dictionary>();
                ddlEnterpriseNature.DataValueField = "Id";
                ddlEnterpriseNature.DataTextField = "Name";
                ddlEnterpriseNature.DataBind();
                ListItem li2 = new ListItem("请选择", "");
                if (!ddlEnterpriseNature.Items.Contains(li2))
                {
                    ddlEnterpriseNature.Items.Insert(0, li2);
                }
            }
            catch
            {
            }
        }
        protected void rptCustomerMonth_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // The detail view shows the back button so the user can return to the summary.
            imgBack.Style["display"] = "inline";
            imgBtnToPDF.Style["display"] = "none";
            imgBtnToWord.Style["display"] = "none";

            // The month is the first value of the first parameter of the clicked report; mode 2
            // loads that month's detail with no filter values.
            string month = e.Report.GetParameters()[0].Values[0];
            ReportProxy reportProxy = new ReportProxy();
            ReportSource_Sales rptSource = reportProxy.ReportCustomerByMonth(2, month,
                   txtYear.Text.Trim(), txtMonth.Text.Trim(), null, null);
            (e.Report as LocalReport).ReportPath = Server.MapPath("~\\Report\\ReportCustomerByMonthDetail.rdlc");
            (e.Report as LocalReport).DataSources.Clear();
            ReportDataSource rdsDataSource = new ReportDataSource("DSCustomerMonthDetail", rptSource.Tables["CustomerByMonthDetail"]);

            (e.Report as LocalReport).DataSources.Add(rdsDataSource);
            (e.Report as LocalReport).Refresh();
        }
        protected void btnReport_Click(object sender, EventArgs e)
        {
            Bind();
        }

        protected void imgBack_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // When there is no earlier report to return to, PerformBack throws and the catch
                // shows an alert instead.
                rptCustomerMonth.PerformBack();
                imgBack.Style["display"] = "none";
                imgBtnToPDF.Style["display"] = "none";
                imgBtnToWord.Style["display"] = "none";
            }
            catch
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "back", "alert('已经是第一张报表！');", true);
            }
        }

        protected void imgBtnToPDF_Click(object sender, ImageClickEventArgs e)
        {
            // All three exports pass the currently shown report and the same title to
            // PubFunc.ExportReport, changing only the format.
            PubFunc.ExportReport(PubFunc.ExportType.PDF, HttpContext.Current, rptCustomerMonth, "客户销售汇总");
        }

        protected void imgBtnToExcel_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Excel, HttpContext.Current, rptCustomerMonth, "客户销售汇总");
        }

        protected void imgBtnToWord_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Word, HttpContext.Current, rptCustomerMonth, "客户销售汇总");
        }
    }
}
