/*
 * Holds one Favourite record that pairs a nullable UserId with a nullable CustomerId and adds a
 * nullable IsDeleted flag; Id is the only property marked IsPrimary.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity
{
    [Serializable, TableAttribute(TableName = "Favourite")]
    public class Favourite : IDUS<Entity.Favourite>
    {
        private int id;
        [PropertyAttribute(FileName = "Id", IsPrimary = true)]
        public int Id { get { return id; } set { this.id = value; } } 
        

        /// <summary>
        /// UserId and CustomerId can each be null independently, and nothing here requires both to
        /// be set together.
        /// </summary>
        private Nullable<int> userId;
        [PropertyAttribute(FileName = "UserId", IsPrimary = false)]
        public Nullable<int> UserId { get { return userId; } set { this.userId = value; } } 
        

        private Nullable<int> customerId;
        [PropertyAttribute(FileName = "CustomerId", IsPrimary = false)]
        public Nullable<int> CustomerId { get { return customerId; } set { this.customerId = value; } } 
        

        private Nullable<bool> isDeleted;
        [PropertyAttribute(FileName = "IsDeleted", IsPrimary = false)]
        public Nullable<bool> IsDeleted { get { return isDeleted; } set { this.isDeleted = value; } } 
        

	}
}
