/*
 * Tests the work-report flow pages, and the Proxy classes that feed them, against the running site
 * and database. AddFlow seeds a two-step flow straight into Flow and FlowStep, and each test works
 * on flows under its own names. Finally blocks remove those flows with DropFlows and put back any
 * WorkReportFlow or ReportSupervisor rows the test changed. Page tests post through Site as a
 * browser would and then read the tables with Db. The proxy tests call FlowProxy, FlowStepProxy
 * and WorkReportFlowProxy directly and compare their DataTables with the seeded rows.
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
    /// Work-report flows: the flow list (BaseInfo, also the flow picker), AddFlow, ViewFlow, UpdateFlow,
    /// the flow of each report type (SetWorkReport) and the supervisor roles (SetRoles).
    /// </summary>
    public class FlowTests
    {
        /// <summary>
        /// ParentStep value of a flow's first step; each later step names the Gid of the step
        /// before it, as AddFlow writes and the save tests assert.
        /// </summary>
        const string First = "00000000-0000-0000-0000-000000000000";

        // A flow of 月报表 (432) with two steps: roles 2, then 2 and 3.
        static int AddFlow(string name, bool active)
        {
            // IsActived is bound as the text '1' or '0'; StepNum 2 matches the two steps inserted
            // below.
            Db.Exec("insert into Flow (FlowName, StepNum, IsActived, ForRptType) values (@p0, 2, @p1, 432)", name, active ? "1" : "0");
            // max(Id) picks the newest flow with that name if an earlier run left one behind.
            int id = Convert.ToInt32(Db.Scalar("select max(Id) from Flow where FlowName=@p0", name));
            var first = Guid.NewGuid().ToString();
            Db.Exec("insert into FlowStep (Gid, FlowId, ParentStep, StepName, RoleList) values (@p0, @p1, @p2, '初审', '2;')", first, id, First);
            // The second step's parent is the first step's Gid, which chains the steps in order.
            Db.Exec("insert into FlowStep (Gid, FlowId, ParentStep, StepName, RoleList) values (@p0, @p1, @p2, '终审', '2;3;')", Guid.NewGuid().ToString(), id, first);
            return id;
        }

        /// <summary>
        /// Steps are deleted first, found through their flow's name, and then the flow rows
        /// themselves; a name that matches nothing deletes nothing.
        /// </summary>
        static void DropFlows(params string[] names)
        {
            foreach (var n in names)
            {
                Db.Exec("delete from FlowStep where FlowId in (select Id from Flow where FlowName=@p0)", n);
                Db.Exec("delete from Flow where FlowName=@p0", n);
            }
        }

        static int Int(object o) => Convert.ToInt32(o);

        [Fact]
        public void FlowIsFoundStoppedAndActivatedInTheList()
        {
            int id = AddFlow("列表测试流程", true);
            try
            {
                var site = Site.LoggedIn();
                // Searching by part of the name must find the seeded flow and leave out 日报审批流程;
                // without chck the list offers no PickFlow links.
                var page = site.Post(site.Get("WorkReport/BaseInfo.aspx"), null, new Dictionary<string, string> { { "txtFlowName", "列表测试" } }, "btnSearch");
                Assert.Contains("ViewFlow.aspx?id=" + id, page.Html);
                Assert.DoesNotContain("日报审批流程", page.Html);
                Assert.DoesNotContain("return PickFlow(", page.Html);

                // ctl02 is the grid's first data row, the same offset of 2 that the row indexes
                // use further down; the filtered list puts the seeded flow in that row.
                page = site.Post(page, "gvFlow$ctl02$lblStop");
                Assert.Equal(0, Int(Db.Scalar("select IsActived from Flow where Id=@p0", id)));
                // Searching again redraws the row, which now offers the activate link in place of
                // the stop link.
                page = site.Post(page, null, null, "btnSearch");
                Assert.Contains("gvFlow$ctl02$lblActive", page.Html);
                site.Post(page, "gvFlow$ctl02$lblActive");
                Assert.Equal(1, Int(Db.Scalar("select IsActived from Flow where Id=@p0", id)));
            }
            finally
            {
                DropFlows("列表测试流程");
            }
        }

        [Fact]
        public void FlowIsAddedWithItsStepsAndBecomesTheFlowOfItsReportType()
        {
            // The current flow of report type 432 is kept so that finally can restore it after the
            // save replaces it.
            var before = Db.Scalar("select FlowId from WorkReportFlow where FlowType=432");
            try
            {
                var site = Site.LoggedIn();
                var page = site.Get("WorkReport/AddFlow.aspx");
                // Three steps are added, each with a step name, the role ids in hfRoleList and the
                // role names in txtRoleList; the middle step exists only to be deleted.
                foreach (var step in new[] { new[] { "主管审批", "2;", "部门负责人" }, new[] { "多余步骤", "3;", "总经理" }, new[] { "经理审批", "3;", "总经理" } })
                    page = site.Post(page, null, new Dictionary<string, string> { { "txtStepName", step[0] }, { "hfRoleList", step[1] }, { "txtRoleList", step[2] } }, "BtnAddStep");
                Assert.Contains("多余步骤", page.Html);
                // The third step, opened for editing before the second is deleted, takes the edit.
                page = site.Post(page, null, null, "GridFlowStep$ctl04$EditStep");
                // Delete$1 removes the second step while the third is still open for editing.
                page = site.Post(page, "GridFlowStep", null, null, "Delete$1");
                Assert.DoesNotContain("多余步骤", page.Html);
                // BtnAddStep now saves the edit into the open step instead of adding a fourth:
                // only the name changes, and the role list stays '3;'.
                page = site.Post(page, null, new Dictionary<string, string> { { "txtStepName", "经理终审" } }, "BtnAddStep");

                // Saving with ddlForRptType 432 also makes the new flow the one that
                // WorkReportFlow holds for that type, which is checked at the end.
                page = site.Post(page, null, new Dictionary<string, string> { { "txtFlowName", "新增测试流程" }, { "txtStepNum", "2" }, { "ddlForRptType", "432" } }, "imgBtnSave");
                Assert.Contains("保存成功!", page.Alerts);
                int id = Int(Db.Scalar("select Id from Flow where FlowName='新增测试流程'"));
                var steps = Db.Table("select Gid, ParentStep, StepName, RoleList from FlowStep where FlowId=@p0 order by Id", id).Rows;
                Assert.Equal(2, steps.Count);
                // The first saved step has First as its parent and the second names the first's
                // Gid, so the deleted middle step leaves no gap in the chain.
                Assert.Equal(First, steps[0]["ParentStep"]);
                Assert.Equal(steps[0]["Gid"], steps[1]["ParentStep"]);
                Assert.Equal("3;", steps[1]["RoleList"]);
                Assert.Equal("经理终审", steps[1]["StepName"]);
                Assert.Equal(id, Int(Db.Scalar("select FlowId from WorkReportFlow where FlowType=432")));
            }
            finally
            {
                // Puts back the flow that type 432 had before the test.
                Db.Exec("update WorkReportFlow set FlowId=@p0 where FlowType=432", before);
                DropFlows("新增测试流程");
            }
        }

        [Fact]
        public void FlowIsShownAndDeletedOnlyWhenStopped()
        {
            int id = AddFlow("查看测试流程", true);
            try
            {
                var site = Site.LoggedIn();
                var page = site.Get("WorkReport/ViewFlow.aspx?id=" + id);
                // The second step's role list '2;3;' is shown as role names joined by ';'.
                foreach (var text in new[] { "查看测试流程", "月报表", "启用", "初审", "终审", "部门负责人;总经理" })
                    Assert.Contains(text, page.Html);

                page = site.Post(page, null, null, "imgBtnDelete");
                // An active flow is refused with an alert, and its row stays.
                Assert.Contains("该流程正在被使用不可删除！", page.Alerts);
                Assert.NotNull(Db.Scalar("select Id from Flow where Id=@p0", id));

                Db.Exec("update Flow set IsActived=0 where Id=@p0", id);
                // Once the flow is stopped, delete removes it and all its steps and sends the
                // browser back to BaseInfo.aspx.
                page = site.Post(page, null, null, "imgBtnDelete");
                Assert.Contains("BaseInfo.aspx", page.Redirects);
                Assert.Null(Db.Scalar("select Id from Flow where Id=@p0", id));
                Assert.Equal(0, Int(Db.Scalar("select count(*) from FlowStep where FlowId=@p0", id)));
            }
            finally
            {
                DropFlows("查看测试流程");
            }
        }

        [Fact]
        public void FlowAndAStepAreEdited()
        {
            int id = AddFlow("修改测试流程", true);
            try
            {
                var site = Site.LoggedIn();
                // imgBtnUpdate on the view page opens the edit form with the flow's values filled
                // in.
                var page = site.Post(site.Get("WorkReport/ViewFlow.aspx?id=" + id), null, null, "imgBtnUpdate");
                Assert.Equal("修改测试流程", page.Field("txtFlowName"));
                Assert.Contains("<option selected=\"selected\" value=\"432\">", page.Html);

                // ctl03 is the second step row, 终审, whose name and role ids load into the step
                // fields.
                page = site.Post(page, null, null, "GridFlowStep$ctl03$EditStep");
                Assert.Equal("终审", page.Field("txtStepName"));
                Assert.Equal("2;3;", page.Field("hfRoleList"));
                page = site.Post(page, null, new Dictionary<string, string> { { "txtStepName", "总经理终审" }, { "hfRoleList", "3;" }, { "txtRoleList", "总经理" } }, "BtnAddStep");
                Assert.Contains("总经理终审", page.Html);

                // Only the flow name changes here; the save also writes the edited step.
                page = site.Post(page, null, new Dictionary<string, string> { { "txtFlowName", "修改后测试流程" } }, "imgBtnSave");
                Assert.Contains("保存成功!", page.Alerts);
                Assert.Equal("修改后测试流程", Db.Scalar("select FlowName from Flow where Id=@p0", id));
                var steps = Db.Table("select StepName, RoleList from FlowStep where FlowId=@p0 order by Id", id).Rows;
                Assert.Equal("初审", steps[0]["StepName"]);
                Assert.Equal("总经理终审", steps[1]["StepName"]);
                Assert.Equal("3;", steps[1]["RoleList"]);

                // A deleted step is removed on save, and the step after it takes its parent;
                // a step opened for editing before the delete keeps its edit.
                page = site.Post(site.Get("WorkReport/UpdateFlow.aspx?Id=" + id), null, null, "GridFlowStep$ctl03$EditStep");
                // Delete$0 removes the first step while the second stays open for editing, so the
                // rename then lands on that second step.
                page = site.Post(page, "GridFlowStep", null, null, "Delete$0");
                page = site.Post(page, null, new Dictionary<string, string> { { "txtStepName", "删后改名" } }, "BtnAddStep");
                site.Post(page, null, null, "imgBtnSave");
                steps = Db.Table("select StepName, ParentStep from FlowStep where FlowId=@p0", id).Rows;
                Assert.Equal(1, steps.Count);
                // The remaining step now has First as its parent.
                Assert.Equal(First, steps[0]["ParentStep"]);
                Assert.Equal("删后改名", steps[0]["StepName"]);
            }
            finally
            {
                // Both names are dropped because the flow was renamed during the test.
                DropFlows("修改测试流程", "修改后测试流程");
            }
        }

        [Fact]
        public void ReportTypeGetsThePickedFlowAndSupervisorRolesAreSet()
        {
            // The type's flow and the whole ReportSupervisor table are kept so that finally can
            // restore them.
            var flowOfType = Db.Scalar("select FlowId from WorkReportFlow where FlowType=432");
            var supervisors = Db.Table("select RoleId, IsManager from ReportSupervisor");
            int id = AddFlow("设置测试流程", true);
            try
            {
                var site = Site.LoggedIn();
                // With chck the list serves as a picker: it shows the seeded flow with a PickFlow
                // call and leaves 日报审批流程 out.
                var picker = site.Get("WorkReport/BaseInfo.aspx?chck=432");
                Assert.Contains("PickFlow('" + id + "')", picker.Html);
                Assert.DoesNotContain("日报审批流程", picker.Html);

                var page = site.Get("WorkReport/SetWorkReport.aspx");
                // Index of type 432's row among the WorkReportFlow rows in Id order, which is
                // taken as its grid row.
                var row = Db.Table("select Id from WorkReportFlow order by Id").Rows.Cast<DataRow>().ToList()
                    .FindIndex(r => r[0].ToString() == Db.Scalar("select Id from WorkReportFlow where FlowType=432").ToString());
                // The picked flow's id travels in hidType; the row's choose link is gvFlow$ctl0
                // plus the index plus 2, so index 1 gives gvFlow$ctl03$lblChoseFlow.
                page = site.Post(page, null, new Dictionary<string, string> { { "hidType", id.ToString() } }, "gvFlow$ctl0" + (row + 2) + "$lblChoseFlow");
                Assert.Contains("流程设置成功！", page.Alerts);
                Assert.Contains("设置测试流程", page.Html);
                Assert.Equal(id, Int(Db.Scalar("select FlowId from WorkReportFlow where FlowType=432")));

                // HfRoleIds lists the chosen roles, here 2 and 3, in the form the page reads; both
                // are then stored with IsManager 1.
                page = site.Post(page, null, new Dictionary<string, string> { { "HfRoleIds", "s2s;s3s" } }, "imgBtnSetRole");
                Assert.Contains("设置成功!", page.Alerts);
                Assert.Equal(2, Int(Db.Scalar("select count(*) from ReportSupervisor where RoleId in (2, 3) and IsManager=1")));

                page = site.Get("WorkReport/SetRoles.aspx");
                // Checkbox name of role 2's row: its index in RoleList.GetAll plus 2, padded to
                // two digits, so index 0 gives gvRole$ctl02$chkChecedM.
                var managerOf2 = "gvRole$ctl" + (new Entity.RoleList().GetAll().FindIndex(r => r.Id == 2) + 2).ToString("00") + "$chkChecedM";
                Assert.Contains("name=\"" + managerOf2 + "\" checked=\"checked\"", page.Html);
                // The checkbox raises its own postback with its field emptied; once saved, role 2
                // loses the manager flag while role 3 keeps it.
                page = site.Post(page, managerOf2, new Dictionary<string, string> { { managerOf2, null } });
                site.Post(page, null, null, "imgBtnSetRole");
                Assert.Equal(0, Int(Db.Scalar("select IsManager from ReportSupervisor where RoleId=2")));
                Assert.Equal(1, Int(Db.Scalar("select IsManager from ReportSupervisor where RoleId=3")));
            }
            finally
            {
                Db.Exec("update WorkReportFlow set FlowId=@p0 where FlowType=432", flowOfType);
                // The table is emptied and refilled from the copy, with each IsManager turned back
                // into '1' or '0'.
                Db.Exec("delete from ReportSupervisor");
                foreach (DataRow r in supervisors.Rows)
                    Db.Exec("insert into ReportSupervisor (RoleId, IsManager) values (@p0, @p1)", r["RoleId"].ToString(), Convert.ToBoolean(r["IsManager"]) ? "1" : "0");
                DropFlows("设置测试流程");
            }
        }

        [Fact]
        public void FlowSearchFiltersByNamePartStateAndReportType()
        {
            int active = AddFlow("检索测试流程一", true);
            int stopped = AddFlow("检索测试流程二", false);
            try
            {
                var proxy = new FlowProxy();
                // Reduces a result table to its Id column, in row order.
                Func<DataTable, List<int>> ids = t => t.Rows.Cast<DataRow>().Select(r => Int(r["Id"])).ToList();
                // Empty state and type filters return both seeded flows, in the order they were
                // added.
                Assert.Equal(new List<int> { active, stopped }, ids(proxy.Get("检索测试", "", "")));
                // 'True' with 432 keeps only the active flow, 'False' keeps only the stopped one,
                // and type 430 keeps neither, since both flows are of type 432.
                Assert.Equal(new List<int> { active }, ids(proxy.Get("检索测试", "True", "432")));
                Assert.Equal(new List<int> { stopped }, ids(proxy.Get("检索测试", "False", "")));
                Assert.Empty(ids(proxy.Get("检索测试", "", "430")));
                Assert.Equal("月报表", proxy.Get("检索测试流程一", "", "").Rows[0]["RptTypeName"]);
                // With every filter empty, the proxy returns every row of Flow.
                Assert.Equal(Int(Db.Scalar("select count(*) from Flow")), proxy.Get("", "", "").Rows.Count);
            }
            finally
            {
                DropFlows("检索测试流程一", "检索测试流程二");
            }
        }

        [Fact]
        public void StepsOfAFlowComeInOrderWithTheirParentAndRoleNames()
        {
            int id = AddFlow("步骤测试流程", true);
            try
            {
                var steps = new FlowStepProxy().Get(id).Rows;
                Assert.Equal(2, steps.Count);
                // The first step's parent shows as 第一步, and each later step names the step before
                // it; roleNames and StepNO are built per row, for example '第2步' for the second
                // step.
                Assert.Equal("第一步", steps[0]["ParentStepName"]);
                Assert.Equal("初审", steps[1]["ParentStepName"]);
                Assert.Equal("部门负责人;总经理", steps[1]["roleNames"]);
                Assert.Equal("第2步", steps[1]["StepNO"]);
                // An id with no flow gives an empty table, not an error.
                Assert.Empty(new FlowStepProxy().Get(-1).Rows.Cast<DataRow>());
            }
            finally
            {
                DropFlows("步骤测试流程");
            }
        }

        [Fact]
        public void FlowOfEachReportTypeIsListedOrFoundById()
        {
            var proxy = new WorkReportFlowProxy();
            var all = proxy.Get();
            // Get() without an id returns one row for each WorkReportFlow row, each carrying its
            // type's name.
            Assert.Equal(Int(Db.Scalar("select count(*) from WorkReportFlow")), all.Rows.Count);
            // Single also asserts that type 432 has exactly one flow row.
            var monthly = all.Rows.Cast<DataRow>().Single(r => r["FlowType"].ToString() == "432");
            Assert.Equal("月报表", monthly["FlowTypeName"]);
            // Get(id) looks the row up by its Id, not by FlowType.
            var one = proxy.Get(Int(monthly["Id"]));
            Assert.Equal(1, one.Rows.Count);
            Assert.Equal("432", one.Rows[0]["FlowType"].ToString());
        }
    }
}
