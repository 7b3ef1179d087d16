/*
 * Handles user lookups, login, uniqueness checks and the choice of users to share with. Searches
 * and the deletability checks go through stored procedures. Login and the three existence checks
 * load every SysUser through GetAll and filter the list in memory with exact string equality. The
 * class keeps no state, so the methods are independent of one another.
 */
using System.Collections.Generic;
using System.Linq;
using AgileBasic;
using Entity;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
    public class SysUserDA : DataAccessBase
    {
        public DataTable GetUserByRoleAndName(string strUserName,string strRole)
        {
            // For the name-and-role lookup, @idea is fixed at 1. @Code, @JoinTime and @EndjoinTime
            // carry a null Value, which ADO.NET leaves unsupplied rather than sending
            // DBNull.Value, so those filters take the procedure's defaults.
            SqlParameter[] p ={
                                 new SqlParameter("@idea",1),
                                 new SqlParameter("@Code",null),
                                 new SqlParameter("@RealName",strUserName),
                                 new SqlParameter("@Role",strRole),
                                 new SqlParameter("@JoinTime",null),
                                 new SqlParameter("@EndjoinTime",null)
                             };

            return GetTable(CommandType.StoredProcedure, "P_SysUser_Select", p);
        }

        public DataTable SelectSysUser(string Role, string Name, string Code, string JoinTime, string EndjoinTime, string keywords, string condition)
        {
            // Unlike GetUserByRoleAndName, this targets P_SysUser_list with @idea set to 2 and
            // sends every filter as given, including keywords and condition.
            SqlParameter[] p ={ 
                new SqlParameter("@idea",2),
                new SqlParameter("@RealName",Name),
                new SqlParameter("@Role",Role),
                new SqlParameter("@Code",Code),
                new SqlParameter("@JoinTime",JoinTime),
                new SqlParameter("@EndjoinTime",EndjoinTime),
                new SqlParameter("@keywords", keywords), 
                 new SqlParameter("@condition", condition) 
                             };
            return GetTable(CommandType.StoredProcedure, "P_SysUser_list", p);
        }

        public List<SysUser> Login(string strUser, string strPwd)
        {
            SysUser user = new SysUser();

            // Name and password must both match exactly, letter case included. An empty list means
            // no match, and several entries come back if more than one user has the same pair.
            List<SysUser> ulist = user.GetAll()
                .Where(user1 => user1.UserName == strUser && user1.Password == strPwd).ToList();

            return ulist;

        }

        public bool CanDelSysUser(string User)
        {
            bool can = false;
            SqlParameter[] p ={
                     new SqlParameter("@User",User)
                 };

            DataTable dt = GetTable(CommandType.StoredProcedure, "P_CanDelSysUser", p);
            // Only a first cell of "0" allows deletion, and an empty table throws at Rows[0].
            // CanDel below runs the same procedure and gives the same answer.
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

        public bool CanDel(string Id)
        {
            SqlParameter[] p ={
                     new SqlParameter("@User",Id)
                    };
            DataTable dt = GetTable(CommandType.StoredProcedure, "[P_CanDelSysUser]", p);
            return dt.Rows[0][0].ToString() == "0";
        }

        /// <summary>
        /// 统计SysUser表中是否存在对应的用户名
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns>若用户名存在，返回true</returns>
        public bool GetSysUser(string UserName)
        {
            SysUser sys = new SysUser();
            // Returns true as soon as any loaded user has exactly this UserName.
            List<SysUser> ul = sys.GetAll().Where(name => name.UserName == UserName).ToList();
            if (ul.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 统计SysUser表中是否存在对应的Code
        /// </summary>
        /// <param name="Code"></param>
        /// <returns>若登陆名编码存在，返回true</returns>
        public bool GetSysUserCode(string Code)
        {
            SysUser sys = new SysUser();
            List<SysUser> ul = sys.GetAll().Where(code => code.Code == Code).ToList();
            if (ul.Count > 0)
                return true;
            else
                return false;
        } 

        /// <summary>
        /// 统计SysUser表中是否存在对应的Password
        /// </summary>
        /// <param name="Password"></param>
        /// <returns>若密码不存在，返回true</returns>
        public bool GetPassword(string Password)
        {
            SysUser sys = new SysUser();
            List<SysUser> ul = sys.GetAll().Where(name => name.Password == Password).ToList();
            // The result is the reverse of GetSysUser and GetSysUserCode. A match returns false,
            // and true means no user currently has this password.
            if (ul.Count > 0)
                return false;
            else
                return true;
        }

        public DataTable ShareUser(string strRole,string strRealName,string strShareBy,string strCustomer)
        {
            // Users to share with are filtered by role, real name, sharer and customer through
            // P_SysUser_Share.
            SqlParameter[] p ={
                     new SqlParameter("@Role",strRole),  
                     new SqlParameter("@RealName",strRealName),
                     new SqlParameter("@ShareBy",strShareBy),  
                     new SqlParameter("@Customer",strCustomer)
                 };

            return GetTable(CommandType.StoredProcedure, "P_SysUser_Share", p);
        }

    }
}
