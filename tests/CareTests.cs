/*
 * Runs inquiries and care plans through their pages with a logged-in Site, checks the rows through
 * Db, and calls InqueryProxy and CarePlanProxy directly for the filters. Customers and contacts
 * come from ActionTests.Customer and are removed in finally with ActionTests.DropCustomer, which
 * also deletes the inquiries and care plans that point at them. Each page test saves, finds the
 * row in the customer's list and in a general search, edits it, and deletes it from its view.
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
    /// Inquiries (Care/*) and care plans (CarePlan/*): lists, add, view, edit, delete.
    /// </summary>
    public class CareTests
    {
        [Fact]
        public void InquiryIsAddedForACustomerAndContactListedEditedAndDeleted()
        {
            var (customer, contact) = ActionTests.Customer("T-INQ-J");
            try
            {
                var site = Site.LoggedIn();
                var add = site.Get("Care/AddInquery.aspx?cstId=" + customer);
                // The add page preselects 190 for rblType, and the post then sends 191.
                Assert.Equal("190", add.Field("rblType"));
                var saved = site.Post(add, null, new Dictionary<string, string> { { "txtTitle", "测试咨询甲" }, { "hfLinkManId", contact.ToString() },
                    { "txtContactWay", "010-1234" }, { "ddlInqueryWay", "183" }, { "ddlStatus", "187" }, { "rblType", "191" }, { "txtAreaSummary", "问题" } }, "imgBtnSave");
                Assert.Contains("InqueryList.aspx?cstId=" + customer, saved.Redirects);
                var id = Db.Scalar("select Id from Inquery where Customer=@p0", customer).ToString();
                // The contact given in hfLinkManId is stored as InqueryPerson.
                Assert.Equal(contact, Convert.ToInt32(Db.Scalar("select InqueryPerson from Inquery where Id=@p0", id)));

                // The customer's list appends &amp;cstId to the link, the HTML form of the
                // ampersand. The general list's link ends at the id, so the searches below check
                // for the closing quote.
                Assert.Contains("ViewInquery.aspx?id=" + id + "&amp;cstId=" + customer, site.Get("Care/InqueryList.aspx?cstId=" + customer).Html);
                var list = site.Get("Care/InqueryList.aspx");
                var found = site.Post(list, null, new Dictionary<string, string> { { "txtTitle", "测试咨询" }, { "ddlStatus", "187" }, { "rblType", "191" } }, "btnSearch");
                Assert.Contains("ViewInquery.aspx?id=" + id + "\"", found.Html);
                // Status 189 excludes the inquiry, which is still 187 at this point.
                Assert.DoesNotContain("ViewInquery.aspx?id=" + id + "\"", site.Post(list, null, new Dictionary<string, string> { { "txtTitle", "测试咨询" }, { "ddlStatus", "189" } }, "btnSearch").Html);

                var edit = site.Get("Care/UpdateInquery.aspx?id=" + id);
                Assert.Equal("联系人T-INQ-J", edit.Field("txtLinkManId"));
                site.Post(edit, null, new Dictionary<string, string> { { "txtTitle", "测试咨询乙" }, { "ddlStatus", "189" }, { "txtAreaSummary", "问题乙" } }, "imgBtnSave");
                Assert.Equal("测试咨询乙", Db.Scalar("select Title from Inquery where Id=@p0", id));
                // After the edit the status is 189, which the view shows as 已解决.
                Assert.Equal(189, Convert.ToInt32(Db.Scalar("select Status from Inquery where Id=@p0", id)));

                var view = site.Get("Care/ViewInquery.aspx?id=" + id);
                Assert.Contains("客户T-INQ-J", view.Html);
                Assert.Contains("已解决", view.Html);
                site.Post(view, null, null, "imgBtnDelete");
                Assert.Null(Db.Scalar("select Id from Inquery where Id=@p0", id));
            }
            finally
            {
                ActionTests.DropCustomer(customer);
            }
        }

        [Fact]
        public void CarePlanNeedsALinkWayAndIsListedEditedAndDeleted()
        {
            var (customer, contact) = ActionTests.Customer("T-CARE-J");
            try
            {
                // An active user whose deleted flag is stored as false saves as one whose flag is empty.
                Db.Exec("update SysUser set IsDeleted=0 where Id=1");
                var site = Site.LoggedIn();
                Db.Exec("update SysUser set IsDeleted=NULL where Id=1");
                var add = site.Get("CarePlan/AddCarePlan.aspx?cstId=" + customer);
                var values = new Dictionary<string, string> { { "txtTopic", "测试关怀甲" }, { "hfLinkManId", contact.ToString() }, { "txtPlanStart", "2031-04-01" } };
                // Without ddlLinkway the save stops at the alert and stores no plan.
                Assert.Contains("请选择联系方式！", site.Post(add, null, values, "imgBtnSave").Alerts);
                Assert.Null(Db.Scalar("select Id from CarePlan where CustomerId=@p0", customer));
                values["ddlLinkway"] = "184";
                Assert.Contains("CarePlanList.aspx?cstId=" + customer, site.Post(add, null, values, "imgBtnSave").Redirects);
                var id = Db.Scalar("select Id from CarePlan where CustomerId=@p0", customer).ToString();
                // ChargePerson becomes 1 although no posted field names it.
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("select ChargePerson from CarePlan where Id=@p0", id)));

                Assert.Contains("ViewCarePlan.aspx?id=" + id + "&amp;cstId=" + customer, site.Get("CarePlan/CarePlanList.aspx?cstId=" + customer).Html);
                // The general list finds the plan by a topic fragment and charge person 1.
                var found = site.Post(site.Get("CarePlan/CarePlanList.aspx"), null, new Dictionary<string, string> { { "txtTopic", "测试关怀" }, { "hfChargePerson", "1" } }, "btnSearch");
                Assert.Contains("ViewCarePlan.aspx?id=" + id + "\"", found.Html);

                var edit = site.Get("CarePlan/UpdateCarePlan.aspx?id=" + id);
                // The edit page shows user 1 as 管理员, and the edit, which posts no charge person,
                // leaves ChargePerson at 1.
                Assert.Equal("管理员", edit.Field("txtChargePerson"));
                site.Post(edit, null, new Dictionary<string, string> { { "txtTopic", "测试关怀乙" }, { "ddlLinkway", "185" } }, "imgBtnSave");
                Assert.Equal("测试关怀乙", Db.Scalar("select Topic from CarePlan where Id=@p0", id));
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("select ChargePerson from CarePlan where Id=@p0", id)));

                var view = site.Get("CarePlan/ViewCarePlan.aspx?id=" + id);
                Assert.Contains("联系人T-CARE-J", view.Html);
                Assert.Contains("来访咨询", view.Html);
                // Single also fails the test unless the delete gives exactly one redirect.
                Assert.Contains("CarePlanList.aspx", site.Post(view, null, null, "imgBtnDelete").Redirects.Single());
                Assert.Null(Db.Scalar("select Id from CarePlan where Id=@p0", id));
            }
            finally
            {
                ActionTests.DropCustomer(customer);
            }
        }

        [Fact]
        public void InquiryAndCarePlanListsFilterByTheirFields()
        {
            var (customer, contact) = ActionTests.Customer("T-CARE-F");
            try
            {
                Db.Exec("insert into Inquery (InqueryPerson, Title, Customer, InqueryWay, ContactWay, Type, InqueryTime, Status) values (@p0, '筛选咨询', @p1, 183, '139', 190, '2031-05-10 15:00', 187)", contact, customer);
                Db.Exec("insert into CarePlan (CustomerId, Linkman, Linkway, Topic, PlanStart, ChargePerson) values (@p0, @p1, 184, '筛选关怀', '2031-05-10', 1)", customer, contact);
                var c = customer.ToString();
                var l = contact.ToString();
                var inquiries = new InqueryProxy();
                // With all nine filters set to the row's own values the inquiry is found; type 191
                // or a from date of 05-11 finds nothing.
                Assert.Equal(1, inquiries.Get(1, c, "筛选", l, "187", "183", "139", "190", "2031-05-10", "2031-05-10").Rows.Count);
                Assert.Equal(0, inquiries.Get(1, c, "", "", "", "", "", "191", "", "").Rows.Count);
                Assert.Equal(0, inquiries.Get(1, c, "", "", "", "", "", "", "2031-05-11", "").Rows.Count);
                // Null filters act like empty ones, and the row carries the contact's name as
                // InqueryPersonName.
                Assert.Equal("联系人T-CARE-F", inquiries.Get(1, c, null, null, null, null, null, null, null, null).Rows[0]["InqueryPersonName"]);

                var plans = new CarePlanProxy();
                // The plan starting 2031-05-10 falls inside 05-01 to 05-10. A null linkway filters
                // nothing, while linkway 185 or an end of 05-09 excludes the plan.
                Assert.Equal(1, plans.Get(1, c, l, "184", "筛选", "2031-05-01", "2031-05-10", "1").Rows.Count);
                Assert.Equal(1, plans.Get(1, c, "", null, "", "", "", "").Rows.Count);
                Assert.Equal(0, plans.Get(1, c, "", "185", "", "", "", "").Rows.Count);
                Assert.Equal(0, plans.Get(1, c, "", null, "", "", "2031-05-09", "").Rows.Count);
            }
            finally
            {
                ActionTests.DropCustomer(customer);
            }
        }
    }
}
