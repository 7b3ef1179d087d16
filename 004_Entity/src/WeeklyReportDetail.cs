/*
 * Maps one WeeklyReportDetail row keyed by Id, holding one set of free-text work and study entries
 * together with a nullable UserId, ReportId and Status. Each property simply stores its field, so
 * nothing here checks that UserId or ReportId match an existing row.
 */
using AgileBasic;
using AgileBasic.Attributes;
using System;

namespace Entity
{
[Serializable]
[Table(TableName = "WeeklyReportDetail")]
public class WeeklyReportDetail: IDUS<WeeklyReportDetail>
{

	public WeeklyReportDetail()
	{
	}

	int _id;
	[Property(FileName = "Id", IsPrimary = true)]
	public int Id
	{
		get { return _id; }
		set { _id = value; }
	}
	
	int? _userId;
	[Property(FileName = "UserId", IsPrimary = false)]
	public int? UserId
	{
		get { return _userId; }
		set { _userId = value; }
	}
	
	string _techStudy;
	[Property(FileName = "TechStudy", IsPrimary = false)]
	public string TechStudy
	{
		get { return _techStudy; }
		set { _techStudy = value; }
	}
	
	string _bizStudy;
	[Property(FileName = "BizStudy", IsPrimary = false)]
	public string BizStudy
	{
		get { return _bizStudy; }
		set { _bizStudy = value; }
	}
	
	string _cstDev;
	[Property(FileName = "CstDev", IsPrimary = false)]
	public string CstDev
	{
		get { return _cstDev; }
		set { _cstDev = value; }
	}
	
	string _suggestion;
	[Property(FileName = "Suggestion", IsPrimary = false)]
	public string Suggestion
	{
		get { return _suggestion; }
		set { _suggestion = value; }
	}
	
	string _primaryWork;
	[Property(FileName = "PrimaryWork", IsPrimary = false)]
	public string PrimaryWork
	{
		get { return _primaryWork; }
		set { _primaryWork = value; }
	}
	
	string _needSupport;
	[Property(FileName = "NeedSupport", IsPrimary = false)]
	public string NeedSupport
	{
		get { return _needSupport; }
		set { _needSupport = value; }
	}
	
	/// <summary>
	/// ReportId is an int? while WeeklyReport.Id is an int, so a detail can hold null here, which
	/// matches no WeeklyReport.Id, and code joining the two must handle that case.
	/// </summary>
	int? _reportId;
	[Property(FileName = "ReportId", IsPrimary = false)]
	public int? ReportId
	{
		get { return _reportId; }
		set { _reportId = value; }
	}
	
	/// <summary>
	/// Status defaults to null, not 0.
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
