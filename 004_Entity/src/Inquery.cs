/*
 * Holds one Inquery row as a plain data object bound by its class attribute to the Inquery table,
 * with Id as the only primary column. The properties copy values to and from their fields without
 * checks. Id and InqueryPerson are plain ints that read 0 until set, and every other column can
 * hold no value.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity{
	/// <summary>
	/// Model层，部分属性已经生成，请勿删除 Inquery 的属性或事件, 可以新增。 
	/// </summary>
	[Serializable]
	[TableAttribute( TableName = "Inquery" )]
	public class Inquery : IDUS<Inquery>{
		private int _Id;
		/// <summary>
		/// InqueryPerson is not nullable even though CreatedBy is, so an unset value here is
		/// indistinguishable from an explicit 0.
		/// </summary>
		private int _InqueryPerson;
		private string _Title;
		/// <summary>
		/// Because this property is named Customer, code inside this class that means the Customer
		/// entity type must write Entity.Customer, since the bare name binds to the property.
		/// </summary>
		private Nullable<int> _Customer;
		private Nullable<int> _InqueryWay;
		private string _ContactWay;
		/// <summary>
		/// Likewise, inside this class Type names this property, so System.Type has to be written
		/// out in full.
		/// </summary>
		private Nullable<int> _Type;
		private Nullable<DateTime> _InqueryTime;
		private Nullable<int> _Status;
		private Nullable<int> _CreatedBy;
		private Nullable<DateTime> _CreatedTime;
		private string _Summary;
		/// <summary>
		/// A null IsDeleted makes IsDeleted == true evaluate to false.
		/// </summary>
		private Nullable<bool> _IsDeleted;

		[PropertyAttribute( FileName = "Id", IsPrimary = true )]
		public int Id{get{ return _Id;}set{ _Id = value;}}
		[PropertyAttribute( FileName = "InqueryPerson", IsPrimary = false )]
		public int InqueryPerson{get{ return _InqueryPerson;}set{ _InqueryPerson = value;}}
		[PropertyAttribute( FileName = "Title", IsPrimary = false )]
		public string Title{get{ return _Title;}set{ _Title = value;}}
		[PropertyAttribute( FileName = "Customer", IsPrimary = false )]
		public Nullable<int> Customer{get{ return _Customer;}set{ _Customer = value;}}
		[PropertyAttribute( FileName = "InqueryWay", IsPrimary = false )]
		public Nullable<int> InqueryWay{get{ return _InqueryWay;}set{ _InqueryWay = value;}}
		[PropertyAttribute( FileName = "ContactWay", IsPrimary = false )]
		public string ContactWay{get{ return _ContactWay;}set{ _ContactWay = value;}}
		[PropertyAttribute( FileName = "Type", IsPrimary = false )]
		public Nullable<int> Type{get{ return _Type;}set{ _Type = value;}}
		[PropertyAttribute( FileName = "InqueryTime", IsPrimary = false )]
		public Nullable<DateTime> InqueryTime{get{ return _InqueryTime;}set{ _InqueryTime = value;}}
		[PropertyAttribute( FileName = "Status", IsPrimary = false )]
		public Nullable<int> Status{get{ return _Status;}set{ _Status = value;}}
		[PropertyAttribute( FileName = "CreatedBy", IsPrimary = false )]
		public Nullable<int> CreatedBy{get{ return _CreatedBy;}set{ _CreatedBy = value;}}
		[PropertyAttribute( FileName = "CreatedTime", IsPrimary = false )]
		public Nullable<DateTime> CreatedTime{get{ return _CreatedTime;}set{ _CreatedTime = value;}}
		[PropertyAttribute( FileName = "Summary", IsPrimary = false )]
		public string Summary{get{ return _Summary;}set{ _Summary = value;}}
		[PropertyAttribute( FileName = "IsDeleted", IsPrimary = false )]
		public Nullable<bool> IsDeleted{get{ return _IsDeleted;}set{ _IsDeleted = value;}}

	}
}
