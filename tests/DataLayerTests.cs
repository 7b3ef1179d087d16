/*
 * Exercises the data layer directly, without the site: PubFunc's encryption, ranking and
 * query-string helpers, the Excel upload pattern, the IDUS entity operations and
 * SqlHelper.FillDataset against the database named by AgileConnectionString. The entity tests
 * create their own rows and delete them again. The FillDataset test works inside a transaction
 * that it rolls back, so the database is left as it was found.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Linq;
using AgileBasic;
using Entity;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The lower layers: encryption of the trial start, SqlHelper and IDUS through the SQL Server stand-in.
    /// </summary>
    public class DataLayerTests
    {
        [Fact]
        public void EncryptionRoundTripsTheTrialStart()
        {
            // The value is the current time as text; the test only needs Encrypt to change it and
            // Decrypt with the same key to return it unchanged.
            var start = DateTime.Now.ToString();
            var secret = PubFunc.Encrypt(start, "ENCRYPTION_KEY_PLACEHOLDER");
            Assert.NotEqual(start, secret);
            Assert.Equal(start, PubFunc.Decrypt(secret, "ENCRYPTION_KEY_PLACEHOLDER"));
        }

        [Fact]
        public void EncryptionWithAnEncodingRoundTrips()
        {
            // The overload taking an Encoding is checked with text outside ASCII, so the round
            // trip covers multi-byte characters as well as '&'.
            var secret = PubFunc.Encrypt("订单 A&B", "key", System.Text.Encoding.Unicode);
            Assert.Equal("订单 A&B", PubFunc.Decrypt(secret, "key", System.Text.Encoding.Unicode));
        }

        [Fact]
        public void OrderListRanksDescendingValues()
        {
            var t = new DataTable { Columns = { { "Score", typeof(int) } } };
            foreach (var v in new[] { 5, 9, 5, 1 }) t.Rows.Add(v);
            // OrderList returns the rows sorted by the column in the given direction, with a dense
            // rank in a new OrderList column: 5, 9, 5, 1 descending gives 9 rank 1, both 5s rank 2
            // and 1 rank 3, so equal values share a rank and no rank is skipped.
            var ranks = PubFunc.OrderList(t, "Score", "desc").Rows.Cast<DataRow>().Select(r => r["OrderList"].ToString());
            Assert.Equal(new[] { "1", "2", "2", "3" }, ranks);
        }

        [Fact]
        public void QueryStringsAreRebuiltEncodedAndRewrittenWithoutEquals()
        {
            // SetQuery reads the query of HttpContext.Current, so a fake request is installed and
            // cleared in finally; the expected string shows the other parameters decoded and
            // re-encoded with lower-case escapes, and page replaced where it stood.
            System.Web.HttpContext.Current = new System.Web.HttpContext(new System.Web.HttpRequest("", "http://localhost/a.aspx", "q=A%26B%3D1+%E8%AE%A2&page=2"), new System.Web.HttpResponse(new System.IO.StringWriter()));
            try { Assert.Equal("q=A%26B%3d1+%e8%ae%a2&page=3", PubFunc.SetQuery("page", "3")); }
            finally { System.Web.HttpContext.Current = null; }
            Assert.Equal("", PubFunc.UrlRewriteQuery(""));
            // UrlRewriteQuery turns each '=' and '&' into '-' and wraps the result in dashes,
            // while an empty query stays empty.
            Assert.Equal("-id-7-all-", PubFunc.UrlRewriteQuery("id=7&all"));
        }

        [Fact]
        public void TheExcelUploadPatternMatchesXlsx()
        {
            // Each ';'-separated pattern is trimmed, regex-escaped, has its '*' widened to '.*'
            // and is anchored, so 'book.xlsx' must match at least one pattern whole.
            Assert.Contains(Common.Common.UploadExtension.Excel.Split(';'), p => System.Text.RegularExpressions.Regex.IsMatch("book.xlsx", "^" + System.Text.RegularExpressions.Regex.Escape(p.Trim()).Replace(@"\*", ".*") + "$"));
        }

        [Fact]
        public void EntityInsertGetUpdateDeleteRoundTrip()
        {
            var created = new Production { Name = "测试产品甲", Code = "T-IDUS-1", Price = 12.5m, IsDeleted = false }.Insert();
            // Insert returns the entity with the Id the database assigned.
            Assert.True(created.Id > 0);
            Assert.Equal("测试产品甲", new Production().GetEntity(created.Id).Name);

            created.Name = "测试产品乙";
            created.Update();
            Assert.Equal("测试产品乙", new Production().GetEntity(created.Id).Name);
            Assert.Contains(new Production().GetAll(), p => p.Id == created.Id && p.Price == 12.5m);

            Assert.True(created.Delete());
            // A second Delete of the same row returns false instead of throwing.
            Assert.False(created.Delete());
            Assert.DoesNotContain(new Production().GetAll(), p => p.Id == created.Id);
        }

        [Fact]
        public void EveryEntityCanBeListed()
        {
            // Only types whose direct base class is a constructed IDUS<T> are found; GetAll is
            // invoked by reflection on a fresh instance of each.
            foreach (var type in typeof(Customer).Assembly.GetTypes().Where(t => t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(IDUS<>)))
            {
                var all = type.GetMethod("GetAll").Invoke(Activator.CreateInstance(type), null);
                Assert.NotNull(all);
            }
            Assert.Single(new Dictionary().GetAll(), d => d.Name == "起始日期");
        }

        [Fact]
        public void FillDatasetGivesValuesInTheProceduresOrder()
        {
            using (var c = new SqlConnection(ConfigurationManager.ConnectionStrings["AgileConnectionString"].ConnectionString))
            {
                c.Open();
                var t = c.BeginTransaction();
                var ds = new DataSet();
                // The overload taking SqlParameter objects fills the table named Dic, whose first
                // row must be the same 起始日期 entry checked above.
                SqlHelper.FillDataset(t, "P_Dictionary_G", ds, new[] { "Dic" }, new SqlParameter("@whatever", 1));
                Assert.Equal("起始日期", ds.Tables["Dic"].Rows[0]["Name"]);
                Assert.Throws<ArgumentException>(() => SqlHelper.FillDataset(t, "P_Dictionary_G", new DataSet(), new[] { "Dic" }, 1, 2));
                t.Rollback();
            }
        }

        [Fact]
        public void AFailingInsertIsRolledBackAndThrows()
        {
            // A name longer than its column makes the procedure fail inside its transaction.
            var before = new RoleList().GetAll().Count;
            Assert.ThrowsAny<Exception>(() => new RoleList { Name = new string('角', 300) }.Insert());
            // An unchanged count shows that the failed Insert left no row behind.
            Assert.Equal(before, new RoleList().GetAll().Count);
            // GetEntity on an Id that no row has must throw.
            Assert.ThrowsAny<Exception>(() => new RoleList().GetEntity(-1));
            // A failing update is not taken for a saved one.
            var role = new RoleList { Name = "失败测试角色" }.Insert();
            role.Name = new string('角', 300);
            // The failed update must surface as a SqlException; finally deletes the role whether
            // or not it did, so the test row never stays.
            try { Assert.ThrowsAny<SqlException>(() => role.Update()); }
            finally { role.Delete(); }
        }
    }
}
