/*
 * Lists the logged-in user's weekly reports. On first load the SysUser is read from session under
 * the configured key, its Id goes to GetMyWeek, and the pager binds gvMyWeekList from the result.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Proxy;
using System.Data;
using Entity;
using System.Configuration;
namespace CRM.WorkReport
{
    public partial class MyWeekList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string loginName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                SysUser user = HttpContext.Current.Session[loginName] as SysUser;
                this.BindGv(user.Id.ToString());
            }
        }

        protected void BindGv(string strUserId)
        {
            WeeklyReportDetailProxy proxy = new WeeklyReportDetailProxy();
            DataTable dt = proxy.GetMyWeek(strUserId);
            pageList.InitPageControl(gvMyWeekList, dt, true);
        }
    }
}
