/*
 * Shows collected weekly reports in a grid, bound once on first load from a mode-3 proxy query
 * with empty filters; later postbacks keep the grid through view state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace CRM.WorkReport
{
    public partial class WeeklyReportCollectList : System.Web.UI.Page
    {
        private Proxy.WeeklyReportDetailProxy Reportcollect = new Proxy.WeeklyReportDetailProxy();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Bind();            
            }
        }
        public void Bind()
        {
            DataTable dt=Reportcollect.Reportcollect(3,"","","","");
            GridView1.DataSource=dt;
            GridView1.DataBind();
        }
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {

        }
    }
}
