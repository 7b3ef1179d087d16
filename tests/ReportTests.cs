/*
 * Checks the report pages by seeding rows with Db under a unique tag, posting the report forms
 * through Site, and reading the rendered HTML with regular expressions. Row reduces a report row
 * to its cell texts joined by |, so each expectation is a string such as name|count|amount. Nav
 * pages a viewer, Drill follows a row's drill link, Back returns to the parent report and Exports
 * posts the three export buttons. Year() picks a far-future year and Tag() a time-based suffix so
 * a test's rows stand apart from other data. Some tests call ReportProxy directly to check filters
 * and date handling.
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
    /// The report pages: rows computed from the data, drill-through and back, paging, export.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// A single shared generator, so calls made close together do not repeat the same sequence.
        /// </summary>
        static readonly Random random = new Random();
        /// <summary>
        /// Gives a year from 2100 to 2899, far ahead of ordinary data, so a month or year report
        /// holds mostly the test's own orders.
        /// </summary>
        static int Year() => 2100 + random.Next(800);
        /// <summary>
        /// Hour, minute, second and millisecond followed by a number from 0 to 99, for example
        /// 1405221370 plus 42, make names unlikely to clash between runs.
        /// </summary>
        static string Tag() => DateTime.Now.ToString("HHmmssfff") + random.Next(100);

        /// <summary>
        /// Extracts the pager text, for example 第 2 / 5 页, which is page 2 of 5. Returns an empty
        /// string when the page has no pager.
        /// </summary>
        static string Pager(Page p) => Regex.Match(p.Html, @"第 \d+ / \d+ 页").Value;

        static string RowHtml(Page p, string text) =>
            Regex.Matches(p.Html, "<tr>.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(text)).Value;

        /// <summary>The cell texts of the report row that shows text, joined by |.</summary>
        static string Row(Page p, string text) =>
            string.Join("|", Regex.Matches(RowHtml(p, text), "<td>(.*?)</td>").Cast<Match>().Select(m => Regex.Replace(m.Groups[1].Value, "<[^>]*>", "")));

        /// <summary>Pages forward until the report shows text.</summary>
        static Page Find(Site site, Page p, string viewer, string text)
        {
            // Stops after 50 moves, so a report that never shows the text ends the loop and the
            // test fails on its later assertions.
            for (int i = 0; i < 50 && !p.Html.Contains(text); i++) p = Nav(site, p, viewer, "next");
            return p;
        }

        /// <summary>
        /// Posts to the viewer control with no form values and no button, passing the move (next,
        /// previous, first, last or a drill token) as the event argument.
        /// </summary>
        static Page Nav(Site site, Page p, string viewer, string move) => site.Post(p, viewer, null, null, move);

        /// <summary>Clicks the drill-through link in the given column of the report row that shows text.</summary>
        static Page Drill(Site site, Page p, string viewer, string text, int column)
        {
            // Finds the token drill:<row>:<column> inside the chosen row and posts it as the
            // viewer's event argument, which opens the detail report for that cell.
            return site.Post(p, viewer, null, null, Regex.Match(RowHtml(p, text), @"drill:\d+:" + column).Value);
        }

        static void Back(Site site, Page p, string button, string parentText)
        {
            // The first click of the back button must return to the parent report.
            var parent = site.Post(p, null, null, button);
            Assert.Contains(parentText, parent.Html);
            // A second click on the parent, which is the first report, must raise the first-report
            // alert instead of moving.
            Assert.Contains("已经是第一张报表！", site.Post(parent, null, null, button).Alerts);
        }

        static void Exports(Site site, Page p, string text)
        {
            foreach (var button in new[] { "imgBtnToPDF", "imgBtnToExcel", "imgBtnToWord" })
            {
                var file = site.Post(p, null, null, button);
                // Each export response is expected to start with <html> and contain the given row
                // text.
                Assert.StartsWith("<html>", file.Html);
                Assert.Contains(text, file.Html);
            }
        }

        static int NewUser(string name, object region = null)
        {
            // The name is reused as code and user name through @p0, and Password is 1. Region is
            // null unless a region id is given.
            Db.Exec("insert into SysUser (Name, Gender, Code, Region, Status, Role, UserName, Password) values (@p0, 1, @p0, @p1, 146, 1, @p0, '1')", name, region);
            // max(Id) picks the newest row when the same code already exists.
            return Convert.ToInt32(Db.Scalar("select max(Id) from SysUser where Code=@p0", name));
        }

        static int NewCustomer(string name, int salesman, string created = "2026-01-01", object loyalty = null, object province = null)
        {
            // Customers are created private and not deleted, with a creation date that defaults to
            // 2026-01-01. Loyalty and province stay null unless given.
            Db.Exec("insert into Customer (Code, Name, SalesMan, Loyalty, Province, IsPrivated, CreatedTime, IsDeleted) values (@p0, @p0, @p1, @p2, @p3, 1, @p4, 0)",
                name, salesman, loyalty, province, created);
            return Convert.ToInt32(Db.Scalar("select max(Id) from Customer where Code=@p0", name));
        }

        /// <summary>An order of the customer by the salesman, of amount, with one line of number x product at 10.</summary>
        static void NewOrder(string code, int customer, int salesman, string time, decimal amount, int product = 0, int number = 1)
        {
            // Creates the order header with the given amount and time.
            Db.Exec("insert into OrderList (Code, Type, CustomerId, OrderAmount, Salesman, OrderTime, IsDeleted) values (@p0, 202, @p1, @p2, @p3, @p4, 0)",
                code, customer, amount, salesman, time);
            // A detail line is added only when a product is given. It takes the newest order with
            // that code as OrderId, and prices the line at 8 cost and 10 sale times the number.
            if (product > 0)
                Db.Exec("insert into OrderDetail (OrderId, ProductionId, Price, SalePrice, Number, IsDeleted) select max(Id), @p1, 8, 10, @p2, 0 from OrderList where Code=@p0",
                    code, product, number);
        }

        [Fact]
        public void StaffReportDrillsToAUsersCustomersOrChances()
        {
            var tag = Tag();
            int user = 0;
            // Creates 11 users; user ends as the last one, tag-10.
            for (int i = 0; i <= 10; i++) user = NewUser("员工" + tag + "-" + i);
            // All 11 customers go to that last user, so its row should count 11 customers.
            for (int i = 0; i <= 10; i++) NewCustomer("客户" + tag + "-" + i, user);
            Db.Exec("insert into BussinessChance (Code, Name, Salesman, Phase, StartFrom, IsDeleted) values (@p0, @p0, @p1, 194, '2026-01-01', 0)", "商机" + tag, user);
            var site = Site.LoggedIn();
            // The staff report lists every user, so the test's 11 new users push it to at least
            // two pages.
            var report = site.Post(site.Get("Report/Report_Sysuser.aspx"), null, null, "btnGet");
            // Reads the page count from the first page, for example 3 from 第 1 / 3 页.
            var pages = int.Parse(Regex.Match(report.Html, @"第 1 / (\d+) 页").Groups[1].Value);
            Assert.True(pages >= 2);
            Assert.Equal("第 2 / " + pages + " 页", Pager(Nav(site, report, "ReportViewer_Sysuser", "next")));
            report = Nav(site, report, "ReportViewer_Sysuser", "last");
            Assert.Equal("第 " + pages + " / " + pages + " 页", Pager(report));
            // previous from the last page followed by first must land on page 1.
            Assert.Equal("第 1 / " + pages + " 页", Pager(Nav(site, Nav(site, report, "ReportViewer_Sysuser", "previous"), "ReportViewer_Sysuser", "first")));
            // The expected row starts with the user name shown twice, then 11 customers, 1 chance
            // and 0 of the next count.
            Assert.StartsWith("员工" + tag + "-10|员工" + tag + "-10|11|1|0|", Row(report, "员工" + tag + "-10"));

            // Column 2 of the row opens the user's customers. With 11 customers the detail spans
            // two pages.
            var customers = Drill(site, report, "ReportViewer_Sysuser", "员工" + tag + "-10", 2);
            Assert.Contains("客户" + tag + "-0", customers.Html);
            Assert.Equal("第 1 / 2 页", Pager(customers));
            Back(site, customers, "imgBack", "员工" + tag + "-10");
            // Column 3 opens the user's sales chances instead.
            Assert.Contains("商机" + tag, Drill(site, report, "ReportViewer_Sysuser", "员工" + tag + "-10", 3).Html);
            Exports(site, report, "员工" + tag + "-10");
        }

        [Fact]
        public void MonthlyActivityCountsTheRangeAndDrillsToTheUsersActions()
        {
            var tag = Tag();
            var user = NewUser("行动员工" + tag);
            var customer = NewCustomer("行动客户" + tag, user);
            // Five plans on each of three days: two days in January 2030 and one in February.
            foreach (var day in new[] { "2030-01-05", "2030-01-06", "2030-02-10" })
                for (int i = 0; i < 5; i++)
                    Db.Exec("insert into ActionPlan (CustomerId, Name, ActionTime, ContactWith, ChargePerson, IsDeleted) values (@p0, @p1, @p2, 0, @p3, 0)", customer, "计划" + tag, day, user);
            Db.Exec("insert into ActionRecord (Name, CustomerId, ContactWith, ChargePerson, ActionTime, IsDeleted) values (@p0, @p1, 0, @p2, '2030-01-20', 0)", "记录" + tag, customer, user);
            var site = Site.LoggedIn();
            // The range covers January 2030 only.
            var report = site.Post(site.Get("Report/Report_SysuserAction.aspx"), null,
                new Dictionary<string, string> { { "txt_ActiontimeF", "2030-01-01" }, { "txt_ActiontimeS", "2030-01-31" } }, "btn_click");
            report = Nav(site, report, "ReportViewer_Sysuser", "last");
            // Ten plans fall in the range (5 on 5 January and 5 on 6 January); the February plans
            // are left out. The last column counts the single record of 20 January.
            Assert.Equal("行动员工" + tag + "|行动员工" + tag + "|10|1", Row(report, "行动员工" + tag));

            // Column 1 opens the user's actions: the 10 plans and 1 record make 11 rows over 2
            // pages.
            var actions = Drill(site, report, "ReportViewer_Sysuser", "行动员工" + tag, 1);
            Assert.Contains("记录" + tag, actions.Html);
            Assert.Equal("第 2 / 2 页", Pager(Nav(site, actions, "ReportViewer_Sysuser", "next")));
            Back(site, actions, "imgBack", "行动员工" + tag);

            // An end date before the start date must produce this validation message.
            var wrong = site.Post(report, null, new Dictionary<string, string> { { "txt_ActiontimeF", "2030-01-31" }, { "txt_ActiontimeS", "2030-01-01" } }, "btn_click");
            Assert.Contains("<li>结束时间不能早于开始时间</li>", wrong.Html);
            Exports(site, report, "行动员工" + tag);
        }

        [Fact]
        public void CustomerAnalysisCountsAGroupAndDrillsToItsCustomersByTime()
        {
            var tag = Tag();
            // A new loyalty value is added under dictionary parent 7, so the customer analysis
            // groups only the test's customers under it.
            Db.Exec("insert into Dictionary (Name, ParentId, IsDeleted) values (@p0, 7, 0)", "忠诚" + tag);
            var loyalty = Db.Scalar("select max(Id) from Dictionary where Name=@p0", "忠诚" + tag);
            // Eleven customers are created today and one five years ago, all with that loyalty,
            // for a group count of 12.
            for (int i = 0; i < 11; i++) NewCustomer("分析客户" + tag + "-" + i, 1, DateTime.Now.ToString("yyyy-MM-dd"), loyalty);
            NewCustomer("旧客户" + tag, 1, DateTime.Now.AddYears(-5).ToString("yyyy-MM-dd"), loyalty);
            var site = Site.LoggedIn();
            // The first report shows the default grouping, whose header 省份 is checked.
            var page = site.Post(site.Get("Report/Report_Customer.aspx"), null, null, "btnShowRpt");
            Assert.Contains("省份", page.Html);
            // Switching the ddlType dropdown to Loyalty posts back with ddlType as the event
            // target and regroups the report.
            var report = site.Post(page, "ddlType", new Dictionary<string, string> { { "ddlType", "Loyalty" } });
            Assert.Equal("忠诚" + tag + "|12", Row(report, "忠诚" + tag));

            // Column 0 opens the customers of the group: 12 customers over 2 pages.
            var detail = Drill(site, report, "ReportViewer_Customer", "忠诚" + tag, 0);
            Assert.Equal("第 1 / 2 页", Pager(detail));
            // The detail has its own pager buttons, separate from the report viewer's moves.
            var moved = site.Post(detail, null, null, "imgBtnLast");
            Assert.Contains("旧客户" + tag, moved.Html);
            Assert.Equal("第 2 / 2 页", Pager(moved));
            Assert.Equal("第 1 / 2 页", Pager(site.Post(moved, null, null, "imgBtnPre")));
            Assert.Equal("第 1 / 2 页", Pager(site.Post(site.Post(detail, null, null, "imgBtnNext"), null, null, "imgBtnFirst")));

            // Limiting the detail to this year (Y) keeps the 11 new customers and drops the
            // five-year-old one.
            var thisYear = site.Post(detail, null, new Dictionary<string, string> { { "ddlTimeType", "Y" }, { "ddlTime", DateTime.Now.Year.ToString() } }, "btnSearch");
            Assert.Contains("分析客户" + tag + "-0", thisYear.Html);
            // The old customer would show up on the last page if it were still included.
            Assert.DoesNotContain("旧客户" + tag, site.Post(thisYear, null, null, "imgBtnLast").Html);
            Back(site, thisYear, "imgBack", "忠诚" + tag);
            Exports(site, report, "忠诚" + tag);
        }

        [Fact]
        public void ActionStatisticsReadThePagesDateFormatsAndAnOpenEnd()
        {
            var tag = Tag();
            // The user id is kept as text because it is used in a DataTable Select filter.
            var user = NewUser("日期员工" + tag).ToString();
            foreach (var day in new[] { "2031-03-01", "2031-03-31", "2031-05-01" })
                Db.Exec("insert into ActionPlan (CustomerId, Name, ActionTime, ContactWith, ChargePerson, IsDeleted) values (0, 'x', @p0, 0, @p1, 0)", day, user);
            Func<string, string, object> plans = (from, to) =>
                new ReportProxy().ReportSysuser_Action(4, null, from, to).Tables["DataSysuserAction"].Select("Id=" + user)[0]["PlanNum"].ToString();
            // 1 March and 31 March both fall in the range, giving 2. The 1 May plan is outside it.
            Assert.Equal("2", plans("2031-03-01", "2031-03-31"));
            // The same range written in other date formats must give the same count.
            Assert.Equal("2", plans("03/01/2031", "2031/3/31"));
            // An empty end leaves the range open, so all three plans from 1 March on are counted.
            Assert.Equal("3", plans("3/1/2031", ""));
            // A null end is also open: only the 1 May plan is on or after 1 April.
            Assert.Equal("1", plans("2031-04-01", null));
            // The detail of this user lists all 3 of its plans.
            Assert.Equal(3, new ReportProxy().ReportSysuser_ActionInfo(5, user).Tables["DataSysuserActionInfo"].Rows.Count);
        }

        [Fact]
        public void CustomerAnalysisDetailTakesAYearOrAMonthOrQuarterOfThisYear()
        {
            var tag = Tag();
            var now = DateTime.Now;
            // One customer is created now and one a year ago, both in a province value unique to
            // this test.
            foreach (var created in new[] { now, now.AddYears(-1) })
                NewCustomer("时间客户" + tag + created.Year, 1, created.ToString("yyyy-MM-dd"), null, "P" + tag);
            Func<string, string, int> count = (time, kind) =>
                new ReportProxy().CustomerRptDs("Province", "P" + tag, time, kind).Tables["CustomerAnalysisDetail"].Rows.Count;
            // With no time given, both customers are counted.
            Assert.Equal(2, count("", ""));
            Assert.Equal(1, count((now.Year - 1).ToString(), "Y"));
            // M picks a month of this year, so the customer from a year ago is left out even
            // though its month is the same.
            Assert.Equal(1, count(now.Month.ToString(), "M"));
            // The current quarter: month 5 gives (5 + 2) / 3 = 2.
            Assert.Equal(1, count(((now.Month + 2) / 3).ToString(), "Q"));
            // A quarter other than the current one: quarter 2 gives 2 % 4 + 1 = 3, and quarter 4
            // wraps to 1. No customer falls in it.
            Assert.Equal(0, count(((now.Month + 2) / 3 % 4 + 1).ToString(), "Q"));
            // Grouping by Name alone is expected to return an empty summary table.
            Assert.Empty(new ReportProxy().CustomerRptDs("Name").Tables["CustomerAnalysis"].Rows);
        }

        static Dictionary<string, string> Values(params string[] pairs) =>
            Enumerable.Range(0, pairs.Length / 2).ToDictionary(i => pairs[2 * i], i => pairs[2 * i + 1]);

        [Fact]
        public void CustomerSalesOfAMonthDrillToTheCustomersOrders()
        {
            var tag = Tag();
            var year = Year();
            var user = NewUser("客销员工" + tag);
            // Eleven customers each get one March order worth 100 + i, on days 1 to 9 (i % 9 makes
            // i = 9 and i = 10 fall on 1 and 2 March).
            for (int i = 0; i <= 10; i++) NewOrder("客销" + tag + "-" + i, NewCustomer("客销客户" + tag + "-" + i, user), user, year + "-03-0" + (1 + i % 9), 100 + i);
            var top = NewCustomer("大客户" + tag, user);
            // The big customer gets two March orders and one April order of 5000 each. The random
            // suffix keeps the two March codes apart.
            foreach (var month in new[] { "03", "03", "04" }) NewOrder("大单" + tag + month + random.Next(1000), top, user, year + "-" + month + "-15", 5000);
            var site = Site.LoggedIn();
            var report = site.Post(site.Get("Report/ReportCustomerByMonthList.aspx"), null, Values("txtYear", year.ToString(), "txtMonth", "3"), "btnReport");
            // Only the two March orders count: 2 orders and 5000 × 2 = 10000.00.
            Assert.Equal("大客户" + tag + "|2|10000.00", Row(report, "大客户" + tag));
            // Twelve customers with March orders fill two pages.
            Assert.Equal("第 2 / 2 页", Pager(Nav(site, report, "rptCustomerMonth", "last")));

            var orders = Drill(site, report, "rptCustomerMonth", "大客户" + tag, 0);
            // Both March orders appear in the drill-down; the April one must not.
            Assert.Equal(2, Regex.Matches(orders.Html, "大单" + tag + "03").Count);
            Assert.DoesNotContain("大单" + tag + "04", orders.Html);
            Back(site, orders, "imgBack", "客销客户" + tag + "-10");
            Exports(site, report, "大客户" + tag);
        }

        [Fact]
        public void ProductSalesOfATypeDrillToTheOrderLines()
        {
            var tag = Tag();
            var year = Year();
            Db.Exec("insert into Production (Name, Code, Type, Unit, Price, IsDeleted) values (@p0, @p0, 205, 207, 10, 0)", "硬件" + tag);
            var product = Convert.ToInt32(Db.Scalar("select max(Id) from Production where Code=@p0", "硬件" + tag));
            var customer = NewCustomer("产品客户" + tag, 1);
            // Order i carries one line of i units, so the units add up to 1 + 2 + … + 11 = 66.
            for (int i = 1; i <= 11; i++) NewOrder("产品单" + tag + "-" + i, customer, 1, year + "-05-10", 10 * i, product, i);
            var site = Site.LoggedIn();
            var page = site.Get("Report/ReportProductByMonthList.aspx");
            Assert.Contains("硬件产品", page.Html);
            // Filters by May of the year and by the product type inserted above.
            var report = site.Post(page, null, Values("txtYear", year.ToString(), "txtMonth", "5", "ddlType", "205"), "btnReport");
            // At the sale price of 10 per unit, 66 units give 660.00.
            Assert.Equal("硬件" + tag + "|硬件产品|66|660.00", Row(report, "硬件" + tag));

            var lines = Drill(site, report, "rvProductList", "硬件" + tag, 0);
            // The trailing < marks the end of the cell, so line -1 does not also match -10 or -11.
            Assert.Contains("产品单" + tag + "-1<", lines.Html);
            // Eleven order lines spill onto a second page, which holds the last one.
            Assert.Contains("产品单" + tag + "-11", Nav(site, lines, "rvProductList", "next").Html);
            Back(site, lines, "imgBack", "硬件" + tag);
            Exports(site, report, "硬件" + tag);
        }

        [Fact]
        public void RegionSalesDrillToTheOrdersOfTheProvince()
        {
            var tag = Tag();
            var year = Year();
            // Eleven customers in the same province each get one order of 100 in July.
            for (int i = 0; i <= 10; i++) NewOrder("区域单" + tag + "-" + i, NewCustomer("区域客户" + tag + "-" + i, 1, "2026-01-01", null, "440000"), 1, year + "-07-01", 100);
            var site = Site.LoggedIn();
            var report = site.Post(site.Get("Report/ReportRegionByMonthList.aspx"), null, Values("txtYear", year.ToString(), "txtMonth", "07"), "btnReport");
            // The province row sums the 11 orders to 1100.00.
            Assert.Equal("广东省|11|1100.00", Row(report, "广东省"));

            var orders = Drill(site, report, "rvRegion", "广东省", 0);
            Assert.Equal("第 1 / 2 页", Pager(orders));
            Assert.Contains("区域单" + tag + "-10", Nav(site, orders, "rvRegion", "last").Html);
            Back(site, orders, "imgBack", "广东省");
            Exports(site, report, "广东省");
        }

        [Fact]
        public void SalesmanSalesOfARegionDrillToTheSalesmansOrders()
        {
            var tag = Tag();
            var year = Year();
            // The user is given region 212, which the report is then filtered by.
            var user = NewUser("区域员工" + tag, 212);
            var customer = NewCustomer("员工客户" + tag, user);
            for (int i = 0; i <= 10; i++) NewOrder("员工单" + tag + "-" + i, customer, user, year + "-06-02", 10);
            var site = Site.LoggedIn();
            var page = site.Get("Report/ReportSalesByMonthList.aspx");
            // An empty year must show the red validation message instead of a report.
            Assert.Contains("style=\"color:Red;\">请输入年份<", site.Post(page, null, Values("txtYear", ""), "btnReport").Html);
            var report = site.Post(page, null, Values("txtYear", year.ToString(), "txtMonth", "06", "ddlRegion", "212"), "btnReport");
            // Eleven orders of 10 each add up to 110.00, shown with the region name expected for
            // the user.
            Assert.Equal("区域员工" + tag + "|华东区|11|110.00", Row(report, "区域员工" + tag));

            var orders = Drill(site, report, "rvSalesByMonth", "区域员工" + tag, 0);
            Assert.Contains("员工单" + tag + "-10", Nav(site, orders, "rvSalesByMonth", "next").Html);
            Back(site, orders, "imgBack", "区域员工" + tag);
            Exports(site, report, "区域员工" + tag);
        }

        [Fact]
        public void MonthTrendComparesTheYearBeforeAndDrillsToAMonth()
        {
            var tag = Tag();
            var year = Year();
            var customer = NewCustomer("趋势客户" + tag, 1);
            // This year's February has orders of 300 and 200. Last year's February has one of 70,
            // which feeds the year-before column.
            NewOrder("趋势单" + tag + "a", customer, 1, year + "-02-03", 300);
            NewOrder("趋势单" + tag + "b", customer, 1, year + "-02-20", 200);
            NewOrder("趋势单" + tag + "c", customer, 1, (year - 1) + "-02-20", 70);
            var site = Site.LoggedIn();
            var page = site.Get("Report/ReportMonthTrendList.aspx");
            Assert.Contains("style=\"color:Red;\">请输入年份<", site.Post(page, null, Values("txtYear", ""), "btnReport").Html);
            var report = site.Post(page, null, Values("txtYear", year.ToString()), "btnReport");
            // The row with drill token 1:0 is the February row: month 2, 2 orders, 500.00 this
            // year and 70.00 the year before.
            Assert.Equal("2|2|500.00|70.00", Row(report, "drill:1:0"));
            // Month 12 sits on the next page and shows zeros because no order falls in it.
            Assert.Equal("12|0|0.00|0.00", Row(Nav(site, report, "rvMonth", "next"), ">12<"));

            // Opening February lists this year's orders only, so order c from the year before is
            // missing.
            var orders = Drill(site, report, "rvMonth", "drill:1:0", 0);
            Assert.Contains("趋势单" + tag + "b", orders.Html);
            Assert.DoesNotContain("趋势单" + tag + "c", orders.Html);
            // Going back must show the report's year-before column header again.
            Back(site, orders, "imgBack", "上年同月销售额");
            Exports(site, report, "500.00");
        }

        [Fact]
        public void YearSalesDrillToTheMonthsOfAYear()
        {
            var tag = Tag();
            var year = Year();
            var customer = NewCustomer("年度客户" + tag, 1);
            // One order per month, with the amount equal to the month number.
            for (int m = 1; m <= 12; m++) NewOrder("年度单" + tag + "-" + m, customer, 1, year + "-" + m.ToString("00") + "-01", m);
            var site = Site.LoggedIn();
            // The year report may hold many years, so Find pages forward until the test year
            // appears.
            var report = Find(site, site.Post(site.Get("Report/Report_YearSale.aspx"), null, null, "btnBind"), "ReportViewer_YearSale", ">" + year + "<");
            // Twelve orders add up to 1 + 2 + … + 12 = 78.00.
            Assert.Equal(year + "|12|78.00", Row(report, ">" + year + "<"));

            var months = Drill(site, report, "ReportViewer_YearSale", ">" + year + "<", 0);
            // Each month row holds one order whose amount is the month number, for example
            // 1|1|1.00.
            Assert.Equal("1|1|1.00", Row(months, "<td>1</td>"));
            Assert.Equal("12|1|12.00", Row(Nav(site, months, "ReportViewer_YearSale", "last"), "<td>12</td>"));
            Back(site, months, "imgBack", ">" + year + "<");
            Exports(site, report, ">" + year + "<");
        }

        [Fact]
        public void SaleFunnelCountsPhasesFromADateAndDrillsToThePhasesChances()
        {
            var tag = Tag();
            var year = Year();
            // Eleven chances in the same phase start on 1 March of the test year.
            for (int i = 0; i <= 10; i++)
                Db.Exec("insert into BussinessChance (Code, Name, Salesman, Phase, SaleAmount, StartFrom, IsDeleted) values (@p0, @p0, 1, 197, 10, @p1, 0)", "漏斗" + tag + "-" + i, year + "-03-01");
            var site = Site.LoggedIn();
            var page = site.Get("Report/Report_SaleFunnel.aspx");
            // The start date of 1 February lets all eleven in.
            var report = site.Post(page, null, Values("txtFrom", year + "-02-01"), "btnSearch");
            Assert.Contains("销售阶段", report.Html);
            // Other data may also fall in this phase, so the count only has to reach at least 11.
            Assert.True(int.Parse(Row(report, "商务谈判").Split('|')[1]) >= 11);

            var chances = Drill(site, report, "ReportViewer1", "商务谈判", 0);
            Assert.Contains("漏斗" + tag + "-0", chances.Html);
            // Eleven or more chances need at least two pages.
            Assert.Contains("第 2 / ", Pager(Nav(site, chances, "ReportViewer1", "next")));
            Back(site, chances, "imgBack", "商务谈判");
            Exports(site, report, "商务谈判");
            // Exporting with an empty start date returns the form page, which still holds txtFrom,
            // instead of a file.
            Assert.Contains("txtFrom", site.Post(report, null, Values("txtFrom", ""), "imgBtnToExcel").Html);
        }

        [Fact]
        public void SalesByMonthTakesARegionOrTheUsersWithout()
        {
            var tag = Tag();
            NewUser("无区域" + tag);
            NewUser("华南" + tag, 213);
            // Collects the salesman names of January 2026 that end with this test's tag, for a
            // given region value.
            Func<string, string> names = region => string.Join(",", new ReportProxy().ReportSalesByMonth(1, "2026", "1", "S", region)
                .Tables["SalesByMonth"].Rows.Cast<DataRow>().Select(r => r["SalesmanName"].ToString()).Where(n => n.EndsWith(tag)));
            // R selects the users with no region.
            Assert.Equal("无区域" + tag, names("R"));
            Assert.Equal("华南" + tag, names("213"));
            // An empty region lists users of every region, so both test users appear.
            Assert.Equal(2, names("").Split(',').Length);
        }

        [Fact]
        public void CustomerAndProductSalesTakeTheChosenNatureCapitalAndType()
        {
            var tag = Tag();
            var year = Year().ToString();
            Db.Exec("insert into Production (Name, Code, Type, Unit, IsDeleted) values (@p0, @p0, 204, 207, 0)", "软件" + tag);
            var product = Convert.ToInt32(Db.Scalar("select max(Id) from Production where Code=@p0", "软件" + tag));
            var customer = NewCustomer("性质客户" + tag, 1);
            // Sets the enterprise nature and registered capital values that the filters below use.
            Db.Exec("update Customer set EnterpriseNature=125, RegisteredCapital=117 where Id=@p0", customer);
            NewOrder("性质单" + tag, customer, 1, year + "-01-01", 5, product, 1);
            // Customer sales of the year filtered by nature and capital, where an empty string
            // means no filter.
            Func<string, string, int> customers = (nature, capital) => new ReportProxy().ReportCustomerByMonth(1, null, year, "", nature, capital).Tables["CustomerByMonth"].Rows.Count;
            Assert.Equal(1, customers("125", "117"));
            Assert.Equal(1, customers("", ""));
            // A different nature, or a different capital below, must exclude the customer.
            Assert.Equal(0, customers("124", ""));
            Assert.Equal(0, customers("", "118"));
            Func<string, int> products = type => new ReportProxy().ReportProductByMonth(1, null, year, "1", type).Tables["ProductByMonth"].Rows.Count;
            Assert.Equal(1, products(""));
            // A product type other than the product's own returns no rows.
            Assert.Equal(0, products("206"));
        }
    }
}
