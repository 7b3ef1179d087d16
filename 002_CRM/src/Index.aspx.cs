/*
 * The page derives from AgilePage, and its Page_Load has an empty first-request branch, so it adds
 * no server logic of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Common;
using Bussiness;
using CRM.Resourse;
using AgileControl;

namespace CRM
{
    public partial class Index : AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
              
            }
        }
    }
}
