/*
 * Holds one Customer row as a plain data object whose class attribute binds it to the Customer
 * table. Each property carries a PropertyAttribute giving its column name, and Id is the only one
 * flagged as primary. Getters and setters pass values straight to and from the private fields, so
 * nothing here trims, validates or fills in text, and nothing ties one property's value to
 * another's. Which columns may be empty follows from the field types: strings and Nullable types
 * can hold no value, while the plain int Id cannot.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity{
	/// <summary>
	/// Model层，部分属性已经生成，请勿删除 Customer 的属性或事件, 可以新增。 
	/// </summary>
	[Serializable]
	[TableAttribute( TableName = "Customer" )]
	public class Customer : IDUS<Customer>{
		/// <summary>
		/// These fields, not the properties, are what a field-based serializer writes for a
		/// [Serializable] class, so renaming or retyping one changes the serialized form.
		/// </summary>
		private int _Id;
		/// <summary>
		/// Code and Name are plain strings, so a new object holds null in each until they are set,
		/// and an empty string stays distinct from null.
		/// </summary>
		private string _Code;
		private string _Name;
		private string _Address;
		/// <summary>
		/// Province, City and Region are three independent strings, and setting one does not clear
		/// or check the others.
		/// </summary>
		private string _Province;
		private string _City;
		private string _Region;
		/// <summary>
		/// ParentType and ChildType are stored separately, and nothing in this class requires
		/// ChildType to be null when ParentType is.
		/// </summary>
		private Nullable<int> _ParentType;
		private Nullable<int> _ChildType;
		private Nullable<int> _Source;
		private Nullable<int> _Mark;
		/// <summary>
		/// RegisteredCapital is a Nullable&lt;int&gt;, so it tops out at 2,147,483,647 and can also
		/// hold no value, which differs from an explicit 0.
		/// </summary>
		private Nullable<int> _RegisteredCapital;
		private string _EnglishName;
		private Nullable<int> _Loyalty;
		/// <summary>
		/// Telephone, Mobile, Fax and PostCode are stored as text rather than numbers, so leading
		/// zeros and separators are kept as given.
		/// </summary>
		private string _Telephone;
		private string _Mobile;
		private string _Fax;
		private string _PostCode;
		private string _ParentCompany;
		/// <summary>
		/// Email and URL are stored exactly as set, with no format check in their setters.
		/// </summary>
		private string _Email;
		private Nullable<int> _EnterpriseNature;
		private Nullable<int> _BelongTo;
		private Nullable<int> _Reputation;
		private string _Description;
		private string _URL;
		private Nullable<int> _ParentIndustry;
		private Nullable<int> _ChildIndustry;
		private string _AbbreviatedName;
		/// <summary>
		/// IsPrivated can be true, false or null, so code that branches on it has to decide how
		/// null counts.
		/// </summary>
		private Nullable<bool> _IsPrivated;
		private Nullable<int> _SalesMan;
		private Nullable<int> _CreatedBy;
		private Nullable<DateTime> _CreatedTime;
		/// <summary>
		/// As with IsPrivated, a null IsDeleted makes IsDeleted == true evaluate to false.
		/// </summary>
		private Nullable<bool> _IsDeleted;

		/// <summary>
		/// Id is a plain int, so a new Customer reads 0 here until a value is set.
		/// </summary>
		[PropertyAttribute( FileName = "Id", IsPrimary = true )]
		public int Id{get{ return _Id;}set{ _Id = value;}}
		/// <summary>
		/// The FileName string in each attribute repeats the property name by hand, so renaming a
		/// property leaves the column name unchanged unless this string is edited too.
		/// </summary>
		[PropertyAttribute( FileName = "Code", IsPrimary = false )]
		public string Code{get{ return _Code;}set{ _Code = value;}}
		[PropertyAttribute( FileName = "Name", IsPrimary = false )]
		public string Name{get{ return _Name;}set{ _Name = value;}}
		[PropertyAttribute( FileName = "Address", IsPrimary = false )]
		public string Address{get{ return _Address;}set{ _Address = value;}}
		[PropertyAttribute( FileName = "Province", IsPrimary = false )]
		public string Province{get{ return _Province;}set{ _Province = value;}}
		[PropertyAttribute( FileName = "City", IsPrimary = false )]
		public string City{get{ return _City;}set{ _City = value;}}
		[PropertyAttribute( FileName = "Region", IsPrimary = false )]
		public string Region{get{ return _Region;}set{ _Region = value;}}
		[PropertyAttribute( FileName = "ParentType", IsPrimary = false )]
		public Nullable<int> ParentType{get{ return _ParentType;}set{ _ParentType = value;}}
		[PropertyAttribute( FileName = "ChildType", IsPrimary = false )]
		public Nullable<int> ChildType{get{ return _ChildType;}set{ _ChildType = value;}}
		[PropertyAttribute( FileName = "Source", IsPrimary = false )]
		public Nullable<int> Source{get{ return _Source;}set{ _Source = value;}}
		[PropertyAttribute( FileName = "Mark", IsPrimary = false )]
		public Nullable<int> Mark{get{ return _Mark;}set{ _Mark = value;}}
		[PropertyAttribute( FileName = "RegisteredCapital", IsPrimary = false )]
		public Nullable<int> RegisteredCapital{get{ return _RegisteredCapital;}set{ _RegisteredCapital = value;}}
		[PropertyAttribute( FileName = "EnglishName", IsPrimary = false )]
		public string EnglishName{get{ return _EnglishName;}set{ _EnglishName = value;}}
		[PropertyAttribute( FileName = "Loyalty", IsPrimary = false )]
		public Nullable<int> Loyalty{get{ return _Loyalty;}set{ _Loyalty = value;}}
		[PropertyAttribute( FileName = "Telephone", IsPrimary = false )]
		public string Telephone{get{ return _Telephone;}set{ _Telephone = value;}}
		[PropertyAttribute( FileName = "Mobile", IsPrimary = false )]
		public string Mobile{get{ return _Mobile;}set{ _Mobile = value;}}
		[PropertyAttribute( FileName = "Fax", IsPrimary = false )]
		public string Fax{get{ return _Fax;}set{ _Fax = value;}}
		[PropertyAttribute( FileName = "PostCode", IsPrimary = false )]
		public string PostCode{get{ return _PostCode;}set{ _PostCode = value;}}
		[PropertyAttribute( FileName = "ParentCompany", IsPrimary = false )]
		public string ParentCompany{get{ return _ParentCompany;}set{ _ParentCompany = value;}}
		[PropertyAttribute( FileName = "Email", IsPrimary = false )]
		public string Email{get{ return _Email;}set{ _Email = value;}}
		[PropertyAttribute( FileName = "EnterpriseNature", IsPrimary = false )]
		public Nullable<int> EnterpriseNature{get{ return _EnterpriseNature;}set{ _EnterpriseNature = value;}}
		[PropertyAttribute( FileName = "BelongTo", IsPrimary = false )]
		public Nullable<int> BelongTo{get{ return _BelongTo;}set{ _BelongTo = value;}}
		[PropertyAttribute( FileName = "Reputation", IsPrimary = false )]
		public Nullable<int> Reputation{get{ return _Reputation;}set{ _Reputation = value;}}
		[PropertyAttribute( FileName = "Description", IsPrimary = false )]
		public string Description{get{ return _Description;}set{ _Description = value;}}
		[PropertyAttribute( FileName = "URL", IsPrimary = false )]
		public string URL{get{ return _URL;}set{ _URL = value;}}
		[PropertyAttribute( FileName = "ParentIndustry", IsPrimary = false )]
		public Nullable<int> ParentIndustry{get{ return _ParentIndustry;}set{ _ParentIndustry = value;}}
		[PropertyAttribute( FileName = "ChildIndustry", IsPrimary = false )]
		public Nullable<int> ChildIndustry{get{ return _ChildIndustry;}set{ _ChildIndustry = value;}}
		[PropertyAttribute( FileName = "AbbreviatedName", IsPrimary = false )]
		public string AbbreviatedName{get{ return _AbbreviatedName;}set{ _AbbreviatedName = value;}}
		[PropertyAttribute( FileName = "IsPrivated", IsPrimary = false )]
		public Nullable<bool> IsPrivated{get{ return _IsPrivated;}set{ _IsPrivated = value;}}
		[PropertyAttribute( FileName = "SalesMan", IsPrimary = false )]
		public Nullable<int> SalesMan{get{ return _SalesMan;}set{ _SalesMan = value;}}
		[PropertyAttribute( FileName = "CreatedBy", IsPrimary = false )]
		public Nullable<int> CreatedBy{get{ return _CreatedBy;}set{ _CreatedBy = value;}}
		[PropertyAttribute( FileName = "CreatedTime", IsPrimary = false )]
		public Nullable<DateTime> CreatedTime{get{ return _CreatedTime;}set{ _CreatedTime = value;}}
		[PropertyAttribute( FileName = "IsDeleted", IsPrimary = false )]
		public Nullable<bool> IsDeleted{get{ return _IsDeleted;}set{ _IsDeleted = value;}}

	}
}
