using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity
{
    /// <summary>
    /// 生产列表类
    /// </summary>
    [Serializable]
    [TableAttribute(TableName = "Production")]
    public class Production:IDUS<Production>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Production()
        {

        }

        /// <summary>
        ///生产列表ID
        /// </summary>
        [PropertyAttribute(FileName = "Id", IsPrimary = true)]
        public int Id { get; set; }

        /// <summary>
        /// 生产列表名称
        /// </summary>
        [PropertyAttribute(FileName = "Name", IsPrimary = false)]
        public string Name { get; set; }

        /// <summary>
        /// 生产产品编码
        /// </summary>
        [PropertyAttribute(FileName = "Code", IsPrimary = false)]
        public string Code { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        [PropertyAttribute(FileName = "Description", IsPrimary = false)]
        public string Description { get; set; }

        /// <summary>
        /// 型号
        /// </summary>
        [PropertyAttribute(FileName = "ModelNo", IsPrimary = false)]
        public string ModelNo { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        [PropertyAttribute(FileName = "ArtNo", IsPrimary = false)]
        public string ArtNo { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [PropertyAttribute(FileName = "Number", IsPrimary = false)]
        public int? Number { get; set; }

        /// <summary>
        /// 种类
        /// </summary>
        [PropertyAttribute(FileName = "Type", IsPrimary = false)]
        public int? Type { get; set; }
       
        /// <summary>
        /// 计量单位编码
        /// </summary>
        [PropertyAttribute(FileName = "Unit", IsPrimary = false)]
        public int Unit { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        [PropertyAttribute(FileName = "Price", IsPrimary = false)]
        public decimal? Price { get; set; }
        
        /// <summary>
        /// 采购价
        /// </summary>
        [PropertyAttribute(FileName = "PurchasePrice", IsPrimary = false)]
        public decimal? PurchasePrice { get; set; }

        /// <summary>
        /// 产品照片
        /// </summary>
        [PropertyAttribute(FileName = "Photo", IsPrimary = false)]
        public string Photo { get; set; }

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
