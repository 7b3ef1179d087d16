/*
 * Holds one row of the MonthlyReport table: text columns stored as strings, a date range, a week
 * number and a status. Each sits behind a property whose Property attribute gives its column name,
 * and Id is the only one flagged IsPrimary. Every accessor stores and returns its value unchanged,
 * so nothing here keeps StartDate before EndDate or limits WeekNum and Status to any range.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;
namespace Entity
{
    [Serializable][Table(TableName = "MonthlyReport")]
    public class MonthlyReport: IDUS<MonthlyReport>
    {
        private int _Id;
        [Property(FileName = "Id", IsPrimary = true)]
        public int Id
        {
            get { return _Id; }
            set { this._Id = value; }
        }
        private string _Content;
        [Property(FileName = "Content", IsPrimary = false)]
        public string Content
        {
            get { return _Content; }
            set { this._Content = value; }
        }
        private string _Plans;
        [Property(FileName = "Plans", IsPrimary = false)]
        public string Plans
        {
            get { return _Plans; }
            set { this._Plans = value; }
        }
        /// <summary>
        /// Suport and the other string properties default to null, not to an empty string, and may
        /// also be set to empty, so readers should allow for both.
        /// </summary>
        private string _Suport;
        [Property(FileName = "Suport", IsPrimary = false)]
        public string Suport
        {
            get { return _Suport; }
            set { this._Suport = value; }
        }
        private string _NeedPublic;
        [Property(FileName = "NeedPublic", IsPrimary = false)]
        public string NeedPublic
        {
            get { return _NeedPublic; }
            set { this._NeedPublic = value; }
        }
        private string _DepartmentManagerSuggestion;
        [Property(FileName = "DepartmentManagerSuggestion", IsPrimary = false)]
        public string DepartmentManagerSuggestion
        {
            get { return _DepartmentManagerSuggestion; }
            set { this._DepartmentManagerSuggestion = value; }
        }
        private string _ManagerSuggestion;
        [Property(FileName = "ManagerSuggestion", IsPrimary = false)]
        public string ManagerSuggestion
        {
            get { return _ManagerSuggestion; }
            set { this._ManagerSuggestion = value; }
        }
        private string _OtherSuggestion;
        [Property(FileName = "OtherSuggestion", IsPrimary = false)]
        public string OtherSuggestion
        {
            get { return _OtherSuggestion; }
            set { this._OtherSuggestion = value; }
        }
        private string _Remark;
        [Property(FileName = "Remark", IsPrimary = false)]
        public string Remark
        {
            get { return _Remark; }
            set { this._Remark = value; }
        }
        /// <summary>
        /// StartDate and EndDate are separate nullable values, so either may be set without the
        /// other. Lifted Nullable arithmetic makes a span such as EndDate - StartDate come out null
        /// when either one is missing.
        /// </summary>
        private Nullable<DateTime> _StartDate;
        [Property(FileName = "StartDate", IsPrimary = false)]
        public Nullable<DateTime> StartDate
        {
            get { return _StartDate; }
            set { this._StartDate = value; }
        }
        private Nullable<DateTime> _EndDate;
        [Property(FileName = "EndDate", IsPrimary = false)]
        public Nullable<DateTime> EndDate
        {
            get { return _EndDate; }
            set { this._EndDate = value; }
        }
        private Nullable<int> _WeekNum;
        [Property(FileName = "WeekNum", IsPrimary = false)]
        public Nullable<int> WeekNum
        {
            get { return _WeekNum; }
            set { this._WeekNum = value; }
        }
        /// <summary>
        /// Status is a nullable int whose codes are not defined here; a new report has it null,
        /// which is distinct from 0.
        /// </summary>
        private Nullable<int> _Status;
        [Property(FileName = "Status", IsPrimary = false)]
        public Nullable<int> Status
        {
            get { return _Status; }
            set { this._Status = value; }
        }
    }
}
