/*
 * Integration tests for the customer pages and proxies, run against a live site and its database.
 * Each test seeds rows straight into the database through Db, drives pages through a logged-in
 * Site with GETs and postbacks, and checks the returned HTML and alerts as well as the rows left
 * behind. Customer and User create seed rows and return their new Ids, Ids scrapes customer Ids
 * from view links in a page, and V turns name/value pairs into form values. Each test removes what
 * it made in a finally block through Drop, so the cleanup runs even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Proxy;
using Tests.Infrastructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Customers (Customer/*, Upfile.aspx): lists, add, view, edit, delete, favourites, shares,
    /// assignment, attachments, and the procedures they rest on.
    /// </summary>
    public class CustomerTests
    {
        // A customer of the administrator, or a public one (salesman 0).
        internal static int Customer(string code, bool privated = true)
        {
            // @p2 fills both IsPrivated and SalesMan, so a private customer gets salesman 1 and a
            // public one salesman 0. The name is 客户 plus the code, which later tests look for in
            // page text, such as 客户T-CUS-E.
            Db.Exec("insert into Customer (Code, Name, IsPrivated, SalesMan, IsDeleted, CreatedTime) values (@p0, @p1, @p2, @p2, 0, now())", code, "客户" + code, privated ? 1 : 0);
            // Taking max(Id) among rows with this code returns the row just inserted, even if an
            // older row with the same code was left behind.
            return Convert.ToInt32(Db.Scalar("select max(Id) from Customer where Code=@p0", code));
        }

        // A user of role 部门负责人 (no button powers) who can log in with his name as password.
        internal static int User(string name)
        {
            // UserName, Code, Name and Password all take the given name, which is why tests log
            // these users in with Site.LoggedIn(name, name).
            Db.Exec("insert into SysUser (Name, Gender, Code, Role, UserName, Password, Status) values (@p0, 0, @p0, 2, @p0, @p0, 146)", name);
            return Convert.ToInt32(Db.Scalar("select max(Id) from SysUser where UserName=@p0", name));
        }

        /// <summary>
        /// Customers come as an array because users take the params slot; either may be empty,
        /// which just skips that loop.
        /// </summary>
        internal static void Drop(int[] customers, params int[] users)
        {
            foreach (var c in customers)
            {
                // Each customer's child tables are cleared before the Customer row itself, so no
                // leftover row points at a removed customer; a statement with nothing to match
                // does nothing.
                foreach (var sql in new[] { "delete from Favourite where CustomerId=@p0", "delete from Share where Customer=@p0", "delete from LinkMan where Customer=@p0",
                    "delete from ActionRecord where CustomerId=@p0", "delete from ActionPlan where CustomerId=@p0", "delete from Attachment where CustomerId=@p0", "delete from Customer where Id=@p0" })
                    Db.Exec(sql, c);
            }
            foreach (var u in users) Db.Exec("delete from SysUser where Id=@p0", u);
        }

        /// <summary>
        /// Collects, in page order, the number in every link of the form view?id=N. The view name
        /// is escaped because its dot would otherwise match any character. A repeated link gives a
        /// repeated id, and a page without links gives an empty list; order matters because some
        /// tests compare with Assert.Equal.
        /// </summary>
        internal static List<int> Ids(Page page, string view = "ViewCustomer.aspx") =>
            Regex.Matches(page.Html, Regex.Escape(view) + "\\?id=(\\d+)").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToList();

        /// <summary>
        /// Pairs the arguments as name, value, name, value; for example, V("a","1","b","2") gives
        /// {a:"1", b:"2"}. An odd trailing argument is dropped by the integer halving, and a
        /// repeated name makes ToDictionary throw.
        /// </summary>
        static Dictionary<string, string> V(params string[] kv) =>
            Enumerable.Range(0, kv.Length / 2).ToDictionary(i => kv[2 * i], i => kv[2 * i + 1]);

        [Fact]
        public void MyCustomersAreSearchedPagedAndQuickFiltered()
        {
            // Eleven customers, T-CUS-L01 to L11, are one more than the ten rows of the first
            // page, so the search spills onto a second page.
            var ids = Enumerable.Range(1, 11).Select(i => Customer("T-CUS-L" + i.ToString("00"))).ToArray();
            try
            {
                // L11 was contacted three days ago, L10 forty days ago, the others never.
                Db.Exec("insert into ActionRecord (CustomerId, ContactWith, ActionTime, IsDeleted) values (@p0, 0, date_sub(now(), interval 3 day), 0), (@p1, 0, date_sub(now(), interval 40 day), 0)", ids[10], ids[9]);
                var site = Site.LoggedIn();
                var list = site.Get("Customer/CustomerList.aspx");
                var found = site.Post(list, null, V("ddlKey", "Code", "txtKeyName", "T-CUS-L"), "btnSearch");
                // The list runs newest first: reversing the ids and taking ten gives L11 down to
                // L02, which leaves L01 (ids[0]) alone on page two.
                Assert.Equal(ids.Reverse().Take(10), Ids(found));
                // pageCustomer$lb_2 is the postback target of the pager's page-two link.
                var second = site.Post(found, "pageCustomer$lb_2");
                Assert.Equal(new[] { ids[0] }, Ids(second));
                // The exact code L05 narrows the search to one customer, even when it is posted
                // from page two.
                Assert.Equal(new[] { ids[4] }, Ids(site.Post(second, null, V("ddlKey", "Code", "txtKeyName", "T-CUS-L05"), "btnSearch")));

                // L09 (ids[8]) has no contact record, so it is listed under lbtnNot; L10 has one,
                // so it is not.
                var never = Ids(site.Post(list, "lbtnNot"));
                Assert.Contains(ids[8], never);
                Assert.DoesNotContain(ids[9], never);
                // As asserted, lbtnWeek lists L10, last contacted forty days ago, but not L11,
                // contacted three days ago.
                var week = Ids(site.Post(list, "lbtnWeek"));
                Assert.Contains(ids[9], week);
                Assert.DoesNotContain(ids[10], week);
                // lbtnAll drops the quick filter, so L11 is back.
                Assert.Contains(ids[10], Ids(site.Post(list, "lbtnAll")));
            }
            finally
            {
                Drop(ids);
            }
        }

        [Fact]
        public void PublicAndAllCustomersAreListed()
        {
            int mine = Customer("T-CUS-PA1"), pub = Customer("T-CUS-PA2", false);
            try
            {
                var site = Site.LoggedIn();
                var publicList = Ids(site.Get("Customer/PublicCustomerList.aspx"));
                Assert.Contains(pub, publicList);
                Assert.DoesNotContain(mine, publicList);
                // The own-customer list leaves out the public customer, although both rows belong
                // to the same seed data.
                Assert.DoesNotContain(pub, Ids(site.Get("Customer/CustomerList.aspx")));
                var all = site.Get("Customer/AllCustomerList.aspx");
                Assert.Contains(pub, Ids(all));
                Assert.Contains(mine, Ids(all));
                // pub was inserted second, so it has the larger Id and comes first in the
                // newest-first list.
                Assert.Equal(new[] { pub, mine }, Ids(site.Post(all, null, V("ddlKey", "Code", "txtKeyName", "T-CUS-PA"), "btnSearch")));
            }
            finally
            {
                Drop(new[] { mine, pub });
            }
        }

        [Fact]
        public void CustomerIsAddedWithAPickedSalesmanAndDuplicatesAreRefused()
        {
            int user = User("t-cus-add");
            try
            {
                var site = Site.LoggedIn();
                var picker = site.Get("Customer/SelectUser.aspx");
                picker = site.Post(picker, null, V("txtName", "t-cus-add"), "btnSearch");
                // Each result row of the salesman picker calls pickBack with the user's Id as its
                // first argument.
                Assert.Contains("pickBack(" + user + ",", picker.Html);

                var add = site.Get("Customer/AddCustomer.aspx");
                // hfSalesMan is the hidden field that the picker fills; the test sets it to the
                // user's Id directly. 133 is used only as a value to read back.
                var values = V("txtCode", "T-CUS-A1", "txtName", "新增客户甲", "hfSalesMan", user.ToString(), "ddlReputation", "133", "txtAreaDescription", "描述");
                // A successful save answers with a redirect to the customer list.
                Assert.Contains("CustomerList.aspx", site.Post(add, null, values, "imgBtnSave").Redirects);
                var row = Db.Table("select SalesMan, IsPrivated, Reputation, Description, CreatedTime from Customer where Code='T-CUS-A1'").Rows[0];
                Assert.Equal(user, Convert.ToInt32(row[0]));
                Assert.True(Convert.ToBoolean(row[1]));
                Assert.Equal(133, Convert.ToInt32(row[2]));
                Assert.Equal(DateTime.Today, Convert.ToDateTime(row[4]).Date);

                // Posting the same values again is refused because the code already exists.
                Assert.Contains("已有此客户编号！", site.Post(add, null, values, "imgBtnSave").Alerts);
                // With a fresh code the name still clashes, so this refusal is about the name; the
                // count then shows that neither refused post added a row.
                values["txtCode"] = "T-CUS-A2";
                Assert.Contains("已有此客户名称！", site.Post(add, null, values, "imgBtnSave").Alerts);
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from Customer where Code like 'T-CUS-A%'")));
            }
            finally
            {
                // The page created these customers, so their Ids are looked up by code pattern
                // rather than taken from a helper.
                Drop(Db.Table("select Id from Customer where Code like 'T-CUS-A%'").Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray(), user);
            }
        }

        [Fact]
        public void CustomerIsViewedEditedAndDeletedOnlyWhenUnused()
        {
            int user = User("t-cus-edit");
            // other exists only to own the code T-CUS-E2, so that saving id with that code
            // clashes.
            int id = Customer("T-CUS-E"), other = Customer("T-CUS-E2");
            try
            {
                // Fixed ParentType, Province and CreatedTime give the view page known values to
                // render, and the CreatedTime lets the check after the edit prove that the edit
                // kept it.
                Db.Exec("update Customer set ParentType=101, Province='440000', CreatedTime='2020-01-02' where Id=@p0", id);
                // One favourite plus one share make the count below start at 2.
                Db.Exec("insert into Favourite (UserId, CustomerId, IsDeleted) values (1, @p0, 0)", id);
                Db.Exec("insert into Share (SharedBy, SharedTo, Customer, IsDeleted) values (1, @p1, @p0, 0)", id, user);
                var site = Site.LoggedIn();
                var view = site.Get("Customer/ViewCustomer.aspx?id=" + id);
                foreach (var text in new[] { "客户T-CUS-E", "终端客户", "广东省", "管理员", "LinkManList.aspx?cstId=" + id, "Upfile.aspx?cstId=" + id })
                    Assert.Contains(text, view.Html);

                var edit = site.Get("Customer/UpdateCustomer.aspx?id=" + id);
                Assert.Equal("101", edit.Field("ddlParentType"));
                // A refused save keeps the favourites and shares that a change of salesman drops.
                Assert.Contains("已有此客户编号！", site.Post(edit, null, V("txtCode", "T-CUS-E2", "hfSalesMan", user.ToString()), "imgBtnSave").Alerts);
                // The count is still 2 after the refused save with a new salesman.
                Assert.Equal(2, Convert.ToInt32(Db.Scalar("select (select count(*) from Favourite where CustomerId=@p0) + (select count(*) from Share where Customer=@p0)", id)));
                var saved = site.Post(edit, null, V("txtName", "客户T-CUS-E改", "hfSalesMan", user.ToString(), "txtAreaDescription", ""), "imgBtnSave");
                Assert.Contains("修改成功！", saved.Alerts);
                // The query finds the row only if the new name was saved and the old CreatedTime
                // kept, and then the salesman must be the picked user.
                Assert.Equal(user, Convert.ToInt32(Db.Scalar("select SalesMan from Customer where Id=@p0 and Name='客户T-CUS-E改' and CreatedTime='2020-01-02'", id)));
                // The accepted change of salesman removed both the favourite and the share.
                Assert.Equal(0, Convert.ToInt32(Db.Scalar("select (select count(*) from Favourite where CustomerId=@p0) + (select count(*) from Share where Customer=@p0)", id)));

                Db.Exec("insert into LinkMan (Customer, Name, IsDeleted) values (@p0, '联系人', 0)", id);
                // Any linkman makes the customer count as used, so the delete is refused. The view
                // page is fetched anew for each attempt to get a fresh form.
                Assert.Contains("该客户已被使用,不允许删除!", site.Post(site.Get("Customer/ViewCustomer.aspx?id=" + id), null, null, "imgBtnDelete").Alerts);
                Db.Exec("delete from LinkMan where Customer=@p0", id);
                // Once the linkman is gone, the delete goes through and the page answers with a
                // script that closes the window; the row is then gone from Customer.
                Assert.Contains("window.close()", site.Post(site.Get("Customer/ViewCustomer.aspx?id=" + id), null, null, "imgBtnDelete").Html);
                Assert.Null(Db.Scalar("select Id from Customer where Id=@p0", id));
            }
            finally
            {
                Drop(new[] { id, other }, user);
            }
        }

        [Fact]
        public void FavouriteIsAddedOnceListedAndRemoved()
        {
            int id = Customer("T-CUS-F"), pub = Customer("T-CUS-F2", false);
            try
            {
                var site = Site.LoggedIn();
                var view = site.Get("Customer/ViewCustomer.aspx?id=" + id);
                Assert.Contains("收藏成功！", site.Post(view, null, null, "lbtnCollection").Alerts);
                // A second post from the same view page is refused as a repeat favourite.
                Assert.Contains("此客户已收藏过,不可以再次收藏！", site.Post(view, null, null, "lbtnCollection").Alerts);
                // Public customers cannot be favourited.
                Assert.Contains("此客户为公共客户不可以收藏！", site.Post(site.Get("Customer/ViewCustomer.aspx?id=" + pub), null, null, "lbtnCollection").Alerts);

                var list = site.Get("Customer/MyFavouriteList.aspx");
                // Finds the cancel button in the customer's own row. After that customer's view
                // link (\D keeps, say, id 12 from matching 123), it lazily takes the first
                // postback target ending in lbtnCancel, across lines; &#39; is the HTML-encoded
                // quote around the target.
                var cancel = Regex.Match(list.Html, "ViewCustomer.aspx\\?id=" + id + "\\D.*?__doPostBack\\(&#39;([^&]+lbtnCancel)", RegexOptions.Singleline).Groups[1].Value;
                Assert.Contains("取消收藏成功", site.Post(list, cancel).Alerts);
                Assert.Null(Db.Scalar("select Id from Favourite where CustomerId=@p0", id));
            }
            finally
            {
                Drop(new[] { id, pub });
            }
        }

        [Fact]
        public void CustomerIsSharedListedAndUnshared()
        {
            int user = User("t-cus-share");
            int id = Customer("T-CUS-S");
            try
            {
                var site = Site.LoggedIn();
                var share = site.Get("Customer/ShareSalesMan.aspx?customerId=" + id);
                // Searching for 管理员 puts the logged-in user in the first grid row (ctl02), and
                // sharing with oneself is refused.
                Assert.Contains("不可以共享给自己！", site.Post(site.Post(share, null, V("txtName", "管理员"), "btnSearch"), null, null, "gvUser$ctl02$lbtnCollection").Alerts);
                share = site.Post(share, null, V("txtName", "t-cus-share"), "btnSearch");
                Assert.Contains("共享成功！", site.Post(share, null, null, "gvUser$ctl02$lbtnCollection").Alerts);
                // The same grid row posted again is refused as a repeat share.
                Assert.Contains("此客户已共享过,不可以再次共享！", site.Post(share, null, null, "gvUser$ctl02$lbtnCollection").Alerts);

                // The owner's list links a shared customer to its share list through sId.
                Assert.Contains("MyShareList.aspx?sId=" + id, site.Get("Customer/CustomerList.aspx").Html);
                Assert.Contains("t-cus-share", site.Get("Customer/MyShareList.aspx?sId=" + id).Html);

                // The recipient logs in with his name as password, as User set up, and cancels the
                // share from his own list.
                var other = Site.LoggedIn("t-cus-share", "t-cus-share");
                var mine = other.Get("Customer/MyShareList.aspx");
                Assert.Contains("客户T-CUS-S", mine.Html);
                Assert.Contains("取消共享成功", other.Post(mine, "gvShare$ctl02$lbtnCancel").Alerts);
                Assert.Null(Db.Scalar("select Id from Share where Customer=@p0", id));
            }
            finally
            {
                Drop(new[] { id }, user);
            }
        }

        [Fact]
        public void PublicCustomerIsAssignedOnlyWithThePower()
        {
            int user = User("t-cus-dis");
            int id = Customer("T-CUS-D", false);
            try
            {
                // The default login sees an assign link, DisCus(id), for the public customer.
                Assert.Contains("DisCus(" + id + ")", Site.LoggedIn().Get("Customer/PublicCustomerList.aspx").Html);
                // A user made by User, whose role has no button powers, gets no assign link at
                // all.
                Assert.DoesNotContain("DisCus(", Site.LoggedIn("t-cus-dis", "t-cus-dis").Get("Customer/PublicCustomerList.aspx").Html);

                var site = Site.LoggedIn();
                var pick = site.Post(site.Get("Customer/DistributionCustomer.aspx?customerId=" + id), null, V("txtName", "t-cus-dis"), "btnSearch");
                Assert.Contains("分配成功！", site.Post(pick, null, null, "gvUser$ctl02$lbtnCollection").Alerts);
                // Assigning both sets the salesman and makes the customer private, which is why it
                // then leaves the public list.
                var row = Db.Table("select SalesMan, IsPrivated from Customer where Id=@p0", id).Rows[0];
                Assert.Equal(user, Convert.ToInt32(row[0]));
                Assert.True(Convert.ToBoolean(row[1]));
                Assert.DoesNotContain(id, Ids(site.Get("Customer/PublicCustomerList.aspx")));
            }
            finally
            {
                Drop(new[] { id }, user);
            }
        }

        [Fact]
        public void AttachmentIsUploadedListedDownloadedAndDeleted()
        {
            int id = Customer("T-CUS-U");
            try
            {
                var site = Site.LoggedIn();
                var page = site.Get("Upfile.aspx?cstId=" + id);
                Assert.Contains("客户T-CUS-U", page.Html);
                // 1 MB: nginx keeps the post and the download in its temporary files.
                var content = "合同内容" + new string('x', 1 << 20);
                // PostFile uploads content as 合同.txt in file field File_Up and presses Btn_Up.
                page = site.PostFile(page, "Btn_Up", "File_Up", "合同.txt", content);
                Assert.Contains("附件添加成功", page.Alerts);
                Assert.Contains("合同.txt", page.Html);
                // Path holds a file-system path, which File.Exists can check only because the test
                // reads the file system that the site writes to.
                var path = (string)Db.Scalar("select Path from Attachment where CustomerId=@p0", id);
                Assert.True(File.Exists(path));

                // The download postback answers with the stored bytes as the body, so the whole 1
                // MB text must come back unchanged.
                Assert.Equal(content, site.Post(page, "Grid_File$ctl02$lbtnDownload").Html);
                Assert.Contains("删除成功！", site.Post(page, "Grid_File$ctl02$lbtnDelete").Alerts);
                Assert.Null(Db.Scalar("select Id from Attachment where CustomerId=@p0", id));
                // Deleting the attachment removes the file on disk as well as the row.
                Assert.False(File.Exists(path));
                // A file name without an extension is still accepted.
                Assert.Contains("附件添加成功", site.PostFile(page, "Btn_Up", "File_Up", "说明", "无扩展名").Alerts);
            }
            finally
            {
                Drop(new[] { id });
            }
        }

        [Fact]
        public void CustomerSelectKeepsEachListToItsCustomersAndKeywordColumns()
        {
            int mine = Customer("T-CUS-R1"), pub = Customer("T-CUS-R2", false);
            try
            {
                var proxy = new CustomerProxy();
                // Only four arguments vary: the first, the column, the keyword T-CUS-R and the
                // salesman argument; every other filter is empty. Rows are read back as Ids in
                // result order.
                Func<int, string, string, List<int>> select = (idea, col, sales) =>
                    proxy.GetCustomerByCondition(idea, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", col, "T-CUS-R", sales, "", "", "", "")
                        .Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r["Id"])).ToList();
                // With 1 and salesman 1, only the private customer comes back; salesman 2 gives
                // none.
                Assert.Equal(new[] { mine }, select(1, "Code", "1"));
                Assert.Empty(select(1, "Code", "2"));
                // With 3 only the public customer comes back, and with 5 both do, newest first.
                Assert.Equal(new[] { pub }, select(3, "Code", ""));
                Assert.Equal(new[] { pub, mine }, select(5, "Code", ""));
                // Naming IsDeleted as the keyword column gives no rows, although both customers
                // match the keyword by code.
                Assert.Empty(select(5, "IsDeleted", ""));
            }
            finally
            {
                Drop(new[] { mine, pub });
            }
        }

        [Fact]
        public void CustomerInUseCannotBeDeletedAndAChangeOfSalesmanDropsFavouritesOrShares()
        {
            int id = Customer("T-CUS-G");
            try
            {
                var proxy = new CustomerProxy();
                // With nothing attached to it, the customer can be deleted.
                Assert.True(proxy.CanDeleteCustomerByCustomerId(id.ToString()));
                // A single action plan is enough to make the customer undeletable.
                Db.Exec("insert into ActionPlan (CustomerId, ActionTime, IsDeleted) values (@p0, now(), 0)", id);
                Assert.False(proxy.CanDeleteCustomerByCustomerId(id.ToString()));

                Db.Exec("insert into Favourite (UserId, CustomerId, IsDeleted) values (1, @p0, 0)", id);
                Db.Exec("insert into Share (SharedBy, SharedTo, Customer, IsDeleted) values (1, 1, @p0, 0)", id);
                // As asserted, 1 clears only the favourites and leaves the share; 2 then clears
                // the shares.
                proxy.DelCustomerFavoriteAndShare(1, id.ToString());
                Assert.Null(Db.Scalar("select Id from Favourite where CustomerId=@p0", id));
                Assert.NotNull(Db.Scalar("select Id from Share where Customer=@p0", id));
                proxy.DelCustomerFavoriteAndShare(2, id.ToString());
                Assert.Null(Db.Scalar("select Id from Share where Customer=@p0", id));
            }
            finally
            {
                Drop(new[] { id });
            }
        }

        [Fact]
        public void ButtonPowersAndKeywordColumnsAreRead()
        {
            var powers = new RelationshipRolePowerProxy();
            // Button 201 has exactly one row for role 1 and none for role 2.
            Assert.Single(powers.GetDtButtonRoleDt("201", "1").Rows.Cast<System.Data.DataRow>());
            Assert.Empty(powers.GetDtButtonRoleDt("201", "2").Rows.Cast<System.Data.DataRow>());

            var columns = new SysTableProxy();
            // The column list for a table gives CName values; Customer's includes Name.
            Assert.Contains("Name", columns.GetSysTableByAdditon("Customer", "nvarchar").Rows.Cast<System.Data.DataRow>().Select(r => (string)r["CName"]));
            var user = columns.GetSysTableByAdditon("SysUser", "nvarchar").Rows.Cast<System.Data.DataRow>().Select(r => (string)r["CName"]).ToList();
            // SysUser yields 15 columns for nvarchar, and Name and Code come first.
            Assert.Equal(15, user.Count);
            Assert.Equal(new[] { "Name", "Code" }, user.Take(2));
        }
    }
}
