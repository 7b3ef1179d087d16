/*
 * Finds one role by exact name.
 */
using Bussiness;
using System;
using System.Linq;
using Entity;

namespace Proxy
{
    public class RoleListProxy : AgileBasic.ProxyBase<RoleListBC>
    {
        public RoleListProxy()
            : base(new RoleListBC())
        {
        }

        public RoleList GetRoleListByName(string strName)
        {
            // Loads every role with GetAll and filters in memory; Single throws if no role or more
            // than one has this name.
            return new RoleList().GetAll().Where(roleList => roleList.Name == strName).Single();
        }
    }

}
