/*
 * Drives the dictionary pages through a logged-in Site and checks the Dictionary table and the
 * flow list's report-type drop-down after each step. Both editors work on children of the entry
 * whose Id is ReportTypes, which the two-frame test confirms is listed as 报表类型 in Left.aspx. Each
 * test selects and edits through real postbacks, asserts through Db, and deletes its rows by name
 * in finally, so a failed run leaves nothing behind.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Tests.Infrastructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The dictionary: the tree page (TreeDictionary) and the two-frame editor (Dictionary, Left, Rights).
    /// 报表类型 entries show in the report-type drop-down of the flow list.
    /// </summary>
    public class DictionaryTests
    {
        /// <summary>
        /// Id of the parent entry; EntryId concatenates it into its query.
        /// </summary>
        const string ReportTypes = "31";

        /// <summary>
        /// Returns the Id of the child of ReportTypes with that name, or null when there is none,
        /// since Db.Scalar gives null when no rows come back.
        /// </summary>
        static object EntryId(string name) => Db.Scalar("select Id from Dictionary where Name=@p0 and ParentId=" + ReportTypes, name);

        /// <summary>
        /// Singleline lets .*? span the lines of the select, and the lazy matches keep the option
        /// search inside the ddlForRptType element.
        /// </summary>
        static bool InDropDown(Site site, string name) =>
            Regex.IsMatch(site.Get("WorkReport/BaseInfo.aspx").Html, "<select name=\"ddlForRptType\".*?>" + name + "</option>.*?</select>", RegexOptions.Singleline);

        [Fact]
        public void EntryIsAddedRenamedAndDeletedInTheTreePage()
        {
            var site = Site.LoggedIn();
            try
            {
                var page = site.Get("CFG/TreeDictionary.aspx");
                var entries = Db.Scalar("select count(*) from Dictionary");
                // With no node selected, delete only alerts about the root node, and the row count
                // stays the same.
                Assert.Contains("不能删除根节点！", site.Post(page, null, null, "imgBtnDelete").Alerts);
                Assert.Equal(entries, Db.Scalar("select count(*) from Dictionary"));
                // Tree nodes post back 'sel|' plus a path of digits and underscores; the path of
                // the 报表类型 node is read from its link and posted below as the event argument to
                // select it.
                var node = Regex.Match(page.Html, "__doPostBack\\(&#39;tvDictionary&#39;,&#39;(sel\\|[\\d_]+)&#39;\\)\">报表类型</a>").Groups[1].Value;
                page = site.Post(page, "tvDictionary", null, null, node);
                page = site.Post(page, null, null, "imgBtnAdd");
                // After the add the new entry is selected, which the prefilled name in the update
                // form confirms below.
                page = site.Post(page, null, new Dictionary<string, string> { { "txtname_add", "树测试报表" }, { "txtDesc_add", "测试" } }, "btnAdd");
                Assert.NotNull(EntryId("树测试报表"));
                Assert.True(InDropDown(site, "树测试报表"));

                page = site.Post(page, null, null, "imgBtnUpdate");
                Assert.Equal("树测试报表", page.Field("txtName_update"));
                page = site.Post(page, null, new Dictionary<string, string> { { "txtName_update", "树测试改名" } }, "btnUpdate");
                Assert.Null(EntryId("树测试报表"));
                Assert.NotNull(EntryId("树测试改名"));

                // Delete acts on the selected, now renamed entry, which also drops out of the
                // drop-down.
                site.Post(page, null, null, "imgBtnDelete");
                Assert.Null(EntryId("树测试改名"));
                Assert.False(InDropDown(site, "树测试改名"));
            }
            finally
            {
                // Removes the test entries under either name in case an assertion stopped the test
                // midway.
                Db.Exec("delete from Dictionary where Name in ('树测试报表', '树测试改名')");
            }
        }

        [Fact]
        public void TreeDeletesTheEntryClickedAfterAnEarlierDelete()
        {
            // The parent and its three children are inserted directly, so the tree shows them
            // without going through the add form.
            Db.Exec("insert into Dictionary (Name, ParentId, IsDeleted) values ('树删父', 0, 0)");
            var parent = Db.Scalar("select Id from Dictionary where Name='树删父'");
            Db.Exec("insert into Dictionary (Name, ParentId, IsDeleted) values ('树删一', @p0, 0), ('树删二', @p0, 0), ('树删三', @p0, 0)", parent);
            try
            {
                var site = Site.LoggedIn();
                var page = site.Get("CFG/TreeDictionary.aspx");
                foreach (var name in new[] { "树删一", "树删二" })
                {
                    var node = Regex.Match(page.Html, "__doPostBack\\(&#39;tvDictionary&#39;,&#39;(sel\\|[\\d_]+)&#39;\\)\">" + name + "</a>").Groups[1].Value;
                    // Each node is selected on the page returned by the previous delete and then
                    // deleted; the second round checks that delete follows the new selection and
                    // not the earlier one.
                    page = site.Post(site.Post(page, "tvDictionary", null, null, node), null, null, "imgBtnDelete");
                }
                // Ordered by Id descending, only the third child and the parent may remain, and
                // 树删三 was inserted after 树删父.
                Assert.Equal(new[] { "树删三", "树删父" }, Db.Table("select Name from Dictionary where Name like '树删%' order by Id desc").Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]));
            }
            finally
            {
                Db.Exec("delete from Dictionary where Name like '树删%'");
            }
        }

        [Fact]
        public void EntryIsAddedRenamedAndDeletedInTheTwoFrameEditor()
        {
            var site = Site.LoggedIn();
            try
            {
                // Dictionary.aspx hosts Left.aspx as a frame; Left lists each entry with its Id in
                // the title attribute.
                var host = site.Get("CFG/Dictionary.aspx");
                Assert.Contains("src=\"Left.aspx\"", host.Html);
                Assert.Contains("title=\"" + ReportTypes + "\" Class=\"aClass\">报表类型", site.Get("CFG/Left.aspx").Html);

                var page = site.Post(site.Get("CFG/Rights.aspx?id=" + ReportTypes), null, new Dictionary<string, string> { { "txtName", "框架测试报表" } }, "btnAdd");
                // After an add, the response script reloads the left frame so that the tree shows
                // the new entry.
                Assert.Contains("window.parent.frames[0].document.location = 'Left.aspx'", page.Html);
                Assert.NotNull(EntryId("框架测试报表"));
                Assert.True(InDropDown(site, "框架测试报表"));

                // Counts the grid's Edit$ links and takes the last index as the new entry's row;
                // for example, three rows give Edit$2.
                var row = Regex.Matches(page.Html, "&#39;Edit\\$(\\d+)&#39;").Count - 1;
                // An update with the boxes left as the edit filled them keeps the entry's name.
                page = site.Post(site.Get("CFG/Rights.aspx?id=" + ReportTypes), "gvDictionay", null, null, "Edit$" + row);
                // The update link of the row in edit mode is that row's first nested control, and
                // its postback target is read from the page.
                var update = Regex.Match(page.Html, "__doPostBack\\(&#39;(gvDictionay\\$ctl\\d+\\$ctl00)&#39;").Groups[1].Value;
                page = site.Post(page, update);
                Assert.NotNull(EntryId("框架测试报表"));
                page = site.Post(page, "gvDictionay", null, null, "Edit$" + row);
                page = site.Post(page, update, new Dictionary<string, string> { { "txtName", "框架测试改名" } });
                Assert.Null(EntryId("框架测试报表"));
                Assert.NotNull(EntryId("框架测试改名"));

                // Delete$ uses the same row index as the edits.
                site.Post(page, "gvDictionay", null, null, "Delete$" + row);
                Assert.Null(EntryId("框架测试改名"));
            }
            finally
            {
                Db.Exec("delete from Dictionary where Name in ('框架测试报表', '框架测试改名')");
            }
        }
    }
}
