/*
 * Reads system table rows by table name and type name through SysTableBC, returning its DataTable
 * unchanged.
 */
using Bussiness;
using Entity;
using System.Data;

namespace Proxy
{
    public class SysTableProxy : AgileBasic.ProxyBase<SysTableBC>
    {
        public SysTableProxy()
            : base(new SysTableBC())
        {
        }

		public DataTable GetSysTableByAdditon(string strTableName, string strTypeName)
		{
			return this.Bussiness.GetSysTableByAdditon(strTableName, strTypeName);
		}

    }

}
