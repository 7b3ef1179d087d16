/*
 * Integration tests for the work-report pages and DailyReportProxy. ReportPeople seeds a role, a
 * manager and two employees whose supervisor he is; its Dispose deletes their tasks, report
 * details, daily reports, users and the role. Each test holds a ReportPeople in a using block, so
 * the cleanup runs even after a failed assertion. The tests log people in through Login, walk the
 * inbox, the forms and the supervisor's pages by postback, and check alerts, URLs and the
 * DailyReport rows. WorkDay and Link find the expected inbox entry and its postback target.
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
    /// People of a work-report test: a manager (role 总经理, a report supervisor) and employees of a
    /// role of their own whose supervisor he is. Everything they wrote goes with them.
    /// </summary>
    public class ReportPeople : IDisposable
    {
        public readonly int Role, Manager, Employee, Other;
        /// <summary>
        /// The tag goes into every role and user name, so tests that each build their own
        /// ReportPeople do not clash on names.
        /// </summary>
        readonly string tag;

        public ReportPeople(string tag)
        {
            this.tag = tag;
            Db.Exec("insert into RoleList (Name, Description, IsDeleted) values (@p0, '', 0)", "汇报角色" + tag);
            Role = Convert.ToInt32(Db.Scalar("select max(Id) from RoleList where Name=@p0", "汇报角色" + tag));
            // Only the manager is made with no supervisor; both employees take the new role and
            // the manager as supervisor.
            Manager = User("主管" + tag, 3, null);
            Employee = User("员工甲" + tag, Role, Manager);
            Other = User("员工乙" + tag, Role, Manager);
        }

        int User(string name, int role, int? supervisor)
        {
            // Every user gets the password pw, which Login relies on.
            Db.Exec("insert into SysUser (Name, Gender, Code, Role, UserName, Password, Supervisor, IsDeleted) values (@p0, 1, @p0, @p1, @p0, 'pw', @p2, 0)", name, role, supervisor);
            return Convert.ToInt32(Db.Scalar("select max(Id) from SysUser where UserName=@p0", name));
        }

        /// <summary>
        /// Looks up the user's login name by Id and logs in with the shared password.
        /// </summary>
        public Site Login(int user) => Site.LoggedIn((string)Db.Scalar("select UserName from SysUser where Id=@p0", user), "pw");

        /// <summary>The last workday up to today, as the inbox computes it.</summary>
        public static DateTime WorkDay()
        {
            var d = DateTime.Today;
            // Saturday goes back one day and Sunday two, both landing on Friday; Monday to Friday
            // stay as they are.
            return d.DayOfWeek == DayOfWeek.Saturday ? d.AddDays(-1) : d.DayOfWeek == DayOfWeek.Sunday ? d.AddDays(-2) : d;
        }

        /// <summary>The postback target of the inbox link with this text.</summary>
        public static string Link(Page page, string grid, string text) =>
            Regex.Match(page.Html, "__doPostBack\\(&#39;(" + grid + "\\$ctl\\d+\\$\\w+)&#39;,&#39;&#39;\\)\">" + Regex.Escape(text) + "</a>").Groups[1].Value;

        public void Dispose()
        {
            // Rows that refer to the users go first, then the users, then the role they point to.
            foreach (var table in new[] { "Task", "WeeklyReportDetail", "MonthlyReportDetail" })
                Db.Exec("delete from " + table + " where UserId in (@p0, @p1, @p2)", Manager, Employee, Other);
            Db.Exec("delete from DailyReport where userId in (@p0, @p1, @p2)", Manager, Employee, Other);
            Db.Exec("delete from SysUser where Id in (@p0, @p1, @p2)", Manager, Employee, Other);
            Db.Exec("delete from RoleList where Id=@p0", Role);
        }
    }

    /// <summary>
    /// Daily reports: the inbox, writing, listing and viewing, the supervisor's review and the return.
    /// </summary>
    public class DailyReportTests
    {
        /// <summary>
        /// Form values for a new daily report; the CstDev text is checked in the saved row.
        /// </summary>
        static readonly Dictionary<string, string> Texts = new Dictionary<string, string> { { "txtAreaTechStudy", "学习技术" }, { "txtAreaBizStudy", "学习业务" }, { "txtAreaCstDev", "拜访客户" } };

        /// <summary>
        /// The status is looked up by its dictionary name, so tests refer to statuses by name; the
        /// new report's Id is returned.
        /// </summary>
        static int Report(int user, DateTime day, string status) =>
            Convert.ToInt32(new Entity.DailyReport { userId = user, Date = day, TechStudy = "原内容", Status = new DictionaryProxy().GetDictionaryByName(status).Id }.Insert().Id);

        [Fact]
        public void InboxListsOpenTasksAndTheWorkdaysWithoutADailyReport()
        {
            using (var people = new ReportPeople("收件"))
            {
                // The task is dated on the last workday so that the employee's inbox shows it.
                Db.Exec("insert into Task (Name, StartDate, EndDate, UserId, RptType, RptId) values ('收件测试周报', @p1, @p1, @p0, 431, 0)", people.Employee, ReportPeople.WorkDay().ToString("yyyy-MM-dd"));
                var inbox = people.Login(people.Employee).Get("WorkReport/MyTask.aspx");
                Assert.Contains(">收件测试周报</a>", inbox.Html);
                // The employee has no report for the last workday, so the inbox offers one titled
                // with the date plus 日报.
                Assert.Contains(">" + ReportPeople.WorkDay().ToString("yyyy-MM-dd") + "日报</a>", inbox.Html);

                // The default login's inbox shows no such entry for that day.
                Assert.DoesNotContain(">" + ReportPeople.WorkDay().ToString("yyyy-MM-dd") + "日报</a>", Site.LoggedIn().Get("WorkReport/MyTask.aspx").Html);
            }
        }

        [Fact]
        public void DailyReportIsWrittenFromTheInboxListedAndViewed()
        {
            using (var people = new ReportPeople("日报"))
            {
                var site = people.Login(people.Employee);
                var day = ReportPeople.WorkDay().ToString("yyyy-MM-dd");
                var inbox = site.Get("WorkReport/MyTask.aspx");
                // Following the inbox entry opens DailyReport.aspx for that date.
                var form = site.Post(inbox, ReportPeople.Link(inbox, "gvTask", day + "日报"));
                Assert.Contains("DailyReport.aspx?Date=" + day, form.Url.ToString());
                Assert.Contains("提交成功", site.Post(form, null, Texts, "imgBtnSave").Alerts);

                var row = Db.Table("select Id, Status, CstDev from DailyReport where userId=@p0", people.Employee).Rows[0];
                Assert.Equal(433, Convert.ToInt32(row["Status"]));
                Assert.Equal("拜访客户", row["CstDev"]);
                // Once the report is written, the day drops out of the inbox.
                Assert.DoesNotContain(">" + day + "日报</a>", site.Get("WorkReport/MyTask.aspx").Html);

                var list = site.Get("WorkReport/DailyReportList.aspx");
                // ctl02 is the grid's first data row, here the only report, and its lbtnReceive
                // opens the view.
                var view = site.Post(list, Regex.Match(list.Html, "__doPostBack\\(&#39;(gvDailyRpt\\$ctl02\\$lbtnReceive)&#39;").Groups[1].Value);
                Assert.Contains("ViewDailyReport1.aspx?Id=" + row["Id"], view.Url.ToString());
                Assert.Contains("<span id=\"lblCstDev\">拜访客户</span>", view.Html);
                Assert.Contains("<span id=\"lblStatus\">已提交</span>", view.Html);
                // A submitted report shows no update button to its writer.
                Assert.DoesNotContain("imgBtnUpdate", view.Html);
            }
        }

        [Fact]
        public void SupervisorCommentsAndApprovesTheDay()
        {
            using (var people = new ReportPeople("审核"))
            {
                var day = DateTime.Today;
                int id = Report(people.Employee, day, "已提交");
                var site = people.Login(people.Manager);
                var days = site.Get("WorkReport/DailyRptCollectLists.aspx");
                // Finds the row whose first cell is the date and whose second cell is a number,
                // and captures that row's lbtnReceive target.
                var audit = Regex.Match(days.Html, "<td>" + day.ToString("yyyy-MM-dd") + "</td><td>\\d+</td><td>\\s*<a id=\"\\w+\" href=\"javascript:__doPostBack\\(&#39;(gvDailyRpt\\$ctl\\d+\\$lbtnReceive)&#39;").Groups[1].Value;
                var page = site.Post(days, audit);
                Assert.Contains("DailyReportCollectList.aspx?Date=" + day.ToString("yyyy-MM-dd"), page.Url.ToString());
                Assert.Contains("原内容", page.Html);

                // ctl00 is the first repeater item, so the suggestion goes to the first report on
                // the page.
                page = site.Post(page, null, new Dictionary<string, string> { { "rptDailyGrid$ctl00$txtSuggestion", "继续努力" } }, "imgBtnUpdate");
                Assert.Contains("审核通过！", page.Alerts);
                var row = Db.Table("select Status, Suggestion from DailyReport where Id=@p0", id).Rows[0];
                Assert.Equal(435, Convert.ToInt32(row["Status"]));
                Assert.Equal("继续努力", row["Suggestion"]);
                // The employee without a report gets a finished one for the day.
                Assert.Equal(435, Convert.ToInt32(Db.Scalar("select Status from DailyReport where userId=@p0", people.Other)));
            }
        }

        [Fact]
        public void ReturnedReportComesBackToTheInboxAndIsResubmitted()
        {
            using (var people = new ReportPeople("退回"))
            {
                var day = ReportPeople.WorkDay();
                int id = Report(people.Employee, day, "已提交");
                var manager = people.Login(people.Manager);
                // The return goes through WeeklyReportBack.aspx with rptDay=1 and the daily
                // report's Id.
                var back = manager.Get("WorkReport/WeeklyReportBack.aspx?rptDay=1&RptId=" + id);
                Assert.Contains("退回成功！", manager.Post(back, null, new Dictionary<string, string> { { "txtAreaReason", "内容太少" } }, "Button1").Alerts);
                Assert.Equal(434, Convert.ToInt32(Db.Scalar("select Status from DailyReport where Id=@p0", id)));

                var site = people.Login(people.Employee);
                var inbox = site.Get("WorkReport/MyTask.aspx");
                // A returned report shows in the inbox as date plus 日报表, unlike the 日报 of a day
                // with no report.
                var form = site.Post(inbox, ReportPeople.Link(inbox, "gvTask", day.ToString("yyyy-MM-dd") + "日报表"));
                Assert.Contains("UpdateDailyReport.aspx?Id=" + id, form.Url.ToString());
                var done = site.Post(form, null, new Dictionary<string, string> { { "txtTechStudy", "补充内容" }, { "txtBizStudy", "" }, { "txtCstDev", "" } }, "imgBtnSave");
                Assert.Contains("提交成功!", done.Alerts);
                Assert.Equal(433, Convert.ToInt32(Db.Scalar("select Status from DailyReport where Id=@p0", id)));
                Assert.Equal("补充内容", Db.Scalar("select TechStudy from DailyReport where Id=@p0", id));
                // After resubmission, no Task row is left for the employee.
                Assert.Null(Db.Scalar("select Id from Task where UserId=@p0", people.Employee));
            }
        }

        [Fact]
        public void CollectGivesEachEmployeeOfTheSupervisorAndTellsWhoWroteTheDay()
        {
            using (var people = new ReportPeople("汇总"))
            {
                // A fixed past date keeps the results independent of today.
                var day = new DateTime(2020, 3, 2);
                int id = Report(people.Employee, day, "已提交");
                var proxy = new DailyReportProxy();

                var rows = proxy.Get(1, people.Manager.ToString(), "2020-03-02").Rows.Cast<DataRow>().ToList();
                // With 1 and the manager's Id, the result lists each supervised employee in Id
                // order, with the day's report Id or DBNull where none was written.
                Assert.Equal(new[] { people.Employee, people.Other }, rows.Select(r => Convert.ToInt32(r["Id"])));
                Assert.Equal(id, Convert.ToInt32(rows[0]["rptId"]));
                Assert.Equal("已提交", rows[0]["StatusName"]);
                Assert.Equal(DBNull.Value, rows[1]["rptId"]);

                // With 2 and an employee's Id, the result holds that employee's report on the
                // given date only.
                Assert.Equal(1, proxy.Get(2, people.Employee.ToString(), "2020-03-02").Rows.Count);
                Assert.Equal(0, proxy.Get(2, people.Employee.ToString(), "2020-03-03").Rows.Count);
                Assert.Contains(proxy.Get(0).Rows.Cast<DataRow>(), r => (string)r["Date"] == "2020-03-02");
                // Get(1) with no further arguments is filtered down to this employee, who has
                // exactly one report.
                var mine = proxy.Get(1).DefaultView;
                mine.RowFilter = "userId=" + people.Employee;
                Assert.Equal(1, mine.Count);
            }
        }
    }
}
