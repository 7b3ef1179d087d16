/*
 * Drives the action plan and action record pages through a logged-in Site, checks the results in
 * the database through Db, and calls ActionPlanProxy and ActionRecordProxy directly for the list
 * queries. Each test creates its own customer and contact with Customer under a distinct code and
 * removes them in finally with DropCustomer, which also clears that customer's plans, records,
 * chances, care plans, orders and inquiries. The page tests follow one order: a save that is
 * refused and stores nothing, a valid save, list and search checks, an edit, then a view and a
 * delete.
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
    /// Action plans and action records (ActionRecord/*): lists, add, view, edit, delete.
    /// </summary>
    public class ActionTests
    {
        // A customer with one contact; returns (customer, contact).
        internal static (int, int) Customer(string code)
        {
            // New ids are read back with max(Id) filtered by code or customer, so a run that
            // reuses a code picks the newest row.
            Db.Exec("insert into Customer (Code, Name, IsPrivated, SalesMan, IsDeleted) values (@p0, @p1, 1, 1, 0)", code, "客户" + code);
            int customer = Convert.ToInt32(Db.Scalar("select max(Id) from Customer where Code=@p0", code));
            Db.Exec("insert into LinkMan (Customer, Name, IsDeleted) values (@p0, @p1, 0)", customer, "联系人" + code);
            return (customer, Convert.ToInt32(Db.Scalar("select max(Id) from LinkMan where Customer=@p0", customer)));
        }

        internal static void DropCustomer(int customer)
        {
            // Rows that name the customer go first, then its contacts, then the customer itself;
            // the table names come only from this fixed list.
            foreach (var table in new[] { "ActionPlan", "ActionRecord", "BussinessChance", "CarePlan", "OrderList" })
                Db.Exec("delete from " + table + " where CustomerId=@p0", customer);
            // Inquery keys the customer by a column named Customer rather than CustomerId, so it
            // gets its own statement.
            Db.Exec("delete from Inquery where Customer=@p0", customer);
            Db.Exec("delete from LinkMan where Customer=@p0", customer);
            Db.Exec("delete from Customer where Id=@p0", customer);
        }

        /// <summary>
        /// Collects every N from links of the form view?id=N, in page order and with repeats. A
        /// page linking ViewActionPlan.aspx?id=12 twice gives ["12","12"], so comparing with a
        /// one-item array also requires a single link.
        /// </summary>
        static List<string> Ids(Page page, string view) =>
            Regex.Matches(page.Html, view + "\\?id=(\\d+)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();

        [Fact]
        public void ActionPlanIsAddedListedEditedAndDeleted()
        {
            var (customer, contact) = Customer("T-ACT-P");
            try
            {
                var site = Site.LoggedIn();
                var add = site.Get("ActionRecord/AddActionPlan.aspx?cstId=" + customer);
                var values = new Dictionary<string, string> { { "txtName", "测试计划甲" }, { "txtActionTime", "2031-03-01" },
                    { "hfContactWith", contact.ToString() }, { "ddlActionWay", "175" }, { "txtAreaTarget", "目标" } };
                // Without ddlActionType the save must stop at the alert and write no plan.
                Assert.Contains("请选择行动类型！", site.Post(add, null, values, "imgBtnSave").Alerts);
                Assert.Null(Db.Scalar("select Id from ActionPlan where CustomerId=@p0", customer));

                values["ddlActionType"] = "171";
                var saved = site.Post(add, null, values, "imgBtnSave");
                Assert.Contains("ActionPlanList.aspx?cstId=" + customer, saved.Redirects);
                var id = Db.Scalar("select Id from ActionPlan where CustomerId=@p0 and Name='测试计划甲'", customer).ToString();
                // The plan is charged to user 1 although no posted field names a charge person.
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("select ChargePerson from ActionPlan where Id=@p0", id)));

                // The customer's own plan list must link this plan and nothing else.
                Assert.Equal(new[] { id }, Ids(site.Get("ActionRecord/ActionPlanList.aspx?cstId=" + customer), "ViewActionPlan.aspx"));
                var list = site.Get("ActionRecord/ActionPlanList.aspx");
                // The general list, filtered by this customer, finds the plan under type 171 and
                // nothing under 172.
                Assert.Contains(id, Ids(site.Post(list, null, new Dictionary<string, string> { { "hfCustomerId", customer.ToString() }, { "ddlActionType", "171" } }, "btnSearch"), "ViewActionPlan.aspx"));
                Assert.Empty(Ids(site.Post(list, null, new Dictionary<string, string> { { "hfCustomerId", customer.ToString() }, { "ddlActionType", "172" } }, "btnSearch"), "ViewActionPlan.aspx"));

                var edit = site.Get("ActionRecord/UpdateActionPlan.aspx?id=" + id);
                // The edit page shows the stored type, which shows that the earlier save kept
                // ddlActionType.
                Assert.Equal("171", edit.Field("ddlActionType"));
                // Only the name and target are posted; afterwards only the new name is checked in
                // the database.
                site.Post(edit, null, new Dictionary<string, string> { { "txtName", "测试计划乙" }, { "txtAreaTarget", "目标乙" } }, "imgBtnSave");
                Assert.Equal("测试计划乙", Db.Scalar("select Name from ActionPlan where Id=@p0", id));

                var view = site.Get("ActionRecord/ViewActionPlan.aspx?id=" + id);
                // The view shows the customer, the contact and type 171 by their display names.
                Assert.Contains("客户T-ACT-P", view.Html);
                Assert.Contains("联系人T-ACT-P", view.Html);
                Assert.Contains("客户拜访", view.Html);
                site.Post(view, null, null, "imgBtnDelete");
                Assert.Null(Db.Scalar("select Id from ActionPlan where Id=@p0", id));
            }
            finally
            {
                DropCustomer(customer);
            }
        }

        [Fact]
        public void ActionRecordNamesAChanceOfItsCustomerAndIsEditedAndDeleted()
        {
            var (customer, contact) = Customer("T-ACT-R");
            try
            {
                // The chance is inserted directly so that the picker list has one to offer.
                Db.Exec("insert into BussinessChance (Name, CustomerId, Code) values ('记录测试商机', @p0, 'T-ACT-R-BC')", customer);
                var chance = Db.Scalar("select Id from BussinessChance where Code='T-ACT-R-BC'").ToString();
                var site = Site.LoggedIn();
                // Opened in pick mode for this customer, the chance list must render a pickBack
                // call that starts with the chance id.
                var picker = site.Get("BussinessChance/BuessinessChanceList.aspx?pick=hfChanceId,hfChanceName,txtChanceId&cstId=" + customer);
                Assert.Contains("return pickBack(" + chance + ",", picker.Html);

                var add = site.Get("ActionRecord/AddActionRecord.aspx?cstId=" + customer);
                var values = new Dictionary<string, string> { { "txtName", "测试记录甲" }, { "hfChanceId", chance }, { "hfContactWith", contact.ToString() },
                    { "txtActionTime", "2031-03-02" }, { "ddlActionType", "172" }, { "ddlActionWay", "176" }, { "txtAreaSummary", "概要" } };
                // A record also needs ddlResult on top of the fields a plan needs.
                Assert.Contains("请选择行动结果！", site.Post(add, null, values, "imgBtnSave").Alerts);
                values["ddlResult"] = "180";
                site.Post(add, null, values, "imgBtnSave");
                var id = Db.Scalar("select Id from ActionRecord where CustomerId=@p0", customer).ToString();
                // The record stores the chance chosen through hfChanceId.
                Assert.Equal(chance, Db.Scalar("select ChanceId from ActionRecord where Id=@p0", id).ToString());

                var list = site.Get("ActionRecord/ActionRecordList.aspx?cstId=" + customer);
                Assert.Equal(new[] { id }, Ids(list, "ViewActionRecord.aspx"));
                Assert.Contains("记录测试商机", list.Html);

                var edit = site.Get("ActionRecord/UpdateActionRecord.aspx?id=" + id);
                // The edit page shows the chance by its name, not its id.
                Assert.Equal("记录测试商机", edit.Field("txtChanceId"));
                site.Post(edit, null, new Dictionary<string, string> { { "ddlResult", "181" }, { "txtAreaSummary", "概要乙" } }, "imgBtnSave");
                // Result moves from 180 to 181, and the view must then show 无进展.
                Assert.Equal(181, Convert.ToInt32(Db.Scalar("select Result from ActionRecord where Id=@p0", id)));

                var view = site.Get("ActionRecord/ViewActionRecord.aspx?id=" + id);
                Assert.Contains("无进展", view.Html);
                site.Post(view, null, null, "imgBtnDelete");
                Assert.Null(Db.Scalar("select Id from ActionRecord where Id=@p0", id));
            }
            finally
            {
                DropCustomer(customer);
            }
        }

        [Fact]
        public void EditAndDeleteButtonsFollowTheRolesPowers()
        {
            var (customer, contact) = Customer("T-ACT-W");
            // The role and user are created before try so that finally can always delete them; the
            // user gets only the powers inserted below.
            Db.Exec("insert into RoleList (Name, Description) values ('行动权限角色', '')");
            var role = Db.Scalar("select max(Id) from RoleList where Name='行动权限角色'");
            Db.Exec("insert into SysUser (Name, Gender, Code, Role, UserName, Password) values ('行动测试员', 1, 'T-ACT-U', @p0, 'acttest', 'pw')", role);
            try
            {
                Db.Exec("insert into ActionPlan (CustomerId, Name, ActionTime, ContactWith) values (@p0, '权限计划', '2031-01-01', @p1)", customer, contact);
                Db.Exec("insert into ActionRecord (CustomerId, Name, ActionTime, ContactWith) values (@p0, '权限记录', '2031-01-01', @p1)", customer, contact);
                var plan = Db.Scalar("select Id from ActionPlan where CustomerId=@p0", customer);
                var record = Db.Scalar("select Id from ActionRecord where CustomerId=@p0", customer);
                // With powers 204 and 207 only, the plan view offers update but not delete, and
                // the record view offers delete but not update.
                Db.Exec("insert into Relationship_Role_Power (PowerId, RoleId) values (204, @p0), (207, @p0)", role);

                var user = Site.LoggedIn("acttest", "pw");
                var view = user.Get("ActionRecord/ViewActionPlan.aspx?id=" + plan).Html;
                Assert.Contains("name=\"imgBtnUpdate\"", view);
                Assert.DoesNotContain("name=\"imgBtnDelete\"", view);
                view = user.Get("ActionRecord/ViewActionRecord.aspx?id=" + record).Html;
                Assert.DoesNotContain("name=\"imgBtnUpdate\"", view);
                Assert.Contains("name=\"imgBtnDelete\"", view);
            }
            finally
            {
                // The user, the role's powers and the role are removed in reverse order of
                // creation, before the customer.
                Db.Exec("delete from SysUser where UserName='acttest'");
                Db.Exec("delete from Relationship_Role_Power where RoleId=@p0", role);
                Db.Exec("delete from RoleList where Id=@p0", role);
                DropCustomer(customer);
            }
        }

        [Fact]
        public void PlanAndRecordListsFilterByCustomerNameTimeAndKinds()
        {
            var (customer, contact) = Customer("T-ACT-F");
            try
            {
                Db.Exec("insert into ActionPlan (CustomerId, Name, ActionTime, ContactWith, ActionType, ActionWay) values (@p0, '筛选计划', '2031-05-10 15:00', @p1, 171, 175)", customer, contact);
                Db.Exec("insert into ActionRecord (CustomerId, Name, ActionTime, ContactWith, ActionType, ActionWay, Result) values (@p0, '筛选记录', '2031-05-10 15:00', @p1, 171, 175, 179)", customer, contact);
                var c = customer.ToString();
                var plans = new ActionPlanProxy();
                Func<DataTable, int> count = t => t.Rows.Count;
                // As this test uses them, the arguments after "1" and the customer are a name
                // fragment, a from date, a to date, a type and a way, and an empty string means no
                // filter. The row at 2031-05-10 15:00 matches a to date of 2031-05-10, so the end
                // date covers the whole day.
                Assert.Equal(1, count(plans.GetActionPlanByCondition("1", c, "筛选", "2031-05-10", "2031-05-10", "171", "175")));
                // A from date of 05-11 or a to date of 05-09 leaves the day out, and another name
                // or way 176 also drops the row.
                Assert.Equal(0, count(plans.GetActionPlanByCondition("1", c, "", "2031-05-11", "", "", "")));
                Assert.Equal(0, count(plans.GetActionPlanByCondition("1", c, "", "", "2031-05-09", "", "")));
                Assert.Equal(0, count(plans.GetActionPlanByCondition("1", c, "其他", "", "", "", "")));
                Assert.Equal(0, count(plans.GetActionPlanByCondition("1", c, "", "", "", "", "176")));
                // The rows carry the contact's name and the type's name.
                var row = plans.GetActionPlanByCondition("1", c, "", "", "", "", "").Rows[0];
                Assert.Equal("联系人T-ACT-F", row["ContactName"]);
                Assert.Equal("客户拜访", row["ActionTypeName"]);

                var records = new ActionRecordProxy();
                Assert.Equal(1, count(records.GetActionRecordByCondition("1", c, "", "", "", "", "", "", "")));
                // Result 179 matches the row and 180 does not; the last argument is "S" in both
                // calls.
                Assert.Equal(1, count(records.GetActionRecordByCondition("1", c, "筛选", "2031-05-01", "2031-05-31", "171", "175", "179", "S")));
                Assert.Equal(0, count(records.GetActionRecordByCondition("1", c, "", "", "", "", "", "180", "S")));
            }
            finally
            {
                DropCustomer(customer);
            }
        }
    }
}
