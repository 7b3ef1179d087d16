/*
 * Drives the salesperson pages under Sales/ through a logged-in Site client and checks what they
 * write straight from the SysUser and Customer tables through Db. Most tests create a user with
 * AddUser and then look up its Id by user name with User. Logging in as a new user depends on
 * InitialPassword, which reads the site's configuration file. Each test deletes the rows it
 * inserted in a finally block, matching them by the t-sales- user names, the T-SAL- codes or the
 * Id, so a failed assertion does not leave users behind for the next run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Proxy;
using Tests.Infrastructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Salespeople (Sales/*): list, add with a photo, view, edit, own profile, password, delete.
    /// </summary>
    public class SalesTests
    {
        /// <summary>The initial password of new users: InitPWd in the site's web.config.</summary>
        static string InitialPassword()
        {
            var config = new XmlDocument();
            // The path climbs two directories from the test binary's base directory into
            // 002_CRM/src. The XPath takes the value attribute of the appSettings entry keyed
            // InitPWd. If that entry is absent, SelectSingleNode returns null and reading Value
            // throws.
            config.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "002_CRM", "src", "web.config"));
            return config.SelectSingleNode("//appSettings/add[@key='InitPWd']/@value").Value;
        }

        static int User(string userName) => Convert.ToInt32(Db.Scalar("select Id from SysUser where UserName=@p0", userName));

        static string AddUser(Site site, string userName, string code)
        {
            // Each Post builds on the page returned by the previous call, so the save runs on the
            // form as it stands after both dropdown postbacks.
            var add = site.Get("Sales/AddSalePerson.aspx");
            add = site.Post(add, "ddlProvince", new Dictionary<string, string> { { "ddlProvince", "440000" } });
            add = site.Post(add, "ddlCity", new Dictionary<string, string> { { "ddlCity", "440300" } });
            // For AddUser(site, "t-sales-a", "T-SAL-A"), txtName is "销售T-SAL-A". hfSalesman is 1,
            // which the first test reads back as Supervisor. The photo field carries whatever
            // ProductionTests.Upload returns for a gif named after the user.
            var values = new Dictionary<string, string> { { "txtName", "销售" + code }, { "txtUserName", userName }, { "txtCode", code }, { "ddlRole", "2" },
                { "ddlStatus", "146" }, { "ddlRegion", "212" }, { "ddlDistrict", "440305" }, { "txtJoinDate0", "2031-03-01" }, { "txtBirthday0", "1990-05-06" }, { "hfSalesman", "1" },
                { "txtSalesman", "管理员" }, { "Uploader1$hfFiles", ProductionTests.Upload(userName + ".gif") } };
            // All alerts are joined with newlines, so callers can Assert.Contains any single
            // message.
            return string.Join("\n", site.Post(add, null, values, "imgBtnSave").Alerts);
        }

        [Fact]
        public void UserIsAddedWithPhotoAndLogsInWithTheInitialPassword()
        {
            var site = Site.LoggedIn();
            Assert.Contains("保存成功！", AddUser(site, "t-sales-a", "T-SAL-A"));
            try
            {
                var id = User("t-sales-a");
                // District comes from ddlDistrict, not from the province or city postbacks.
                Assert.Equal("440305", Db.Scalar("select District from SysUser where Id=@p0", id));
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("select Supervisor from SysUser where Id=@p0", id)));
                Assert.EndsWith(".gif", Db.Scalar("select Photo from SysUser where Id=@p0", id).ToString());
                Site.LoggedIn("t-sales-a", InitialPassword());

                // A repeated user name with a new code and a new user name with a repeated code
                // both get the same already-registered alert. The next assertion checks that the
                // second attempt stored no row.
                Assert.Contains("该帐户已被注册", AddUser(site, "t-sales-a", "T-SAL-A2"));
                Assert.Contains("该帐户已被注册", AddUser(site, "t-sales-a2", "T-SAL-A"));
                Assert.Null(Db.Scalar("select Id from SysUser where UserName='t-sales-a2'"));

                // The search runs on the Code column. The expected link includes its closing
                // quote, so a user with id 12 cannot pass on a link to id 123.
                var list = site.Post(site.Get("Sales/SalePersonList.aspx"), null, new Dictionary<string, string> { { "ddlkeywords", "Code" }, { "txtkeywords", "T-SAL-A" } }, "Btn_Select");
                Assert.Contains("ViewSaleperson.aspx?id=" + id + "\"", list.Html);
                Assert.Contains("部门负责人", list.Html);
            }
            finally
            {
                // The prefix match also removes t-sales-a2 if the duplicate-code check ever lets
                // that row through.
                Db.Exec("delete from SysUser where UserName like 't-sales-a%'");
            }
        }

        [Fact]
        public void UserIsViewedEditedAndEditsOwnProfile()
        {
            var site = Site.LoggedIn();
            AddUser(site, "t-sales-e", "T-SAL-E");
            var id = User("t-sales-e");
            try
            {
                var view = site.Get("Sales/ViewSaleperson.aspx?id=" + id);
                Assert.Contains("深圳市", view.Html);
                Assert.Contains("管理员", view.Html);
                Assert.Contains("2031-03-01", view.Html);

                var edit = site.Get("Sales/UpdateSalePerson.aspx?ID=" + id);
                // The edit form preselects the city posted when the user was added.
                Assert.Equal("440300", edit.Field("ddlCity"));
                // Only txtMobile is changed. Every other field is posted as loaded, which is why
                // District is still 440305 afterwards.
                Assert.Contains("ViewSaleperson.aspx?id=" + id, site.Post(edit, null, new Dictionary<string, string> { { "txtMobile", "13900000000" } }, "imgBtnSave").Redirects);
                Assert.Equal("13900000000", Db.Scalar("select Mobile from SysUser where Id=@p0", id));
                Assert.Equal("440305", Db.Scalar("select District from SysUser where Id=@p0", id));
                // The form is fetched again because the save above redirected to the view page.
                edit = site.Get("Sales/UpdateSalePerson.aspx?ID=" + id);
                site.Post(edit, null, new Dictionary<string, string> { { "ddlDistrict", "440304" }, { "Uploader1$hfFiles", ProductionTests.Upload("t-sales-e2.gif") } }, "imgBtnSave");
                Assert.Equal("440304", Db.Scalar("select District from SysUser where Id=@p0", id));

                var own = Site.LoggedIn("t-sales-e", InitialPassword());
                // With type=uv the same page opens as the user's own profile. In this mode code,
                // status, role and capacity are rendered disabled.
                var profile = own.Get("Sales/UpdateSalePerson.aspx?ID=" + id + "&type=uv");
                foreach (var field in new[] { "txtCode", "ddlStatus", "ddlRole", "ddlCapacity" })
                    Assert.Matches("name=\"" + field + "\"[^>]*disabled", profile.Html);
                own.Post(profile, null, new Dictionary<string, string> { { "txtEmail", "e@example.com" } }, "imgBtnSave");
                Assert.Equal("e@example.com", Db.Scalar("select Email from SysUser where Id=@p0", id));
                // Code and role keep the values the admin set, even after the user saves their own
                // profile.
                Assert.Equal("T-SAL-E", Db.Scalar("select Code from SysUser where Id=@p0", id));
                Assert.Equal(2, Convert.ToInt32(Db.Scalar("select Role from SysUser where Id=@p0", id)));
            }
            finally
            {
                Db.Exec("delete from SysUser where Id=@p0", id);
            }
        }

        [Fact]
        public void PasswordChangeNeedsTheOldPassword()
        {
            var admin = Site.LoggedIn();
            AddUser(admin, "t-sales-p", "T-SAL-P");
            var id = User("t-sales-p");
            try
            {
                var site = Site.LoggedIn("t-sales-p", InitialPassword());
                var form = site.Get("Sales/UpdatePasswordSalePerson.aspx?ID=" + id);
                var values = new Dictionary<string, string> { { "txtOldPassword", "not-a-password" }, { "txtPassword", "t-new-pw" }, { "txtRePassword", "t-new-pw" } };
                // The same form page is posted twice. The first post uses a wrong old password and
                // must be rejected. The second post differs only in the old password.
                Assert.Contains("原始密码错误", site.Post(form, null, values, "imgBtnSave").Alerts);
                values["txtOldPassword"] = InitialPassword();
                Assert.Contains("修改成功！", site.Post(form, null, values, "imgBtnSave").Alerts);
                Site.LoggedIn("t-sales-p", "t-new-pw");
            }
            finally
            {
                Db.Exec("delete from SysUser where Id=@p0", id);
            }
        }

        [Fact]
        public void UserInUseIsNotDeleted()
        {
            var site = Site.LoggedIn();
            AddUser(site, "t-sales-d", "T-SAL-D");
            var id = User("t-sales-d");
            var proxy = new SysUserProxy();
            try
            {
                // A customer whose SalesMan is this user blocks deletion, both in the proxy check
                // and on the view page's delete button.
                Db.Exec("insert into Customer (Code, Name, SalesMan) values ('T-SAL-D', '客户T-SAL-D', @p0)", id);
                Assert.False(proxy.CanDelSysUser(id.ToString()));
                Assert.Contains("该销售已被使用,不允许删除!", site.Post(site.Get("Sales/ViewSaleperson.aspx?id=" + id), null, null, "imgBtnDelete").Html);
                Db.Exec("delete from Customer where Code='T-SAL-D'");
                // A user whose Supervisor is this user blocks deletion too. CanDelSysUser turns
                // true only once both kinds of reference are gone.
                Db.Exec("insert into SysUser (Name, Gender, Supervisor) values ('下属T-SAL-D', 1, @p0)", id);
                Assert.False(proxy.CanDelSysUser(id.ToString()));
                Db.Exec("delete from SysUser where Name='下属T-SAL-D'");
                Assert.True(proxy.CanDelSysUser(id.ToString()));

                Assert.Contains("SalePersonList.aspx", site.Post(site.Get("Sales/ViewSaleperson.aspx?id=" + id), null, null, "imgBtnDelete").Redirects);
                Assert.Null(Db.Scalar("select Id from SysUser where Id=@p0", id));
            }
            finally
            {
                // These deletes repeat the in-test cleanup in case an assertion failed before it
                // ran.
                Db.Exec("delete from Customer where Code='T-SAL-D'");
                Db.Exec("delete from SysUser where Id=@p0 or Name='下属T-SAL-D'", id);
            }
        }

        [Fact]
        public void ListFiltersByNameRoleJoinDateAndKeywordColumn()
        {
            Db.Exec("insert into SysUser (Name, Gender, Code, Role, JoinDate, Mobile, UserName) values ('筛选销售', 0, 'T-SAL-F', 3, '2031-05-10', '13712345678', 't-sales-f')");
            try
            {
                var proxy = new SysUserProxy();
                // The arguments are role, name, join-date from, join-date to, keyword column and
                // keyword. The third SelectSysUser argument is always empty here.
                Func<string, string, string, string, string, string, int> rows = (role, name, from, to, col, text) => proxy.SelectSysUser(role, name, "", from, to, col, text).Rows.Count;
                // All filters match: role 3, a name fragment, a one-day range on the join date,
                // and "1234" found inside the mobile 13712345678.
                Assert.Equal(1, rows("3", "筛选", "2031-05-10", "2031-05-10", "Mobile", "1234"));
                Assert.Equal(0, rows("2", "筛选", "", "", "", ""));
                // A start one day after the join date excludes the row, and so does an end one day
                // before it. Together with the one-day range above, this shows both bounds are
                // inclusive.
                Assert.Equal(0, rows("", "筛选", "2031-05-11", "", "", ""));
                Assert.Equal(0, rows("", "筛选", "", "2031-05-09", "", ""));
                // The keyword is searched only in the chosen column: "1234" is in the mobile
                // number, not in the code T-SAL-F.
                Assert.Equal(0, rows("", "筛选", "", "", "Code", "1234"));
                Assert.Equal("总经理", proxy.SelectSysUser("", "筛选", "", "", "", "", "").Rows[0]["RoleName"]);
            }
            finally
            {
                Db.Exec("delete from SysUser where UserName='t-sales-f'");
            }
        }
    }
}
