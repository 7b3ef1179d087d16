/*
 * Holds one Dictionary entry as attributed private fields behind get/set properties; Id is the
 * only property flagged IsPrimary, and there is no logic beyond get and set.
 */
using System;
using System.Collections.Generic;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity
{
    [Serializable, TableAttribute(TableName = "Dictionary")]
    public class Dictionary : IDUS<Entity.Dictionary>
    {
        private int id;
        [PropertyAttribute(FileName = "Id", IsPrimary = true)]
        public int Id { get { return id; } set { this.id = value; } } 
        

        private string name;
        [PropertyAttribute(FileName = "Name", IsPrimary = false)]
        public string Name { get { return name; } set { this.name = value; } } 
        

        /// <summary>
        /// ParentId is a non-nullable int, so an entry whose parent was never set reads as 0, not
        /// null.
        /// </summary>
        private int parentId;
        [PropertyAttribute(FileName = "ParentId", IsPrimary = false)]
        public int ParentId { get { return parentId; } set { this.parentId = value; } } 
        

        private string description;
        [PropertyAttribute(FileName = "Description", IsPrimary = false)]
        public string Description { get { return description; } set { this.description = value; } } 
        

        /// <summary>
        /// Null here means the flag was never set, which is distinct from false.
        /// </summary>
        private Nullable<bool> isDeleted;
        [PropertyAttribute(FileName = "IsDeleted", IsPrimary = false)]
        public Nullable<bool> IsDeleted { get { return isDeleted; } set { this.isDeleted = value; } } 
        

	}
}
