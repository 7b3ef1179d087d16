/*
 * Holds one ActionPlan record as private fields behind plain get/set properties, with no logic of
 * its own. The class carries a TableAttribute naming "ActionPlan", and each property carries a
 * PropertyAttribute whose FileName repeats the property name; only Id has IsPrimary set to true.
 * Because the class is [Serializable], runtime serialization works on the private backing fields,
 * so renaming a field changes the serialized form even when the property name stays the same.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity
{
    [Serializable, TableAttribute(TableName = "ActionPlan")]
    public class ActionPlan : IDUS<Entity.ActionPlan>
    {
        /// <summary>
        /// Id is a plain int, so a new instance reads 0 until a value is assigned.
        /// </summary>
        private int id;
        [PropertyAttribute(FileName = "Id", IsPrimary = true)]
        public int Id { get { return id; } set { this.id = value; } } 
        

        private int customerId;
        [PropertyAttribute(FileName = "CustomerId", IsPrimary = false)]
        public int CustomerId { get { return customerId; } set { this.customerId = value; } } 
        

        private string name;
        [PropertyAttribute(FileName = "Name", IsPrimary = false)]
        public string Name { get { return name; } set { this.name = value; } } 
        

        /// <summary>
        /// ActionTime is a non-nullable DateTime, so an instance that never had one assigned holds
        /// DateTime.MinValue; CreatedTime below can be null instead.
        /// </summary>
        private DateTime actionTime;
        [PropertyAttribute(FileName = "ActionTime", IsPrimary = false)]
        public DateTime ActionTime { get { return actionTime; } set { this.actionTime = value; } } 
        

        /// <summary>
        /// The nullable ints in this class can be null, which is distinct from 0, so reading Value
        /// without checking HasValue throws InvalidOperationException.
        /// </summary>
        private Nullable<int> contactWith;
        [PropertyAttribute(FileName = "ContactWith", IsPrimary = false)]
        public Nullable<int> ContactWith { get { return contactWith; } set { this.contactWith = value; } } 
        

        private Nullable<int> chargePerson;
        [PropertyAttribute(FileName = "ChargePerson", IsPrimary = false)]
        public Nullable<int> ChargePerson { get { return chargePerson; } set { this.chargePerson = value; } } 
        

        private string target;
        [PropertyAttribute(FileName = "Target", IsPrimary = false)]
        public string Target { get { return target; } set { this.target = value; } } 
        

        private Nullable<int> actionWay;
        [PropertyAttribute(FileName = "ActionWay", IsPrimary = false)]
        public Nullable<int> ActionWay { get { return actionWay; } set { this.actionWay = value; } } 
        

        private Nullable<int> actionType;
        [PropertyAttribute(FileName = "ActionType", IsPrimary = false)]
        public Nullable<int> ActionType { get { return actionType; } set { this.actionType = value; } } 
        

        private Nullable<int> createdBy;
        [PropertyAttribute(FileName = "CreatedBy", IsPrimary = false)]
        public Nullable<int> CreatedBy { get { return createdBy; } set { this.createdBy = value; } } 
        

        private Nullable<System.DateTime> createdTime;
        [PropertyAttribute(FileName = "CreatedTime", IsPrimary = false)]
        public Nullable<System.DateTime> CreatedTime { get { return createdTime; } set { this.createdTime = value; } } 
        

        /// <summary>
        /// IsDeleted has three states: true, false, and null when never set; code that tests for
        /// "not deleted" must decide how null counts.
        /// </summary>
        private Nullable<bool> isDeleted;
        [PropertyAttribute(FileName = "IsDeleted", IsPrimary = false)]
        public Nullable<bool> IsDeleted { get { return isDeleted; } set { this.isDeleted = value; } } 
        

	}
}
