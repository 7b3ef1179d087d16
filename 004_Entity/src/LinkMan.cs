/*
 * Holds one contact person's record as a plain data object for the LinkMan table named by
 * TableAttribute. Each public property wraps a private backing field and carries a
 * PropertyAttribute whose FileName gives the column name. The class passes itself as the type
 * argument to IDUS. Getters and setters only return and store values, with no checks and no links
 * between properties, so the order in which fields are assigned does not change the result. Being
 * marked [Serializable], it can be handled by formatters that honour that attribute and copy the
 * private backing fields.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity
{
    /// <summary>
    /// 联系人
    /// </summary>
    [Serializable]
    [TableAttribute(TableName = "LinkMan")]
    public class LinkMan : IDUS<LinkMan>
    {
        /// <summary>
        /// Only this field's property is marked IsPrimary = true, so Id is the key column of the
        /// class; as a plain int it reads 0 until assigned, not null.
        /// </summary>
        private int _Id;
        [PropertyAttribute(FileName = "Id", IsPrimary = true)]
        public int Id
        {
            // Like every setter here, this stores the value without checks: negatives, zero and
            // duplicate values across objects are all accepted.
            set { _Id = value; }
            get { return _Id; }
        }
        /// <summary>
        /// Customer links to a customer only as a number; being non-nullable, an unset value reads
        /// as 0 rather than null.
        /// </summary>
        private int _Customer;
        /// <summary>
        /// 客户
        /// </summary>
        [PropertyAttribute(FileName = "Customer", IsPrimary = false)]
        public int Customer
        {
            set { _Customer = value; }
            get { return _Customer; }
        }
        private string _Name;
        /// <summary>
        /// 名称
        /// </summary>
        [PropertyAttribute(FileName = "Name", IsPrimary = false)]
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        private string _Position;
        /// <summary>
        /// 职位
        /// </summary>
        [PropertyAttribute(FileName = "Position", IsPrimary = false)]
        public string Position
        {
            set { _Position = value; }
            get { return _Position; }
        }
        /// <summary>
        /// Nullable, so a missing birthday stays null instead of falling back to DateTime.MinValue
        /// as a plain DateTime field would.
        /// </summary>
        private DateTime? _Birthday;
        /// <summary>
        /// 生日
        /// </summary>
        [PropertyAttribute(FileName = "Birthday", IsPrimary = false)]
        public DateTime? Birthday
        {
            set { _Birthday = value; }
            get { return _Birthday; }
        }
        /// <summary>
        /// bool? gives three states: null, true and false; nothing in this class says which of true
        /// or false stands for which gender.
        /// </summary>
        private bool? _Gender;
        /// <summary>
        /// 性别
        /// </summary>
        [PropertyAttribute(FileName = "Gender", IsPrimary = false)]
        public bool? Gender
        {
            set { _Gender = value; }
            get { return _Gender; }
        }
        /// <summary>
        /// Nullable int with no range check; the meaning of each number is not defined in this
        /// class.
        /// </summary>
        private int? _Status;
        /// <summary>
        /// 前婚状况
        /// </summary>
        [PropertyAttribute(FileName = "Status", IsPrimary = false)]
        public int? Status
        {
            set { _Status = value; }
            get { return _Status; }
        }
        /// <summary>
        /// Telephone, EmergencyTel, Mobile and Fax are free strings; no format, length or digit
        /// check is made, so null and empty are both kept as given.
        /// </summary>
        private string _Telephone;
        /// <summary>
        /// 座机
        /// </summary>
        [PropertyAttribute(FileName = "Telephone", IsPrimary = false)]
        public string Telephone
        {
            set { _Telephone = value; }
            get { return _Telephone; }
        }
        private string _EmergencyTel;
        /// <summary>
        /// 紧急电话
        /// </summary>
        [PropertyAttribute(FileName = "EmergencyTel", IsPrimary = false)]
        public string EmergencyTel
        {
            set { _EmergencyTel = value; }
            get { return _EmergencyTel; }
        }
        private string _Mobile;
        /// <summary>
        /// 手机
        /// </summary>
        [PropertyAttribute(FileName = "Mobile", IsPrimary = false)]
        public string Mobile
        {
            set { _Mobile = value; }
            get { return _Mobile; }
        }
        private string _Fax;
        /// <summary>
        /// 传真号码
        /// </summary>
        [PropertyAttribute(FileName = "Fax", IsPrimary = false)]
        public string Fax
        {
            set { _Fax = value; }
            get { return _Fax; }
        }
        private string _Email;
        /// <summary>
        /// 邮箱
        /// </summary>
        [PropertyAttribute(FileName = "Email", IsPrimary = false)]
        public string Email
        {
            set { _Email = value; }
            get { return _Email; }
        }
        /// <summary>
        /// MSN and QQ each hold a single account string per contact.
        /// </summary>
        private string _MSN;
        /// <summary>
        /// MSN
        /// </summary>
        [PropertyAttribute(FileName = "MSN", IsPrimary = false)]
        public string MSN
        {
            set { _MSN = value; }
            get { return _MSN; }
        }
        private string _QQ;
        /// <summary>
        /// QQ
        /// </summary>
        [PropertyAttribute(FileName = "QQ", IsPrimary = false)]
        public string QQ
        {
            set { _QQ = value; }
            get { return _QQ; }
        }
        private string _Address;
        /// <summary>
        /// 收件地址
        /// </summary>
        [PropertyAttribute(FileName = "Address", IsPrimary = false)]
        public string Address
        {
            set { _Address = value; }
            get { return _Address; }
        }
        /// <summary>
        /// This property is a data column that shares its name with the attribute's IsPrimary flag;
        /// the flag is false here, so this column is not a key.
        /// </summary>
        private bool? _IsPrimary;
        /// <summary>
        /// 是否首要联系人
        /// </summary>
        [PropertyAttribute(FileName = "IsPrimary", IsPrimary = false)]
        public bool? IsPrimary
        {
            set { _IsPrimary = value; }
            get { return _IsPrimary; }
        }
        /// <summary>
        /// Capacity, Power, Relationship and Importance are nullable ints with no bounds, so null
        /// separates a score never given from an explicit 0.
        /// </summary>
        private int? _Capacity;
        /// <summary>
        /// 能力
        /// </summary>
        [PropertyAttribute(FileName = "Capacity", IsPrimary = false)]
        public int? Capacity
        {
            set { _Capacity = value; }
            get { return _Capacity; }
        }
        private int? _Power;
        /// <summary>
        /// 影响力
        /// </summary>
        [PropertyAttribute(FileName = "Power", IsPrimary = false)]
        public int? Power
        {
            set { _Power = value; }
            get { return _Power; }
        }
        private int? _Relationship;
        /// <summary>
        /// 关系深浅度
        /// </summary>
        [PropertyAttribute(FileName = "Relationship", IsPrimary = false)]
        public int? Relationship
        {
            set { _Relationship = value; }
            get { return _Relationship; }
        }
        private int? _Importance;
        /// <summary>
        /// 重视度
        /// </summary>
        [PropertyAttribute(FileName = "Importance", IsPrimary = false)]
        public int? Importance
        {
            set { _Importance = value; }
            get { return _Importance; }
        }
        /// <summary>
        /// FocusOn, Requirement and Remark take any text, with no length limit in this class.
        /// </summary>
        private string _FocusOn;
        /// <summary>
        /// 客户近期关注焦点
        /// </summary>
        [PropertyAttribute(FileName = "FocusOn", IsPrimary = false)]
        public string FocusOn
        {
            set { _FocusOn = value; }
            get { return _FocusOn; }
        }
        private string _Requirement;
        /// <summary>
        /// 要求
        /// </summary>
        [PropertyAttribute(FileName = "Requirement", IsPrimary = false)]
        public string Requirement
        {
            set { _Requirement = value; }
            get { return _Requirement; }
        }
        private string _Remark;
        /// <summary>
        /// 备注
        /// </summary>
        [PropertyAttribute(FileName = "Remark", IsPrimary = false)]
        public string Remark
        {
            set { _Remark = value; }
            get { return _Remark; }
        }
        /// <summary>
        /// CreatedBy and CreatedTime are not filled in here; they stay null until some caller
        /// assigns them.
        /// </summary>
        private int? _CreatedBy;
        [PropertyAttribute(FileName = "CreatedBy", IsPrimary = false)]
        public int? CreatedBy
        {
            set { _CreatedBy = value; }
            get { return _CreatedBy; }
        }
        private DateTime? _CreatedTime;
        [PropertyAttribute(FileName = "CreatedTime", IsPrimary = false)]
        public DateTime? CreatedTime
        {
            set { _CreatedTime = value; }
            get { return _CreatedTime; }
        }
        /// <summary>
        /// Setting IsDeleted only changes this stored flag; the object and its other values stay as
        /// they are.
        /// </summary>
        private bool? _IsDeleted;
        [PropertyAttribute(FileName = "IsDeleted", IsPrimary = false)]
        public bool? IsDeleted
        {
            set { _IsDeleted = value; }
            get { return _IsDeleted; }
        }

#pragma warning disable 1591
        #region Methods
        /// <summary>
        /// Leaves Id and Customer at 0 and every other field null.
        /// </summary>
        public LinkMan() { }

        #endregion
#pragma warning restore 1591

    }
}
