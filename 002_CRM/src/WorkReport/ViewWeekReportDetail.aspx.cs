/*
 * Read-only view of one weekly report: when the "Id" query string is present, it is passed to the
 * inherited Initial, and the back button returns to MyWeekList.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Entity;
using Proxy;

namespace CRM.WorkReport
{
    public partial class ViewWeekReportDetail    : AgileControl.AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["Id"] != null)
                {
                    string id = Request.QueryString["Id"];
                    // Without "Id", Initial is not called and the labels keep their markup values.
                    base.Initial(string.Empty, id);

                }
            }
        }
        //返回
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("MyWeekList.aspx");
        }
    }
}
