/*
 * A page holding the txtPurchasePrice box and two text boxes; the button handler reads the InitPWd
 * app setting, which throws if that key is absent, and the first load does nothing.
 */
namespace CRM
{
    using AgileControl;
    using System;
    using System.Configuration;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class WebForm1 : AgilePage
    {
        protected HtmlForm form1;
        protected AgileTextBox txtPurchasePrice;

        protected void Button1_Click(object sender, EventArgs e)
        {
            ConfigurationManager.AppSettings["InitPWd"].ToString();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
            }
        }

        protected TextBox TextBox1;
        protected TextBox TextBox2;
    }
}
