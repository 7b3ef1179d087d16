using AgileBasic;
using AgileBasic.Attributes;
using System;

namespace Entity
{
    /// <summary>
    /// 城市列表类
    /// </summary>
    [Serializable]
    [TableAttribute(TableName = "City")]
    public class City : IDUS<City>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public City()
        {

        }
        /// <summary>
        /// 城市表序列编号
        /// </summary>
        [PropertyAttribute(FileName = "serialId", IsPrimary = true)]
        public int serialId { set; get; }
        /// <summary>
        /// 城市编号
        /// </summary>
        [PropertyAttribute(FileName = "cityId", IsPrimary = false)]
        public string cityId { set; get; }
        /// <summary>
        /// 城市名称
        /// </summary>
        [PropertyAttribute(FileName = "cityName", IsPrimary = false)]
        public string cityName { set; get; }
        /// <summary>
        /// 上级城市编号
        /// </summary>
        [PropertyAttribute(FileName = "cityUpId", IsPrimary = false)]
        public string cityUpId { set; get; }
        /// <summary>
        /// 上级城市编码数字格式
        /// </summary>
        [PropertyAttribute(FileName = "cityUpIdNum", IsPrimary = false)]
        public int? cityUpIdNum { set; get; }
        /// <summary>
        /// 城市路径
        /// </summary>
        [PropertyAttribute(FileName = "cityPath", IsPrimary = false)]
        public string cityPath { set; get; }
        /// <summary>
        /// 城市种类名称
        /// </summary>
        [PropertyAttribute(FileName = "cityType", IsPrimary = false)]
        public string cityType { set; get; }
        /// <summary>
        /// 城市种类编号
        /// </summary>
        [PropertyAttribute(FileName = "cityTypeNum", IsPrimary = false)]
        public int? cityTypeNum { set; get; }
        /// <summary>
        /// 城市简称
        /// </summary>
        [PropertyAttribute(FileName = "shortName", IsPrimary = false)]
        public string shortName { set; get; }
        /// <summary>
        /// 城市拼音
        /// </summary>
        [PropertyAttribute(FileName = "spell", IsPrimary = false)]
        public string spell { set; get; }
        /// <summary>
        /// 城市区号
        /// </summary>
        [PropertyAttribute(FileName = "areaId", IsPrimary = false)]
        public string areaId { set; get; }
        /// <summary>
        /// 城市邮编
        /// </summary>
        [PropertyAttribute(FileName = "postCode", IsPrimary = false)]
        public string postCode { set; get; }
    }
}
