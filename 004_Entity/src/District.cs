/*
 * Holds one row of the District table as a plain data object: each public property wraps a private
 * field and carries a Property attribute whose FileName equals the property name, and serialId is
 * the only one flagged IsPrimary = true. No property validates or derives anything, so every value
 * is exactly what the caller or the AgileBasic mapping last set.
 */
using AgileBasic;
using AgileBasic.Attributes;
using System;

namespace Entity
{
[Serializable]
[Table(TableName = "District")]
public class District: IDUS<District>
{

	/// <summary>
	/// Leaves every field at its default: null for the strings and the int? members, 0 for
	/// serialId.
	/// </summary>
	public District()
	{
	}

	int _serialId;
	[Property(FileName = "serialId", IsPrimary = true)]
	public int serialId
	{
		get { return _serialId; }
		set { _serialId = value; }
	}
	
	string _districtId;
	[Property(FileName = "districtId", IsPrimary = false)]
	public string districtId
	{
		get { return _districtId; }
		set { _districtId = value; }
	}
	
	string _districtName;
	[Property(FileName = "districtName", IsPrimary = false)]
	public string districtName
	{
		get { return _districtName; }
		set { _districtName = value; }
	}
	
	/// <summary>
	/// districtUpId and districtUpIdNum are set independently and neither setter touches the other,
	/// so code that writes one must keep the pair consistent itself.
	/// </summary>
	string _districtUpId;
	[Property(FileName = "districtUpId", IsPrimary = false)]
	public string districtUpId
	{
		get { return _districtUpId; }
		set { _districtUpId = value; }
	}
	
	int? _districtUpIdNum;
	[Property(FileName = "districtUpIdNum", IsPrimary = false)]
	public int? districtUpIdNum
	{
		get { return _districtUpIdNum; }
		set { _districtUpIdNum = value; }
	}
	
	string _districtPath;
	[Property(FileName = "districtPath", IsPrimary = false)]
	public string districtPath
	{
		get { return _districtPath; }
		set { _districtPath = value; }
	}
	
	/// <summary>
	/// The same holds for districtType and districtTypeNum.
	/// </summary>
	string _districtType;
	[Property(FileName = "districtType", IsPrimary = false)]
	public string districtType
	{
		get { return _districtType; }
		set { _districtType = value; }
	}
	
	int? _districtTypeNum;
	[Property(FileName = "districtTypeNum", IsPrimary = false)]
	public int? districtTypeNum
	{
		get { return _districtTypeNum; }
		set { _districtTypeNum = value; }
	}
	
	string _shortName;
	[Property(FileName = "shortName", IsPrimary = false)]
	public string shortName
	{
		get { return _shortName; }
		set { _shortName = value; }
	}
	
	string _spell;
	[Property(FileName = "spell", IsPrimary = false)]
	public string spell
	{
		get { return _spell; }
		set { _spell = value; }
	}
	
	string _areaId;
	[Property(FileName = "areaId", IsPrimary = false)]
	public string areaId
	{
		get { return _areaId; }
		set { _areaId = value; }
	}
	
	string _postCode;
	[Property(FileName = "postCode", IsPrimary = false)]
	public string postCode
	{
		get { return _postCode; }
		set { _postCode = value; }
	}

}
}
