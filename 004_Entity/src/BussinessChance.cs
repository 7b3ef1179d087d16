using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity
{
    /// <summary>
    /// 商机
    /// </summary>
    [Serializable]
    [TableAttribute(TableName = "BussinessChance")]
    public class BussinessChance:IDUS<BussinessChance>
    {
        /// <summary>
        /// 商机ID
        /// </summary>
        [PropertyAttribute(FileName = "Id", IsPrimary = true)]
        public int Id { get; set; }

        /// <summary>
        /// 商机名称
        /// </summary>
        [PropertyAttribute(FileName = "Name", IsPrimary = false)]
        public string Name { get; set; }

        /// <summary>
        /// 客户
        /// </summary>
        [PropertyAttribute(FileName = "CustomerId", IsPrimary = false)]
        public int? CustomerId { get; set; }

        /// <summary>
        /// 商机编号
        /// </summary>
        [PropertyAttribute(FileName = "Code", IsPrimary = false)]
        public string Code { get; set; }

        /// <summary>
        /// 重要程度
        /// </summary>
        [PropertyAttribute(FileName = "Importance", IsPrimary = false)]
        public int? Importance { get; set; }

        /// <summary>
        /// 预计销售金额
        /// </summary>
        [PropertyAttribute(FileName = "SaleAmount", IsPrimary = false)]
        public decimal? SaleAmount { get; set; }

        /// <summary>
        /// 销售阶段
        /// </summary>
        [PropertyAttribute(FileName = "Phase", IsPrimary = false)]
        public int? Phase { get; set; }

        /// <summary>
        /// 产品
        /// </summary>
        [PropertyAttribute(FileName = "Production", IsPrimary = false)]
        public int? Production { get; set; }

        /// <summary>
        /// 成功几率
        /// </summary>
        [PropertyAttribute(FileName = "HitRate", IsPrimary = false)]
        public string HitRate { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        [PropertyAttribute(FileName = "StartFrom", IsPrimary = false)]
        public DateTime? StartFrom { get; set; }

        /// <summary>
        /// 预计结束日期
        /// </summary>
        [PropertyAttribute(FileName = "PlanToEnd", IsPrimary = false)]
        public DateTime? PlanToEnd { get; set; }

        /// <summary>
        /// 销售人员
        /// </summary>
        [PropertyAttribute(FileName = "Salesman", IsPrimary = false)]
        public int? Salesman { get; set; }

        /// <summary>
        /// 概要
        /// </summary>
        [PropertyAttribute(FileName = "Summary", IsPrimary = false)]
        public string Summary { get; set; }

        /// <summary>
        /// 分析
        /// </summary>
        [PropertyAttribute(FileName = "Analysis", IsPrimary = false)]
        public string Analysis { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [PropertyAttribute(FileName = "CreatedBy", IsPrimary = false)]
        public int? CreatedBy { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [PropertyAttribute(FileName = "CreatedTime", IsPrimary = false)]
        public DateTime? CreatedTime { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        [PropertyAttribute(FileName = "IsDeleted", IsPrimary = false)]
        public bool? IsDeleted { get; set; }
    }
}
