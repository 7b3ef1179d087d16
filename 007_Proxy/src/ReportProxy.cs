/*
 * Builds report data by forwarding each request to ReportBC unchanged. Report_Sysuser,
 * Report_Customer, report_Bussiness and the two ReportSysuser_Action methods return
 * ReportSourse_SysUser; the by-month, trend, yearly and funnel methods return ReportSource_Sales;
 * both CustomerRptDs overloads return ReportSource_Customer. Dates arrive as strings except in
 * Report_SaleFunnel and Report_GetBizChanceDetail, which take DateTime.
 */
using Bussiness;
using System;
using Entity;

namespace Proxy
{
    public class ReportProxy : AgileBasic.ProxyBase<ReportBC>
    {
        public ReportProxy()
            : base(new ReportBC())
        { 
        }
        //员工活动报告
        public ReportSourse_SysUser Report_Sysuser(int idea, string id)
        {
            return this.Bussiness.Report_Sysuser(idea, id);
        }
        //客户属性报告
        public ReportSourse_SysUser Report_Customer(int idea, string id)
        {
            return this.Bussiness.Report_Customer(idea, id);
        }
        //商机报告
        public ReportSourse_SysUser report_Bussiness(int idea, string id, string Actiontime, string ActiontimeS)
        {
            // Both time strings are passed as given, so only ReportBC checks their format.
            return this.Bussiness.report_Bussiness(idea, id, Actiontime, ActiontimeS);
        }
        //月活动统计
        public ReportSourse_SysUser ReportSysuser_Action(int idea, string id, string Actiontime, string ActiontimeS)
        {
            return this.Bussiness.ReportSysuser_Action(idea, id, Actiontime, ActiontimeS);
        }
        //月活动统计详情
        public ReportSourse_SysUser ReportSysuser_ActionInfo(int idea, string id)
        {
            return this.Bussiness.ReportSysuser_ActionInfo(idea, id);
        }
        //每月客户销售额报表（客户）
        public ReportSource_Sales ReportCustomerByMonth(int intIdea, string strCustomer, string strYear, string strMonth, string strNature, string strCapital)
        {
            // strYear and strMonth stay strings here; the other by-month methods and the trend
            // take the same pair.
            return this.Bussiness.ReportCustomerByMonth(intIdea, strCustomer, strYear, strMonth, strNature, strCapital);
        }
        //每月产品销售额报表（产品）
        public ReportSource_Sales ReportProductByMonth(int intIdea, string strProduct, string strYear, string strMonth, string strType)
        {
            return this.Bussiness.ReportProductByMonth(intIdea, strProduct, strYear, strMonth, strType);
        }
        //每月地域销售额报表（地域）
        public ReportSource_Sales ReportRegionByMonth(int intIdea, string strRegion, string strYear, string strMonth)
        {
            return this.Bussiness.ReportRegionByMonth(intIdea, strRegion, strYear, strMonth);
        }
        //每月人员销售额报表
        public ReportSource_Sales ReportSalesByMonth(int intIdea, string strYear, string strMonth, string strSales, string strRegion)
        {
            return this.Bussiness.ReportSalesByMonth(intIdea, strYear, strMonth, strSales, strRegion);
        }
        //本年与前四月销售额趋势
        public ReportSource_Sales ReportMonthTrend(int intIdea, string strYear, string strMonth)
        {
            return this.Bussiness.ReportMonthTrend(intIdea, strYear, strMonth);
        }

        public ReportSource_Customer CustomerRptDs(string type)
        {
            // This overload passes only the report type; the next one adds a type id, a time and a
            // type name.
            return this.Bussiness.CustomerRptDs(type);
        }
        public ReportSource_Customer CustomerRptDs(string type,string typeId,string time,string TypeName)
        {
            return this.Bussiness.CustomerRptDs(type,typeId,time,TypeName);
        }

        public ReportSource_Sales Report_YearSale(int idea, string Year)
        {
            // Report_YearSale and Report_YearSaleInfo take the same idea and year pair, so a
            // summary and its detail can share one set of inputs.
            return this.Bussiness.Report_YearSale(idea, Year);
        }
        public ReportSource_Sales Report_YearSaleInfo(int idea, string Year)
        {
            return this.Bussiness.Report_YearSaleInfo(idea, Year);
        }
        public ReportSource_Sales Report_SaleFunnel(DateTime startFrom)
        {
            return this.Bussiness.Report_SaleFunnel(startFrom);
        }
        public ReportSource_Sales Report_GetBizChanceDetail(DateTime startFrom,int phase)
        {
            // phase is an int passed along with the same kind of start date that Report_SaleFunnel
            // takes.
            return this.Bussiness.Report_GetBizChanceDetail(startFrom,phase);
        }        
        
    }

}
