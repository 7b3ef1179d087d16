/*
 * Role-permission lookups over RelationshipRolePowerDA. It returns a role's top-level permissions,
 * a role's button permissions under a parent permission, and a role delete check. Each is one call
 * through DataAccess with ids passed as strings.
 */
using Entity;
using System.Data;
using AgileBasic;

namespace Bussiness
{
    public class RelationshipRolePowerBC : BussinessBase<DataAccess.RelationshipRolePowerDA>
    {
        public RelationshipRolePowerBC()
            : base(new DataAccess.RelationshipRolePowerDA())
        { }

        /// <summary>
        /// 根据角色Ｉｄ获得权限列表(大类)
        /// </summary>
        /// <param name="strRoleId">角色Ｉｄ</param>
        /// <returns>表格</returns>
        public DataTable GetDtByRoleId(string strRoleId)
        {
            return DataAccess.GetDtByRoleId(strRoleId);
        }


        /// <summary>
        /// 获取按钮类型的权限中角色的表格
        /// </summary>
        /// <param name="strPowerId">父类Ｉｄ</param>
        /// <param name="strRoleId">角色Ｉｄ</param>
        /// <returns>表格</returns>
        public DataTable GetDtButtonRoleDt(string strPowerId, string strRoleId)
        {
            // The parent permission id comes first and the role id second. Both are strings, so
            // swapping them compiles but queries a different pair.
            return DataAccess.GetDtButtonRoleDt(strPowerId, strRoleId);
        }

        /// <summary>
        /// 删除前查看需不需要外键删除
        /// </summary>
        /// <param name="strRole">判断的角色</param>
        /// <returns>是或否</returns>
        public bool CanDeleteRole(string strRole)
        {
            return DataAccess.CanDeleteRole(strRole);
        }
    }
}
