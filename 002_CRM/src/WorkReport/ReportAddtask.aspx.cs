/*
 * Creates a report record from values passed in the query string: user id, report id, start and
 * end times, and a report kind. On first load those values are stored in view state. On OK they
 * are copied into the text boxes, together with the dictionary id for the kind and a period
 * number. AgilePage.Insert is then called only when the Reportcollect lookup with code 18 returns
 * no rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Proxy;
using Entity;
using AgileBasic;
using AgileControl;
namespace CRM.WorkReport
{
    public class ReportAddtask :AgilePage
    {
        protected HtmlForm form1;
        protected AgileTextBox txtStartDate;
        protected AgileTextBox txtEndDate;
        protected AgileTextBox txtRptType;
        protected AgileTextBox txtUserId;
        protected AgileTextBox txtWeekNum;
        protected AgileTextBox txtRptId;
        protected Button btn_Ok;
        protected Button btn_Cancel;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // All five query values are required; a missing one makes ToString throw.
                this.ViewState["UserId"] = Request.QueryString["id"].ToString();
                this.ViewState["RptId"] = Request.QueryString["RptId"].ToString();
                this.ViewState["startime"] = Request.QueryString["startime"].ToString();
                this.ViewState["endtime"] = Request.QueryString["endtime"].ToString();
                this.ViewState["Reptype"] = Request.QueryString["Reptype"].ToString();
            }
        }

        //确定
        protected void btn_Ok_Click(object sender, EventArgs e)
        {
            WeeklyReportDetailProxy Reportcollect = new WeeklyReportDetailProxy();
            DictionaryProxy dictionary = new DictionaryProxy();
            Dictionary weekly;
            Dictionary monthly;
            // Reptype "1" selects the dictionary entry named 周报表 and "2" the one named 月报表. Any
            // other value leaves txtRptType and txtWeekNum unchanged.
            if (this.ViewState["Reptype"].ToString()=="1")
            {
                weekly = dictionary.Bussiness.GetDictionaryByName("周报表");
                this.txtRptType.Text = weekly.Id.ToString();
                this.txtWeekNum.Text = DatePart(Convert.ToDateTime(this.ViewState["endtime"].ToString())).ToString();
            }            
            else if (this.ViewState["Reptype"].ToString() == "2")
            {
                monthly = dictionary.Bussiness.GetDictionaryByName("月报表");
                this.txtRptType.Text = monthly.Id.ToString();
                // The period is the two-digit month of the end time; for example, March becomes
                // "03".
                this.txtWeekNum.Text = Convert.ToDateTime(this.ViewState["endtime"].ToString()).ToString("MM");
            }
            this.txtUserId.Text = this.ViewState["UserId"].ToString();
            this.txtRptId.Text = this.ViewState["RptId"].ToString();
            this.txtStartDate.Text = this.ViewState["startime"].ToString();
            this.txtEndDate.Text = this.ViewState["endtime"].ToString();
            // If the lookup returns any rows, nothing is inserted and no message is shown.
            DataTable dt = Reportcollect.Reportcollect(18, "", "", "", "");
            if (dt.Rows.Count > 0)
            {
            }
            else
            {
                this.Insert();
            }
        }
        /// <summary>
        /// Steps back d + 1 days, where Sunday is 0, which always lands on the Saturday before dt.
        /// It then rounds that Saturday's day-of-year up to whole weeks and adds 1. For example, on
        /// a Wednesday (d = 3) it goes back 4 days; if that Saturday is day 9, ceil(9/7) = 2 and
        /// the result is 3. If that Saturday falls in the previous year, its day-of-year comes from
        /// that year, so day 364 gives 52 + 1 = 53.
        /// </summary>
        private static int DatePart(DateTime dt)
        {
            int d, l;
            int ret, days;
            d = Convert.ToInt32(dt.DayOfWeek);
            l = -1 * (d + 1);
            DateTime today = dt;
            today = today.AddDays(l);
            days = today.DayOfYear;
            ret = days / 7;
            if (days % 7 != 0)
                ret++;
            return ret + 1;
        }
    }
}
