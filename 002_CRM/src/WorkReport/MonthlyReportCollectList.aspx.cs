/*
 * Fills one grid on first load with summary rows returned by
 * WeeklyReportDetailProxy.Reportcollect.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using AgileControl;
using Proxy;

namespace CRM.WorkReport
{
    public partial class MonthlyReportCollectList : System.Web.UI.Page
    {
        Proxy.WeeklyReportDetailProxy Reportcollect = new WeeklyReportDetailProxy();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.Bind();
            }

        }
        /// <summary>
        /// 绑定GridView
        /// </summary>
      public  void Bind()
        {
            // The call passes a fixed 9 and four empty strings; postbacks do not rebind, so the
            // grid keeps the rows held in view state.
            DataTable dt = Reportcollect.Reportcollect(9, "", "", "", "");
            GridView1.DataSource = dt;
            GridView1.DataBind();

        }

      protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
      {
      }
    }
}
