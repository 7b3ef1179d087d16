using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity
{
    /// <summary>
    /// 日报表
    /// </summary>
    [Serializable]
    [TableAttribute(TableName = "DailyReport")]
    public class DailyReport:IDUS<DailyReport>
    {
        /// <summary>
        /// 日报ID
        /// </summary>
        [PropertyAttribute(FileName = "Id", IsPrimary = true)]
        public int Id { get; set; }

        /// <summary>
        /// 填写人
        /// </summary>
        [PropertyAttribute(FileName = "userId", IsPrimary = false)]
        public int? userId { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        [PropertyAttribute(FileName = "Date", IsPrimary = false)]
        public DateTime? Date { get; set; }

        /// <summary>
        /// 技术学习
        /// </summary>
        [PropertyAttribute(FileName = "TechStudy", IsPrimary = false)]
        public string TechStudy { get; set; }

        /// <summary>
        /// 业务学习
        /// </summary>
        [PropertyAttribute(FileName = "BizStudy", IsPrimary = false)]
        public string BizStudy { get; set; }

        /// <summary>
        /// 客户开发
        /// </summary>
        [PropertyAttribute(FileName = "CstDev", IsPrimary = false)]
        public string CstDev { get; set; }

        /// <summary>
        /// 审阅意见
        /// </summary>
        [PropertyAttribute(FileName = "Suggestion", IsPrimary = false)]
        public string Suggestion { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [PropertyAttribute(FileName = "Status", IsPrimary = false)]
        public int? Status { get; set; }
    }
}
