/*
 * Holds one FlowStep row as a plain data object bound by its class attribute to the FlowStep
 * table. Id is the only primary column, and the properties pass values to their fields unchanged.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity{
	/// <summary>
	/// Model层，部分属性已经生成，请勿删除 FlowStep 的属性或事件, 可以新增。 
	/// </summary>
	[Serializable]
	[TableAttribute( TableName = "FlowStep" )]
	public class FlowStep : IDUS<FlowStep>{
		private int _Id;
		/// <summary>
		/// Gid and ParentStep are both strings, while Id and FlowId are integers, so comparing
		/// ParentStep with Id needs a conversion.
		/// </summary>
		private string _Gid;
		private Nullable<int> _FlowId;
		private string _ParentStep;
		private string _StepName;
		/// <summary>
		/// RoleList is stored as one string, and the class does nothing to split or check it.
		/// </summary>
		private string _RoleList;
		private Nullable<DateTime> _CreatedDate;

		[PropertyAttribute( FileName = "Id", IsPrimary = true )]
		public int Id{get{ return _Id;}set{ _Id = value;}}
		[PropertyAttribute( FileName = "Gid", IsPrimary = false )]
		public string Gid{get{ return _Gid;}set{ _Gid = value;}}
		[PropertyAttribute( FileName = "FlowId", IsPrimary = false )]
		public Nullable<int> FlowId{get{ return _FlowId;}set{ _FlowId = value;}}
		[PropertyAttribute( FileName = "ParentStep", IsPrimary = false )]
		public string ParentStep{get{ return _ParentStep;}set{ _ParentStep = value;}}
		[PropertyAttribute( FileName = "StepName", IsPrimary = false )]
		public string StepName{get{ return _StepName;}set{ _StepName = value;}}
		[PropertyAttribute( FileName = "RoleList", IsPrimary = false )]
		public string RoleList{get{ return _RoleList;}set{ _RoleList = value;}}
		[PropertyAttribute( FileName = "CreatedDate", IsPrimary = false )]
		public Nullable<DateTime> CreatedDate{get{ return _CreatedDate;}set{ _CreatedDate = value;}}

	}
}
