/*
 * Exercises the contact pages and the LinkManProxy procedures against the database and a logged-in
 * Site session. Each test seeds customers through CustomerTests.Customer and contacts through
 * Contact, drives the pages with Site.Get and Site.Post, then checks HTML, alerts, redirects or
 * rows read back through Db. Rows a test inserts directly, such as ActionRecord or CarePlan rows,
 * are deleted by that test. The seeded customer ids, and in the last test the seeded user, go to
 * CustomerTests.Drop in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Proxy;
using Tests.Infrastructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Contacts (Customer/*LinkMan*, CFG/DictionaryDialog): list, add, view, edit, delete, and their procedures.
    /// </summary>
    public class LinkManTests
    {
        /// <summary>
        /// Inserts a non-deleted contact with fixed Status, Capacity and FocusOn codes and returns
        /// its id as the highest Id carrying that name. The lookup is by name only, so each test
        /// uses its own name to keep max(Id) on its own row. The FocusOn value '164;166;' is what
        /// the edit test expects to survive a save.
        /// </summary>
        static int Contact(int customer, string name, int gender)
        {
            Db.Exec("insert into LinkMan (Customer, Name, Gender, Status, Capacity, FocusOn, IsDeleted) values (@p0, @p1, @p2, 146, 149, '164;166;', 0)", customer, name, gender);
            return Convert.ToInt32(Db.Scalar("select max(Id) from LinkMan where Name=@p0", name));
        }

        /// <summary>
        /// Pairs alternating arguments into a form dictionary: V("a", "1", "b", "2") gives {a: 1,
        /// b: 2}. An odd trailing argument is dropped because kv.Length / 2 truncates, and a
        /// repeated key makes ToDictionary throw.
        /// </summary>
        static Dictionary<string, string> V(params string[] kv) =>
            Enumerable.Range(0, kv.Length / 2).ToDictionary(i => kv[2 * i], i => kv[2 * i + 1]);

        [Fact]
        public void ContactsOfACustomerOrAllAreListedAndSearched()
        {
            int c1 = CustomerTests.Customer("T-LM-L1"), c2 = CustomerTests.Customer("T-LM-L2");
            int a = Contact(c1, "联系人列表甲", 1), b = Contact(c2, "联系人列表乙", 0);
            try
            {
                var site = Site.LoggedIn();
                // With cstId the list is limited to c1, so only contact a is linked to
                // ViewLinkMan.aspx.
                Assert.Equal(new[] { a }, CustomerTests.Ids(site.Get("Customer/LinkManList.aspx?cstId=" + c1), "ViewLinkMan.aspx"));
                var list = site.Get("Customer/LinkManList.aspx");
                Assert.Contains("hideFilter();", list.Html);
                // A name keyword matching both seeded contacts must return them with b, the later
                // insert, first.
                Assert.Equal(new[] { b, a }, CustomerTests.Ids(site.Post(list, null, V("ddlKeyword", "Name", "txtKeyword", "联系人列表"), "btnSearch"), "ViewLinkMan.aspx"));
                // rblGender False narrows the result to b, the contact seeded with gender 0; a has
                // gender 1.
                Assert.Equal(new[] { b }, CustomerTests.Ids(site.Post(list, null, V("ddlKeyword", "Name", "txtKeyword", "联系人列表", "rblGender", "False"), "btnSearch"), "ViewLinkMan.aspx"));
                // Choosing a customer through the hidden id hfCustomer, with its display name in
                // hfCstName, filters by customer, so only a, c1's contact, is returned.
                Assert.Equal(new[] { a }, CustomerTests.Ids(site.Post(list, null, V("hfCustomer", c1.ToString(), "hfCstName", "客户T-LM-L1"), "btnSearch"), "ViewLinkMan.aspx"));
            }
            finally
            {
                CustomerTests.Drop(new[] { c1, c2 });
            }
        }

        [Fact]
        public void ContactIsAddedWithItsConcernsAndANameIsRequired()
        {
            int c = CustomerTests.Customer("T-LM-A");
            try
            {
                var site = Site.LoggedIn();
                // The add page links to this same parentDicId=17 dialog. Together the two checks
                // tie the focus picker to dictionary entries, one of which carries title 166.
                var dialog = site.Get("CFG/DictionaryDialog.aspx?parentDicId=17");
                Assert.Contains("客户关心重点列表", dialog.Html);
                Assert.Contains("title=\"166\"", dialog.Html);

                var add = site.Get("Customer/AddLinkMan.aspx?cstId=" + c);
                // The cstId query value prefills the hidden customer field.
                Assert.Equal(c.ToString(), add.Field("hfCustomer"));
                Assert.Contains("parentDicId=17", add.Html);
                // An empty name must be answered with the name-required message.
                Assert.Contains("请输入姓名", site.Post(add, null, V("txtName", "", "txtAreaRemark", ""), "imgBtnSave").Html);
                // Clears any row for this customer so the lookup by customer and name below finds
                // only the real save.
                Db.Exec("delete from LinkMan where Customer=@p0", c);

                // The hf* fields carry the codes that are stored, and the txt* twins only their
                // display text. No gender value is posted, so the true Gender asserted below comes
                // from the form's own default.
                var saved = site.Post(add, null, V("txtName", "联系人新增", "txtBirthday", "1990-05-01", "ddlStatus", "146", "ddlImportance", "161",
                    "hfFocusOn", "164;166;", "txtFocusOn", "价格;服务;", "hfRequirement", "168;", "txtAreaRemark", "备注"), "imgBtnSave");
                Assert.Contains("LinkManList.aspx?cstId=" + c, saved.Redirects);
                var row = Db.Table("select FocusOn, Requirement, Birthday, Gender, Importance from LinkMan where Customer=@p0 and Name='联系人新增'", c).Rows[0];
                Assert.Equal("164;166;", row[0]);
                Assert.Equal("168;", row[1]);
                // The birthday text 1990-05-01 must come back as that date.
                Assert.Equal(new DateTime(1990, 5, 1), Convert.ToDateTime(row[2]));
                Assert.True(Convert.ToBoolean(row[3]));
                Assert.Equal(161, Convert.ToInt32(row[4]));
            }
            finally
            {
                CustomerTests.Drop(new[] { c });
            }
        }

        [Fact]
        public void ContactIsViewedEditedAndDeletedOnlyWhenUnused()
        {
            int c = CustomerTests.Customer("T-LM-E");
            int id = Contact(c, "联系人编辑", 1);
            try
            {
                var site = Site.LoggedIn();
                var view = site.Get("Customer/ViewLinkMan.aspx?id=" + id + "&cstId=" + c);
                foreach (var text in new[] { "客户T-LM-E", "正常", "能力强", "价格;服务;", "男" })
                    Assert.Contains(text, view.Html);

                var edit = site.Get("Customer/UpdateLinkMan.aspx?id=" + id + "&cstId=" + c);
                Assert.Equal("客户T-LM-E", edit.Field("txtCustomer"));
                Assert.Equal("164;166;", edit.Field("hfFocusOn"));
                // AgileRadioButtonList1 is the edit page's gender control, and False flips gender
                // from 1. FocusOn and the customer are not in the posted values, yet both must
                // keep their stored values, while Requirement takes the new '169;'.
                var saved = site.Post(edit, null, V("txtName", "联系人编辑改", "AgileRadioButtonList1", "False", "hfRequirement", "169;", "txtAreaRemark", ""), "imgBtnSave");
                Assert.Contains("修改成功！", saved.Alerts);
                var row = Db.Table("select Name, Gender, Customer, FocusOn, Requirement from LinkMan where Id=@p0", id).Rows[0];
                Assert.Equal("联系人编辑改", row[0]);
                Assert.False(Convert.ToBoolean(row[1]));
                Assert.Equal(c, Convert.ToInt32(row[2]));
                Assert.Equal("164;166;", row[3]);
                Assert.Equal("169;", row[4]);

                // A non-deleted ActionRecord naming this contact in ContactWith counts as a use,
                // so the delete must be refused with an alert.
                Db.Exec("insert into ActionRecord (CustomerId, ContactWith, IsDeleted) values (@p0, @p1, 0)", c, id);
                Assert.Contains("该联系人信息已经被使用过，无法删除。", site.Post(view, null, null, "imgBtnDelete").Alerts);
                // Once that record is gone the same button deletes the contact and redirects to
                // the customer's list. The row must then be gone from LinkMan, with Scalar
                // returning null for its id.
                Db.Exec("delete from ActionRecord where CustomerId=@p0", c);
                Assert.Contains("LinkManList.aspx?cstId=" + c, site.Post(view, null, null, "imgBtnDelete").Redirects);
                Assert.Null(Db.Scalar("select Id from LinkMan where Id=@p0", id));
            }
            finally
            {
                CustomerTests.Drop(new[] { c });
            }
        }

        [Fact]
        public void SearchKeepsToVisibleCustomersAndCanDelCountsUses()
        {
            int user = CustomerTests.User("t-lm-r");
            int own = CustomerTests.Customer("T-LM-R1"), other = CustomerTests.Customer("T-LM-R2");
            // own stays as CustomerTests.Customer created it, while other gets the new user as
            // SalesMan.
            Db.Exec("update Customer set SalesMan=@p0 where Id=@p1", user, other);
            int a = Contact(own, "联系人规则甲", 1), b = Contact(other, "联系人规则乙", 1);
            try
            {
                var proxy = new LinkManProxy();
                // Searches by user id and customer filter, with every other filter empty and the
                // keyword on Name, and returns the contact ids in result order.
                Func<int, string, List<int>> search = (u, cst) => proxy.SearchLinkMan(u, cst, "", "", "", "", "", "", "", "", "", "Name", "联系人规则")
                    .Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r["Id"])).ToList();
                // User 1 sees only own's contact a, and the new user only b. With other's id as an
                // explicit customer filter, user 1 gets b.
                Assert.Equal(new[] { a }, search(1, ""));
                Assert.Equal(new[] { b }, search(user, ""));
                Assert.Equal(new[] { b }, search(1, other.ToString()));

                // CanDel takes the id as a string and is true while nothing refers to the contact.
                // A non-deleted CarePlan with Linkman a turns it false.
                Assert.True(proxy.CanDel(a.ToString()));
                Db.Exec("insert into CarePlan (CustomerId, Linkman, PlanStart, IsDeleted) values (@p0, @p1, now(), 0)", own, a);
                Assert.False(proxy.CanDel(a.ToString()));
            }
            finally
            {
                // CarePlan rows are removed before the customers and the user are dropped.
                Db.Exec("delete from CarePlan where CustomerId=@p0", own);
                CustomerTests.Drop(new[] { own, other }, user);
            }
        }
    }
}
