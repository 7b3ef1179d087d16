/*
 * Binds BussinessBase to a new RoleListDA with no further members.
 */
using Entity;
using AgileBasic;

namespace Bussiness
{
    public class RoleListBC : BussinessBase<DataAccess.RoleListDA>
    {
        public RoleListBC()
            : base(new DataAccess.RoleListDA())
        { }
    }
}
