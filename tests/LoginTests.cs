/*
 * Checks login, logout, the trial-start record and every menu page through a browser-like Site and
 * direct Db reads. TryLogin loads Login.aspx and posts the user name and password with the login
 * button, so each attempt starts from a freshly loaded form. The trial-start test rewrites the
 * Dictionary row named '起始日期', which holds an encrypted date in Description. It empties that row
 * again in finally, so the next login starts a new period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tests.Infrastructure;
using Xunit;

namespace Tests
{
    public class LoginTests
    {
        static Page TryLogin(Site site, string user, string password) =>
            site.Post(site.Get("Login.aspx"), null, new Dictionary<string, string> { { "txtUserName", user }, { "txtPwd", password } }, "imgBtnLogin");

        /// <summary>
        /// A missing row gives null, which becomes empty so callers can compare against "".
        /// </summary>
        static string TrialStart() => (Db.Scalar("select Description from Dictionary where Name='起始日期'") as string) ?? "";

        [Fact]
        public void AdministratorReachesTheMenuWithHisName()
        {
            var site = Site.LoggedIn();
            // PageMethod answers with the raw response text, so the check looks for true inside
            // it. GetUser and GetMenuString go through Regex.Unescape so escaped non-ASCII text
            // can be matched.
            Assert.Contains("true", site.PageMethod("default.aspx", "IsLoggedIn"));
            Assert.Contains("管理员", System.Text.RegularExpressions.Regex.Unescape(site.PageMethod("default.aspx", "GetUser")));
            var menu = System.Text.RegularExpressions.Regex.Unescape(site.PageMethod("default.aspx", "GetMenuString"));
            Assert.Contains("客户管理", menu);
            Assert.Contains("Customer/CustomerList.aspx", menu);
            Assert.Contains("Report/Report_SaleFunnel.aspx", menu);
            // Responses name no charset, so the pages must declare theirs.
            foreach (var url in new[] { "Index.aspx", "ErrorPage.aspx" })
                Assert.Matches("<meta charset=\"utf-8\" ?/>", site.Get(url).Html);
        }

        [Fact]
        public void MissingOrWrongCredentialsAreRefused()
        {
            var site = new Site();
            // Each refused attempt reloads the form, and the session must stay logged out without
            // reaching the index.html link.
            Assert.Contains("请输入用户名！", TryLogin(site, "", "admin").Html);
            Assert.Contains("请输入密码！", TryLogin(site, "admin", "").Html);
            var wrong = TryLogin(site, "admin", "wrong");
            Assert.Contains("用户名或密码错误！", wrong.Html);
            Assert.DoesNotContain("index.html", wrong.Html);
            Assert.Contains("false", site.PageMethod("default.aspx", "IsLoggedIn"));
        }

        [Fact]
        public void FirstLoginSetsTheTrialStartAndAnOldStartIsRefused()
        {
            // An empty Description makes the next login the first one, which must store the
            // current time encrypted. PubFunc.Decrypt reverses it, and the value must lie within
            // ten minutes of now.
            Db.Exec("update Dictionary set Description='' where Name='起始日期'");
            Site.LoggedIn();
            var start = TrialStart();
            Assert.NotEqual("", start);
            Assert.True((DateTime.Now - Convert.ToDateTime(PubFunc.Decrypt(start))).Duration() < TimeSpan.FromMinutes(10));

            // A start stored as two days ago must make a fresh login end in the alert below rather
            // than the menu.
            Db.Exec("update Dictionary set Description=@p0 where Name='起始日期'", PubFunc.Encrypt(DateTime.Now.AddDays(-2).ToString()));
            try
            {
                var refused = TryLogin(new Site(), "admin", "admin");
                Assert.Contains("对比起,你使用的软件已经90天的使用期限！", refused.Alerts);
                Assert.DoesNotContain("index.html", refused.Html);
            }
            finally
            {
                Db.Exec("update Dictionary set Description='' where Name='起始日期'");
            }
        }

        [Fact]
        public void OpeningLoginLogsOutAndTimeoutShowsItsAlert()
        {
            var site = Site.LoggedIn();
            // Opening Login.aspx with type=ex shows the timeout alert, logs out and empties the
            // crmLogin cookie. A session that never logged in gets the same alert on a protected
            // page.
            Assert.Contains("登陆时间超时，为保证您帐号安全，请重新登陆！", site.Get("Login.aspx?type=ex").Alerts);
            Assert.Contains("false", site.PageMethod("default.aspx", "IsLoggedIn"));
            Assert.Equal("", site.Cookie("crmLogin"));
            Assert.Contains("登陆时间超时，为保证您帐号安全，请重新登陆！", new Site().Get("WorkReport/WeeklyReportCollectView.aspx?id=1").Alerts);
        }

        [Fact]
        public void EveryMenuEntryOpensItsPage()
        {
            var site = Site.LoggedIn();
            // Fetches every non-empty PowerList URL with the admin session. A page fails on a
            // non-200 status or 'Server Error' text, and collecting the failures reports all of
            // them at once.
            var urls = Db.Table("select URL from PowerList where URL is not null and URL<>''").Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]).ToList();
            Assert.NotEmpty(urls);
            var failed = urls.Where(u => { var p = site.Get(u); return p.Status != 200 || p.Has("Server Error"); }).ToList();
            Assert.Empty(failed);
        }
    }
}
