/*
 * Code-behind for a configuration page that declares the form, script manager, update panel and
 * two generic HTML elements its markup uses.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Bussiness;
using Entity;

namespace CRM.CFG
{
    public class Dictionary : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel2;
        protected HtmlGenericControl iframeCodeTree;
        protected HtmlGenericControl frame1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
