/*
 * Handles system users: search, login, delete checks, existence checks on user name, code and
 * password, and users available for sharing a customer. SelectSysUser and Login each build a new
 * SysUserBC per call, while the rest use the instance given to ProxyBase.
 */
using Entity;
using Bussiness;
using System.Collections.Generic;
using System.Data;
namespace Proxy
{
    public class SysUserProxy : AgileBasic.ProxyBase<SysUserBC>
    {
        public SysUserProxy()
            : base(new SysUserBC())
        {
        }
        public DataTable SelectSysUser(string Role, string Name, string Code, string JoinTime, string EndjoinTime, string keywords, string condition)
        {
            SysUserBC SysUserBc = new SysUserBC();
            return SysUserBc.SelectSysUser(Role, Name, Code, JoinTime, EndjoinTime, keywords, condition);
        }
        public List<SysUser> Login(string strUser, string strPwd)
        {
            SysUserBC SysUserBc = new SysUserBC();
            // Returns the list SysUserBC.Login produces for the name and password; the proxy does
            // not inspect it.
            return SysUserBc.Login(strUser, strPwd);
        }
        public bool CanDelSysUser(string User)
        {
          return this.Bussiness.CanDelSysUser(User);
        }
        public bool CanDel(string Id)
        {
            return this.Bussiness.CanDel(Id);
        }
        public bool GetSysUser(string UserName)
        {
            return this.Bussiness.GetSysUser(UserName);

        }
        public bool GetSysUserCode(string Code)
        {
            return this.Bussiness.GetSysUserCode(Code);

        }
        /// <summary>
        /// Passes the password to the business layer and returns its bool untouched.
        /// </summary>
        public bool GetPassword(string Password)
        {
            return this.Bussiness.GetPassword(Password);

        }
        public DataTable ShareUser(string strRole, string strRealName, string strShareBy, string strCustomer)
        {
            return this.Bussiness.ShareUser(strRole, strRealName, strShareBy, strCustomer);
        }
    }

}
