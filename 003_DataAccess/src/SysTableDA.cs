/*
 * Reads custom table definitions from P_SysTable_Select by table name and type name, with @idea
 * fixed at 1.
 */
using System.Data;
using System.Data.SqlClient;
using AgileBasic;

namespace DataAccess
{
    public class SysTableDA:DataAccessBase
    {
#region 根据条件获取自定义表信息
        /// <summary>
        /// 根据条件获取自定义表信息
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strTypeName"></param>
        /// <returns></returns>
        public DataTable GetSysTableByAdditon(string strTableName,string strTypeName)
        {
            // The literal 1 binds to the object-valued SqlParameter constructor; a literal 0 would
            // instead convert to SqlDbType and pick the type-only constructor.
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@idea",1),
                new SqlParameter("@TableName",strTableName),
                new SqlParameter("@TypeName",strTypeName)
            };
            return base.GetTable(CommandType.StoredProcedure, "P_SysTable_Select",parameters);
        }
#endregion
    }
}
