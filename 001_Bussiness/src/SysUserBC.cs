/*
 * System-user operations over SysUserDA: searches, login, duplicate checks for login name, code
 * and password, delete checks, and the user list used for sharing. Each method is one call through
 * DataAccess with its arguments unchanged, so all matching and validation happen in the data
 * layer.
 */
using System.Collections.Generic;
using Entity;
using AgileBasic;
using System.Data;

namespace Bussiness
{
    public class SysUserBC : BussinessBase<DataAccess.SysUserDA>
    {
        public SysUserBC()
            : base(new DataAccess.SysUserDA())
        { }

        /// <summary>
        /// 获得所有用户，支持用户名和角色名的查找
        /// </summary>
        /// <param name="strUserName">要查找的用户名称（部分）</param>
        /// <param name="strRole">角色名称(部分)</param>
        /// <returns>表格</returns>
        public DataTable GetUserByRoleAndName(string strUserName, string strRole)
        {
            return DataAccess.GetUserByRoleAndName(strUserName, strRole);
        }


        public DataTable SelectSysUser(string Role, string Name, string Code, string JoinTime, string EndjoinTime, string keywords, string condition)
        {
            // All seven filters are strings, so their order must match the data-access signature.
            return DataAccess.SelectSysUser(Role, Name, Code, JoinTime, EndjoinTime, keywords, condition);
        }
        //登陆
        public List<Entity.SysUser> Login(string strUser,string strPwd)
        {
            // Returns the data layer's list unchanged and adds no check on its size, so the caller
            // decides what an empty list or several entries mean.
            return  DataAccess.Login(strUser, strPwd);
        }
        //是否能删除该外键
        public bool CanDelSysUser(string User)
        {
            return DataAccess.CanDelSysUser(User);
        }

        /// <summary>
        /// Two separate delete checks exist, CanDelSysUser and CanDel, each passed to its own
        /// data-access method.
        /// </summary>
        public bool CanDel(string Id)
        {
            return DataAccess.CanDel(Id);
        }
        //检查系统用户登录名是否重复
        public bool GetSysUser(string UserName)
        {
            return DataAccess.GetSysUser(UserName);
        }
        //检查系统用户编码是否重复
        public bool GetSysUserCode(string Code)
        {
            return DataAccess.GetSysUserCode(Code);
        }

        //检测密码的唯一性
        public bool GetPassword(string Password)
        {
            return DataAccess.GetPassword(Password);
        }

        //系统共享
        public DataTable ShareUser(string strRole,string strRealName,string strShareBy,string strCustomer)
        {
            return DataAccess.ShareUser(strRole,strRealName,strShareBy,strCustomer);
        }
    }
}
