/*
 * Holds one MonthlyReportDetail record made of free-text string fields plus nullable UserId,
 * ReportId and Status ints, with Id the only property marked IsPrimary. ReportId is only an int
 * and the class keeps no reference to another object, so any related data has to be fetched by the
 * caller. Like the other entity classes it is [Serializable], which makes its private field names
 * part of its serialized shape.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity
{
    [Serializable, TableAttribute(TableName = "MonthlyReportDetail")]
    public class MonthlyReportDetail : IDUS<Entity.MonthlyReportDetail>
    {
        private int id;
        [PropertyAttribute(FileName = "Id", IsPrimary = true)]
        public int Id { get { return id; } set { this.id = value; } } 
        

        private Nullable<int> userId;
        [PropertyAttribute(FileName = "UserId", IsPrimary = false)]
        public Nullable<int> UserId { get { return userId; } set { this.userId = value; } } 
        

        /// <summary>
        /// The string fields start as null, not empty, on a new instance, so code that concatenates
        /// or measures them must handle null.
        /// </summary>
        private string techStudy;
        [PropertyAttribute(FileName = "TechStudy", IsPrimary = false)]
        public string TechStudy { get { return techStudy; } set { this.techStudy = value; } } 
        

        private string bizStudy;
        [PropertyAttribute(FileName = "BizStudy", IsPrimary = false)]
        public string BizStudy { get { return bizStudy; } set { this.bizStudy = value; } } 
        

        private string cstDev;
        [PropertyAttribute(FileName = "CstDev", IsPrimary = false)]
        public string CstDev { get { return cstDev; } set { this.cstDev = value; } } 
        

        private string suggestion;
        [PropertyAttribute(FileName = "Suggestion", IsPrimary = false)]
        public string Suggestion { get { return suggestion; } set { this.suggestion = value; } } 
        

        private string primaryWork;
        [PropertyAttribute(FileName = "PrimaryWork", IsPrimary = false)]
        public string PrimaryWork { get { return primaryWork; } set { this.primaryWork = value; } } 
        

        private string needSupport;
        [PropertyAttribute(FileName = "NeedSupport", IsPrimary = false)]
        public string NeedSupport { get { return needSupport; } set { this.needSupport = value; } } 
        

        private Nullable<int> reportId;
        [PropertyAttribute(FileName = "ReportId", IsPrimary = false)]
        public Nullable<int> ReportId { get { return reportId; } set { this.reportId = value; } } 
        

        /// <summary>
        /// Status is a nullable int with no range checked here; null means unset, and whatever its
        /// values mean lies outside this class.
        /// </summary>
        private Nullable<int> status;
        [PropertyAttribute(FileName = "Status", IsPrimary = false)]
        public Nullable<int> Status { get { return status; } set { this.status = value; } } 
        

	}
}
