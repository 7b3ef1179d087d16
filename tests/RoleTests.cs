/*
 * Tests role upkeep on RoleList.aspx, the power grants of PowerRoleList.aspx, and the role rules
 * behind RelationshipRolePowerProxy. Each test creates its own roles, users and grants through Db
 * or the pages, and removes them in a finally block with DropRole, which deletes the grants before
 * the role. The grid helpers locate a role's row in the rendered HTML, either by its index in id
 * order or by its name, and post the matching postback command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Proxy;
using Tests.Infrastructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Roles (RoleList, also the role picker) and the powers of a role (PowerRoleList).
    /// </summary>
    public class RoleTests
    {
        static int RoleId(string name) => Convert.ToInt32(Db.Scalar("select Id from RoleList where Name=@p0", name));

        static int AddRole(string name)
        {
            // Description is an empty string; only the name is used to find the role.
            Db.Exec("insert into RoleList (Name, Description) values (@p0, '')", name);
            // Reads back the new id by name, so role names in these tests must be unique.
            return RoleId(name);
        }

        static void DropRole(int id)
        {
            // Grants are deleted first so that no grant points at a removed role.
            Db.Exec("delete from Relationship_Role_Power where RoleId=@p0", id);
            Db.Exec("delete from RoleList where Id=@p0", id);
        }

        // Grid row of a role: the list shows every role in id order.
        static int Row(int id) => new Entity.RoleList().GetAll().FindIndex(r => r.Id == id);

        /// <summary>
        /// Finds the grid row whose cell shows the power name, then the first postback target after
        /// it ending in the given button. That target is posted as the event target.
        /// </summary>
        static Page Power(Site site, Page page, string name, string button) =>
            site.Post(page, Regex.Match(page.Html, "<td>" + name + "</td>.*?__doPostBack\\(&#39;(gvRole\\$ctl\\d+\\$" + button + ")&#39;", RegexOptions.Singleline).Groups[1].Value);

        [Fact]
        public void RoleIsAddedRenamedAndDeletedWithItsGrantsButNotWhileInUse()
        {
            var site = Site.LoggedIn();
            // Both roles are added through the page; the second post starts from the page the
            // first one returned.
            var page = site.Post(site.Get("SystManagement/RoleList.aspx"), null, new Dictionary<string, string> { { "txtName", "测试角色甲" }, { "txtDescription", "测试" } }, "btnAdd");
            page = site.Post(page, null, new Dictionary<string, string> { { "txtName", "测试角色丙" }, { "txtDescription", "测试" } }, "btnAdd");
            int id = RoleId("测试角色甲");
            try
            {
                // Each name must appear exactly once, so adding a role does not create duplicate
                // rows.
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from RoleList where Name='测试角色甲'")));
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from RoleList where Name='测试角色丙'")));
                // Edit$<row index> puts the grid row into edit mode; the index comes from the
                // role's position in id order.
                page = site.Post(page, "gvRole", null, null, "Edit$" + Row(id));
                // Reads the generated name of the edit textbox for that row.
                var box = Regex.Match(page.Html, "name=\"(gvRole\\$ctl\\d+\\$txtEditName)\"").Groups[1].Value;
                // The update link of the row being edited is its ctl00 control.
                var update = Regex.Match(page.Html, "__doPostBack\\(&#39;(gvRole\\$ctl\\d+\\$ctl00)&#39;").Groups[1].Value;
                page = site.Post(page, update, new Dictionary<string, string> { { box, "测试角色乙" } });
                Assert.Contains("测试角色乙", page.Html);
                Assert.Equal("测试角色乙", Db.Scalar("select Name from RoleList where Id=@p0", id));

                // Gives the role one grant, which the successful delete below must remove as well.
                Db.Exec("insert into Relationship_Role_Power (PowerId, RoleId) values (116, @p0)", id);
                // A user holding the role makes the role count as in use.
                Db.Exec("insert into SysUser (Name, Gender, Code, Role, UserName, Password) values ('角色测试员', 1, 'T-ROLE-1', @p0, 'roletest1', 'pw')", id);
                page = site.Post(page, "gvRole", null, null, "Delete$" + Row(id));
                // While the user exists, deleting must raise the in-use alert.
                Assert.Contains("该角色已被使用,不允许删除!", page.Alerts);
                Db.Exec("delete from SysUser where UserName='roletest1'");

                // The row index is read again because the page has been posted since.
                page = site.Post(page, "gvRole", null, null, "Delete$" + Row(id));
                Assert.Null(Db.Scalar("select Id from RoleList where Id=@p0", id));
                // Deleting the role also removes its grants.
                Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from Relationship_Role_Power where RoleId=@p0", id)));
            }
            finally
            {
                Db.Exec("delete from SysUser where UserName='roletest1'");
                DropRole(id);
                // Removes the added roles by name as well, since the rename or delete may not have
                // happened if the test failed early.
                Db.Exec("delete from RoleList where Name in ('测试角色甲', '测试角色丙')");
            }
        }

        [Fact]
        public void GrantedPowersShowInTheMenuAndGuardTheButtonsUntilRevoked()
        {
            int role = AddRole("权限测试角色");
            Db.Exec("insert into SysUser (Name, Gender, Code, Role, UserName, Password) values ('权限测试员', 1, 'T-POWER-1', @p0, 'powertest', 'pw')", role);
            Db.Exec("insert into Customer (Name, Code, IsDeleted) values ('权限测试客户', 'T-POWER-C', 0)");
            var customer = Db.Scalar("select max(Id) from Customer where Code='T-POWER-C'");
            try
            {
                var admin = Site.LoggedIn();
                // Choosing the role in ddlRole posts back and loads that role's power list.
                var page = admin.Post(admin.Get("SystManagement/PowerRoleList.aspx"), "ddlRole", new Dictionary<string, string> { { "ddlRole", role.ToString() } });
                page = Power(admin, page, "全部客户", "lbtnLock");
                // Each lbtnLock click grants one power, so two clicks leave two grant rows.
                page = Power(admin, page, "删除客户", "lbtnLock");
                Assert.Equal(2, Convert.ToInt32(Db.Scalar("select count(*) from Relationship_Role_Power where RoleId=@p0", role)));

                var user = Site.LoggedIn("powertest", "pw");
                // GetMenuString is called as a page method. Regex.Unescape undoes the escaping in
                // its response so the menu links can be searched as plain text.
                var menu = Regex.Unescape(user.PageMethod("default.aspx", "GetMenuString"));
                Assert.Contains("Customer/AllCustomerList.aspx", menu);
                // Only the granted all-customers list appears, not the ordinary customer list.
                Assert.DoesNotContain("Customer/CustomerList.aspx", menu);
                var view = user.Get("Customer/ViewCustomer.aspx?id=" + customer);
                // The granted delete power shows the delete button on the customer page, while the
                // update button stays hidden without its power.
                Assert.Contains("name=\"imgBtnDelete\"", view.Html);
                Assert.DoesNotContain("name=\"imgBtnUpdate\"", view.Html);

                // lbtnUnLock revokes the grant, and the next menu request no longer lists the
                // page.
                Power(admin, page, "全部客户", "lbtnUnLock");
                Assert.DoesNotContain("Customer/AllCustomerList.aspx", Regex.Unescape(user.PageMethod("default.aspx", "GetMenuString")));
            }
            finally
            {
                Db.Exec("delete from SysUser where UserName='powertest'");
                Db.Exec("delete from Customer where Code='T-POWER-C'");
                DropRole(role);
            }
        }

        [Fact]
        public void PickerPrechecksTheGivenRolesOrTheSupervisorRoles()
        {
            var site = Site.LoggedIn();
            // Without a chkRole value the list renders no precheck boxes.
            Assert.DoesNotContain("chkCheced", site.Get("SystManagement/RoleList.aspx").Html);

            // chkRole carries role ids and names separated by ; with @ before a name; it is
            // URL-encoded here.
            var page = site.Get("SystManagement/RoleList.aspx?chkRole=" + Uri.EscapeDataString("2;@部门负责人"));
            Assert.Contains("ReturnRoles()", page.Html);
            // The role given in chkRole is rendered checked, with a hidden value of id;name.
            Assert.Contains("checked=\"checked\" /><input type=\"hidden\" value='2;部门负责人' />", page.Html);
            // A role not given in chkRole still gets a checkbox, left unchecked.
            Assert.Contains("chkCheced\" /><input type=\"hidden\" value='1;系统管理员' />", page.Html);

            page = site.Get("SystManagement/RoleList.aspx?setManger=1");
            // setManger=1 prechecks one box for each distinct role found in ReportSupervisor.
            var supervisors = Db.Table("select distinct RoleId from ReportSupervisor").Rows.Count;
            Assert.Equal(supervisors, Regex.Matches(page.Html, "chkCheced\" checked=\"checked\"").Count);
        }

        [Fact]
        public void PowerListOfARoleHoldsPagesAndButtonsWithTheirGrantButNoGroups()
        {
            int role = AddRole("权限规则角色");
            try
            {
                // Grants one power to the role so that exactly one row in its list is granted.
                Db.Exec("insert into Relationship_Role_Power (PowerId, RoleId) values (203, @p0)", role);
                var rows = new RelationshipRolePowerProxy().GetDtByRoleId(role.ToString()).Rows.Cast<DataRow>().ToList();
                // Top-level powers, those with ParentId 0, are the groups, which the list must
                // leave out.
                var groups = Db.Table("select Id from PowerList where ParentId=0").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
                Assert.DoesNotContain(rows, r => groups.Contains(r["PowerId"].ToString()));
                Assert.Contains(rows, r => r["Name"].ToString() == "全部客户");
                // Single also checks that exactly one row is granted.
                var granted = rows.Single(r => r["State"].ToString() == "已授权");
                Assert.Equal("删除客户", granted["Name"]);
                // The granted row carries the id of its grant row.
                Assert.NotEqual("", granted["Id"].ToString());
                // Every other row is ungranted, has an empty Id, and still carries the role's id
                // so that granting it can be done from that row.
                Assert.All(rows.Where(r => r != granted), r => { Assert.Equal("未授权", r["State"]); Assert.Equal("", r["Id"].ToString()); Assert.Equal(role.ToString(), r["RoleId"].ToString()); });
            }
            finally
            {
                DropRole(role);
            }
        }

        [Fact]
        public void RoleUsedByAUserASupervisorRowOrAFlowStepCannotBeDeleted()
        {
            int role = AddRole("删除规则角色");
            var proxy = new RelationshipRolePowerProxy();
            try
            {
                // A fresh role has no users, supervisor rows or flow steps, so it can be deleted.
                Assert.True(proxy.CanDeleteRole(role.ToString()));
                // concat builds a role list such as 2;57; for role 57, so the role appears inside
                // a flow step's semicolon list.
                Db.Exec("insert into FlowStep (Gid, FlowId, StepName, RoleList) values ('rule-step', 0, '规则', concat('2;', @p0, ';'))", role);
                Assert.False(proxy.CanDeleteRole(role.ToString()));
                Db.Exec("delete from FlowStep where Gid='rule-step'");
                // Each use is removed before the next is added, so every False comes from that one
                // use alone.
                Db.Exec("insert into ReportSupervisor (RoleId, IsManager) values (@p0, 0)", role);
                Assert.False(proxy.CanDeleteRole(role.ToString()));
                Db.Exec("delete from ReportSupervisor where RoleId=@p0", role);
                Db.Exec("insert into SysUser (Name, Gender, Code, Role, UserName, Password) values ('规则员', 1, 'T-RULE-1', @p0, 'ruletest', 'pw')", role);
                Assert.False(proxy.CanDeleteRole(role.ToString()));
            }
            finally
            {
                // Cleanup repeats every delete because the test may stop at any assertion.
                Db.Exec("delete from FlowStep where Gid='rule-step'");
                Db.Exec("delete from ReportSupervisor where RoleId=@p0", role);
                Db.Exec("delete from SysUser where UserName='ruletest'");
                DropRole(role);
            }
        }
    }
}
