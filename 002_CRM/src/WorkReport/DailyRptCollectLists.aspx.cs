/*
 * Lists daily report dates in a grid filled once on first load, and sends the user to a per-date
 * collection page either to receive or to view. Two date tests decide, per row, which action
 * applies. Each test loads every daily report and filters in memory by date and by the submitted
 * or returned status.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Entity;
using AgileBasic;
using Proxy;

namespace CRM.WorkReport
{
    public partial class DailyRptCollectLists : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindGrid();
            }
        }

        /// <summary>
        /// Returns true only when the date is within the last three days and at least one report on
        /// that date is submitted or returned.
        /// </summary>
        protected bool showAduit(string Date)
        {
            IList<Entity.DailyReport> result;
            DateTime dt = DateTime.Parse(Date);
            DateTime dtNow = DateTime.Now;
                // With now at day 10 15:00 the cutoff is day 7 15:00, so a date of day 7 00:00 is
                // earlier and returns false.
                dtNow=dtNow.AddDays(-3);
                if (dtNow.CompareTo(dt)>0)
                    return false;
            
                int WorkReportStatusAudit = (new DictionaryProxy()).GetDictionaryByName("已提交").Id;
                int WorkReportStatusReturn = (new DictionaryProxy()).GetDictionaryByName("退还").Id;
                // Formatting and reparsing the date drops its time, so stored report dates match
                // only if they are saved at midnight.
                result = new Entity.DailyReport().GetAll().Where(rpt => rpt.Date == DateTime.Parse(dt.ToString("yyyy-MM-dd"))
                                                  && (rpt.Status == WorkReportStatusAudit || rpt.Status==WorkReportStatusReturn)).ToList();
                if (result.Count == 0)
                    return false;
            
            return true;
        }
        /// <summary>
        /// Returns true when the date is older than the cutoff or has no submitted or returned
        /// reports; a date exactly on the cutoff passes both tests, since neither comparison is
        /// met.
        /// </summary>
        protected bool showView(string Date)
        {
            bool result = true;
            DateTime dt = DateTime.Parse(Date);
            DateTime dtNow = DateTime.Now.AddDays(-3);
            if (dtNow.CompareTo(dt)<0)
            {
                IList<Entity.DailyReport> list;
                int WorkReportStatusAudit = (new DictionaryProxy()).GetDictionaryByName("已提交").Id;
                int WorkReportStatusReturn = (new DictionaryProxy()).GetDictionaryByName("退还").Id;
                list = new Entity.DailyReport().GetAll().Where(rpt => rpt.Date == DateTime.Parse(dt.ToString("yyyy-MM-dd"))
                                           && (rpt.Status == WorkReportStatusAudit || rpt.Status==WorkReportStatusReturn)).ToList();
                if (list.Count != 0)
                   result = false;
            }
            return result;
        }
        protected void BindGrid()
        {
                DailyReportProxy rpt = new DailyReportProxy();
                
                gvDailyRpt.DataSource = rpt.Get(0);
                gvDailyRpt.DataBind();
            
        }
        protected void lbtnReceive_Click(object sender, EventArgs e)
        {
            // CommandArgument holds the row's date text, which is appended to the query string
            // unencoded.
            string strdt=((LinkButton)sender).CommandArgument;
            Response.Redirect("DailyReportCollectList.aspx?Date=" + strdt);
        }
        protected void lbtnView_Click(object sender, EventArgs e)
        {
            string strdt = ((LinkButton)sender).CommandArgument;
            // The extra isChk=true flag is the only difference between the view link and the
            // receive link.
            Response.Redirect("DailyReportCollectList.aspx?Date=" + strdt + "&isChk=true");
        }
    }
}
