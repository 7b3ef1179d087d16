/*
 * Builds report data by running stored procedures into typed datasets: each call creates a new
 * ReportSourse_SysUser, ReportSource_Sales or ReportSource_Customer, has
 * DataAccessBase.FillDataSet load one named table of it, and returns the dataset. Several methods
 * share a procedure and differ in the target table and in whether time bounds are sent, such as
 * the five user-report methods that all call P_Sysuser_Report. The monthly sales reports pick a
 * summary or a detail table by intIdea, and the customer-analysis detail routes one time value
 * into year, month or quarter. Nothing is cached; every call queries again.
 */
using System;
using System.Data;
using Entity;
using System.Data.SqlClient;
using AgileBasic;

namespace DataAccess
{
    /// <summary>
    /// Summary description for Report
    /// </summary>
    public class Report : DataAccessBase
    {
        #region 报表系统用户信息查询
        //报表系统用户信息查询
        /// <summary>
        /// 报表系统用户信息查询,历史数据+新数据
        /// </summary>
        /// <param name="idea">入口类型</param>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public ReportSourse_SysUser Report_Sysuser(int idea, string id)
        {
            // Report_Sysuser, Report_Customer and ReportSysuser_ActionInfo send both time bounds
            // as null, leaving Value null rather than DBNull.Value; report_Bussiness and
            // ReportSysuser_Action are the two that pass caller values.
            SqlParameter[] s = new SqlParameter[]{
        new SqlParameter("@idea",idea),
        new SqlParameter("@id",id),
        new SqlParameter("@ActiontimeF",null),
        new SqlParameter("@ActiontimeS",null)};
            ReportSourse_SysUser ds = new ReportSourse_SysUser();
            
            // This call uses the FillDataSet overload without a CommandType argument, unlike most
            // siblings here; the rows land in the DataSysuser table.
            base.FillDataSet("P_Sysuser_Report", ds, "DataSysuser", s);            
            return ds;
        }

        /// <summary>
        /// 报表系统用户信息查询事件
        /// </summary>
        /// <param name="idea">入口类型</param>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public ReportSourse_SysUser Report_Customer(int idea, string id)

        {
            SqlParameter[] s = new SqlParameter[]{
        new SqlParameter("@idea",idea),
        new SqlParameter("@id",id),
        new SqlParameter("@ActiontimeF",null),
        new SqlParameter("@ActiontimeS",null)};
            ReportSourse_SysUser ds = new ReportSourse_SysUser();

            // Same procedure and parameters as Report_Sysuser, but results go to the DataCustomer
            // table of the dataset.
            base.FillDataSet(CommandType.StoredProcedure, "P_Sysuser_Report", ds, "DataCustomer", s);
            return ds;
        }
        /// <summary>
        /// 报表系统用户信息查询事件
        /// </summary>
        /// <param name="idea">入口类型</param>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public ReportSourse_SysUser report_Bussiness(int idea, string id, string Actiontime, string ActiontimeS)
        {
            SqlParameter[] s = new SqlParameter[]{
        new SqlParameter("@idea",idea),
        new SqlParameter("@id",id),
        new SqlParameter("@ActiontimeF",Actiontime),
        new SqlParameter("@ActiontimeS",ActiontimeS)};
            ReportSourse_SysUser ds = new ReportSourse_SysUser();

            // Time bounds arrive as strings, so they are sent as NVarChar and interpreted by the
            // procedure; results fill DataBussiness.
            base.FillDataSet(CommandType.StoredProcedure, "P_Sysuser_Report", ds, "DataBussiness", s);
            return ds;
        }
        /// <summary>
        /// 报表系统行为清单统计表
        /// </summary>
        /// <param name="idea">入口类型</param>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public ReportSourse_SysUser ReportSysuser_Action(int idea, string id, string Actiontime, string ActiontimeS)
        {
            SqlParameter[] s = new SqlParameter[]{
        new SqlParameter("@idea",idea),
        new SqlParameter("@id",id),
        new SqlParameter("@ActiontimeF",Actiontime),
        new SqlParameter("@ActiontimeS",ActiontimeS)};
            ReportSourse_SysUser ds = new ReportSourse_SysUser();

            // Identical parameters to report_Bussiness; only the target table, DataSysuserAction,
            // differs.
            base.FillDataSet(CommandType.StoredProcedure, "P_Sysuser_Report", ds, "DataSysuserAction", s);
            return ds;
        }
        /// <summary>
        /// 报表系统行为清单统计表  详细信息
        /// </summary>
        /// <param name="idea">入口类型</param>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public ReportSourse_SysUser ReportSysuser_ActionInfo(int idea, string id)
        {
            SqlParameter[] s = new SqlParameter[]{
        new SqlParameter("@idea",idea),
        new SqlParameter("@id",id),
        new SqlParameter("@ActiontimeF",null),
        new SqlParameter("@ActiontimeS",null)};
            ReportSourse_SysUser ds = new ReportSourse_SysUser();

            // Detail counterpart of ReportSysuser_Action with no time bounds, filling
            // DataSysuserActionInfo.
            base.FillDataSet(CommandType.StoredProcedure, "P_Sysuser_Report", ds, "DataSysuserActionInfo", s);
            return ds;
        }
        #endregion


