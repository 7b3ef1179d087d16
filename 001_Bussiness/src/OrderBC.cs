/*
 * Order queries, history insert and deletions. The class derives from DataAccessBase rather than
 * BussinessBase and keeps its own OrderDA field. Every method is one call on that field with the
 * same arguments. Deleting from the main list and from the detail table are separate methods.
 */
using System;
using AgileBasic;
using System.Data;
using Entity;

namespace Bussiness
{
    public class OrderBC : DataAccessBase
    {
        /// <summary>
        /// Created with each OrderBC instance, so each business object uses its own data-access
        /// object.
        /// </summary>
        DataAccess.OrderDA OrderDA = new DataAccess.OrderDA();
        public DataTable GetOrder(int idea, string id)
        {
            return OrderDA.GetOrder(idea, id);
        }
        public DataTable GetOrderDetail(int idea, string OrderId)
        {
            return OrderDA.GetOrderDetail(idea, OrderId);
        }
        //查询
        public DataTable GetOrderList(int idea, string SaleMan, string Code, string Type, string CustomerId, string LinkManId, string Salesman, string OrderTime)
        {
            return OrderDA.GetOrderList(idea, SaleMan, Code, Type, CustomerId, LinkManId, Salesman, OrderTime);
        }

        //根据ID查询产品数量
        public OrderDetail ProductionId(int Id)
        {
            return OrderDA.ProductionId(Id);
        }
        //查询DataTable中传的值是否存在
        public bool OrderDetail(int id)
        {
            return OrderDA.OrderDetail(id);
        }
        //添加历史报价单
        public bool InsertOrder(int idea, string OrderCode)
        {
            return OrderDA.InsertOrder(idea, OrderCode);
        }
        //主表删除
        public void OrderlistDeleteCode(int idea, string OrderCode)
        {
            OrderDA.OrderlistDeleteCode(idea, OrderCode);
        }
        //子表删除
        public void OrderDetailDelete(int idea, string id)
        {
            OrderDA.OrderDetailDelete(idea, id);
        }
        //判断是否能删除
        public bool CanDeleteOrder(string OrderListId)
        {
            // Returns the data layer's answer. The delete methods in this class do not call it, so
            // a caller that needs the guard must check it first.
            return OrderDA.CanDeleteOrder(OrderListId);
        }
    }
}
