/*
 * Reads role-permission data from two stored procedures and checks through a third whether a role
 * can be deleted. Role and permission ids are passed as strings.
 */
using AgileBasic;
using System.Data;
using Entity;
using System.Data.SqlClient;

namespace DataAccess
{
    public class RelationshipRolePowerDA : DataAccessBase
    {
        public DataTable GetDtByRoleId(string strRoleId)
        {
            // The role lookup fixes @idea at 1 and passes null for @id and @PowerId. A null Value
            // is not DBNull.Value: ADO.NET leaves such a parameter unsupplied, so the procedure's
            // own default applies.
            SqlParameter[] p ={
                                 new SqlParameter("@idea",1),
                                 new SqlParameter("@id",null),
                                 new SqlParameter("@PowerId",null),
                                 new SqlParameter("@RoleId",strRoleId)
                             };

            return GetTable(CommandType.StoredProcedure, "P_RolePowerList_Select", p);
        }

        public DataTable GetDtButtonRoleDt(string strPowerId, string strRoleId)
        {
            SqlParameter[] p ={
                                 new SqlParameter("@PowerId",strPowerId),
                                 new SqlParameter("@RoleId",strRoleId)
                          
                             };

            return GetTable(CommandType.StoredProcedure, "P_RolePowerList_Button", p);
        }


        /// <summary>
        /// 角色是否可以删除
        /// </summary>
        /// <param name="strRole"></param>
        /// <returns></returns>
        public bool CanDeleteRole(string strRole)
        {
            bool can = false;
            SqlParameter[] p ={
                     new SqlParameter("@RoleId",strRole)
                 };

            DataTable dt = GetTable(CommandType.StoredProcedure, "P_CanDeleteRole", p);
            // The role is deletable only when the first cell is "0". A table with no rows makes
            // Rows[0] throw.
            if (dt.Rows[0][0].ToString() == "0")
            {
                can = true;
            }
            else
            {
                can = false;
            }

            return can;
        }


    }
}
