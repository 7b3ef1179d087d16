using AgileBasic;
using AgileBasic.Attributes;
using System;


namespace Entity
{
    /// <summary>
    /// 订单列表
    /// </summary>
    [Serializable]
    [TableAttribute(TableName = "OrderList")]
    public class OrderList : IDUS<OrderList>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderList()
        { }

        /// <summary>
        /// 订单ID
        /// </summary>
        [PropertyAttribute(FileName = "Id", IsPrimary = true)]
        public int Id { get; set; }

        /// <summary>
        /// 订单编码
        /// </summary>
        [PropertyAttribute(FileName = "Code", IsPrimary = false)]
        public string Code { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        [PropertyAttribute(FileName = "Type", IsPrimary = false)]
        public int Type { get; set; }

        /// <summary>
        /// 机会ID
        /// </summary>
        [PropertyAttribute(FileName = "ChanceId", IsPrimary = false)]
        public int? ChanceId { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        [PropertyAttribute(FileName = "CustomerId", IsPrimary = false)]
        public int CustomerId { get; set; }

        /// <summary>
        /// 联系人ID
        /// </summary>
        [PropertyAttribute(FileName = "LinkManId", IsPrimary = false)]
        public int? LinkManId { get; set; }

        /// <summary>
        /// 订单价格
        /// </summary>
        [PropertyAttribute(FileName = "OrderAmount", IsPrimary = false)]
        public decimal? OrderAmount { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        [PropertyAttribute(FileName = "Summary", IsPrimary = false)]
        public string Summary { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        [PropertyAttribute(FileName = "Process", IsPrimary = false)]
        public string Process { get; set; }

        /// <summary>
        /// 销售人员
        /// </summary>
        [PropertyAttribute(FileName = "Salesman", IsPrimary = false)]
        public int Salesman { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        [PropertyAttribute(FileName = "OrderTime", IsPrimary = false)]
        public DateTime OrderTime { get; set; }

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
