/*
 * Holds one row of the ActionRecord table as a serializable object. Each value sits in a private
 * field behind a get/set pair that stores and returns it unchanged. Each property carries a
 * Property attribute naming its column, and Id is the only one flagged IsPrimary. Id, CustomerId
 * and ContactWith are plain ints that read 0 until set. The Nullable<T> and string members read
 * null, so an unset value can be told apart only for those.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;
namespace Entity
{
    /// <summary>
    /// Runtime serialization of a [Serializable] type captures its fields, so renaming a private
    /// backing field below changes the serialized shape even when the property name stays the same.
    /// </summary>
    [Serializable][Table(TableName = "ActionRecord")]
    public class ActionRecord: IDUS<ActionRecord>
    {
        private int _Id;
        /// <summary>
        /// Id is the only member flagged IsPrimary in this class; as a plain int it is 0 on a new
        /// instance, never null.
        /// </summary>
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
        private int _CustomerId;
        [Property(FileName = "CustomerId", IsPrimary = false)]
        public int CustomerId
        {
            get { return _CustomerId; }
            set { this._CustomerId = value; }
        }
        /// <summary>
        /// ChanceId is nullable while CustomerId above is not, so a record can leave it empty;
        /// check HasValue before reading Value, which throws InvalidOperationException when empty.
        /// </summary>
        private Nullable<int> _ChanceId;
        [Property(FileName = "ChanceId", IsPrimary = false)]
        public Nullable<int> ChanceId
        {
            get { return _ChanceId; }
            set { this._ChanceId = value; }
        }
        private int _ContactWith;
        [Property(FileName = "ContactWith", IsPrimary = false)]
        public int ContactWith
        {
            get { return _ContactWith; }
            set { this._ContactWith = value; }
        }
        private Nullable<int> _ChargePerson;
        [Property(FileName = "ChargePerson", IsPrimary = false)]
        public Nullable<int> ChargePerson
        {
            get { return _ChargePerson; }
            set { this._ChargePerson = value; }
        }
        private string _Summary;
        [Property(FileName = "Summary", IsPrimary = false)]
        public string Summary
        {
            get { return _Summary; }
            set { this._Summary = value; }
        }
        private Nullable<DateTime> _ActionTime;
        [Property(FileName = "ActionTime", IsPrimary = false)]
        public Nullable<DateTime> ActionTime
        {
            get { return _ActionTime; }
            set { this._ActionTime = value; }
        }
        private Nullable<int> _ActionType;
        [Property(FileName = "ActionType", IsPrimary = false)]
        public Nullable<int> ActionType
        {
            get { return _ActionType; }
            set { this._ActionType = value; }
        }
        private Nullable<int> _ActionWay;
        [Property(FileName = "ActionWay", IsPrimary = false)]
        public Nullable<int> ActionWay
        {
            get { return _ActionWay; }
            set { this._ActionWay = value; }
        }
        private Nullable<int> _Result;
        [Property(FileName = "Result", IsPrimary = false)]
        public Nullable<int> Result
        {
            get { return _Result; }
            set { this._Result = value; }
        }
        private Nullable<int> _CreatedBy;
        [Property(FileName = "CreatedBy", IsPrimary = false)]
        public Nullable<int> CreatedBy
        {
            get { return _CreatedBy; }
            set { this._CreatedBy = value; }
        }
        private Nullable<DateTime> _CreatedTime;
        [Property(FileName = "CreatedTime", IsPrimary = false)]
        public Nullable<DateTime> CreatedTime
        {
            get { return _CreatedTime; }
            set { this._CreatedTime = value; }
        }
        /// <summary>
        /// IsDeleted has three states: null, false and true. A test such as IsDeleted == true
        /// treats null like false, whereas IsDeleted.Value throws on null.
        /// </summary>
        private Nullable<bool> _IsDeleted;
        [Property(FileName = "IsDeleted", IsPrimary = false)]
        public Nullable<bool> IsDeleted
        {
            get { return _IsDeleted; }
            set { this._IsDeleted = value; }
        }
    }
}
