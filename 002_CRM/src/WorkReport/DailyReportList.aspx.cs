/*
 * Lists the logged-in user's daily reports in a paged grid. From a row's link it opens the edit
 * page for a report whose status is the returned state, and the read-only view page for any other
 * report.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Proxy;
using System.Configuration;

namespace CRM.WorkReport
{
    public partial class DailyReportList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindGrid();
            }
        }
        /// <summary>
        /// Shortens text for display: text longer than intNum keeps its first intNum - 1 characters
        /// plus "...", so "abcdefgh" with 5 gives "abcd...". For long input intNum must be at least
        /// 1, since Substring rejects a negative length.
        /// </summary>
        public string Left(string strFeed, int intNum)
        {
            string str = null;
            if (strFeed.Length > intNum)
            {
                str = strFeed.Substring(0, intNum - 1) + "...";
            }
            else
            {
                str = strFeed;
            }
            return str;
        }

        protected void BindGrid()
        {
            string sessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();

            Entity.SysUser curUser = Session[sessionName] as Entity.SysUser;

            DailyReportProxy proxy = new DailyReportProxy();

            DataView dv = proxy.Get(1).DefaultView;
            // All reports from proxy.Get(1) are fetched, then narrowed to the current user's rows
            // by the userId column; ToTable copies only the filtered rows.
            dv.RowFilter = "userId=" + curUser.Id;
            Pagenation1.InitPageControl(gvDailyRpt, dv.ToTable(), true);
        }

        protected void lbtnReceive_Click(object sender, EventArgs e)
        {
            string reportId = ((System.Web.UI.WebControls.LinkButton)sender).CommandArgument;

            Entity.DailyReport reportEntity = new Entity.DailyReport();
            Entity.DailyReport report = reportEntity.GetEntity(reportId);

            int? status = report.Status;
            int rejectStatus = new DictionaryProxy().GetDictionaryByName("退还").Id;
            
            // A null status never equals the returned id, so such reports open in the view page.
            if (status == rejectStatus)
            {
                Response.Redirect("UpdateDailyReport.aspx?isView=true&Id=" + reportId);
            }
            else
            {
                Response.Redirect("ViewDailyReport1.aspx?Id=" + reportId);
            }
        }
    }
}
