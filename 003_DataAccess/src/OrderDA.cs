/*
 * Reads and changes sales orders and their detail lines. Most members send an idea value plus keys
 * or filters to stored procedures through GetTable or ExceuteNonQuery; two instead load
 * OrderDetail records through the entity's GetAll and filter that result with LINQ. Boolean
 * answers come from row counts or from the text of a single returned cell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AgileBasic;
using System.Data.SqlClient;
using Entity;
using System.Linq;

namespace DataAccess
{
    public class OrderDA : DataAccessBase
    {
        #region 获取销售订单列表
        public DataTable GetOrder(int idea, string id)
        {
            // GetOrder and GetOrderDetail both pass the key as a string beside idea and return the
            // procedure's rows unchanged.
            SqlParameter[] s = new SqlParameter[] { new SqlParameter("@idea", idea), new SqlParameter("@id", id) };

            return base.GetTable(CommandType.StoredProcedure,"P_OrderProduction_List", s);
        }
        #endregion

        #region 获取订单详细列表
        public DataTable GetOrderDetail(int idea, string OrderId)
        {
            SqlParameter[] s = new SqlParameter[] {new SqlParameter("@idea", idea), new SqlParameter("@OrderId", OrderId)};

            return base.GetTable(CommandType.StoredProcedure, "P_OrderDetail_List", s);
        }
        #endregion

        #region
        /// <summary>
        ///  根据查询条件获取销售订单
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrderList(int idea, string SaleMan, string Code, string Type, string CustomerId, string LinkManId, string Salesman, string OrderTime)
        {
            // Eight values go to P_Order_List; SaleMan and Salesman fill two separate parameters,
            // and OrderTime stays a string.
            SqlParameter[] s = new SqlParameter[]
            { 
                new SqlParameter("@idea",idea), 
                new SqlParameter("@SaleMan",SaleMan), 
                new SqlParameter("@Code",Code), 
                new SqlParameter("@Type",Type),
                new SqlParameter("@CustomerId",CustomerId), 
                new SqlParameter("@LinkManId",LinkManId), 
                new SqlParameter("@Salesman",Salesman), 
                new SqlParameter("@OrderTime",OrderTime)
            };

            return base.GetTable(CommandType.StoredProcedure, "P_Order_List", s);
        }
        #endregion

        /// <summary>
        /// ForOrder查询
        /// </summary>
        public OrderDetail ProductionId(int Id)
        {
            OrderDetail o = new OrderDetail();
            // First gives the first detail of the order; an order with no detail raises
            // InvalidOperationException.
            return o.GetAll().Where(orderDetail => orderDetail.OrderId == Id).First();
        }


        #region 删除明细
        public void OrderDetailDelete(int idea, string id)
        {
            // Runs P_OrderDetail_Delete without reading a result, so the number of removed rows is
            // not reported back.
            SqlParameter[] s = new SqlParameter[] { new SqlParameter("@idea", idea), new SqlParameter("@id", id) };
            base.ExceuteNonQuery(CommandType.StoredProcedure, "P_OrderDetail_Delete", s);
        }
        #endregion


        #region 数据重复
        public bool OrderDetail(int id)
        {
            OrderDetail orderDetail = new OrderDetail();
            // GetAll's result is filtered by Id, materialized with ToList and counted; one match
            // or more gives true, none gives false.
            List<OrderDetail> orderDetails = orderDetail.GetAll().Where(orderde => orderde.Id == id).ToList();
            if (orderDetails.Count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 生成销售订单
        public bool InsertOrder(int idea, string OrderCode)
        {
            SqlParameter[] s = new SqlParameter[] { new SqlParameter("@idea", idea), new SqlParameter("@Code", OrderCode) };
            // Success is read from the result rather than from rows affected: true when
            // Order_RInsert returns at least one row, false for an empty table.
            DataTable dt = base.GetTable(CommandType.StoredProcedure, "Order_RInsert", s);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 根据代码删除订单记录
        /// <summary>
        /// 根据代码删除订单记录
        /// </summary>
        /// <param name="idea"></param>
        /// <param name="OrderCode"></param>
        public void OrderlistDeleteCode(int idea, string OrderCode)
        {
            SqlParameter[] s = new SqlParameter[]
            {
                new SqlParameter("@idea",idea),
                new SqlParameter("@Code",OrderCode)
            };
            base.ExceuteNonQuery(CommandType.StoredProcedure, "Order_RInsert", s);
        }
        #endregion

        /// <summary>
        /// 判断是否可以删除，只有没有订单的商机才可以删除
        /// </summary>
        /// <returns></returns>
        public bool CanDeleteOrder(string OrderListId)
        {
            bool result = false;
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@OrderListId",OrderListId)
            };

            DataTable dt = base.GetTable(CommandType.StoredProcedure, "P_CanDeleteBussinessChance", parameters);

            // Reads the first cell as text: "0" gives true, anything else false; no rows at all
            // makes Rows[0] throw IndexOutOfRangeException.
            if (dt.Rows[0][0].ToString() == "0")
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }
    }
}
