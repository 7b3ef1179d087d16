/*
 * Reads role-power rows by role id, and button rows by power and role id, and checks whether a
 * role can be deleted, all through RelationshipRolePowerBC.
 */
using Bussiness;
using System.Data;

namespace Proxy
{
    public class RelationshipRolePowerProxy : AgileBasic.ProxyBase<RelationshipRolePowerBC>
    {
        public RelationshipRolePowerProxy()
            : base(new RelationshipRolePowerBC())
        {
        }

		public DataTable GetDtByRoleId(string strRoleId)
		{
			return this.Bussiness.GetDtByRoleId(strRoleId);
		}

		public DataTable GetDtButtonRoleDt(string strPowerId, string strRoleId)
		{
			return this.Bussiness.GetDtButtonRoleDt(strPowerId, strRoleId);
		}

		public bool CanDeleteRole(string strRole)
		{
			return this.Bussiness.CanDeleteRole(strRole);
		}

    }
}
