/*
 * Tests sales chances through their add, list, edit, view and delete pages with a logged-in Site,
 * and calls BussinessChanceProxy directly for the deletion check, the filtered list and the code
 * check. Each test makes its own customer with ActionTests.Customer and removes it in finally with
 * ActionTests.DropCustomer, which also deletes that customer's chances and orders. The tests cover
 * the refusal of a duplicate code and of deleting a chance that an order names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Proxy;
using Tests.Infrastructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Sales chances (BussinessChance/*): list, add at AddBuessinessChance.aspx, view, edit, delete.
    /// </summary>
    public class ChanceTests
    {
        [Fact]
        public void ChanceIsAddedOnceListedEditedAndDeleted()
        {
            var (customer, _) = ActionTests.Customer("T-BC-J");
            try
            {
                var site = Site.LoggedIn();
                var add = site.Get("BussinessChance/AddBuessinessChance.aspx?cstId=" + customer);
                var values = new Dictionary<string, string> { { "txtName", "测试商机甲" }, { "txtCode", "T-BC-J-1" }, { "ddlPhase", "195" },
                    { "ddlImportance", "199" }, { "txtSaleAmount", "1200.5" }, { "ddlHitRate", "30%" }, { "txtStartFrom", "2031-01-01" },
                    { "txtPlanToEnd", "2031-06-30" }, { "txtAreaSummary", "概要" }, { "txtAreaAnalysis", "分析" } };
                // HitRate is stored as the text 30%, not as a number.
                Assert.Contains("BuessinessChanceList.aspx?cstId=" + customer, site.Post(add, null, values, "imgBtnSave").Redirects);
                var id = Db.Scalar("select Id from BussinessChance where Code='T-BC-J-1'").ToString();
                Assert.Equal("30%", Db.Scalar("select HitRate from BussinessChance where Id=@p0", id));
                Assert.Equal(customer, Convert.ToInt32(Db.Scalar("select CustomerId from BussinessChance where Id=@p0", id)));

                // Only the name changes, so the reused code must be refused with the alert, and
                // one row must remain.
                values["txtName"] = "重复商机";
                Assert.Contains("此编号产品已存在！", site.Post(add, null, values, "imgBtnSave").Alerts);
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from BussinessChance where Code='T-BC-J-1'")));

                var list = site.Get("BussinessChance/BuessinessChanceList.aspx");
                // ddlkeywords chooses the column to search, here Code, and T-BC-J is a fragment of
                // T-BC-J-1.
                var found = site.Post(list, null, new Dictionary<string, string> { { "ddlkeywords", "Code" }, { "txtkeywords", "T-BC-J" } }, "Btn_Select");
                Assert.Contains("ViewBussinessChance.aspx?id=" + id + "\"", found.Html);
                // Phase 195 appears in the list as 需求确认.
                Assert.Contains("需求确认", found.Html);
                Assert.Contains("ViewBussinessChance.aspx?id=" + id + "&amp;cstId=" + customer, site.Get("BussinessChance/BuessinessChanceList.aspx?cstId=" + customer).Html);

                var edit = site.Get("BussinessChance/UpdateBuessinessChance.aspx?id=" + id);
                Assert.Equal("30%", edit.Field("ddlHitRate"));
                // The edit page shows the planned end date as yyyy-MM-dd.
                Assert.Equal("2031-06-30", edit.Field("txtPlanToEnd"));
                site.Post(edit, null, new Dictionary<string, string> { { "txtName", "测试商机乙" }, { "ddlHitRate", "50%" }, { "txtAreaSummary", "概要" }, { "txtAreaAnalysis", "分析" } }, "imgBtnSave");
                Assert.Equal("测试商机乙", Db.Scalar("select Name from BussinessChance where Id=@p0", id));
                Assert.Equal("50%", Db.Scalar("select HitRate from BussinessChance where Id=@p0", id));

                var view = site.Get("BussinessChance/ViewBussinessChance.aspx?id=" + id);
                Assert.Contains("客户T-BC-J", view.Html);
                Assert.Contains("2031-06-30", view.Html);
                site.Post(view, null, null, "imgBtnDelete");
                Assert.Null(Db.Scalar("select Id from BussinessChance where Id=@p0", id));
            }
            finally
            {
                ActionTests.DropCustomer(customer);
            }
        }

        [Fact]
        public void ChanceNamedByAnOrderIsNotDeleted()
        {
            var (customer, _) = ActionTests.Customer("T-BC-D");
            try
            {
                Db.Exec("insert into BussinessChance (Name, CustomerId, Code) values ('订单商机', @p0, 'T-BC-D-1')", customer);
                var id = Db.Scalar("select Id from BussinessChance where Code='T-BC-D-1'").ToString();
                // While an order points at the chance, both the proxy check and the delete from
                // the view refuse, and the row stays.
                Db.Exec("insert into OrderList (Code, Type, ChanceId, CustomerId, Salesman, OrderTime) values ('T-BC-D-O', 202, @p0, @p1, 1, '2031-01-01')", id, customer);
                Assert.False(new BussinessChanceProxy().CanDeleteBussinessChance(id));

                var site = Site.LoggedIn();
                var refused = site.Post(site.Get("BussinessChance/ViewBussinessChance.aspx?id=" + id), null, null, "imgBtnDelete");
                Assert.Contains("该商机已被使用,不允许删除!", refused.Alerts);
                Assert.NotNull(Db.Scalar("select Id from BussinessChance where Id=@p0", id));

                Db.Exec("delete from OrderList where Code='T-BC-D-O'");
                // Once the order is gone, deletion is allowed again; the chance itself goes with
                // the customer in finally.
                Assert.True(new BussinessChanceProxy().CanDeleteBussinessChance(id));
            }
            finally
            {
                ActionTests.DropCustomer(customer);
            }
        }

        [Fact]
        public void ListFiltersByKeywordColumnTimeAndCustomerAndCodeCheckFindsTheCode()
        {
            var (customer, _) = ActionTests.Customer("T-BC-F");
            try
            {
                Db.Exec("insert into BussinessChance (Name, CustomerId, Code, Summary, StartFrom, PlanToEnd) values ('筛选商机', @p0, 'T-BC-F-1', '关键内容', '2031-02-01', '2031-03-15 10:00')", customer);
                var proxy = new BussinessChanceProxy();
                var c = customer.ToString();
                // rows passes a column, a keyword, a from date and a to date, limited to this
                // customer.
                Func<string, string, string, string, int> rows = (col, text, from, to) => proxy.SelectBussinessChance(0, "1", col, text, from, to, c, null, null).Rows.Count;
                Assert.Equal(1, rows("", "", "", ""));
                // The chance runs from 2031-02-01 to 2031-03-15 10:00, and bounds on exactly those
                // days keep it. A from date of 02-02 or a to date of 03-14 drops it, so the to
                // date covers its whole day.
                Assert.Equal(1, rows("Summary", "关键", "2031-02-01", "2031-03-15"));
                // The keyword is only in Summary, so searching Name finds nothing.
                Assert.Equal(0, rows("Name", "关键", "", ""));
                Assert.Equal(0, rows("", "", "2031-02-02", ""));
                Assert.Equal(0, rows("", "", "", "2031-03-14"));
                Assert.Equal("客户T-BC-F", proxy.SelectBussinessChance(0, "1", "", "", "", "", c, null, null).Rows[0]["CustomerName"]);

                // With 2 as the first argument and the code last, CheckCode is true for the code
                // stored above and false for one never stored.
                Assert.True(proxy.CheckCode(2, null, null, null, null, null, null, null, "T-BC-F-1"));
                Assert.False(proxy.CheckCode(2, null, null, null, null, null, null, null, "T-BC-F-2"));
            }
            finally
            {
                ActionTests.DropCustomer(customer);
            }
        }
    }
}
