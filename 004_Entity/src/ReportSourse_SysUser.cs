/*
 * An empty DataSet subclass; the constructor adds no tables or relations.
 */
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity
{
    /// <summary>
    /// 用户信息报表数据
    /// </summary>
    public class ReportSourse_SysUser : System.Data.DataSet
    {
        public ReportSourse_SysUser()
        {
        }
    }
}
