/*
 * Maps one ReportSupervisor row keyed by Id, linking a RoleId to an IsManager flag.
 */
using AgileBasic;
using AgileBasic.Attributes;
using System;

namespace Entity
{
[Serializable]
[Table(TableName = "ReportSupervisor")]
public class ReportSupervisor: IDUS<ReportSupervisor>
{

	public ReportSupervisor()
	{
	}

	int _id;
	[Property(FileName = "Id", IsPrimary = true)]
	public int Id
	{
		get { return _id; }
		set { _id = value; }
	}
	
	/// <summary>
	/// Not nullable: a fresh instance has RoleId 0 and IsManager false, never null.
	/// </summary>
	int _roleId;
	[Property(FileName = "RoleId", IsPrimary = false)]
	public int RoleId
	{
		get { return _roleId; }
		set { _roleId = value; }
	}
	
	bool _isManager;
	[Property(FileName = "IsManager", IsPrimary = false)]
	public bool IsManager
	{
		get { return _isManager; }
		set { _isManager = value; }
	}

}
}
