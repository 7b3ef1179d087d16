/*
 * Runs SQL commands and stored procedures against one configured SQL Server database through
 * SqlHelper, each call inside its own short transaction. Every method opens a new connection,
 * begins a transaction, hands that transaction to SqlHelper, commits on success, rolls back and
 * rethrows on failure, and closes the connection in finally. As a result, no connection or
 * transaction outlives a call. The internal static methods serve the entity class IDUS, and the
 * protected instance methods serve derived data access classes. Calls need no setup and no order;
 * the connection string is the only shared state.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace AgileBasic {
    public class DataAccessBase {
        /// <summary>
        /// Read once, when the class is first used. If the configuration has no entry named
        /// AgileConnectionString, the indexer yields null and ToString throws. The type then cannot
        /// be initialised, so every later use of this class fails as well.
        /// </summary>
        private static string ConnectionString = ConfigurationManager.ConnectionStrings["AgileConnectionString"].ToString();

        #region Insert Query
        /// <summary>
        /// Returns the first column of the first row that the command yields, so an insert
        /// procedure must report the new key by selecting it. IDUS.Insert passes this value
        /// straight to GetEntity.
        /// </summary>
        internal static object Insert(CommandType commandType, string commandText, params SqlParameter[] parameter) {
            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();
            // A transaction is begun even for a single command, so a procedure that runs several
            // statements commits or rolls back as one unit.
            SqlTransaction trans = conn.BeginTransaction();
            // On failure the transaction is rolled back and the error goes on to the caller.
            object value = new object();
            try
            {
                value = SqlHelper.ExecuteScalar(trans, commandType, commandText, parameter);
                trans.Commit();

            }
            catch
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }
            return value;
            
        }


        #endregion

        #region Select and Manipulation Queries
        /// <summary>
        /// On failure the transaction is rolled back and the SQL error goes on to the caller.
        /// </summary>
        internal static DataSet Select(CommandType commandType, string commandText, params SqlParameter[] parameter) {
            DataSet ds = new DataSet();
            SqlConnection con = new SqlConnection(ConnectionString);
            con.Open();
            SqlTransaction trans = con.BeginTransaction();
            try
            {
                // Unlike the protected ExecuteDataSet, this passes the parameter array to
                // SqlHelper without checking it, so a null array, such as the one GetAll passes,
                // is forwarded as is.
                ds = SqlHelper.ExecuteDataset(trans, commandType, commandText, parameter);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                con.Close();
            }
            return ds;
        }

        /// <summary>
        /// Returns -1 when the procedure suppresses row counts; a failure is rolled back and thrown.
        /// </summary>
        internal static int ExecuteNonQuery(CommandType commandType, string commandText, params SqlParameter[] parameter) {
            // IDUS.Delete treats any value above zero as success, and IDUS.Update ignores the
            // result entirely.
            int affectedRows = -1;
            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                affectedRows = SqlHelper.ExecuteNonQuery(trans, commandType, commandText, parameter);
                trans.Commit();
            }
            catch
            {
                affectedRows = -1;
                trans.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }
            return affectedRows;
        }

        /// <summary>
        /// Instance counterpart of ExecuteNonQuery for derived classes. Unlike it, a null or empty
        /// parameter array selects SqlHelper's overload that takes no parameters.
        /// </summary>
        protected int ExceuteNonQuery(CommandType commandType, string commandText, params SqlParameter[] parameter) {
            int affectedRows = -1;
            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                // Example: a call with no trailing arguments gets an empty params array of Length
                // 0, so the else branch runs; an explicit null also takes that branch.
                if (parameter != null && parameter.Length != 0)
                {
                    affectedRows = SqlHelper.ExecuteNonQuery(trans, commandType, commandText, parameter);
                }
                else
                {
                    affectedRows = SqlHelper.ExecuteNonQuery(trans, commandType, commandText);
                }
                trans.Commit();
            }
            catch
            {
                affectedRows = -1;
                trans.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }
            return affectedRows;
        }

        /// <summary>
        /// Fixes the command type to stored procedure, so spName must be a procedure name and not
        /// SQL text.
        /// </summary>
        protected int ExceuteNonQuery(string spName, params SqlParameter[] parameter) {
            return ExceuteNonQuery(CommandType.StoredProcedure, spName, parameter);
        }

        #endregion

        #region Direct execution methods

        /// <summary>
        /// A failure is rolled back and thrown, so null only means a query that returned no rows.
        /// </summary>
        protected object ExecuteScalar(CommandType commandType, string commandText, params SqlParameter[] parameter) {
            // The placeholder object is never returned: success overwrites it with SqlHelper's
            // result, and failure throws.
            object value = new object();
            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            try
            {

                // Same null-or-empty test as ExceuteNonQuery: no parameters means the SqlHelper
                // overload without a parameter array.
                if (parameter != null && parameter.Length != 0)
                {
                    value = SqlHelper.ExecuteScalar(trans, commandType, commandText, parameter);
                }
                else
                {
                    value = SqlHelper.ExecuteScalar(trans, commandType, commandText);
                }
                trans.Commit();
            }
            catch
            {
                value = null;
                trans.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }
            return value;
        }


        /// <summary>
        /// Treats spName as a stored procedure name and forwards the parameters unchanged, so the
        /// null-or-empty check above still applies.
        /// </summary>
        protected object ExecuteScalar(string spName, params SqlParameter[] parameter) {
                return ExecuteScalar(CommandType.StoredProcedure, spName, parameter);
            } 

        /// <summary>
        /// A failure is rolled back and thrown.
        /// </summary>
        protected DataSet ExecuteDataSet(CommandType commandType, string commandText, params SqlParameter[] parameter) {
            // The returned DataSet holds the result sets the command produced; GetTable below
            // keeps only the first of them.
            DataSet dataSet = new DataSet();
            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                if (parameter != null && parameter.Length != 0)
                {
                    dataSet = SqlHelper.ExecuteDataset(trans, commandType, commandText, parameter);

                }
                else
                {
                    dataSet = SqlHelper.ExecuteDataset(trans, commandType, commandText);
                }
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }
            return dataSet;
        }

        protected DataSet ExecuteDataSet(string spName, params SqlParameter[] parameter) {
            return ExecuteDataSet(CommandType.StoredProcedure, spName, parameter);
        }
        #endregion

        #region Table Methods
        /// <summary>
        /// Throws the SQL error if the command failed, and an index error if it returned no result set.
        /// </summary>
        protected DataTable GetTable(CommandType commandType, string commandText, params SqlParameter[] parameter) {
            // Keeps only the first result set; for example, a procedure that runs two SELECTs
            // gives back just the rows of the first.
            return ExecuteDataSet(commandType, commandText, parameter).Tables[0];
        }

        /// <summary>
        /// Same as above, with the command type fixed to stored procedure.
        /// </summary>
        protected DataTable GetTable(string spName, params SqlParameter[] parameter) {
            return ExecuteDataSet(spName, parameter).Tables[0];
        }
        #endregion
    

        #region Fill Dataset methods
        /// <summary>
        /// Errors are rolled back and passed to the caller.
        /// </summary>
        protected void FillDataSet(CommandType commandType, string commandText, DataSet ds, string[] tableNames) {
            // Unlike the methods above, the caller owns the DataSet, and it is filled in place
            // rather than returned. The table names go to SqlHelper along with it.
            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                SqlHelper.FillDataset(trans, commandType, commandText, ds, tableNames);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Single-table form: wraps tableName in a one-element array for the same SqlHelper call.
        /// </summary>
        protected void FillDataSet(CommandType commandType, string commandText, DataSet ds, string tableName) {

            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                // A null tableName still produces an array of length one, holding a null element.
                SqlHelper.FillDataset(trans, commandType, commandText, ds, new string[] { tableName });
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Adds SqlParameter objects to the single-name form; the command type still decides
        /// whether commandText is SQL text or a procedure name.
        /// </summary>
        protected void FillDataSet(CommandType commandType, string commandText, DataSet ds, string tableName, params SqlParameter[] paramsValue) {
            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                SqlHelper.FillDataset(trans, commandType, commandText, ds, new string[] { tableName }, paramsValue);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Most general SqlParameter form: several table names plus parameters, with the command
        /// type chosen by the caller.
        /// </summary>
        protected void FillDataSet(CommandType commandType, string commandText, DataSet ds, string[] tableNames, params SqlParameter[] paramsValue) {
            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                SqlHelper.FillDataset(trans, commandType, commandText, ds, tableNames, paramsValue);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Takes plain values instead of SqlParameter objects and takes no command type. spName and
        /// the values go to SqlHelper's stored-procedure overload, which must relate each value to
        /// a procedure parameter because no names are given.
        /// </summary>
        protected void FillDataSet(string spName, DataSet ds, string tableName, params object[] paramsValue) {
            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                SqlHelper.FillDataset(trans, spName, ds, new string[] { tableName }, paramsValue);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Multi-table form of the value-based overload above.
        /// </summary>
        protected void FillDataSet(string spName, DataSet ds, string[] tableNames, params object[] paramsValue) {
            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                SqlHelper.FillDataset(trans, spName, ds, tableNames, paramsValue);
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion



    }
}
