using AgileBasic;
using AgileBasic.Attributes;

namespace Entity
{
    /// <summary>
    /// 用户信息报表数据
    /// </summary>
    public class ReportDataSourse_SysUser
    {
        /// <summary>
        /// Carries no table attribute and no properties, only a parameterless constructor.
        /// </summary>
        public ReportDataSourse_SysUser()
        {
        }
    }
}
