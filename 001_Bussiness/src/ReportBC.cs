using System;
using Entity;
using AgileBasic;

namespace Bussiness
{
    /// <summary>
    /// Groups warning, sales and customer analysis reports; every method forwards to
    /// DataAccess.Report.
    /// </summary>
    public class ReportBC : BussinessBase<DataAccess.Report>
    {
        public ReportBC()
            : base(new DataAccess.Report())
        { }

        #region 报表预警

        /// <summary>
        /// 获取个用户的信息
        /// </summary>
        /// <param name="idea">Id</param>
        /// <param name="id">用户Id</param>
        /// <returns></returns>
        public ReportSourse_SysUser Report_Sysuser(int idea, string id)
        {
            // idea is an id passed alongside the user id; the result is returned as the data layer
            // builds it.
            return DataAccess.Report_Sysuser(idea, id);
        }

        /// <summary>
        /// 获取个用户客户信息
        /// </summary>
        /// <param name="idea">Id</param>
        /// <param name="id">用户Id</param>
        /// <returns></returns>
        public ReportSourse_SysUser Report_Customer(int idea, string id)
        {
            // Same signature as Report_Sysuser but returns the user's customer data in the same
            // source type.
            return DataAccess.Report_Customer(idea, id);
            
        }

        /// <summary>
        /// 业务员客户统计
        /// </summary>
        /// <param name="idea"></param>
        /// <param name="id"></param>
        /// <param name="Actiontime"></param>
        /// <param name="ActiontimeS"></param>
        /// <returns></returns>
        public ReportSourse_SysUser report_Bussiness(int idea, string id, string Actiontime, string ActiontimeS)
        {
            // Actiontime and ActiontimeS are the two ends of a time range, passed as strings.
            return DataAccess.report_Bussiness(idea, id, Actiontime, ActiontimeS);
        }
        /// <summary>
        /// 报表预警统计
        /// </summary>
        /// <returns></returns>

        public ReportSource_Sales ReportCustomerByMonth(int intIdea, string strCustomer, string strYear, string strMonth, string strNature, string strCapital)
        {
            // Despite the name, the month filter is combined with nature and capital filters on
            // customers.
            return DataAccess.ReportCustomerByMonth(intIdea, strCustomer,strYear,strMonth,strNature,strCapital);
        }

        /// <summary>
        /// 业务员行动计划统计
        /// </summary>
        /// <param name="idea"></param>
        /// <param name="id"></param>
        /// <param name="Actiontime"></param>
        /// <param name="ActiontimeS"></param>
        /// <returns></returns>
        public ReportSourse_SysUser ReportSysuser_Action(int idea, string id, string Actiontime, string ActiontimeS)
        {
            // Same range parameters as report_Bussiness, applied to action plans.
            return DataAccess.ReportSysuser_Action(idea, id, Actiontime, ActiontimeS);
        }
        /// <summary>
        /// 业务员行动记录统计
        /// </summary>
        /// <param name="idea"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public ReportSourse_SysUser ReportSysuser_ActionInfo(int idea,string id)
        {
            // Takes no time range, unlike the action plan report.
            return DataAccess.ReportSysuser_ActionInfo(idea,id);
        }


        #endregion

        #region 销售报表
        /// <summary>
        /// 产品销售统计(按月)
        /// </summary>
        /// <param name="intIdea">id</param>
        /// <param name="strProduct">产品型号名称</param>
        /// <param name="strYear">年</param>
        /// <param name="strMonth">月</param>
        /// <param name="strType">报表类型:0：销售额；1：销售量</param>
        /// <returns>ReportSource_Sales数据源</returns>
        public ReportSource_Sales ReportProductByMonth(int intIdea, string strProduct, string strYear, string strMonth, string strType)
        {
            // strType 0 reports sales amount, 1 reports sales quantity.
            return DataAccess.ReportProductByMonth(intIdea, strProduct, strYear, strMonth, strType);
        }


        /// <summary>
        /// 区域销售预测(按月)
        /// </summary>
        /// <param name="intIdea">id</param>
        /// <param name="strRegion">省份</param>
        /// <param name="strYear">年</param>
        /// <param name="strMonth">月</param>
        /// <returns>ReportSource_Sales数据源</returns>
        public ReportSource_Sales ReportRegionByMonth(int intIdea, string strRegion, string strYear, string strMonth)
        {
            // strRegion is a province name.
            return DataAccess.ReportRegionByMonth(intIdea, strRegion, strYear, strMonth);
        }

