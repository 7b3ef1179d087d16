/*
 * System-table lookup over SysTableDA. GetSysTableByAdditon passes the table name and then the
 * type name through DataAccess and returns its table.
 */
using Entity;
using AgileBasic;
using System.Data;

namespace Bussiness
{
    public class SysTableBC:BussinessBase<DataAccess.SysTableDA>
    {
        public SysTableBC()
            :base(new DataAccess.SysTableDA())
        {}

        /// <summary>
        /// 根据系统表类型名查找系统表
        /// </summary>
        /// <param name="strTableName">系统表名称</param>
        /// <param name="strTypeName">系统表类型名称</param>
        /// <returns>获取系统表</returns>
        public DataTable GetSysTableByAdditon(string strTableName, string strTypeName)
        {
            return DataAccess.GetSysTableByAdditon(strTableName, strTypeName);
        }
    }
}
