/*
 * Holds one step record of a work-report flow for the WorkReportFlow table: three plain
 * properties, each mapped to a column by PropertyAttribute, with the class passing itself to IDUS.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity
{
    /// <summary>
    /// 汇报流程详情
    /// </summary>
    [Serializable]
    [TableAttribute(TableName = "WorkReportFlow")]
    public class WorkReportFlow : IDUS<WorkReportFlow>
    {
        /// <summary>
        /// Plain int, so it reads 0 until assigned.
        /// </summary>
        private int _Id;
        /// <summary>
        /// Id标识
        /// </summary>
        [PropertyAttribute(FileName = "Id", IsPrimary = false)]
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        private int? _FlowId;
        /// <summary>
        /// 流程Id
        /// </summary>
        [PropertyAttribute(FileName = "FlowId", IsPrimary = false)]
        public int? FlowId
        {
            set { _FlowId = value; }
            get { return _FlowId; }
        }
        /// <summary>
        /// The setter accepts any int or null, not just the 0 and 1 listed in the summary.
        /// </summary>
        private int? _FlowType;
        /// <summary>
        /// 流程类型（0内部1回复）
        /// </summary>
        [PropertyAttribute(FileName = "FlowType", IsPrimary = false)]
        public int? FlowType
        {
            set { _FlowType = value; }
            get { return _FlowType; }
        }

#pragma warning disable 1591
        #region Methods
        public WorkReportFlow() { }

        #endregion
#pragma warning restore 1591

    }
}
