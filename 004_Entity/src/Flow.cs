/*
 * Holds one row of the Flow table as a serializable object whose properties each map, by their
 * Property attribute, to the column of the same name, with Id the only primary key. Every column
 * except Id is nullable, so a new Flow has Id 0 and every other value null.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;
namespace Entity
{
    [Serializable][Table(TableName = "Flow")]
    public class Flow: IDUS<Flow>
    {
        private int _Id;
        [Property(FileName = "Id", IsPrimary = true)]
        public int Id
        {
            get { return _Id; }
            set { this._Id = value; }
        }
        private string _FlowName;
        [Property(FileName = "FlowName", IsPrimary = false)]
        public string FlowName
        {
            get { return _FlowName; }
            set { this._FlowName = value; }
        }
        private Nullable<int> _StepNum;
        [Property(FileName = "StepNum", IsPrimary = false)]
        public Nullable<int> StepNum
        {
            get { return _StepNum; }
            set { this._StepNum = value; }
        }
        /// <summary>
        /// IsActived is a nullable bool, so null is a third state next to false and true; code
        /// testing it must decide how null counts.
        /// </summary>
        private Nullable<bool> _IsActived;
        [Property(FileName = "IsActived", IsPrimary = false)]
        public Nullable<bool> IsActived
        {
            get { return _IsActived; }
            set { this._IsActived = value; }
        }

        private Nullable<DateTime> _CreatedDate;
        [Property(FileName = "CreatedDate", IsPrimary = false)]
        public Nullable<DateTime> CreatedDate
        {
            get { return _CreatedDate; }
            set { this._CreatedDate = value; }
        }

        private Nullable<int> _ForRptType;
        [Property(FileName = "ForRptType", IsPrimary = false)]
        public Nullable<int> ForRptType
        {
            get { return _ForRptType; }
            set { this._ForRptType = value; }
        }
    }
}
