/*
 * Renders a customer-analysis report in a ReportViewer and lets the user drill from a summary,
 * grouped by one customer attribute, into a detail report filtered by the clicked value and an
 * optional year, month or quarter. The chosen grouping key and the drilled value live in session
 * state through the type and tN properties, so they survive postbacks. BindReport, the
 * drillthrough handler and BindChidRpt all read them from there. Style display toggles switch the
 * page between summary mode, with the grouping list and exports shown, and detail mode, with the
 * time filters, search and back shown. The export, paging and back handlers act on whatever report
 * the viewer currently holds.
 */
using Common;
using Entity;
using Microsoft.Reporting.WebForms;
using Proxy;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace CRM.Report
{
    public class Report_Customer : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected ImageButton imgBack;
        protected ImageButton imgBtnToPDF;
        protected ImageButton imgBtnToExcel;
        protected ImageButton imgBtnToWord;
        protected System.Web.UI.HtmlControls.HtmlGenericControl spanType;
        protected DropDownList ddlType;
        protected System.Web.UI.HtmlControls.HtmlGenericControl spanTime;
        protected DropDownList ddlTimeType;
        protected DropDownList ddlTime;
        protected Button btnSearch;
        protected ReportViewer ReportViewer_Customer;
        protected Button btnShowRpt;

        /// <summary>
        /// Static only in syntax: the value is read from and written to the current request's
        /// session, so each user keeps their own grouping key across postbacks. It reads as null
        /// until Page_Load sets the default.
        /// </summary>
        protected static string type { get { return HttpContext.Current.Session["Report_Customer.type"] as string; } set { HttpContext.Current.Session["Report_Customer.type"] = value; } }//客户类型（每个会话一份）
        /// <summary>
        /// Holds the grouping value picked in the last drillthrough, so a later search in
        /// BindChidRpt can re-query the same detail set with a time filter added.
        /// </summary>
        protected static string tN { get { return HttpContext.Current.Session["Report_Customer.tN"] as string; } set { HttpContext.Current.Session["Report_Customer.tN"] = value; } }
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                this.imgBack.Style["display"] = "none";
                //初始化控件
                this.SetBtnInVisible();
                // Seeds the session grouping key before any report is bound;
                // ddlType_SelectedIndexChanged overwrites it later.
                Report_Customer.type = "Province";//默认按省份区分客户
                //加载ddlType
                this.InitDropList();
            }

            // Registered on every request, not just the first, so these buttons cause full
            // postbacks even inside the UpdatePanel; a file download cannot be streamed back
            // through a partial-page update.
            ScriptManager1.RegisterPostBackControl(imgBtnToWord);
            ScriptManager1.RegisterPostBackControl(imgBtnToPDF);
            ScriptManager1.RegisterPostBackControl(imgBtnToExcel);
            AddPagenationClass();
        }

        private void AddPagenationClass()
        {
            // Queues a call to the client ShowNav function on each load; the fixed key "a" keeps
            // it from being registered twice in one request.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "a", "ShowNav();", true);
        }
        /// <summary>
        /// 激活控件
        /// </summary>
        private void SetBtnVisible()
        {
            //显示查询控件
            this.ddlTime.Style["display"] = "inline";
            this.ddlTimeType.Style["display"] = "inline";
            this.ddlType.Style["display"] = "none";
            this.spanType.Style["display"] = "none";
            this.spanTime.Style["display"] = "inline";
            this.btnSearch.Style["display"] = "inline";
        }
        /// <summary>
        /// 禁用控件
        /// </summary>
        private void SetBtnInVisible()
        {
            //隐藏查询控件
            this.ddlTime.Style["display"] = "none";
            this.ddlTimeType.Style["display"] = "none";
            this.spanType.Style["display"] = "inline";
            this.spanTime.Style["display"] = "none";
            this.btnSearch.Style["display"] = "none";
        }
        /// <summary>
        /// 初始化下拉菜单
        /// </summary>
        protected void InitDropList()
        {
            // The local named type hides the session-backed property, so this method fills only
            // the drop-down and leaves the stored grouping key alone. The keys become the values
            // later sent to CustomerRptDs, and the values are the labels shown.
            Dictionary<string, string> type = new Dictionary<string, string>();
            type.Add("Province", "省份");
            type.Add("Loyalty", "忠诚度");
            type.Add("RegisteredCapital", "注册资金");
            type.Add("EnterpriseNature", "企业性质");
            type.Add("BelongTo", "隶属关系");
            type.Add("Reputation", "信誉");
            type.Add("ParentIndustry", "行业");
            type.Add("ParentType", "企业类型");
            // Binding a Dictionary yields KeyValuePair items, so the text and value fields point
            // at each pair's Value and Key.
            this.ddlType.DataTextField = "value";
            this.ddlType.DataValueField = "key";
            this.ddlType.DataSource = type;
            this.ddlType.DataBind();
        }
        /// <summary>
        /// 绑定时间类型（加载一次）
        /// </summary>
        protected void BindDdlTimeType()
        {
            //年、月、季度
            ddlTimeType.Items.Add(new ListItem("年份", "Y"));
            ddlTimeType.Items.Add(new ListItem("月份", "M"));
            ddlTimeType.Items.Add(new ListItem("季度", "Q"));
            ddlTimeType.SelectedValue = "Y";
            // The year list is filled only when empty so repeated calls don't duplicate it. The
            // time-type items above have no such check, which is why both callers test
            // ddlTimeType.Items.Count before calling.
            if (this.ddlTime.Items.Count == 0)
            {
                // Counts down from the current year while above year minus three, giving the
                // current year and the two before it, newest first.
                for (int i = DateTime.Now.Year; i > DateTime.Now.Year - 3; i--)
                {
                    ddlTime.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }
            }
        }
        /// <summary>
        /// 绑定客户总报表
        /// </summary>
        public void BindReport()
        {
            ReportProxy reportProxy = new ReportProxy();
            // Only the grouping key is passed here, so the summary covers all periods; the detail
            // calls add the drilled value and time filters.
            ReportSource_Customer Domain = reportProxy.CustomerRptDs(Report_Customer.type);
            //绑定报表数据源
            this.ReportViewer_Customer.LocalReport.ReportPath = base.Server.MapPath(@"~\Report\CustomerRpt.rdlc");
            {
                // Clearing before adding keeps a single DataSet1 source on each rebind; that name
                // must match the dataset defined in the RDLC file.
                this.ReportViewer_Customer.LocalReport.DataSources.Clear();
            }
            ReportDataSource item = new ReportDataSource("DataSet1", Domain.Tables["CustomerAnalysis"]);
            this.ReportViewer_Customer.LocalReport.DataSources.Add(item);
            this.ReportViewer_Customer.LocalReport.Refresh();
        }

        protected void ReportViewer_Customer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            //加载日期类型,年月季
            if (this.ddlTimeType.Items.Count == 0)
                this.BindDdlTimeType();
            //显示返回按钮
            this.imgBack.Style["display"] = "inline";
            //隐藏导出按钮
            this.imgBtnToPDF.Style["display"] = "none";
            this.imgBtnToWord.Style["display"] = "none";
            //激活查询按钮
            this.SetBtnVisible();
            //传递参数
            ReportProxy reportProxy = new ReportProxy();
            // 获取地图中单击的参数
            string typeValue = e.Report.GetParameters()[0].Values[0];
            //暂存当前数据
            Report_Customer.tN = typeValue;
            // The first value of the drillthrough report's first parameter is the group clicked in
            // the summary. It is saved to tN before querying, and the empty time arguments fetch
            // the detail without a period filter.
            ReportSource_Customer Domain = reportProxy.CustomerRptDs(Report_Customer.type, typeValue, "", "");
            //绑定报表数据源
            (e.Report as LocalReport).ReportPath = base.Server.MapPath(@"~\Report\CustomerDetailRptrdlc.rdlc");
            //清除原有绑定信息
            {
                (e.Report as LocalReport).DataSources.Clear();
            }
            //添加新的数据
            ReportDataSource item = new ReportDataSource("DataSet1", Domain.Tables["CustomerAnalysisDetail"]);
            (e.Report as LocalReport).DataSources.Add(item);
            // Rebinds e.Report, the drillthrough target, rather than the viewer's top-level
            // report, so the summary stays as the parent that PerformBack returns to.
            e.Report.Refresh();
        }
        /// <summary>
        /// 绑定子报表
        /// </summary>
        protected void BindChidRpt()
        {
            //加载日期类型,年月季
            if (this.ddlTimeType.Items.Count == 0)
                this.BindDdlTimeType();
            //显示返回按钮
            this.imgBack.Style["display"] = "inline";
            //隐藏导出按钮
            this.imgBtnToPDF.Style["display"] = "none";
            this.imgBtnToWord.Style["display"] = "none";
            //激活查询按钮
            this.SetBtnVisible();

            //传递参数
            ReportProxy reportProxy = new ReportProxy();
            // Re-queries the detail with the session's grouping key and drilled value plus the
            // selected period; for example, time type M with period 5 asks for month 5. tN is null
            // if no drillthrough has happened in this session.
            ReportSource_Customer Domain = reportProxy.CustomerRptDs(
                Report_Customer.type, 
                Report_Customer.tN, 
                this.ddlTime.SelectedValue,
                this.ddlTimeType.SelectedValue);
            //绑定报表数据源
            this.ReportViewer_Customer.LocalReport.ReportPath = base.Server.MapPath(@"~\Report\CustomerDetailRptrdlc.rdlc");
            {
                // Clears the existing sources so only this DataSet1 table feeds the detail layout.
                this.ReportViewer_Customer.LocalReport.DataSources.Clear();
            }
            //添加新的数据
            ReportDataSource item = new ReportDataSource("DataSet1", Domain.Tables["CustomerAnalysisDetail"]);
            this.ReportViewer_Customer.LocalReport.DataSources.Add(item);
            this.ReportViewer_Customer.LocalReport.Refresh();
        }

        protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the selection in session first because BindReport reads the grouping key from
            // there, not from the drop-down.
            Report_Customer.type = this.ddlType.SelectedValue;
            this.BindReport();
        }       

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //绑定子报表
            this.BindChidRpt();
        }
        /// <summary>
        /// 此按钮隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnShowRpt_click(object sender, EventArgs e)
        {
            //does not need to control the visible
            this.BindReport();
        }

        protected void imgBtnToExcel_Click(object sender, ImageClickEventArgs e)
        {
            // Exports whatever report the viewer currently shows, summary or detail. The download
            // reaches the browser because Page_Load registered this button for full postbacks.
            PubFunc.ExportReport(PubFunc.ExportType.Excel, 
                HttpContext.Current, this.ReportViewer_Customer, "客户分析报表");
        }

        protected void imgBtnToPDF_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.PDF, HttpContext.Current, this.ReportViewer_Customer, "客户分析报表");
        }

        protected void imgBtnToWord_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.ExportReport(PubFunc.ExportType.Word, HttpContext.Current, this.ReportViewer_Customer, "客户分析报表");
        }

        protected void imgback_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // PerformBack returns from a drilled detail to its parent. When no parent exists
                // it throws, and the catch turns that into an alert saying this is already the
                // first report.
                this.ReportViewer_Customer.PerformBack();
                //返回的时候按钮的恢复
                this.imgBack.Style["display"] = "none";
                // Restores summary mode, bringing back the grouping list that SetBtnVisible hid.
                this.ddlTime.Style["display"] = "none";
                this.ddlTimeType.Style["display"] = "none";
                this.ddlType.Style["display"] = "inline";
                this.imgBtnToPDF.Style["display"] = "inline";
                this.imgBtnToWord.Style["display"] = "inline";
                //按钮禁止
                this.SetBtnInVisible();
            }
            catch
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "back", "alert('已经是第一张报表！');", true);
            }
        }

        protected void imgBtnFirst_Click(object sender, ImageClickEventArgs e)
        {
            this.ReportViewer_Customer.CurrentPage = 1;
        }

        protected void imgBtnPre_Click(object sender, ImageClickEventArgs e)
        {
            // Keeps the page number from dropping below 1.
            if (this.ReportViewer_Customer.CurrentPage != 1)
            {
                this.ReportViewer_Customer.CurrentPage--;
            }
        }

        protected void imgBtnNext_Click(object sender, ImageClickEventArgs e)
        {
            // Compares against the report's page total so Next stops on the last page.
            if (this.ReportViewer_Customer.CurrentPage != this.ReportViewer_Customer.LocalReport.GetTotalPages())
            {
                this.ReportViewer_Customer.CurrentPage++;
            }
        }

        protected void imgBtnLast_Click(object sender, ImageClickEventArgs e)
        {
            int totalPages = this.ReportViewer_Customer.LocalReport.GetTotalPages();
            this.ReportViewer_Customer.CurrentPage = totalPages;
        }

        protected void ddlTimeType_SelectedIndexChanged1(object sender, EventArgs e)
        {
            //默认显示今年的月份
            this.ddlTime.Items.Clear();
            // Rebuilds the period list for the new time type; an unrecognised value leaves it
            // empty.
            if (ddlTimeType.SelectedValue == "Y")
            {
                for (int i = DateTime.Now.Year; i > DateTime.Now.Year - 3; i--)
                {
                    ddlTime.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }
            }
            else if (ddlTimeType.SelectedValue == "M")
            {
                // Months run from 1 to the current month, so in month 5 the list is 1 to 5 and the
                // rest of the year is not offered.
                for (int i = 1; i <= DateTime.Now.Month; i++)
                {
                    ddlTime.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }
            }
            else if (ddlTimeType.SelectedValue == "Q")
            {
                //根据当前月份 分出季度
                int month = DateTime.Now.Month;
                // Starts at 4 and is lowered for earlier months, so months 10 to 12 keep 4. For
                // example, month 8 falls in 7 to 9, giving quarter 3 and items 1, 2 and 3.
                int quarter = 4;
                if (month >= 1 && month <= 3)
                {
                    quarter = 1;
                }
                else if (month >= 4 && month <= 6)
                {
                    quarter = 2;
                }
                else if (month >= 7 && month <= 9)
                {
                    quarter = 3;
                }
                for (int i = 1; i <= quarter; i++)
                {
                    ddlTime.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }
            }
        }
    }
}
