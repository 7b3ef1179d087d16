/*
 * Reads and edits orders and their detail lines through a private OrderBC created with each proxy,
 * since the class does not derive from ProxyBase. Most methods take the int idea first and pass
 * every argument through in order, returning the business layer's tables, entity or bool
 * unchanged.
 */
using Entity;
using Bussiness;
using System;
using System.Data;


namespace Proxy
{
    public class OrderProxy
    {
        /// <summary>
        /// Shared by every method; no other instance is used.
        /// </summary>
        OrderBC OrderBC = new OrderBC();

        public DataTable GetOrder(int idea, string id)
        {
            return OrderBC.GetOrder(idea, id);
        }

        public DataTable GetOrderDetail(int idea, string OrderId)
        {
            return OrderBC.GetOrderDetail(idea,OrderId);
        }
        public DataTable GetOrderList(int idea, string SaleMan, string Code, string Type, string CustomerId, string LinkManId, string Salesman, string OrderTime)
        {
            return OrderBC.GetOrderList(idea, SaleMan, Code, Type, CustomerId, LinkManId, Salesman, OrderTime);
        }
        public OrderDetail ProductionId(int Id)
        {
            return OrderBC.ProductionId(Id);
        }
        /// <summary>
        /// A method, not the OrderDetail type: it returns OrderBC's bool for the given id.
        /// </summary>
        public bool OrderDetail(int id)
        {
            return OrderBC.OrderDetail(id);
        }
        public bool InsertOrder(int idea, string OrderCode)
        {
            return OrderBC.InsertOrder(idea, OrderCode);
        }
        public void OrderlistDeleteCode(int idea, string OrderCode)
        { 
            OrderBC.OrderlistDeleteCode(idea, OrderCode);
        }
        public void OrderDetailDelete(int idea, string id)
        { 
            OrderBC.OrderDetailDelete(idea,id);
        }
        public bool CanDeleteOrder(string OrderListId)
        {
          return  OrderBC.CanDeleteOrder(OrderListId);
        }
    }
}
