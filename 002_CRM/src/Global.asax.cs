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

        /// <summary>
        /// Output-cache vary key. Only args containing "usersession" (in any case) vary by user.
        /// Every other arg returns an empty string, so all those requests share one cache entry.
        /// </summary>
        public override string GetVaryByCustomString(HttpContext context, string arg)
        {
            string custom = string.Empty;
            arg = arg.ToLower();
            if (arg.ToLower().Contains("usersession"))
            {
                // The login cookie is set by the client, so it is paired with the session cookie,
                // which the server issues; a request without either shares the anonymous entry.
                HttpCookie loginCookie = context.Request.Cookies["crmLogin"];
                HttpCookie sessionCookie = context.Request.Cookies["ASP.NET_SessionId"];
                // Both cookies are needed. The key looks like "uid:" + login value + ":" + session
                // value.
                if (loginCookie != null && sessionCookie != null)
                    custom = custom + "uid:" + loginCookie.Value + ":" + sessionCookie.Value;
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
