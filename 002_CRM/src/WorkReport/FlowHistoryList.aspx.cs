/*
 * Its load handler does nothing, so the grid and pager declared for it are never bound here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Bussiness;

namespace CRM.WorkReport
{
    public partial class FlowHistoryList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
