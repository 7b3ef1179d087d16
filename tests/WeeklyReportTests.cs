/*
 * Exercises the WorkReport pages and the report proxies for weekly and monthly reports. Each test
 * seeds report headers, detail rows and Task rows directly through Db, then checks the pages'
 * alerts, redirects and stored values. ReportPeople supplies a manager, an employee and a third
 * user for each test and is disposed when its using block ends. Task rows point at a report
 * through RptId; RptType 431 goes with WeeklyReport rows and 432 with MonthlyReport rows. Header,
 * Task and Detail are the seeding helpers, and Areas builds the text-area values the report forms
 * post.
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
    /// Weekly and monthly reports: task assignment, details, the supervisor's summary, browsing and
    /// correcting summaries, the added task, ReportCollect's ideas and P_Task_I's two callers.
    /// </summary>
    public class WeeklyReportTests
    {
        /// <summary>
        /// These are the eight text areas posted by the summary and summary-update forms. Areas
        /// puts the content text only into txtAreaContent.
        /// </summary>
        static readonly string[] SummaryAreas = { "txtAreaContent", "txtAreaPlans", "txtAreaSuport", "txtAreaNeedPublic", "txtAreaDepartmentManagerSuggestion", "txtAreaManagerSuggestion", "txtAreaOtherSuggestion", "txtAreaRemark" };

        static Dictionary<string, string> Areas(string[] names, string content, params string[] more)
        {
            // Every name gets an empty string except txtAreaContent and txtAreaTechStudy, which
            // get content. The trailing pairs then add or overwrite fields. For example,
            // Areas(SummaryAreas, "", "txtEndDate", "2020-01-13") gives eight empty areas plus
            // txtEndDate. An odd number of trailing values makes the loop read past the end of the
            // array.
            var values = names.ToDictionary(n => n, n => n == "txtAreaContent" || n == "txtAreaTechStudy" ? content : "");
            for (int i = 0; i < more.Length; i += 2) values[more[i]] = more[i + 1];
            return values;
        }

        static int Header(string table, string start, string end, string content = null)
        {
            // WeekNum is fixed at 2 and Content may be null. The table name is concatenated into
            // the SQL; callers pass only WeeklyReport or MonthlyReport. max(Id) returns the new
            // row only if no other insert lands in between.
            Db.Exec("insert into " + table + " (StartDate, EndDate, WeekNum, Content) values (@p0, @p1, 2, @p2)", start, end, content);
            return Convert.ToInt32(Db.Scalar("select max(Id) from " + table));
        }

        /// <summary>
        /// Every seeded task spans 2020-01-13 to 2020-01-17, whatever dates its report has.
        /// </summary>
        static void Task(string name, int user, int type, int report) =>
            Db.Exec("insert into Task (Name, StartDate, EndDate, UserId, RptType, RptId) values (@p0, '2020-01-13', '2020-01-17', @p1, @p2, @p3)", name, user, type, report);

        /// <summary>
        /// The TechStudy text written here is what the monthly summary view later shows for the
        /// detail.
        /// </summary>
        static void Detail(string table, int user, int report, int status) =>
            Db.Exec("insert into " + table + " (UserId, TechStudy, ReportId, Status) values (@p0, '已写', @p1, @p2)", user, report, status);

        [Fact]
        public void ManagerAssignsAWeeklyTaskOnceForAPeriod()
        {
            using (var people = new ReportPeople("分配"))
            {
                // This gives the Monday of the current week. For a Wednesday (DayOfWeek 3) it
                // subtracts two days. For a Sunday (0) it adds one day, giving the following
                // Monday.
                var monday = DateTime.Today.AddDays(1 - (int)DateTime.Today.DayOfWeek);
                string start = monday.AddDays(1).ToString("yyyy-MM-dd"), end = monday.AddDays(3).ToString("yyyy-MM-dd");
                // Earlier runs may have left a header for these dates, which would trigger the
                // already-assigned alert on the first save.
                Db.Exec("delete from WeeklyReport where StartDate=@p0 and EndDate=@p1", start, end);
                var site = Site.LoggedIn();
                var page = site.Post(site.Get("WorkReport/WeekTaskList.aspx"), "ddlType", new Dictionary<string, string> { { "ddlType", "431" } });
                Assert.Equal(monday.ToString("yyyy-MM-dd"), page.Field("txtBeginDate"));
                // The button's own script ends the click, so the postback script a browser gets after it never runs.
                Assert.Matches("name=\"imgBtnSave\"[^>]*onclick=\"return ", page.Html);
                // txtSelectUser holds display text only. hfSelectUser carries the
                // semicolon-terminated user ids, and those decide who receives a task.
                var values = new Dictionary<string, string> { { "txtTaskName", "分配测试周报" }, { "txtBeginDate", start }, { "txtEndDate", end }, { "txtSelectUser", "x;y;" }, { "hfSelectUser", people.Manager + ";" + people.Employee + ";" } };
                try
                {
                    Assert.Contains("任务分配成功!", site.Post(page, null, values, "imgBtnSave").Alerts);
                    var report = Db.Scalar("select Id from WeeklyReport where StartDate=@p0 and EndDate=@p1", start, end);
                    // One task per selected user, both tied to the new header by RptId.
                    Assert.Equal(2, Convert.ToInt32(Db.Scalar("select count(*) from Task where RptId=@p0 and RptType=431 and Name='分配测试周报' and UserId in (@p1, @p2)", report, people.Manager, people.Employee)));
                    Assert.Contains(">分配测试周报</a>", people.Login(people.Employee).Get("WorkReport/MyTask.aspx").Html);

                    // Posting the same form again for the same period is refused, and no second
                    // header is created.
                    Assert.Contains("此时间段的周报已经被分配,请重新填写新的日期!", site.Post(page, null, values, "imgBtnSave").Alerts);
                    Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from WeeklyReport where StartDate=@p0 and EndDate=@p1", start, end)));
                }
                finally
                {
                    Db.Exec("delete from WeeklyReport where StartDate=@p0 and EndDate=@p1", start, end);
                }
            }
        }

        [Fact]
        public void EmployeeWritesTheWeeklyDetailAndFindsItInTheHistory()
        {
            using (var people = new ReportPeople("周报"))
            {
                int report = Header("WeeklyReport", "2020-01-06", "2020-01-10");
                Task("明细测试周报", people.Employee, 431, report);
                var site = people.Login(people.Employee);
                var inbox = site.Get("WorkReport/MyTask.aspx");
                // Link finds the postback target of the task's row in gvTask. Posting it opens the
                // detail form for that task.
                var form = site.Post(inbox, ReportPeople.Link(inbox, "gvTask", "明细测试周报"));
                Assert.Contains("WeeklyReportDetail.aspx?TaskId=", form.Url.ToString());
                var names = new[] { "txtAreaTechStudy", "txtAreaBizStudy", "txtAreaCstDev", "txtAreaPrimaryWork", "txtAreaNeedSupport" };
                Assert.Contains("提交成功!", site.Post(form, null, Areas(names, "本周学习"), "imgBtnSave").Alerts);
                // Submitting the detail removes the employee's task.
                Assert.Null(Db.Scalar("select Id from Task where UserId=@p0", people.Employee));

                var history = site.Get("WorkReport/MyWeekList.aspx");
                // Takes the first detail-view link in the history page's HTML.
                var link = Regex.Match(history.Html, "href=\"(ViewWeekReportDetail\\.aspx\\?Id=\\d+)\"").Groups[1].Value;
                Assert.Contains("<td>2020-01-06</td>", history.Html);
                var view = site.Get("WorkReport/" + link);
                Assert.Contains("<span id=\"lblTechStudy\">本周学习</span>", view.Html);
                Assert.Contains("<span id=\"lblStatus\">已提交</span>", view.Html);

                // A detail written again after a return keeps the supervisor's comment.
                Db.Exec("update WeeklyReportDetail set Suggestion='请补充' where UserId=@p0", people.Employee);
                // A new task for the same report opens the existing detail again.
                Task("明细测试周报", people.Employee, 431, report);
                inbox = site.Get("WorkReport/MyTask.aspx");
                form = site.Post(inbox, ReportPeople.Link(inbox, "gvTask", "明细测试周报"));
                Assert.Contains("提交成功!", site.Post(form, null, Areas(names, "补充学习"), "imgBtnSave").Alerts);
                // TechStudy holds the new text while the supervisor's suggestion survives, e.g.
                // "补充学习|请补充".
                Assert.Equal("补充学习|请补充", Db.Scalar("select concat(TechStudy, '|', Suggestion) from WeeklyReportDetail where UserId=@p0", people.Employee));
                Db.Exec("delete from WeeklyReport where Id=@p0", report);
            }
        }

        [Fact]
        public void SupervisorCommentsAddsATaskReturnsADetailAndSubmitsTheSummary()
        {
            using (var people = new ReportPeople("汇总"))
            {
                int report = Header("WeeklyReport", "2020-01-13", "2020-01-17");
                // The header and the employee's detail both start at 433, the value the later save
                // must leave unchanged.
                Db.Exec("update WeeklyReport set Status=433 where Id=@p0", report);
                Task("汇总测试周报", people.Manager, 431, report);
                Detail("WeeklyReportDetail", people.Employee, report, 433);
                var site = people.Login(people.Manager);
                var inbox = site.Get("WorkReport/MyTask.aspx");
                var page = site.Post(inbox, ReportPeople.Link(inbox, "gvTask", "汇总测试周报"));
                Assert.Contains("WeeklyReportCollect.aspx?Id=" + report, page.Url.ToString());

                // An end date equal to the start date is refused with the date alert before
                // anything is saved.
                Assert.Contains("请选择正确的周报日期", site.Post(page, null, Areas(SummaryAreas, "", "txtEndDate", "2020-01-13"), "imgBtnSave").Alerts);
                // Repeater row ctl00 is the employee's detail; its suggestion box is saved
                // together with the summary content.
                page = site.Post(page, null, Areas(SummaryAreas, "本周汇总", "Repeater1$ctl00$txtSuggestion", "写得好"), "imgBtnSave");
                Assert.Contains("保存成功！", page.Alerts);
                Assert.Equal("写得好", Db.Scalar("select Suggestion from WeeklyReportDetail where UserId=@p0", people.Employee));
                Assert.Equal("本周汇总", Db.Scalar("select Content from WeeklyReport where Id=@p0", report));

                // Btn_Add in the second repeater row (ctl01) creates a task for the third user,
                // linked to this report.
                page = site.Post(page, null, Areas(SummaryAreas, "本周汇总"), "Repeater1$ctl01$Btn_Add");
                Assert.Equal(report, Convert.ToInt32(Db.Scalar("select RptId from Task where UserId=@p0 and RptType=431", people.Other)));
                Assert.Contains("保存成功！", site.Post(page, null, Areas(SummaryAreas, "本周汇总"), "imgBtnSave").Alerts);
                // Saving the summary leaves WeekNum at 2 and Status at 433, giving "2|433".
                Assert.Equal("2|433", Db.Scalar("select concat(WeekNum, '|', Status) from WeeklyReport where Id=@p0", report));

                // The return page takes the user, the report and the period from the query string.
                var back = site.Get("WorkReport/WeeklyReportBack.aspx?id=" + people.Employee + "&RptId=" + report + "&startime=2020-01-13&endtime=2020-01-17");
                Assert.Contains("退回成功！", site.Post(back, null, new Dictionary<string, string> { { "txtAreaReason", "请补充" } }, "Button1").Alerts);
                // A return sets the detail to 434 and creates a task named '退还' for the employee,
                // with the reason in Description.
                Assert.Equal(434, Convert.ToInt32(Db.Scalar("select Status from WeeklyReportDetail where UserId=@p0", people.Employee)));
                Assert.Equal("请补充", Db.Scalar("select Description from Task where UserId=@p0 and Name='退还'", people.Employee));

                // imgBtnUpdate submits the summary. It redirects to MyTask, sets the header to
                // 435, and removes this report's weekly tasks for all three users.
                page = site.Post(page, null, Areas(SummaryAreas, "本周汇总"), "imgBtnUpdate");
                Assert.Contains("MyTask.aspx", page.Url.ToString());
                Assert.Equal(435, Convert.ToInt32(Db.Scalar("select Status from WeeklyReport where Id=@p0", report)));
                Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from Task where RptId=@p0 and RptType=431 and UserId in (@p1, @p2, @p3)", report, people.Manager, people.Employee, people.Other)));
                Db.Exec("delete from WeeklyReport where Id=@p0", report);
            }
        }

        [Fact]
        public void MonthlySummaryFromTheInboxKeepsItsNumberAndStatusWhenSavedAndATaskAdded()
        {
            using (var people = new ReportPeople("月审"))
            {
                int report = Header("MonthlyReport", "2020-03-01", "2020-03-31");
                Db.Exec("update MonthlyReport set Status=433 where Id=@p0", report);
                Task("汇总测试月报", people.Manager, 432, report);
                Detail("MonthlyReportDetail", people.Employee, report, 433);
                var site = people.Login(people.Manager);
                var inbox = site.Get("WorkReport/MyTask.aspx");
                var page = site.Post(inbox, ReportPeople.Link(inbox, "gvTask", "汇总测试月报"));
                Assert.Contains("MonthlyReportCollect.aspx?Id=" + report, page.Url.ToString());

                // On the monthly page the row's suggestion box is named txtSuggestions, not
                // txtSuggestion as on the weekly page.
                page = site.Post(page, null, Areas(SummaryAreas, "本月汇总", "Repeater1$ctl00$txtSuggestions", "月报好"), "imgBtnSave");
                Assert.Contains("保存成功！", page.Alerts);
                Assert.Equal("月报好", Db.Scalar("select Suggestion from MonthlyReportDetail where UserId=@p0", people.Employee));
                page = site.Post(page, null, Areas(SummaryAreas, "本月汇总"), "Repeater1$ctl01$Btn_Add");
                Assert.Equal(report, Convert.ToInt32(Db.Scalar("select RptId from Task where UserId=@p0 and RptType=432", people.Other)));
                site.Post(page, null, Areas(SummaryAreas, "本月汇总"), "imgBtnSave");
                // After the save and the added task, Content, WeekNum and Status read
                // "本月汇总|2|433".
                Assert.Equal("本月汇总|2|433", Db.Scalar("select concat(Content, '|', WeekNum, '|', Status) from MonthlyReport where Id=@p0", report));
                Db.Exec("delete from MonthlyReport where Id=@p0", report);
            }
        }

        [Fact]
        public void MonthlySummaryIsBrowsedViewedAndCorrected()
        {
            using (var people = new ReportPeople("月汇总"))
            {
                int report = Header("MonthlyReport", "2020-02-01", "2020-02-29", "二月汇总");
                Detail("MonthlyReportDetail", people.Employee, report, 433);
                var site = Site.LoggedIn();
                // The list links each header to its view page; the closing quote keeps a longer id
                // from matching.
                Assert.Contains("href=\"MonthlyReportCollectView.aspx?id=" + report + "\"", site.Get("WorkReport/MonthlyReportCollectList.aspx").Html);
                var view = site.Get("WorkReport/MonthlyReportCollectView.aspx?id=" + report);
                Assert.Contains("二月汇总", view.Html);
                // The detail row shows the employee's name next to the TechStudy text that Detail
                // wrote.
                Assert.Contains("<td>员工甲月汇总</td><td>已写</td>", view.Html);

                // The update button on the view page redirects to the update form for the same
                // header.
                var edit = site.Post(view, null, null, "imgBtnUpdate");
                Assert.Contains("MonthlyReportCollectUpdate.aspx?ReportId=" + report, edit.Url.ToString());
                site.Post(edit, null, Areas(SummaryAreas, "二月汇总(改)"), "imgBtnSave");
                Assert.Equal("二月汇总(改)", Db.Scalar("select Content from MonthlyReport where Id=@p0", report));
                Db.Exec("delete from MonthlyReport where Id=@p0", report);
            }
        }

        [Fact]
        public void ReportAddtaskAddsATaskForTheUserAndFlowHistoryOpens()
        {
            using (var people = new ReportPeople("加任务"))
            {
                var site = people.Login(people.Manager);
                // The task takes its report id, user and period straight from the query string, so
                // RptId 77 needs no matching header row. With Reptype=2 the task gets RptType 432
                // and WeekNum 2 for this February period.
                var page = site.Get("WorkReport/ReportAddtask.aspx?id=" + people.Employee + "&RptId=77&startime=2020-02-01&endtime=2020-02-29&Reptype=2");
                site.Post(page, null, null, "btn_Ok");
                var task = Db.Table("select RptType, RptId, WeekNum from Task where UserId=@p0", people.Employee).Rows[0];
                Assert.Equal(432, Convert.ToInt32(task["RptType"]));
                Assert.Equal(77, Convert.ToInt32(task["RptId"]));
                Assert.Equal(2, Convert.ToInt32(task["WeekNum"]));
                // With Reptype=1 and a period starting 2020-02-23, the page stores WeekNum 9.
                site.Post(site.Get("WorkReport/ReportAddtask.aspx?id=" + people.Employee + "&RptId=78&startime=2020-02-23&endtime=2020-02-29&Reptype=1"), null, null, "btn_Ok");
                Assert.Equal(9, Convert.ToInt32(Db.Scalar("select WeekNum from Task where UserId=@p0 and RptId=78", people.Employee)));

                var history = site.Get("WorkReport/FlowHistoryList.aspx");
                Assert.Equal(200, history.Status);
                Assert.Contains("流程历史", history.Html);
            }
        }

        [Fact]
        public void ReportCollectReadsTaskAndDetailStatesAndWritesByIdea()
        {
            using (var people = new ReportPeople("规则"))
            {
                var proxy = new WeeklyReportDetailProxy();
                int report = Header("WeeklyReport", "2020-01-20", "2020-01-24");
                Detail("WeeklyReportDetail", people.Employee, report, 433);
                Task("规则测试周报", people.Employee, 431, report);
                string e = people.Employee.ToString(), r = report.ToString();

                // Idea 1 with the manager and the report gives two rows. The first is the
                // employee, who has a detail. The second has a null Id, meaning a user without a
                // detail row for this report.
                var rows = proxy.Reportcollect(1, people.Manager.ToString(), r, "", "").Rows;
                Assert.Equal(2, rows.Count);
                Assert.Equal(people.Employee, Convert.ToInt32(rows[0]["UserId"]));
                Assert.Equal(DBNull.Value, rows[1]["Id"]);
                Assert.Equal("总经理", proxy.Reportcollect(4, people.Manager.ToString(), "", "", "").Rows[0]["Role"]);
                // Idea 3 with a report id returns exactly that header. With an empty id it returns
                // a set that includes it.
                Assert.Equal(report, Convert.ToInt32(proxy.Reportcollect(3, r, "", "", "").Rows.Cast<DataRow>().Single()["id"]));
                Assert.Contains(proxy.Reportcollect(3, "", "", "", "").Rows.Cast<DataRow>(), x => Convert.ToInt32(x["id"]) == report);

                // Idea 18 finds the employee's task for this report, and idea 20 also returns one
                // row. Empty arguments match nothing.
                Assert.Equal(1, proxy.Reportcollect(18, e, "", "", r).Rows.Count);
                Assert.Equal(0, proxy.Reportcollect(18, "", "", "", "").Rows.Count);
                Assert.Equal(1, proxy.Reportcollect(20, e, "", "", r).Rows.Count);
                // After idea 14 with this report, type 431 and the employee, idea 18 no longer
                // finds a row.
                proxy.UpdateStatus(14, r, "431", "", e);
                Assert.Equal(0, proxy.Reportcollect(18, e, "", "", r).Rows.Count);

                var detail = Db.Scalar("select Id from WeeklyReportDetail where UserId=@p0", people.Employee).ToString();
                // Idea 22 writes the suggestion text onto the detail row chosen by its own Id.
                proxy.UpdateStatus(22, detail, "", "", "意见文字");
                Assert.Equal("意见文字", Db.Scalar("select Suggestion from WeeklyReportDetail where Id=@p0", detail));

                // A return marks the user's details of reports not yet finished (435) only.
                proxy.UpdateStatus(15, r, "", "", "435");
                proxy.UpdateStatus(6, e, "", "", "434");
                Assert.Equal(433, Convert.ToInt32(Db.Scalar("select Status from WeeklyReportDetail where Id=@p0", detail)));
                // Writing an empty status through idea 15 moves the header off 435, so the same
                // idea 6 call now moves the detail to 434.
                proxy.UpdateStatus(15, r, "", "", "");
                proxy.UpdateStatus(6, e, "", "", "434");
                Assert.Equal(434, Convert.ToInt32(Db.Scalar("select Status from WeeklyReportDetail where Id=@p0", detail)));
                Db.Exec("delete from WeeklyReport where Id=@p0", report);
            }
        }

        [Fact]
        public void TaskProceduresServeTextAndTypedCallersAndFilterByType()
        {
            using (var people = new ReportPeople("任务"))
            {
                // The text caller passes an empty week number, which is stored as DBNull.
                new WeeklyReportDetailProxy().InsertTask("文本任务", "", "2020-01-06", "2020-01-10", people.Employee.ToString(), "", "431", "88");
                // The typed caller gets back an entity with its new Id and the dates it was given.
                var typed = new Entity.Task { Name = "实体任务", StartDate = new DateTime(2020, 2, 1), EndDate = new DateTime(2020, 2, 29), UserId = people.Employee, WeekNum = 2, RptType = 432, RptId = 88 }.Insert();
                Assert.True(typed.Id > 0);
                Assert.Equal(new DateTime(2020, 2, 29), typed.EndDate);
                Assert.Equal(DBNull.Value, Db.Scalar("select WeekNum from Task where Name='文本任务' and UserId=@p0", people.Employee));

                var tasks = new TaskProxy();
                // With "周报表", only the 431 task is returned, as a 10-column table. An empty type
                // returns both of the employee's tasks.
                var weekly = tasks.GetTaskDtByUserId(people.Employee.ToString(), "周报表");
                Assert.Equal(10, weekly.Columns.Count);
                Assert.Equal("文本任务", weekly.Rows.Cast<DataRow>().Single()["Name"]);
                Assert.Equal(2, tasks.GetTaskDtByUserId(people.Employee.ToString(), "").Rows.Count);

                // Deleting by RptId 88 and type 431 removes only the weekly task; the 432 task
                // with the same RptId stays.
                tasks.DelTaskByRptId(88, 431);
                Assert.Equal("实体任务", Db.Scalar("select Name from Task where UserId=@p0", people.Employee));
            }
        }
    }
}
