/*
 * Holds one row of the Share table, each property mapped by its Property attribute to the column
 * of the same name, with Id as the only primary key. SharedBy, SharedTo and Customer are plain
 * ints that read 0 until set, while Remark, SharedTime and IsDeleted can stay null.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;
namespace Entity
{
    [Serializable][Table(TableName = "Share")]
    public class Share: IDUS<Share>
    {
        private int _Id;
        [Property(FileName = "Id", IsPrimary = true)]
        public int Id
        {
            get { return _Id; }
            set { this._Id = value; }
        }
        /// <summary>
        /// The setters accept any int. Nothing here stops SharedBy and SharedTo from holding the
        /// same number, nor stops two objects from having the same SharedBy, SharedTo and Customer.
        /// </summary>
        private int _SharedBy;
        [Property(FileName = "SharedBy", IsPrimary = false)]
        public int SharedBy
        {
            get { return _SharedBy; }
            set { this._SharedBy = value; }
        }
        private int _SharedTo;
        [Property(FileName = "SharedTo", IsPrimary = false)]
        public int SharedTo
        {
            get { return _SharedTo; }
            set { this._SharedTo = value; }
        }
        private int _Customer;
        [Property(FileName = "Customer", IsPrimary = false)]
        public int Customer
        {
            get { return _Customer; }
            set { this._Customer = value; }
        }
        private string _Remark;
        [Property(FileName = "Remark", IsPrimary = false)]
        public string Remark
        {
            get { return _Remark; }
            set { this._Remark = value; }
        }
        private Nullable<DateTime> _SharedTime;
        [Property(FileName = "SharedTime", IsPrimary = false)]
        public Nullable<DateTime> SharedTime
        {
            get { return _SharedTime; }
            set { this._SharedTime = value; }
        }
        private Nullable<bool> _IsDeleted;
        [Property(FileName = "IsDeleted", IsPrimary = false)]
        public Nullable<bool> IsDeleted
        {
            get { return _IsDeleted; }
            set { this._IsDeleted = value; }
        }
    }
}
