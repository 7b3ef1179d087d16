/*
 * Each call opens its own connection and closes it on return, so no transaction or session state
 * carries over from one call to the next. Table, Scalar and Exec all bind their values through
 * Command.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Tests.Infrastructure
{
    /// <summary>
    /// SQL against the test database, through the same connection string as the program.
    /// </summary>
    public static class Db
    {
        static string ConnectionString => ConfigurationManager.ConnectionStrings["AgileConnectionString"].ConnectionString;

        static SqlCommand Command(SqlConnection c, string sql, object[] values)
        {
            var cmd = new SqlCommand(sql, c);
            for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i] ?? System.DBNull.Value);
            return cmd;
        }

        /// <summary>Rows of a query; values bind to @p0, @p1 ...</summary>
        public static DataTable Table(string sql, params object[] values)
        {
            using (var c = new SqlConnection(ConnectionString))
            {
                c.Open();
                var t = new DataTable();
                new SqlDataAdapter(Command(c, sql, values)).Fill(t);
                return t;
            }
        }

        /// <summary>
        /// First column of the first row, or null when the query returns no rows; a database NULL
        /// in that cell comes back as DBNull.
        /// </summary>
        public static object Scalar(string sql, params object[] values)
        {
            var t = Table(sql, values);
            return t.Rows.Count == 0 ? null : t.Rows[0][0];
        }

        /// <summary>
        /// Returns the number of rows affected.
        /// </summary>
        public static int Exec(string sql, params object[] values)
        {
            using (var c = new SqlConnection(ConnectionString))
            {
                c.Open();
                return Command(c, sql, values).ExecuteNonQuery();
            }
        }
    }
}
