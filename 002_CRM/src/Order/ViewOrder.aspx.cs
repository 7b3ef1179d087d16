/*
 * Shows one order's header labels and its detail lines in a grid. The order is keyed by the id
 * query-string value, which is parsed once on first load and kept in ViewState for every later
 * postback. Bind formats the order-time label and binds GridOrder to the details fetched through
 * OrderProxy. It runs on first load and again after a detail row is removed. The buttons redirect
 * to the add, edit or list pages, passing cstId on when the query string has it, or delete the
 * whole order together with its details.
 */
using Common;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CRM;
using Proxy;
using Entity;
using AgileBasic;
using CRM.Resourse;
namespace CRM.Order
{
    public class ViewOrder : AgileControl.AgilePage
    {
        protected HtmlForm form1;
        protected ImageButton imgBtnAdd;
        protected ImageButton imgBtnUpdate;
        protected ImageButton imgBtnDelete;
        protected ImageButton imgBtnHome;
        protected AgileControl.AgileHiddenField hfId;
        protected AgileControl.AgileLabel lblCode;
        protected AgileControl.AgileLabel lblLinkManId;
        protected AgileControl.AgileLabel lblType;
        protected AgileControl.AgileLabel lblOrderAmount;
        protected AgileControl.AgileLabel lblChanceId;
        protected AgileControl.AgileLabel lblOrderTime;
        protected AgileControl.AgileLabel lblCustomerId;
        protected AgileControl.AgileLabel lblSalesman;
        protected AgileControl.AgileLabel lblProcess;
        protected AgileControl.AgileLabel lblSummary;
        protected AgileControl.AgileHiddenField hfOrder;
        protected GridView GridOrder;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Throws if id is missing (ToString on null) or is not an integer. The boxed int
                // stored here is what the edit, delete and grid handlers read back on postbacks.
                ViewState["ID"] = int.Parse(Request.QueryString["id"].ToString());
                base.Initial(string.Empty, ViewState["ID"]);
                Bind();
            }
        }
        public void Bind()
        {
            //订单主信息
            OrderProxy orderProxy = new OrderProxy();
            Common.Common.Function fun = new Common.Common.Function();
            //将日期格式化，显示格式为： 2012年12月03日 
            lblOrderTime.Text = fun.FormartDateTimeString(lblOrderTime.Text);
            // Binding from the stored order id means the rebind after a row delete shows the
            // remaining detail lines of the same order.
            GridOrder.DataSource = orderProxy.GetOrderDetail(0, ViewState["ID"].ToString());
            GridOrder.DataBind();
        }
        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("AddOrder.aspx");
        }
        //编辑
        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                // Keeps cstId on the edit URL when present so the customer context survives the
                // round trip; both branches send the stored order id.
                Response.Redirect("UpdateOrder.aspx?id=" + ViewState["ID"].ToString() + "&cstId=" + Request.QueryString["cstId"].ToString());
            }
            else
            {
                Response.Redirect("UpdateOrder.aspx?id=" + ViewState["ID"].ToString());
            }
        }

        protected void imgBtnHome_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                // Returns to the list filtered by the same cstId when the page was opened with
                // one.
                Response.Redirect("OrderList.aspx?cstId=" + Request.QueryString["cstId"].ToString());
            }
            else
            {
                Response.Redirect("OrderList.aspx");
            }
        }

        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            OrderProxy orderProxy = new OrderProxy();
            Entity.OrderList orderList = new Entity.OrderList();
            OrderDetail oDetail = new OrderDetail();
            // The order row is deleted by the id in hidden field hfId, while its detail rows are
            // removed by the id kept in ViewState; int.Parse throws if hfId is empty.
            orderList.Id = int.Parse(hfId.Value);
            orderList.Delete();
            oDetail.OrderId = int.Parse(ViewState["ID"].ToString());
            orderProxy.OrderDetailDelete(0, oDetail.OrderId.ToString());
            // The injected script shows the delete message and then calls the page's Redirect
            // function toward the order list.
            PubFunc.RunScript(this, "alert('" + Message.DeleteMsg + "');Redirect('OrderList.aspx?id=" + ViewState["ID"].ToString()+ "')");
        }

        protected void GridOrder_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            OrderProxy orderProxy = new OrderProxy();
            // Each grid row carries its detail id in a hidden field named hfd. FindControl returns
            // null if the row template lacks it, and int.Parse throws on an empty value.
            HiddenField h = GridOrder.Rows[e.RowIndex].FindControl("hfd") as HiddenField;
            OrderDetail oDetail = new OrderDetail();
            oDetail.Id = int.Parse(h.Value);
            //判断是否还有订单供删除
            if (orderProxy.CanDeleteOrder(h.Value))
            {
                oDetail.Delete();
                Bind();
            }
            else
            {
                PubFunc.RunScript(this, "alert('该订单已被使用,不允许删除!');",1);
            }
        }
    }
}
