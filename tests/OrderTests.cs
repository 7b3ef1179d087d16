/*
 * Drives the order pages and the OrderProxy procedures end to end against the database. Data seeds
 * a customer and contact through ActionTests.Customer, a sales chance and two products. Create
 * builds an order through the add page's postbacks, and Line names the grid text boxes that
 * quantity postbacks target. Each test passes its code to Data and to Drop in finally. The amounts
 * asserted throughout follow from the sale prices 20 and 12.5.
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
    /// Orders (Order/*): list, create with product lines, view, edit, delete.
    /// </summary>
    public class OrderTests
    {
        /// <summary>A customer with a contact and a sales chance, and two products (prices 20 and 12.5).</summary>
        static (int customer, int contact, int chance, int product1, int product2) Data(string code)
        {
            var (customer, contact) = ActionTests.Customer(code);
            Db.Exec("insert into BussinessChance (Name, CustomerId, Code) values (@p0, @p1, @p2)", "商机" + code, customer, code);
            // Only the first product gets a purchase price, 15, which created order lines store as
            // Price next to the sale price 20.
            Db.Exec("insert into Production (Name, Code, Unit, Price, PurchasePrice) values (@p0, @p1, 207, 20, 15), (@p2, @p3, 207, 12.5, NULL)", "产品" + code + "-1", code + "-1", "产品" + code + "-2", code + "-2");
            // Runs a lookup with the code bound as @p0. The product codes are code-1 and code-2.
            Func<string, int> id = sql => Convert.ToInt32(Db.Scalar(sql, code, customer));
            return (customer, contact, id("select Id from BussinessChance where Code=@p0"), id("select Id from Production where Code=concat(@p0,'-1')"), id("select Id from Production where Code=concat(@p0,'-2')"));
        }

        static void Drop(string code, int customer)
        {
            // Order lines of this customer's orders go first. This method does not delete the
            // OrderList rows themselves.
            Db.Exec("delete d from OrderDetail d join OrderList o on o.Id=d.OrderId where o.CustomerId=@p0", customer);
            // The pattern code-% matches both seeded products.
            Db.Exec("delete from Production where Code like concat(@p0,'-%')", code);
            ActionTests.DropCustomer(customer);
        }

        /// <summary>
        /// Builds a grid row control's posted name. The grid is GridOrderDetail when the page
        /// contains that text and GridOrder otherwise. Data rows start at ctl02, so row 0's
        /// txtNumber gives GridOrder$ctl02$txtNumber.
        /// </summary>
        static string Line(Page page, int row, string field) => "GridOrder" + (page.Html.Contains("GridOrderDetail") ? "Detail" : "") + "$ctl0" + (row + 2) + "$" + field;

        /// <summary>Creates order code for the customer with one line of each product, the first one twice over.</summary>
        static int Create(Site site, string code, (int customer, int contact, int chance, int product1, int product2) d)
        {
            // The same header values are posted with every postback, copied and extended with
            // hfOrder where a product is added.
            var form = new Dictionary<string, string> { { "txtCode", code }, { "txtCustomerId", "客户" }, { "hfCustomerId", d.customer.ToString() }, { "ddlType", "202" },
                { "txtOrderTime", "2031-04-05" }, { "txtChanceId", "商机" }, { "hfChanceId", d.chance.ToString() }, { "txtLinkManId", "联系人" }, { "hfLinkManId", d.contact.ToString() },
                { "txtAreaProcess", "流程" }, { "txtAreaSummary", "备注" } };
            var page = site.Get("Order/AddOrder.aspx");
            // Saving before any product is added must be refused with an alert.
            Assert.Contains("请添加产品单", site.Post(page, null, form, "imgBtnSave").Alerts);
            // Each BtnAddOrder postback with hfOrder set appends a line for that product at
            // quantity 1, giving 20 + 12.5 = 32.5.
            page = site.Post(page, null, new Dictionary<string, string>(form) { { "hfOrder", d.product1.ToString() } }, "BtnAddOrder");
            page = site.Post(page, null, new Dictionary<string, string>(form) { { "hfOrder", d.product2.ToString() } }, "BtnAddOrder");
            Assert.Equal("32.5", page.Field("txtOrderAmount"));
            // The quantity box itself is the postback target, and the amount is recomputed: 2 × 20
            // + 12.5 = 52.5.
            page = site.Post(page, Line(page, 0, "txtNumber"), new Dictionary<string, string>(form) { { Line(page, 0, "txtNumber"), "2" } });
            Assert.Equal("52.5", page.Field("txtOrderAmount"));
            Assert.Contains("添加成功", site.Post(page, null, form, "imgBtnSave").Alerts);
            return Convert.ToInt32(Db.Scalar("select Id from OrderList where Code=@p0", code));
        }

        [Fact]
        public void OrderIsCreatedWithLinesAndItsCodeOnlyOnce()
        {
            var d = Data("T-ORD-C");
            try
            {
                var site = Site.LoggedIn();
                var id = Create(site, "T-ORD-C-1", d);
                // The stored amount matches the page total. The first line keeps purchase price 15
                // as Price, sale price 20 and quantity 2.
                Assert.Equal(52.5m, Convert.ToDecimal(Db.Scalar("select OrderAmount from OrderList where Id=@p0", id)));
                Assert.Equal("备注", Db.Scalar("select Summary from OrderList where Id=@p0", id));
                var lines = Db.Table("select ProductionId, Price, SalePrice, Number from OrderDetail where OrderId=@p0 order by Id", id);
                Assert.Equal(2, lines.Rows.Count);
                Assert.Equal(new object[] { d.product1, 15m, 20m, 2 }, lines.Rows[0].ItemArray);
                Assert.Equal(d.product2, Convert.ToInt32(lines.Rows[1]["ProductionId"]));

                // Opening the add page with cstId preselects the customer. Reusing T-ORD-C-1 must
                // be refused, leaving one order with that code.
                var again = site.Get("Order/AddOrder.aspx?cstId=" + d.customer);
                Assert.Equal(d.customer.ToString(), again.Field("hfCustomerId"));
                again = site.Post(again, null, new Dictionary<string, string> { { "txtCode", "T-ORD-C-1" }, { "hfOrder", d.product1.ToString() } }, "BtnAddOrder");
                Assert.Contains("此订单已存在", site.Post(again, null, new Dictionary<string, string> { { "txtAreaProcess", "" }, { "txtAreaSummary", "" } }, "imgBtnSave").Alerts);
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from OrderList where Code='T-ORD-C-1'")));

                // After a line is deleted every remaining line is saved, more than a page of them too.
                var big = site.Get("Order/AddOrder.aspx?cstId=" + d.customer);
                var form = new Dictionary<string, string> { { "txtCode", "T-ORD-C-2" }, { "ddlType", "202" }, { "txtOrderTime", "2031-04-05" }, { "txtAreaProcess", "" }, { "txtAreaSummary", "" } };
                // Twelve adds of product1 make 12 lines, and Delete$0 on GridOrder removes the
                // first, so 11 must reach OrderDetail.
                for (int i = 0; i < 12; i++)
                    big = site.Post(big, null, new Dictionary<string, string>(form) { { "hfOrder", d.product1.ToString() } }, "BtnAddOrder");
                big = site.Post(big, "GridOrder", form, null, "Delete$0");
                Assert.Contains("添加成功", site.Post(big, null, form, "imgBtnSave").Alerts);
                Assert.Equal(11, Convert.ToInt32(Db.Scalar("select count(*) from OrderDetail where OrderId=(select Id from OrderList where Code='T-ORD-C-2')")));
            }
            finally
            {
                Drop("T-ORD-C", d.customer);
            }
        }

        [Fact]
        public void OrdersAreListedSearchedAndListedForOneCustomer()
        {
            var d = Data("T-ORD-L");
            var other = ActionTests.Customer("T-ORD-L2").Item1;
            try
            {
                // Two orders on different customers with different types and dates; T-ORD-L-2 has
                // no contact.
                Db.Exec("insert into OrderList (Code, Type, CustomerId, LinkManId, Salesman, OrderTime, OrderAmount) values ('T-ORD-L-1', 202, @p0, @p1, 1, '2031-04-05', 10), ('T-ORD-L-2', 203, @p2, NULL, 1, '2031-04-06', 20)", d.customer, d.contact, other);
                var site = Site.LoggedIn();
                var list = site.Get("Order/OrderList.aspx");
                Assert.Contains(">T-ORD-L-1<", list.Html);
                Assert.Contains(">T-ORD-L-2<", list.Html);
                // The code prefix, type 202 and dates from 2031-04-05 to 2099-01-01 must match
                // only T-ORD-L-1, and its contact's name must appear in the results.
                var found = site.Post(list, null, new Dictionary<string, string> { { "txtOrderCode", "T-ORD-L" }, { "ddlType", "202" }, { "txtOrderTime", "2031-04-05" }, { "LblTime", "2099-01-01" } }, "BtnSelect");
                Assert.Contains(">T-ORD-L-1<", found.Html);
                Assert.DoesNotContain(">T-ORD-L-2<", found.Html);
                Assert.Contains("联系人T-ORD-L", found.Html);

                // With cstId each view link carries the customer id, and other customers' orders
                // are left out.
                var mine = site.Get("Order/OrderList.aspx?cstId=" + d.customer);
                Assert.Matches("ViewOrder.aspx\\?id=\\d+&amp;cstId=" + d.customer, mine.Html);
                Assert.DoesNotContain(">T-ORD-L-2<", mine.Html);
            }
            finally
            {
                ActionTests.DropCustomer(other);
                Drop("T-ORD-L", d.customer);
            }
        }

        [Fact]
        public void OrderIsViewedLineDeletedAndOrderDeleted()
        {
            var d = Data("T-ORD-V");
            try
            {
                var site = Site.LoggedIn();
                var id = Create(site, "T-ORD-V-1", d);
                var view = site.Get("Order/ViewOrder.aspx?id=" + id);
                Assert.Contains("客户T-ORD-V", view.Html);
                Assert.Contains("产品T-ORD-V-2", view.Html);
                Assert.Contains("2031-04-05", view.Html);

                // Delete$1 removes the second line, product2, from the database at once, without a
                // save.
                view = site.Post(view, "GridOrder", null, null, "Delete$1");
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from OrderDetail where OrderId=@p0", id)));
                Assert.DoesNotContain("产品T-ORD-V-2", view.Html);

                // Deleting the order redirects to the list and removes both the order row and its
                // remaining line.
                Assert.Contains("OrderList.aspx?id=" + id, site.Post(view, null, null, "imgBtnDelete").Redirects);
                Assert.Null(Db.Scalar("select Id from OrderList where Id=@p0", id));
                Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from OrderDetail where OrderId=@p0", id)));
            }
            finally
            {
                Drop("T-ORD-V", d.customer);
            }
        }

        [Fact]
        public void OrderIsEditedLinesChangedAddedAndRemoved()
        {
            var d = Data("T-ORD-E");
            try
            {
                var site = Site.LoggedIn();
                var id = Create(site, "T-ORD-E-1", d);
                var texts = new Dictionary<string, string> { { "txtAreaProcess", "流程" }, { "txtAreaSummary", "改过的备注" } };

                var edit = site.Get("Order/UpdateOrder.aspx?id=" + id);
                Assert.Equal("客户T-ORD-E", edit.Field("txtCustomerId"));
                // The saved total 52.5 may show with trailing zeros.
                Assert.Matches("总价格：</td><td>52\\.50*</td>", edit.Html);
                // Row 1 is product2's line at 12.5, so quantity 4 gives 2 × 20 + 4 × 12.5 = 90.
                edit = site.Post(edit, Line(edit, 1, "txtNumber"), new Dictionary<string, string>(texts) { { Line(edit, 1, "txtNumber"), "4" } });
                Assert.Equal("90", edit.Field("txtOrderAmount"));
                Assert.Matches("总价格：</td><td>90(\\.0+)?</td>", edit.Html);
                // Adding product1 again appends a third line at quantity 1, so the save stores
                // three lines and 90 + 20 = 110, then redirects to the order's view.
                edit = site.Post(edit, null, new Dictionary<string, string>(texts) { { "hfOrder", d.product1.ToString() } }, "BtnAddOrder");
                Assert.Contains("ViewOrder.aspx?id=" + id, site.Post(edit, null, texts, "imgBtnSave").Redirects);
                Assert.Equal(3, Convert.ToInt32(Db.Scalar("select count(*) from OrderDetail where OrderId=@p0", id)));
                Assert.Equal(4, Convert.ToInt32(Db.Scalar("select Number from OrderDetail where OrderId=@p0 and ProductionId=@p1", id, d.product2)));
                Assert.Equal(110m, Convert.ToDecimal(Db.Scalar("select OrderAmount from OrderList where Id=@p0", id)));
                Assert.Equal("改过的备注", Db.Scalar("select Summary from OrderList where Id=@p0", id));

                edit = site.Get("Order/UpdateOrder.aspx?id=" + id);
                // Row 0 is product1 at quantity 2, worth 40. Deleting it and saving leaves two
                // lines and 110 − 40 = 70.
                edit = site.Post(edit, "GridOrderDetail", texts, null, "Delete$0");
                site.Post(edit, null, texts, "imgBtnSave");
                Assert.Equal(2, Convert.ToInt32(Db.Scalar("select count(*) from OrderDetail where OrderId=@p0", id)));
                Assert.Equal(70m, Convert.ToDecimal(Db.Scalar("select OrderAmount from OrderList where Id=@p0", id)));

                // A save that deletes one line keeps the quantity changed on another.
                edit = site.Get("Order/UpdateOrder.aspx?id=" + id);
                // In one edit the first line is deleted and the line now at row 0 set to 5. The
                // save must leave exactly one line, with quantity 5.
                edit = site.Post(edit, "GridOrderDetail", texts, null, "Delete$0");
                edit = site.Post(edit, Line(edit, 0, "txtNumber"), new Dictionary<string, string>(texts) { { Line(edit, 0, "txtNumber"), "5" } });
                site.Post(edit, null, texts, "imgBtnSave");
                Assert.Equal("5", string.Join(",", Db.Table("select Number from OrderDetail where OrderId=@p0", id).Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString())));

                // An order left without lines takes a new product.
                Db.Exec("delete from OrderDetail where OrderId=@p0", id);
                // The add postback runs on an order with no lines, and the save must store that
                // one line.
                edit = site.Post(site.Get("Order/UpdateOrder.aspx?id=" + id), null, new Dictionary<string, string>(texts) { { "hfOrder", d.product1.ToString() } }, "BtnAddOrder");
                site.Post(edit, null, texts, "imgBtnSave");
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from OrderDetail where OrderId=@p0", id)));
            }
            finally
            {
                Drop("T-ORD-E", d.customer);
            }
        }

        [Fact]
        public void OrderProceduresCheckCodesReadLinesByPositionAndDeleteLines()
        {
            var d = Data("T-ORD-P");
            try
            {
                // P-1 and the first P-2 are live, and the second P-2 is flagged IsDeleted. Ids are
                // read in insert order, so ids[2] is the deleted order, which gets one line of its
                // own.
                Db.Exec("insert into OrderList (Code, Type, CustomerId, Salesman, OrderTime) values ('T-ORD-P-1', 202, @p0, 1, '2031-04-05'), ('T-ORD-P-2', 202, @p0, 1, '2031-04-05')", d.customer);
                Db.Exec("insert into OrderList (Code, Type, CustomerId, Salesman, OrderTime, IsDeleted) values ('T-ORD-P-2', 202, @p0, 1, '2031-04-05', 1)", d.customer);
                var ids = Db.Table("select Id from OrderList where CustomerId=@p0 order by Id", d.customer).Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray();
                Db.Exec("insert into OrderDetail (OrderId, ProductionId, Price, SalePrice, Number) values (@p0, @p1, 15, 18, 3), (@p0, @p2, 0, 12.5, 1), (@p3, @p1, 1, 1, 1)", ids[0], d.product1, d.product2, ids[2]);

                var proxy = new OrderProxy();
                // InsertOrder(0, P-1) is true and InsertOrder(1, P-1) false, while InsertOrder(1,
                // P-2) is true. After OrderlistDeleteCode(2, P-2) those answers flip, and the
                // deleted P-2 order's line is gone.
                Assert.True(proxy.InsertOrder(0, "T-ORD-P-1"));
                Assert.False(proxy.InsertOrder(1, "T-ORD-P-1"));
                Assert.True(proxy.InsertOrder(1, "T-ORD-P-2"));
                proxy.OrderlistDeleteCode(2, "T-ORD-P-2");
                Assert.False(proxy.InsertOrder(1, "T-ORD-P-2"));
                Assert.True(proxy.InsertOrder(0, "T-ORD-P-2"));
                Assert.Equal(0, Convert.ToInt32(Db.Scalar("select count(*) from OrderDetail where OrderId=@p0", ids[2])));

                // Lines come back by column position: 0 line id, 2 product id, 3 purchase price, 4
                // sale price, 5 quantity, 7 product name, with prices to two decimals. GetOrder(0,
                // product id) returns that product.
                var line = proxy.GetOrderDetail(0, ids[0].ToString()).Rows[0];
                Assert.Equal(new[] { d.product1.ToString(), "15.00", "18.00", "3", "产品T-ORD-P-1" }, new[] { line[2], line[3], line[4], line[5], line[7] }.Select(v => v.ToString()));
                Assert.Equal("产品T-ORD-P-1", proxy.GetOrder(0, d.product1.ToString()).Rows[0]["Name"]);
                Assert.True(proxy.CanDeleteOrder(line[0].ToString()));

                // First argument 1 with a line id removes that line, and 0 with an order id
                // removes the rest of the order's lines.
                proxy.OrderDetailDelete(1, line[0].ToString());
                Assert.Equal(1, proxy.GetOrderDetail(0, ids[0].ToString()).Rows.Count);
                proxy.OrderDetailDelete(0, ids[0].ToString());
                Assert.Equal(0, proxy.GetOrderDetail(0, ids[0].ToString()).Rows.Count);
            }
            finally
            {
                Drop("T-ORD-P", d.customer);
            }
        }
    }
}
