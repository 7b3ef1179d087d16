/*
 * Holds one row of the PowerList table: a name, icon values, a URL, an optional ParentId, a
 * description, a type code and a deletion flag. Each sits behind a property whose Property
 * attribute names its column, and Id is the only primary key. Accessors store and return values
 * unchanged, with no checks.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;
namespace Entity
{
    [Serializable][Table(TableName = "PowerList")]
    public class PowerList: IDUS<PowerList>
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
        private string _Icon;
        [Property(FileName = "Icon", IsPrimary = false)]
        public string Icon
        {
            get { return _Icon; }
            set { this._Icon = value; }
        }
        private string _IconCss;
        [Property(FileName = "IconCss", IsPrimary = false)]
        public string IconCss
        {
            get { return _IconCss; }
            set { this._IconCss = value; }
        }
        private string _URL;
        [Property(FileName = "URL", IsPrimary = false)]
        public string URL
        {
            get { return _URL; }
            set { this._URL = value; }
        }
        /// <summary>
        /// ParentId is a nullable int the setter takes as given. It may be null, any number, or
        /// even equal to this row's own Id.
        /// </summary>
        private Nullable<int> _ParentId;
        [Property(FileName = "ParentId", IsPrimary = false)]
        public Nullable<int> ParentId
        {
            get { return _ParentId; }
            set { this._ParentId = value; }
        }
        private string _Description;
        [Property(FileName = "Description", IsPrimary = false)]
        public string Description
        {
            get { return _Description; }
            set { this._Description = value; }
        }
        private Nullable<int> _PowerType;
        [Property(FileName = "PowerType", IsPrimary = false)]
        public Nullable<int> PowerType
        {
            get { return _PowerType; }
            set { this._PowerType = value; }
        }
        /// <summary>
        /// IsDeleted is a nullable bool, so null, false and true are three distinct states.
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
