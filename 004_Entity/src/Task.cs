/*
 * Holds one row of the Task table as a serializable object, each property mapped by its Property
 * attribute to its column, with Id as the only primary key. StartDate, EndDate and WeekNum are
 * nullable, while UserId, RptType and RptId are plain ints that start at 0.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;
namespace Entity
{
    [Serializable][Table(TableName = "Task")]
    public class Task: IDUS<Task>
    {
        private int _Id;
        [Property(FileName = "Id", IsPrimary = true)]
        public int Id
        {
            get { return _Id; }
            set { this._Id = value; }
        }
        private string _Name;
        [Property(FileName = "Name", IsPrimary = false)]
        public string Name
        {
            get { return _Name; }
            set { this._Name = value; }
        }
        private string _Description;
        [Property(FileName = "Description", IsPrimary = false)]
        public string Description
        {
            get { return _Description; }
            set { this._Description = value; }
        }
        /// <summary>
        /// StartDate and EndDate are set independently, so a task may have either, both or neither,
        /// and no order between them is enforced.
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
        private int _UserId;
        [Property(FileName = "UserId", IsPrimary = false)]
        public int UserId
        {
            get { return _UserId; }
            set { this._UserId = value; }
        }
        private Nullable<int> _WeekNum;
        [Property(FileName = "WeekNum", IsPrimary = false)]
        public Nullable<int> WeekNum
        {
            get { return _WeekNum; }
            set { this._WeekNum = value; }
        }
        /// <summary>
        /// RptType and RptId are not nullable, so they can never be left empty. An unset one reads
        /// 0, the same as an explicit 0, and the two cannot be told apart.
        /// </summary>
        private int _RptType;
        [Property(FileName = "RptType", IsPrimary = false)]
        public int RptType
        {
            get { return _RptType; }
            set { this._RptType = value; }
        }
        private int _RptId;
        [Property(FileName = "RptId", IsPrimary = false)]
        public int RptId
        {
            get { return _RptId; }
            set { this._RptId = value; }
        }
    }
}
