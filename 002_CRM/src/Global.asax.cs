namespace CRM
{
    using System;
    using System.Web;
    using System.Web.SessionState;

    public class Global : HttpApplication
    {
        private void Application_End(object sender, EventArgs e)
        {
        }

        private void Application_Error(object sender, EventArgs e)
        {
        }

        private void Application_Start(object sender, EventArgs e)
        {
        }

        public override string GetVaryByCustomString(HttpContext context, string arg)
        {
            string custom = string.Empty;
            arg = arg.ToLower();
            if (arg.ToLower().Contains("usersession"))
            {
                custom = custom + "uid:" + base.Request.Cookies["crmLogin"].Value;
            }
            return custom;
        }

        private void Session_End(object sender, EventArgs e)
        {
        }

        private void Session_Start(object sender, EventArgs e)
        {
        }
    }
}
