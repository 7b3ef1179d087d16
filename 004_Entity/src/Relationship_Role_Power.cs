/*
 * Maps one Relationship_Role_Power row, pairing a nullable PowerId with a nullable RoleId under
 * the Id key.
 */
using AgileBasic;
using AgileBasic.Attributes;
using System;

namespace Entity
{
[Serializable]
[Table(TableName = "Relationship_Role_Power")]
public class Relationship_Role_Power: IDUS<Relationship_Role_Power>
{

	public Relationship_Role_Power()
	{
	}

	int _id;
	[Property(FileName = "Id", IsPrimary = true)]
	public int Id
	{
		get { return _id; }
		set { _id = value; }
	}
	
	int? _powerId;
	[Property(FileName = "PowerId", IsPrimary = false)]
	public int? PowerId
	{
		get { return _powerId; }
		set { _powerId = value; }
	}
	
	int? _roleId;
	[Property(FileName = "RoleId", IsPrimary = false)]
	public int? RoleId
	{
		get { return _roleId; }
		set { _roleId = value; }
	}
	
	/// <summary>
	/// IsDeleted has three states, so IsDeleted == true and IsDeleted != false give different
	/// answers when it is null, as it is after construction.
	/// </summary>
	bool? _isDeleted;
	[Property(FileName = "IsDeleted", IsPrimary = false)]
	public bool? IsDeleted
	{
		get { return _isDeleted; }
		set { _isDeleted = value; }
	}

}
}
