/*
 * Holds one FlowHistory row as a plain data object bound by its class attribute to the FlowHistory
 * table. Id is the only primary column, and every other column is nullable, so a new object holds
 * 0 in Id and no value in the rest.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity{
	/// <summary>
	/// Model层，部分属性已经生成，请勿删除 FlowHistory 的属性或事件, 可以新增。 
	/// </summary>
	[Serializable]
	[TableAttribute( TableName = "FlowHistory" )]
	public class FlowHistory : IDUS<FlowHistory>{
		private int _Id;
		private Nullable<int> _CurUserId;
		/// <summary>
		/// NextUserId is a string while CurUserId is a Nullable&lt;int&gt;, so comparing the two
		/// needs an explicit conversion.
		/// </summary>
		private string _NextUserId;
		/// <summary>
		/// Inside this class the name Type refers to this property, so code added here that needs
		/// System.Type must write the namespace out in full.
		/// </summary>
		private Nullable<int> _Type;
		private Nullable<int> _RptId;
		private Nullable<DateTime> _OptTime;
		private Nullable<int> _Status;
		private Nullable<int> _FlowId;

		[PropertyAttribute( FileName = "Id", IsPrimary = true )]
		public int Id{get{ return _Id;}set{ _Id = value;}}
		[PropertyAttribute( FileName = "CurUserId", IsPrimary = false )]
		public Nullable<int> CurUserId{get{ return _CurUserId;}set{ _CurUserId = value;}}
		[PropertyAttribute( FileName = "NextUserId", IsPrimary = false )]
		public string NextUserId{get{ return _NextUserId;}set{ _NextUserId = value;}}
		[PropertyAttribute( FileName = "Type", IsPrimary = false )]
		public Nullable<int> Type{get{ return _Type;}set{ _Type = value;}}
		[PropertyAttribute( FileName = "RptId", IsPrimary = false )]
		public Nullable<int> RptId{get{ return _RptId;}set{ _RptId = value;}}
		[PropertyAttribute( FileName = "OptTime", IsPrimary = false )]
		public Nullable<DateTime> OptTime{get{ return _OptTime;}set{ _OptTime = value;}}
		[PropertyAttribute( FileName = "Status", IsPrimary = false )]
		public Nullable<int> Status{get{ return _Status;}set{ _Status = value;}}
		[PropertyAttribute( FileName = "FlowId", IsPrimary = false )]
		public Nullable<int> FlowId{get{ return _FlowId;}set{ _FlowId = value;}}

	}
}
