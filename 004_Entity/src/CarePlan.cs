/*
 * Holds one CarePlan row as a plain data object: the class attribute binds it to the table named
 * CarePlan, and each property attribute gives its column name and marks Id as the only primary
 * key. Every property reads and writes its backing field directly, with no checks or defaults.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity{
	/// <summary>
	/// Model层，部分属性已经生成，请勿删除 CarePlan 的属性或事件, 可以新增。 
	/// </summary>
	[Serializable]
	[TableAttribute( TableName = "CarePlan" )]
	public class CarePlan : IDUS<CarePlan>{
		/// <summary>
		/// Because the class is [Serializable], field-based serializers store these private fields,
		/// so renaming one changes the serialized form.
		/// </summary>
		private int _Id;
		private int _CustomerId;
		private Nullable<int> _Linkman;
		private Nullable<int> _Linkway;
		private string _Topic;
		/// <summary>
		/// PlanStart and CustomerId are not nullable, so an unset object reads them as
		/// DateTime.MinValue and 0 rather than as no value.
		/// </summary>
		private DateTime _PlanStart;
		private Nullable<int> _ChargePerson;
		private Nullable<int> _CreatedBy;
		private Nullable<DateTime> _CreatedTime;
		/// <summary>
		/// A null IsDeleted is neither true nor false, so a test such as IsDeleted == true treats
		/// null as not deleted.
		/// </summary>
		private Nullable<bool> _IsDeleted;

		[PropertyAttribute( FileName = "Id", IsPrimary = true )]
		public int Id{get{ return _Id;}set{ _Id = value;}}
		[PropertyAttribute( FileName = "CustomerId", IsPrimary = false )]
		public int CustomerId{get{ return _CustomerId;}set{ _CustomerId = value;}}
		[PropertyAttribute( FileName = "Linkman", IsPrimary = false )]
		public Nullable<int> Linkman{get{ return _Linkman;}set{ _Linkman = value;}}
		[PropertyAttribute( FileName = "Linkway", IsPrimary = false )]
		public Nullable<int> Linkway{get{ return _Linkway;}set{ _Linkway = value;}}
		[PropertyAttribute( FileName = "Topic", IsPrimary = false )]
		public string Topic{get{ return _Topic;}set{ _Topic = value;}}
		[PropertyAttribute( FileName = "PlanStart", IsPrimary = false )]
		public DateTime PlanStart{get{ return _PlanStart;}set{ _PlanStart = value;}}
		[PropertyAttribute( FileName = "ChargePerson", IsPrimary = false )]
		public Nullable<int> ChargePerson{get{ return _ChargePerson;}set{ _ChargePerson = value;}}
		[PropertyAttribute( FileName = "CreatedBy", IsPrimary = false )]
		public Nullable<int> CreatedBy{get{ return _CreatedBy;}set{ _CreatedBy = value;}}
		[PropertyAttribute( FileName = "CreatedTime", IsPrimary = false )]
		public Nullable<DateTime> CreatedTime{get{ return _CreatedTime;}set{ _CreatedTime = value;}}
		[PropertyAttribute( FileName = "IsDeleted", IsPrimary = false )]
		public Nullable<bool> IsDeleted{get{ return _IsDeleted;}set{ _IsDeleted = value;}}

	}
}
