/*
 * Runs SQL commands on the connection of a transaction the caller already holds, so the caller
 * decides when to commit or roll back. PrepareCommand builds each command and turns null input
 * values into database nulls; ExecuteScalar, ExecuteDataset, ExecuteNonQuery and the first
 * FillDataset each dispose their command and clear its parameters before returning. The second
 * FillDataset asks the server for a stored procedure's parameter list, fills it with the values
 * given by position, and then hands over to the first FillDataset.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace AgileBasic {
    /// <summary>
    /// Runs commands inside the caller's transaction for DataAccessBase.
    /// </summary>
    public sealed class SqlHelper {
        /// <summary>
        /// The private constructor keeps the class from being created; all of its members are
        /// static.
        /// </summary>
        private SqlHelper() { }

        /// <summary>
        /// The command is bound to both transaction.Connection and the transaction, so the
        /// transaction must be non-null and still active with its connection open.
        /// </summary>
        private static SqlCommand PrepareCommand(SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters) {
            SqlCommand command = new SqlCommand(commandText, transaction.Connection, transaction);
            command.CommandType = commandType;
            if (commandParameters != null) {
                foreach (SqlParameter p in commandParameters) {
                    // Null entries are skipped, so an array with empty slots can be passed.
                    if (p == null) continue;
                    // A parameter left null is sent as a database null rather than left out.
                    if (p.Value == null && (p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput)) {
                        p.Value = DBNull.Value;
                    }
                    command.Parameters.Add(p);
                }
            }
            return command;
        }

        public static object ExecuteScalar(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters) {
            using (SqlCommand command = PrepareCommand(transaction, commandType, commandText, commandParameters)) {
                object value = command.ExecuteScalar();
                // Clearing detaches the parameters from this command; an ADO.NET SqlParameter can
                // belong to only one collection at a time, so this lets the caller reuse them.
                command.Parameters.Clear();
                return value;
            }
        }

        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters) {
            using (SqlCommand command = PrepareCommand(transaction, commandType, commandText, commandParameters)) {
                DataSet ds = new DataSet();
                // Fill names the tables Table, Table1, and so on, one for each result set.
                new SqlDataAdapter(command).Fill(ds);
                command.Parameters.Clear();
                return ds;
            }
        }

        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters) {
            using (SqlCommand command = PrepareCommand(transaction, commandType, commandText, commandParameters)) {
                int rows = command.ExecuteNonQuery();
                command.Parameters.Clear();
                return rows;
            }
        }

        /// <summary>
        /// Each result set goes into the next named table; further result sets into Table1, Table2 ...
        /// </summary>
        public static void FillDataset(SqlTransaction transaction, CommandType commandType, string commandText, DataSet dataSet, string[] tableNames, params SqlParameter[] commandParameters) {
            using (SqlCommand command = PrepareCommand(transaction, commandType, commandText, commandParameters)) {
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                if (tableNames != null) {
                    for (int i = 0; i < tableNames.Length; i++) {
                        // With tableNames {"Orders", "Lines"}, "Table" maps to "Orders" and
                        // "Table1" to "Lines"; a third result set keeps the name "Table2".
                        adapter.TableMappings.Add(i == 0 ? "Table" : "Table" + i, tableNames[i]);
                    }
                }
                // Fill adds rows into the caller's DataSet, so any table already present under a
                // mapped name gets the new rows appended.
                adapter.Fill(dataSet);
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Gives the values to the procedure in the order of its parameter list; a SqlParameter
        /// among the values gives its Value.
        /// </summary>
        public static void FillDataset(SqlTransaction transaction, string spName, DataSet dataSet, string[] tableNames, params object[] parameterValues) {
            SqlParameter[] parameters = null;
            if (parameterValues != null && parameterValues.Length > 0) {
                // DeriveParameters makes a round trip to the server on the same transaction to
                // read the procedure's declared parameters.
                using (SqlCommand derive = new SqlCommand(spName, transaction.Connection, transaction)) {
                    derive.CommandType = CommandType.StoredProcedure;
                    SqlCommandBuilder.DeriveParameters(derive);
                    System.Collections.Generic.List<SqlParameter> list = new System.Collections.Generic.List<SqlParameter>();
                    foreach (SqlParameter p in derive.Parameters) {
                        // The return value is left out so that only declared parameters are
                        // counted. A procedure with @a and @b therefore needs exactly two values.
                        if (p.Direction != ParameterDirection.ReturnValue) list.Add(p);
                    }
                    // The derived parameters are detached here so PrepareCommand can add them to
                    // the new command.
                    derive.Parameters.Clear();
                    // A count mismatch throws before any query runs.
                    if (list.Count != parameterValues.Length) {
                        throw new ArgumentException("Parameter count does not match Parameter Value count.");
                    }
                    parameters = list.ToArray();
                }
                for (int i = 0; i < parameters.Length; i++) {
                    object value = parameterValues[i];
                    SqlParameter given = value as SqlParameter;
                    // Only position decides which parameter gets the value; a passed SqlParameter
                    // contributes its Value and nothing else, not its name or direction.
                    if (given != null) value = given.Value;
                    parameters[i].Value = value ?? DBNull.Value;
                }
            }
            // If no values were passed, parameters stays null and the procedure is called with no
            // arguments.
            FillDataset(transaction, CommandType.StoredProcedure, spName, dataSet, tableNames, parameters);
        }
    }
}
