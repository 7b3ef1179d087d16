/*
 * Shows the logged-in user's monthly reports: on first load it reads the session user and passes
 * the GetMyMonth table for that id to the paging control that fills gvMyMonthList.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Proxy;
using System.Configuration;
using CRM.Pagenation;
namespace CRM.WorkReport
{
    public partial class MyMonthList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string sessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();

                // A missing session user makes the Id access throw.
                Entity.SysUser loginUser = HttpContext.Current.Session[sessionName] as Entity.SysUser;

                BindGv(loginUser.Id.ToString());
            }
        }
        /// <summary>
        /// 绑定列表
        /// </summary>
        protected void BindGv(string strUserId) 
        {
            MonthlyReportDetailProxy mrp = new MonthlyReportDetailProxy();
            DataTable dt = mrp.GetMyMonth(strUserId);
            pageList.InitPageControl(gvMyMonthList, dt, true);
            
        }
    }
}
