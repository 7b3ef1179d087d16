/*
 * Maps an entity class to a table through attributes and performs insert, delete, update,
 * single-row fetch and full-list fetch by calling stored procedures named after the table. Each
 * operation reflects over the runtime entity type and reads TableAttribute for the table name and
 * PropertyAttribute for column names and the primary key. It then builds SqlParameters from
 * property values and calls the static DataAccessBase methods. Result rows come back as new
 * instances of the runtime type, filled column by column, and are cast to T, so an entity class is
 * expected to pass itself as T.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using AgileBasic.Attributes;


namespace AgileBasic {
    [Serializable]
    public class IDUS<T> {
        private  string fullTypeName;
        private  string assemblyName;

        /// <summary>
        /// Captures the runtime type, meaning the derived entity class rather than IDUS&lt;T&gt;,
        /// so the reflection below sees the subclass's attributes and properties.
        /// </summary>
        public IDUS()
        {
            fullTypeName = this.GetType().FullName;
            assemblyName = this.GetType().Assembly.FullName;
        }

        /// <summary>
        /// Sends every non-key property, calls P_{table}_I, and treats the returned scalar as the
        /// new key. For example, table Customer gives P_Customer_I, and a returned 7 leads to
        /// GetEntity(7) through P_Customer_G, so the caller gets a fresh copy read back from the
        /// database.
        /// </summary>
        public virtual T Insert() {
            SqlParameter[] parm = GetParameters(false);
            string spName = "P_" + GetTableName() + "_I";
            object v = DataAccessBase.Insert(CommandType.StoredProcedure, spName, parm);
            return this.GetEntity(v);
        }

        /// <summary>
        /// True only when the procedure reports affected rows. A failed call throws; a procedure
        /// with NOCOUNT on gives -1, which makes this false even after a real delete.
        /// </summary>
        public virtual bool Delete() {
            string tableName = GetTableName();
            object v = new object();
            // Only the key is sent: its name comes from the attribute and its value from this
            // instance.
            string primaryKeyName = this.GetPrimaryKey(ref v);
            SqlParameter parm = new SqlParameter("@" + primaryKeyName, v);
            int i = DataAccessBase.ExecuteNonQuery(CommandType.StoredProcedure, "P_" + tableName + "_D", new SqlParameter[]{parm});
            if (i > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Unlike Insert, this includes the key so the procedure can locate the row; the affected
        /// row count is discarded.
        /// </summary>
        public virtual void Update() {
            SqlParameter[] parm = GetParameters(true);
            string tableName = GetTableName();
            DataAccessBase.ExecuteNonQuery(CommandType.StoredProcedure, "P_" + tableName + "_U", parm);

        }

        public virtual T GetEntity(object pimaryKey) {
            string tableName = GetTableName();
            object v = new object();
            // Called only for the key name; the key value comes from the argument, not from this
            // instance.
            string primaryKeyName = this.GetPrimaryKey(ref v);
            SqlParameter parm = new SqlParameter("@" + primaryKeyName, pimaryKey);
            DataSet ds = DataAccessBase.Select(CommandType.StoredProcedure, "P_" + tableName + "_G", parm);
            // Throws an index error when the procedure returns no row; any extra rows are ignored.
            return this.TransferDataRowToEntity(ds.Tables[0].Rows[0]);
        }

        public virtual List<T> GetAll() {
            List<T> list = new List<T>();
            string tableName = GetTableName();
            string spName = "P_" + tableName + "_S";
            // Sends no parameters; each row of the first result set becomes one entity.
            DataSet ds = DataAccessBase.Select (CommandType.StoredProcedure, spName, null);
            foreach (DataRow r in ds.Tables[0].Rows) {
                list.Add(this.TransferDataRowToEntity(r));
            }
            return list;
        }

        public virtual List<T> TransferTableToList (DataTable dt) {
            List<T> list = new List<T>();
            foreach (DataRow r in dt.Rows)
            {
                T x = this.TransferDataRowToEntity(r);
                list.Add(x);
            }
            return list;
        }

        public string GetPrimaryKey(ref object value) {
            string primaryKey = string.Empty;
            // Every public property must carry PropertyAttribute, because GetValue(0) on an empty
            // attribute array throws. The first property marked IsPrimary wins. If none is marked,
            // an empty name is returned and value is left as it was passed in.
            PropertyInfo[] infos = Assembly.Load(assemblyName).GetType(fullTypeName).GetProperties();
            foreach (PropertyInfo info in infos) {
                object[] objs = info.GetCustomAttributes(typeof(Attributes.PropertyAttribute), false);
                bool isprimary = ((PropertyAttribute)objs.GetValue(0)).IsPrimary;
                if (isprimary) {
                    primaryKey = ((PropertyAttribute)objs.GetValue(0)).FileName;
                    value = info.GetValue(this, null);
                    break;
                }
            }
            return primaryKey;
        }

        private string GetTableName() {
            Type type = Assembly.Load(assemblyName).GetType(fullTypeName);
            // Inherit is false, so the attribute must sit on the entity class itself and not on a
            // base class; without it, GetValue(0) throws.
            object[] attributes = type.GetCustomAttributes(typeof(Attributes.TableAttribute), false);
            return ((TableAttribute)attributes.GetValue(0)).TableName;
        }

        private SqlParameter[] GetParameters(bool primaryKeyInclude) {
            List<SqlParameter> list = new Collection.List<SqlParameter>();
            PropertyInfo[] infos = Assembly.Load(assemblyName).GetType(fullTypeName).GetProperties();
            foreach (PropertyInfo info in infos) {
                object[] objs = info.GetCustomAttributes(typeof(Attributes.PropertyAttribute), false);
                string fileName = ((PropertyAttribute)objs.GetValue(0)).FileName;
                // With primaryKeyInclude false, the key property is skipped, since the new key
                // comes back from the insert procedure instead.
                if (!primaryKeyInclude) {
                    if (((PropertyAttribute)objs.GetValue(0)).IsPrimary) {
                        continue;
                    }
                }
                object value = info.GetValue(this, null);
                SqlParameter parameter = new SqlParameter("@" + fileName, value);
                list.Add(parameter);
            }
            return list.ToArray();
        }

        private T TransferDataRowToEntity(DataRow dr) {
            // Requires a public parameterless constructor on the entity type.
            T t = (T)Assembly.Load(assemblyName).CreateInstance(fullTypeName);
            foreach (DataColumn col in dr.Table.Columns) {
                string colName = col.ColumnName;
                PropertyInfo[] propInfos = t.GetType().GetProperties();
                foreach (PropertyInfo info in propInfos) {
                    object[] objs = info.GetCustomAttributes(typeof(Attributes.PropertyAttribute), false);
                    string fileName = ((PropertyAttribute)objs.GetValue(0)).FileName;
                    // Columns are matched to the attribute name by case-sensitive string equality;
                    // a column with no matching property is ignored.
                    if (fileName == colName) {
                        try
                        {
                            // A value that cannot be assigned, such as DBNull into an int
                            // property, is swallowed, and the property keeps its default.
                            info.SetValue(t, dr[colName], null);
                        }
                        catch
                        {
                        }
                        break;
                    }
                }
            }

            return t;
        }
    }
}
