/*
 * Holds one row of the RoleList table. Its int Id is flagged as the only primary key, its two
 * string columns start as null, and its nullable IsDeleted has three states. Each property is
 * mapped to its column by a Property attribute.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;
namespace Entity
{
    [Serializable][Table(TableName = "RoleList")]
    public class RoleList: IDUS<RoleList>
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
        private Nullable<bool> _IsDeleted;
        [Property(FileName = "IsDeleted", IsPrimary = false)]
        public Nullable<bool> IsDeleted
        {
            get { return _IsDeleted; }
            set { this._IsDeleted = value; }
        }
    }
}