        /// <summary>
        /// 销售员销售统计(按月)
        /// </summary>
        /// <param name="intIdea">id</param>
        /// <param name="strYear">年</param>
        /// <param name="strMonth">月</param>
        /// <param name="strSales">销售员</param>
        /// <param name="strRegion">省份</param>
        /// <returns>ReportSource_Sales数据源</returns>
        public ReportSource_Sales ReportSalesByMonth(int intIdea, string strYear, string strMonth, string strSales, string strRegion)
        {
            // Parameter order differs from the other monthly reports: year and month come before
            // salesperson and region.
            return DataAccess.ReportSalesByMonth(intIdea, strYear, strMonth, strSales, strRegion);
        }

        /// <summary>
        /// 月度销售趋势
        /// </summary>
        /// <param name="intIdea">ID</param>
        /// <param name="strYear">年</param>
        /// <param name="strMonth">月</param>
        /// <returns>ReportSource_Sales数据源</returns>
        public ReportSource_Sales ReportMonthTrend(int intIdea, string strYear, string strMonth)
        {
            // Only year and month filter the trend.
            return DataAccess.ReportMonthTrend(intIdea, strYear, strMonth);
        }
        #endregion
        #region 客户分析
        /// <summary>
        /// 获取客户报表DataSet
        /// </summary>
        /// <param name="type">Top20客户类型：Sales 销售额，Days 合作天数</param>
        /// <returns>ReportSource_Customer数据源</returns>
        public ReportSource_Customer CustomerRptDs(string type)
        {
            // type is Sales for top 20 by sales amount or Days for top 20 by days of cooperation.
            return DataAccess.CustomerRptDs(type);
        }

        /// <summary>
        /// 获取客户报表DataSet
        /// </summary>
        /// <param name="type">客户构成类型：customerTypeChild类型、Industry行业、customerRegionMap地区、CustomerCapitalMap资本构成</param>
        /// <param name="typeId">id</param>
        /// <param name="time">年或月</param>
        /// <param name="TypeName">查询类型：year年、month月</param>
        /// <returns>ReportSource_Customer数据源</returns>
        public ReportSource_Customer CustomerRptDs(string type, string typeId, string time, string TypeName)
        {
            // TypeName year or month says how time is read; type picks the breakdown by child
            // type, industry, region or capital.
            return DataAccess.CustomerRptDs(type,   typeId,   time,   TypeName);
        }
        #endregion
        #region 销售分析
        /// <summary>
        /// 月度销售汇总图表项目
        /// </summary>
        /// <param name="idea"></param>
        /// <param name="Year"></param>
        /// <returns></returns>
        public ReportSource_Sales Report_YearSale(int idea, string Year)
        {
            // Chart data; Report_YearSaleInfo returns the tabular data for the same year.
            return DataAccess.Report_YearSale(idea, Year);
        }
        /// <summary>
        /// 月度销售汇总图表项目TabularData
        /// </summary>
        /// <param name="idea"></param>
        /// <param name="Year"></param>
        /// <returns></returns>
        public ReportSource_Sales Report_YearSaleInfo(int idea, string Year)
        {
            return DataAccess.Report_YearSaleInfo(idea, Year);
        }
        /// <summary>
        /// 销售预警
        /// </summary>
        /// <param name="startFrom"></param>
        /// <returns></returns>
        public ReportSource_Sales Report_SaleFunnel(DateTime startFrom)
        {
            // Only opportunities from startFrom onward are counted.
            return DataAccess.Report_SaleFunnel(startFrom);
        }
        /// <summary>
        /// 所有商机列表
        /// </summary>
        /// <param name="startFrom"></param>
        /// <param name="phase"></param>
        /// <returns></returns>
        public ReportSource_Sales Report_GetBizChanceDetail(DateTime startFrom, int phase)
        {
            // phase narrows the detail list to one funnel stage.
            return DataAccess.Report_GetBizChanceDetail(startFrom, phase);
        }
        #endregion
    }
}
