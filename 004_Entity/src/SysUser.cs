/*
 * Maps one SysUser row: Id is the only property flagged IsPrimary = true, and every other member
 * is a plain field-backed property whose FileName matches its name, including QQ and MSN, whose
 * fields are _qQ and _mSN. Nothing is checked or transformed on get or set, so formats for dates,
 * phone numbers and the Role, Status and Supervisor codes are left entirely to callers.
 */
using AgileBasic;
using AgileBasic.Attributes;
using System;

namespace Entity
{
/// <summary>
/// Serializable works on the private fields, so renaming a backing field such as _qQ changes the
/// serialized form even though the property stays the same.
/// </summary>
[Serializable]
[Table(TableName = "SysUser")]
public class SysUser: IDUS<SysUser>
{

	public SysUser()
	{
	}

	int _id;
	[Property(FileName = "Id", IsPrimary = true)]
	public int Id
	{
		get { return _id; }
		set { _id = value; }
	}
	
	string _name;
	[Property(FileName = "Name", IsPrimary = false)]
	public string Name
	{
		get { return _name; }
		set { _name = value; }
	}
	
	/// <summary>
	/// Gender and Id are the only value-type members that are not nullable, so they read false and
	/// 0 until set, while Region, Birthday and the other nullable members read null.
	/// </summary>
	bool _gender;
	[Property(FileName = "Gender", IsPrimary = false)]
	public bool Gender
	{
		get { return _gender; }
		set { _gender = value; }
	}
	
	string _code;
	[Property(FileName = "Code", IsPrimary = false)]
	public string Code
	{
		get { return _code; }
		set { _code = value; }
	}
	
	int? _region;
	[Property(FileName = "Region", IsPrimary = false)]
	public int? Region
	{
		get { return _region; }
		set { _region = value; }
	}
	
	DateTime? _birthday;
	[Property(FileName = "Birthday", IsPrimary = false)]
	public DateTime? Birthday
	{
		get { return _birthday; }
		set { _birthday = value; }
	}
	
	string _province;
	[Property(FileName = "Province", IsPrimary = false)]
	public string Province
	{
		get { return _province; }
		set { _province = value; }
	}
	
	string _city;
	[Property(FileName = "City", IsPrimary = false)]
	public string City
	{
		get { return _city; }
		set { _city = value; }
	}
	
	/// <summary>
	/// Inside this class the simple name District resolves to this string property, not to the
	/// Entity.District class, so code here that needs the type must qualify it.
	/// </summary>
	string _district;
	[Property(FileName = "District", IsPrimary = false)]
	public string District
	{
		get { return _district; }
		set { _district = value; }
	}
	
	string _address;
	[Property(FileName = "Address", IsPrimary = false)]
	public string Address
	{
		get { return _address; }
		set { _address = value; }
	}
	
	int? _capacity;
	[Property(FileName = "Capacity", IsPrimary = false)]
	public int? Capacity
	{
		get { return _capacity; }
		set { _capacity = value; }
	}
	
	/// <summary>
	/// Supervisor and Role are bare int? values, and no reference to another entity is enforced
	/// here.
	/// </summary>
	int? _supervisor;
	[Property(FileName = "Supervisor", IsPrimary = false)]
	public int? Supervisor
	{
		get { return _supervisor; }
		set { _supervisor = value; }
	}
	
	DateTime? _joinDate;
	[Property(FileName = "JoinDate", IsPrimary = false)]
	public DateTime? JoinDate
	{
		get { return _joinDate; }
		set { _joinDate = value; }
	}
	
	int? _status;
	[Property(FileName = "Status", IsPrimary = false)]
	public int? Status
	{
		get { return _status; }
		set { _status = value; }
	}
	
	string _telephone;
	[Property(FileName = "Telephone", IsPrimary = false)]
	public string Telephone
	{
		get { return _telephone; }
		set { _telephone = value; }
	}
	
	string _mobile;
	[Property(FileName = "Mobile", IsPrimary = false)]
	public string Mobile
	{
		get { return _mobile; }
		set { _mobile = value; }
	}
	
	string _emergencyTel;
	[Property(FileName = "EmergencyTel", IsPrimary = false)]
	public string EmergencyTel
	{
		get { return _emergencyTel; }
		set { _emergencyTel = value; }
	}
	
	string _email;
	[Property(FileName = "Email", IsPrimary = false)]
	public string Email
	{
		get { return _email; }
		set { _email = value; }
	}
	
	string _qQ;
	[Property(FileName = "QQ", IsPrimary = false)]
	public string QQ
	{
		get { return _qQ; }
		set { _qQ = value; }
	}
	
	string _mSN;
	[Property(FileName = "MSN", IsPrimary = false)]
	public string MSN
	{
		get { return _mSN; }
		set { _mSN = value; }
	}
	
	string _photo;
	[Property(FileName = "Photo", IsPrimary = false)]
	public string Photo
	{
		get { return _photo; }
		set { _photo = value; }
	}
	
	int? _role;
	[Property(FileName = "Role", IsPrimary = false)]
	public int? Role
	{
		get { return _role; }
		set { _role = value; }
	}
	
	string _userName;
	[Property(FileName = "UserName", IsPrimary = false)]
	public string UserName
	{
		get { return _userName; }
		set { _userName = value; }
	}
	
	string _password;
	[Property(FileName = "Password", IsPrimary = false)]
	public string Password
	{
		get { return _password; }
		set { _password = value; }
	}
	
	/// <summary>
	/// A null IsDeleted, the state after construction, is neither true nor false, so filters must
	/// decide how to treat it.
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
