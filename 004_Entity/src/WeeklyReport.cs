/*
 * Maps one WeeklyReport row keyed by Id, with free-text fields for content, plans and several
 * suggestions, a nullable date range, a week number and a status code. Every property only stores
 * and returns its field, so no rule ties StartDate, EndDate and WeekNum together.
 */
using AgileBasic;
using AgileBasic.Attributes;
using System;

namespace Entity
{
[Serializable]
[Table(TableName = "WeeklyReport")]
public class WeeklyReport: IDUS<WeeklyReport>
{

	public WeeklyReport()
	{
	}

	int _id;
	[Property(FileName = "Id", IsPrimary = true)]
	public int Id
	{
		get { return _id; }
		set { _id = value; }
	}
	
	string _content;
	[Property(FileName = "Content", IsPrimary = false)]
	public string Content
	{
		get { return _content; }
		set { _content = value; }
	}
	
	string _plans;
	[Property(FileName = "Plans", IsPrimary = false)]
	public string Plans
	{
		get { return _plans; }
		set { _plans = value; }
	}
	
	string _suport;
	[Property(FileName = "Suport", IsPrimary = false)]
	public string Suport
	{
		get { return _suport; }
		set { _suport = value; }
	}
	
	string _needPublic;
	[Property(FileName = "NeedPublic", IsPrimary = false)]
	public string NeedPublic
	{
		get { return _needPublic; }
		set { _needPublic = value; }
	}
	
	/// <summary>
	/// The three suggestion fields are independent strings, each null until assigned.
	/// </summary>
	string _departmentManagerSuggestion;
	[Property(FileName = "DepartmentManagerSuggestion", IsPrimary = false)]
	public string DepartmentManagerSuggestion
	{
		get { return _departmentManagerSuggestion; }
		set { _departmentManagerSuggestion = value; }
	}
	
	string _managerSuggestion;
	[Property(FileName = "ManagerSuggestion", IsPrimary = false)]
	public string ManagerSuggestion
	{
		get { return _managerSuggestion; }
		set { _managerSuggestion = value; }
	}
	
	string _otherSuggestion;
	[Property(FileName = "OtherSuggestion", IsPrimary = false)]
	public string OtherSuggestion
	{
		get { return _otherSuggestion; }
		set { _otherSuggestion = value; }
	}
	
	string _remark;
	[Property(FileName = "Remark", IsPrimary = false)]
	public string Remark
	{
		get { return _remark; }
		set { _remark = value; }
	}
	
	/// <summary>
	/// StartDate and EndDate are nullable and unchecked, so an EndDate earlier than StartDate, or
	/// only one of them set, is accepted as is.
	/// </summary>
	DateTime? _startDate;
	[Property(FileName = "StartDate", IsPrimary = false)]
	public DateTime? StartDate
	{
		get { return _startDate; }
		set { _startDate = value; }
	}
	
	DateTime? _endDate;
	[Property(FileName = "EndDate", IsPrimary = false)]
	public DateTime? EndDate
	{
		get { return _endDate; }
		set { _endDate = value; }
	}
	
	/// <summary>
	/// WeekNum is not derived from the dates, and setting StartDate does not update it.
	/// </summary>
	int? _weekNum;
	[Property(FileName = "WeekNum", IsPrimary = false)]
	public int? WeekNum
	{
		get { return _weekNum; }
		set { _weekNum = value; }
	}
	
	/// <summary>
	/// Status is a bare int?, so a new report has null here, not 0.
	/// </summary>
	int? _status;
	[Property(FileName = "Status", IsPrimary = false)]
	public int? Status
	{
		get { return _status; }
		set { _status = value; }
	}

}
}
