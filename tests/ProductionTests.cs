/*
 * Drives the product pages through a logged-in Site session and checks each step against the
 * Production table through Db. Upload posts a file to the uploader handler and returns the name
 * that the add form then carries in its hidden upload field. The first test adds, rejects, lists,
 * views, edits and deletes one product in that order, reusing the id it reads back from the
 * database. The other two tests insert rows directly, call ProductionProxy, and remove their rows
 * in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Proxy;
using Tests.Infrastructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Products (Production/*) and the upload control: list, add with a photo, view, edit, delete.
    /// </summary>
    public class ProductionTests
    {
        /// <summary>Sends a small picture to Uploader.ashx as the upload control's script does; returns its name.</summary>
        internal static string Upload(string name)
        {
            // The file goes to the temp folder under the given name, so the handler receives that
            // name and the caller can pass the same name on to the form.
            var file = Path.Combine(Path.GetTempPath(), name);
            // Writes the fixed bytes from the literal; the add test later expects the stored photo
            // name to end in .gif.
            File.WriteAllBytes(file, Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw=="));
            // WebClient.UploadFile sends the file as a multipart POST. Disposing the client right
            // after the call keeps one connection per upload.
            using (var client = new WebClient()) client.UploadFile(new Uri(Site.Root, "Uploader/Uploader.ashx"), file);
            // Only the local copy is removed. The server keeps its own copy, which the add form
            // later refers to by name.
            File.Delete(file);
            return name;
        }

        /// <summary>
        /// Reads back the id of the product with the given code. The tests use the code as the key
        /// because they set it themselves.
        /// </summary>
        static int Product(string code) => Convert.ToInt32(Db.Scalar("select Id from Production where Code=@p0", code));

        [Fact]
        public void ProductIsAddedWithPhotoListedViewedEditedAndDeleted()
        {
            var site = Site.LoggedIn();
            var add = site.Get("Production/AddProduction.aspx");
            // Uploader1$hfFiles is the hidden field the upload control fills; posting the uploaded
            // name there ties the photo to the new product.
            var values = new Dictionary<string, string> { { "txtName", "测试产品甲" }, { "txtCode", "T-PRD-J" }, { "ddlType", "204" }, { "ddlUnit", "208" },
                { "txtPrice", "12.5" }, { "txtPurchasePrice", "8" }, { "txtNumber", "3" }, { "txtAreaDescription", "描述" }, { "Uploader1$hfFiles", Upload("t-prd-j.gif") } };
            // A successful save is expected to redirect to the product list.
            Assert.Contains("ProductionList.aspx", site.Post(add, null, values, "imgBtnSave").Redirects);
            var id = Product("T-PRD-J");
            // The stored Photo value is the name under which the file is served from
            // UploadFiles/final.
            var photo = Db.Scalar("select Photo from Production where Id=@p0", id).ToString();
            Assert.EndsWith(".gif", photo);
            // A 200 response shows that saving moved or copied the upload into the final folder.
            Assert.Equal(200, site.Get("UploadFiles/final/" + photo).Status);

            // The same code is posted again with the upload cleared, so the duplicate-code alert
            // is the only thing under test.
            values["Uploader1$hfFiles"] = "";
            Assert.Contains("此编号产品已存在！", site.Post(add, null, values, "imgBtnSave").Alerts);
            // A non-numeric price must be caught by the page's currency check before any save.
            values["txtPrice"] = "十二";
            Assert.Contains("请输入货币类型数字！", site.Post(add, null, values, "imgBtnSave").Html);

            // Filters the list by code only, so just the new product is expected.
            var list = site.Post(site.Get("Production/ProductionList.aspx"), null, new Dictionary<string, string> { { "txtCode", "T-PRD-J" } }, "BtmSelect");
            // The closing quote after the id keeps, for example, id 12 from matching a link to id
            // 123.
            Assert.Contains("ViewProduction.aspx?id=" + id + "\"", list.Html);
            // Expects the unit text 台 to be shown for the unit posted on the add form.
            Assert.Contains("台", list.Html);

            var view = site.Get("Production/ViewProduction.aspx?id=" + id);
            Assert.Contains("UploadFiles/final/" + photo, view.Html);
            Assert.Contains("软件产品", view.Html);

            // The edit form shows the stored price 12.5 with two decimals, as 12.50.
            var edit = site.Get("Production/UpdateProduction.aspx?id=" + id);
            Assert.Equal("12.50", edit.Field("txtPrice"));
            // Only the name, price and description are posted, yet a valid save still redirects to
            // the view page.
            Assert.Contains("ViewProduction.aspx?id=" + id, site.Post(edit, null, new Dictionary<string, string> { { "txtName", "测试产品乙" }, { "txtPrice", "20" }, { "txtAreaDescription", "描述" } }, "imgBtnSave").Redirects);
            Assert.Equal("测试产品乙", Db.Scalar("select Name from Production where Id=@p0", id));
            // The photo is not posted on edit, so the stored name must stay unchanged.
            Assert.Equal(photo, Db.Scalar("select Photo from Production where Id=@p0", id));

            // The delete button on the view page is expected to remove the row outright.
            site.Post(view, null, null, "imgBtnDelete");
            Assert.Null(Db.Scalar("select Id from Production where Id=@p0", id));
        }

        [Fact]
        public void ProductInUseIsNotDeleted()
        {
            // Inserted straight into the table, so no page or upload is involved.
            Db.Exec("insert into Production (Name, Code, Unit, Price) values ('在用产品', 'T-PRD-U', 207, 5)");
            var id = Product("T-PRD-U");
            try
            {
                var proxy = new ProductionProxy();
                // A product with no order lines and no sales chances can be deleted.
                Assert.True(proxy.CanDeleteProduction(id.ToString()));
                // OrderId -1 marks a detail line that belongs to no real order, so the cleanup can
                // find it by that value alone.
                Db.Exec("insert into OrderDetail (OrderId, ProductionId, Price, SalePrice, Number) values (-1, @p0, 1, 1, 1)", id);
                Assert.False(proxy.CanDeleteProduction(id.ToString()));
                var site = Site.LoggedIn();
                // The view page must show the in-use message and keep the row rather than delete
                // it.
                Assert.Contains("该产品已被使用,不允许删除!", site.Post(site.Get("Production/ViewProduction.aspx?id=" + id), null, null, "imgBtnDelete").Html);
                Assert.NotNull(Db.Scalar("select Id from Production where Id=@p0", id));

                Db.Exec("delete from OrderDetail where OrderId=-1");
                // A sales chance naming the product in its Production column also counts as a use,
                // even with no order lines left.
                Db.Exec("insert into BussinessChance (Name, Code, Production) values ('产品商机', 'T-PRD-U', @p0)", id);
                Assert.False(proxy.CanDeleteProduction(id.ToString()));
            }
            finally
            {
                // The cleanup runs even if an assertion failed, so a failed run leaves no rows
                // behind. Each delete matches nothing when its row was never added.
                Db.Exec("delete from OrderDetail where OrderId=-1");
                Db.Exec("delete from BussinessChance where Code='T-PRD-U'");
                Db.Exec("delete from Production where Id=@p0", id);
            }
        }

        [Fact]
        public void ListFiltersByNameCodeModelAndArticleNumber()
        {
            // One product carries a name, code, model number and article number, so each filter
            // can be tested against it.
            Db.Exec("insert into Production (Name, Code, ModelNo, ArtNo, Unit, Type) values ('筛选产品', 'T-PRD-F', 'M-77', 'A-88', 207, 205)");
            try
            {
                var proxy = new ProductionProxy();
                // GetProduction takes 0 followed by name, code, model and article number; rows
                // returns how many rows match.
                Func<string, string, string, string, int> rows = (name, code, model, art) => proxy.GetProduction(0, name, code, model, art).Rows.Count;
                // The fragments 筛选, M-7 and A-8 all match the longer stored values, so filters
                // match on part of a value.
                Assert.Equal(1, rows("筛选", "T-PRD-F", "M-7", "A-8"));
                // Filters are combined: a matching code does not help once the name does not
                // match.
                Assert.Equal(0, rows("别的", "T-PRD-F", "", ""));
                Assert.Equal(0, rows("", "", "M-78", ""));
                Assert.Equal(0, rows("", "T-PRD-F", "", "A-89"));
                // Expects the type inserted above to be listed with its name in the TypeName
                // column.
                Assert.Equal("硬件产品", proxy.GetProduction(0, "", "T-PRD-F", "", "").Rows[0]["TypeName"]);
            }
            finally
            {
                Db.Exec("delete from Production where Code='T-PRD-F'");
            }
        }
    }
}