        #region 报表系统销售分析查询
        #region 销售按时间进行统计
        /// <summary>
        /// 客户对应的月份销售统计表
        /// </summary>
        /// <param name="intIdea">入口类型</param>
        /// <param name="strCustomer">客户名称</param>
        /// <param name="strYear">年份</param>
        /// <param name="strMonth">月份</param>
        /// <param name="strNature">客户属性</param>
        /// <param name="strCapital">注册资本</param>
        /// <returns>客户对应的月份销售统计表</returns>
        public ReportSource_Sales ReportCustomerByMonth(
            int intIdea
            , string strCustomer
            , string strYear
            , string strMonth
            , string strNature
            , string strCapital
            )
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@idea",intIdea),
                new SqlParameter("@Customer",strCustomer),
                new SqlParameter("@Year",strYear),
				new SqlParameter("@Month",strMonth),
                new SqlParameter("@EnterpriseNature",strNature),
                new SqlParameter("@RegisteredCapital",strCapital)
            };
            // The dataset is created before the branch, so an unmatched intIdea still returns a
            // non-null, empty object.
            ReportSource_Sales ds = new ReportSource_Sales();
            // intIdea both goes to the procedure as @idea and picks the table: 1 fills
            // CustomerByMonth, 2 fills CustomerByMonthDetail, and any other value, such as 0, runs
            // no query and returns the dataset empty.
            if (intIdea == 1)
                base.FillDataSet(CommandType.StoredProcedure, "Report_CustomerByMonth", ds, "CustomerByMonth", s);
            else if (intIdea == 2)
                base.FillDataSet(CommandType.StoredProcedure, "Report_CustomerByMonth", ds, "CustomerByMonthDetail", s);
            return ds;
        }
        #endregion

        #region 销售按产品类别进行统计

        /// <summary>
        /// 产品对应的月份销售统计表
        /// </summary>
        /// <param name="intIdea">入口类型</param>
        /// <param name="strProduct">产品名</param>
        /// <param name="strYear">年份</param>
        /// <param name="strMonth">月份</param>
        /// <param name="strType">类型分类</param>
        /// <returns></returns>
        public ReportSource_Sales ReportProductByMonth(
            int intIdea
            , string strProduct
            , string strYear
            , string strMonth
            , string strType
            )
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@idea",intIdea),
                new SqlParameter("@Product",strProduct),
                new SqlParameter("@Year",strYear),
				new SqlParameter("@Month",strMonth),
                new SqlParameter("@Type",strType)
            };
            ReportSource_Sales ds = new ReportSource_Sales();
            // Same switch as the customer report: 1 loads ProductByMonth, 2 loads
            // ProductByMonthDetail, other values return an empty dataset without touching the
            // database.
            if (intIdea == 1)
                base.FillDataSet(CommandType.StoredProcedure, "Report_ProductByMonth", ds, "ProductByMonth", s);
            else if (intIdea == 2)
                base.FillDataSet(CommandType.StoredProcedure, "Report_ProductByMonth", ds, "ProductByMonthDetail", s);
            return ds;
        }
        #endregion

        #region 区域按时间进行统计
        /// <summary>
        /// 区域按月联动报表
        /// </summary>
        /// <param name="intIdea">入口类型</param>
        /// <param name="strRegion">区域</param>
        /// <param name="strYear">年份</param>
        /// <param name="strMonth">月份</param>
        /// <returns></returns>
        public ReportSource_Sales ReportRegionByMonth(
            int intIdea
            , string strRegion
            , string strYear
            , string strMonth
            )
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@idea",intIdea),
                new SqlParameter("@Region",strRegion),
                new SqlParameter("@Year",strYear),
				new SqlParameter("@Month",strMonth)
                
            };
            ReportSource_Sales ds = new ReportSource_Sales();
            // 1 selects RegionByMonth and 2 RegionByMonthDetail; intIdea 3, for example, skips the
            // fill entirely.
            if (intIdea == 1)
                base.FillDataSet(CommandType.StoredProcedure, "Report_RegionByMonth", ds, "RegionByMonth", s);
            else if (intIdea == 2)
                base.FillDataSet(CommandType.StoredProcedure, "Report_RegionByMonth", ds, "RegionByMonthDetail", s);
            return ds;
        }
        #endregion


        #region 销售员按月统计
        /// <summary>
        /// 销售员按月统计
        /// </summary>
        /// <param name="intIdea"></param>
        /// <param name="strYear"></param>
        /// <param name="strMonth"></param>
        /// <param name="strSales"></param>
        /// <param name="strRegion"></param>
        /// <returns></returns>
        public ReportSource_Sales ReportSalesByMonth(
            int intIdea
            , string strYear
            , string strMonth
            , string strSales
            , string strRegion
            )
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@idea",intIdea),
                new SqlParameter("@Year",strYear),
				new SqlParameter("@Month",strMonth),
                new SqlParameter("@Sales",strSales),
                new SqlParameter("@Region",strRegion)
            };
            ReportSource_Sales ds = new ReportSource_Sales();
            // Summary SalesByMonth for 1, SalesByMonthDetail for 2; other intIdea values leave
            // every table empty.
            if (intIdea == 1)
                base.FillDataSet(CommandType.StoredProcedure, "Report_SalesByMonth", ds, "SalesByMonth", s);
            else if (intIdea == 2)
                base.FillDataSet(CommandType.StoredProcedure, "Report_SalesByMonth", ds, "SalesByMonthDetail", s);
            return ds;
        }
        #endregion

        #region 客户分析报表
        /// <summary>
        /// 客户分析报表
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public ReportSource_Customer CustomerRptDs(string type)
        {
            // The single @type value is passed through unchanged; results fill CustomerAnalysis.
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@type",type)
            };
            ReportSource_Customer ds = new ReportSource_Customer();
            base.FillDataSet(CommandType.StoredProcedure, "Report_CustomerAnalysis", ds, "CustomerAnalysis", s);
            return ds;
        }
        #endregion

        #region 客户分析报表详细资料
        /// <summary>
        /// 客户分析报表详细资料
        /// </summary>
        /// <param name="type"></param>
        /// <param name="typeId"></param>
        /// <param name="time"></param>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        public ReportSource_Customer CustomerRptDs(string type, string typeId, string time, string TypeName)
        {
            // TypeName routes time into exactly one period parameter and sends empty strings to
            // the others: with TypeName "M" and time "3", @year is "", @month "3" and @quarter "".
            // The comparison is case-sensitive, so "m" or any other value sends all three empty.
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@Type",type),
                new SqlParameter("@TypeId",typeId),
                new SqlParameter("@year",TypeName=="Y"?time:""),
                new SqlParameter("@month",TypeName=="M"?time:""),
                new SqlParameter("@quarter",TypeName=="Q"?time:"")
            };
            ReportSource_Customer ds = new ReportSource_Customer();
            // Rows go to CustomerAnalysisDetail of a new ReportSource_Customer, separate from the
            // dataset that CustomerRptDs(type) returns.
            base.FillDataSet(CommandType.StoredProcedure, "Report_CusomerAnalysisDetail", ds, "CustomerAnalysisDetail", s);
            return ds;
        }
        #endregion
        #endregion

        #region 销售月销售统计表
        public ReportSource_Sales ReportMonthTrend(
            int intIdea
            , string strYear
            , string strMonth
            )
        {
            SqlParameter[] s = new SqlParameter[]{
                new SqlParameter("@idea",intIdea),
                new SqlParameter("@Year",strYear),
				new SqlParameter("@Month",strMonth)
            };
            ReportSource_Sales ds = new ReportSource_Sales();
            // intIdea 1 fills MonthTrend and 2 fills MonthTrendDetail; any other value returns the
            // new dataset without running Report_MonthSales.
            if (intIdea == 1)
                base.FillDataSet(CommandType.StoredProcedure, "Report_MonthSales", ds, "MonthTrend", s);
            else if (intIdea == 2)
                base.FillDataSet(CommandType.StoredProcedure, "Report_MonthSales", ds, "MonthTrendDetail", s);
            return ds;
        }
        #endregion

        #region 销售年销售统计表
        /// <summary>
        /// 销政年销售统计表,历史数据+新数据
        /// </summary>
        /// <param name="idea">入口参数</param>
        /// <param name="Year">年</param>
        /// <returns></returns>
        public ReportSource_Sales Report_YearSale(int idea, string Year)
        {
            // Report_YearSale and Report_YearSaleInfo send identical parameters to
            // Report_YearSales and differ only in filling YearSales versus YearSaleInfo.
            SqlParameter[] s = new SqlParameter[]{
        new SqlParameter("@idea",idea),
        new SqlParameter("@Year",Year)};
            ReportSource_Sales ds = new ReportSource_Sales();

            // Like Report_Sysuser, this uses the FillDataSet overload that takes no CommandType.
            base.FillDataSet("Report_YearSales", ds, "YearSales", s);
            return ds;
        }
        /// <summary>
        /// 销政年销售统计表
        /// </summary>
        /// <param name="idea">入口参数</param>
        /// <param name="Year">年</param>
        /// <returns></returns>
        public ReportSource_Sales Report_YearSaleInfo(int idea, string Year)
        {
            SqlParameter[] s = new SqlParameter[]{
        new SqlParameter("@idea",idea),
        new SqlParameter("@Year",Year)};
            ReportSource_Sales ds = new ReportSource_Sales();

            base.FillDataSet("Report_YearSales", ds, "YearSaleInfo", s);
            return ds;
        }
        #endregion

        #region 商业漏斗利润计划报表
        public ReportSource_Sales Report_SaleFunnel(DateTime startFrom)
        {
            // startFrom is a DateTime, so the parameter is typed DateTime from its value rather
            // than sent as text.
            SqlParameter[] s = new SqlParameter[]{
        new SqlParameter("@startFrom",startFrom)};
            ReportSource_Sales ds = new ReportSource_Sales();

            base.FillDataSet("P_SaleFunnelReport", ds, "SaleFunnel", s);
            return ds;
        }

        /// <summary>
        /// 阶段详细信息
        /// </summary>
        /// <param name="startFrom"></param>
        /// <param name="phase"></param>
        /// <returns></returns>
        public ReportSource_Sales Report_GetBizChanceDetail(DateTime startFrom, int phase)
        {
            SqlParameter[] s = new SqlParameter[]{
        new SqlParameter("@startFrom",startFrom),
        new SqlParameter("@@dicId",phase)};
            ReportSource_Sales ds = new ReportSource_Sales();

            // Each call builds a fresh dataset, so detail rows from different calls never
            // accumulate in one BizChanceDetail table.
            base.FillDataSet("P_Report_GetBizChancePhaseDetail", ds, "BizChanceDetail", s);
            return ds;
        }
        #endregion
    }
}
