/*
 * Holds shared constants and one helper inside the Common class. Dictionary holds fixed string
 * constants, most with Chinese text values. UploadExtension holds wildcard pattern strings for
 * file filters. Function reformats date strings. The nested types share no state and do not call
 * each other, and Common itself has only an empty constructor.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Reporting.WebForms;


namespace Common
{
    //创建一个公共类
    public class Common
    {
        //类的默认构造
        public Common()
        {    }
        //字典
        public class Dictionary
        {
            /// <summary>
            /// Each of these is a compile-time constant, so its value is copied into every assembly
            /// that references it; changing one here means rebuilding those assemblies too.
            /// </summary>
            public const string EnterpriseType = "企业类型";
            public const string RegisteredCapital = "注册资金类型";
            public const string ProductionType = "产品类型";
            public const string UnitOfMeasurement = "计量单位";
            public const string FocusOn = "客户关心重点";
            public const string Requirement = "客户利益诉求";
            public const string InqueryWay = "咨询方式";
            public const string ServiceStatus = "售后状态";
            public const string InqueryType = "咨询类型";
            public const string LoyaltyType = "忠诚度类型";
            public const string EnterpriseNature = "企业性质";
            public const string ReputationType = "信誉度类型";
            public const string IndustryType = "行业类型";
            public const string membershipfunction = "隶属关系";
            public const string CustomerSource= "客户来源";
            public const string UserStatus = "用户状态";
            public const string Importance = "商机重要程度";
            public const string SalePhase = "销售阶段";
            public const string OrderType = "订单类型";
            public const string Region = "销售大区";
            public const string LinkManCapacity = "综合能力";
            public const string LinkManPower = "权限权力";
            public const string LinkManRelationship = "关系类型";
            public const string ImportanceLevel = "重要程度";
            public const string ActionType = "行动类型";
            public const string ActionWay = "行动方式";
            public const string ActionResult = "行动结果";
            public const string RoleAdmin = "系统管理员";
            /// <summary>
            /// Unlike the others, this value is the English identifier itself rather than a Chinese
            /// label.
            /// </summary>
            public const string ContactWay = "ContactWay";

            /// <summary>
            /// The constants from here on hold permission kinds, customer and action-plan
            /// operations, report types and statuses, and leadership roles.
            /// </summary>
            public const string ButtonPower = "按钮权限";
            public const string PagePower = "页面权限";
            public const string DistributionCustomer = "分配客户"; 
            public const string EditCustomer = "编辑客户";
            public const string DelCustomer = "删除客户";
            public const string EditActionPlan = "编辑行动计划";
            public const string DelActionPlan = "删除行动计划";
            public const string EditActionRecord = "编辑行动记录";
            public const string DelActionRecord = "删除行动记录";
            public const string WorkReportStatus = "报表状态";
            public const string WorkReportType = "报表类型";
            public const string WorkReportTypeMonth = "月报表";
            public const string WorkReportTypeWeek = "周报表";
            public const string WorkReportTypeDay = "日报表";
            public const string WorkReportStatusAudit = "已提交";
            public const string WorkReportStatusReturn = "退还";
            public const string WorkReportStatusComplete = "完成";
            public const string DepartmentManager = "部门负责人";
            public const string Manager = "总经理";
            public const string Other = "其他领导";
            public const string TimeLimited = "起始日期";


        }
        //上传文件的扩展名
        public class UploadExtension
        { 
            /// <summary>
            /// Both are static fields rather than constants, so any code can reassign them at run
            /// time. Each value is a semicolon-separated list of wildcard patterns.
            /// </summary>
            public static string Image= "*.gif; *.jpg; *.png";
            public static string Excel = "*.xls;*.xlsx"; 
        }

        //客户关系管理公共方法
        public class Function
        {
            //将日期字符串显示为 yyyy-MM-dd 格式
            public string FormartDateTimeString(string time)
            {
                // DateTime.Parse uses the current culture, so the accepted input forms follow
                // server settings. A null input throws ArgumentNullException and an unparsable
                // string throws FormatException. Any time part is dropped, and assigning back to
                // time only changes the local parameter.
                return time = System.DateTime.Parse(time).ToString("yyyy-MM-dd");
            }

        }

    }
}
