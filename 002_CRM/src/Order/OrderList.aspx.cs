/*
 * Lists the logged-in user's orders in a paged grid, either fixed to one customer given by the
 * cstId query value or filtered by the search fields. The customer id is kept in ViewState so that
 * postbacks and the add button keep that scope, and in that mode Div is hidden. Searching rebinds
 * the grid and then refreshes the visible name boxes from hidden fields.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Configuration;
using Entity;

namespace CRM.Order
{
    public partial class OrderList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["cstId"] != null)
                {
                    // Stored in ViewState so that later postbacks from search and add still see
                    // it; Bind checks it before it looks at the search fields.
                    this.ViewState["CustomerId"] = Request.QueryString["cstId"].ToString();
                    Div.Visible = false;
                }
                Bind();
                InitDropdown();
                LblTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
            }

        }

        public void Bind()
        {
            // Requires a SysUser in session under the key named by the LoginSessionName app
            // setting.
            string loginSessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            SysUser ur = HttpContext.Current.Session[loginSessionName] as SysUser;
            string userId = ur.Id.ToString();
            Proxy.OrderProxy proxy = new Proxy.OrderProxy();
            DataTable dt ;
            // With a fixed customer, every search field is passed as empty, and only the user id
            // and customer id filter the list.
            if (this.ViewState["CustomerId"] != null)
            {
                dt = proxy.GetOrderList(0, userId, "", "", 
                    this.ViewState["CustomerId"].ToString(), "", "","");
                 paging.InitPageControl(GridOrderList, dt, true);
                 GridOrderList.DataBind();
            }
            else 
            { 
            // Otherwise the order code, type, hidden customer, linkman and salesman ids and the
            // order time text are passed as entered; empty controls go through as empty strings.
            dt = proxy.GetOrderList(0, userId, this.txtOrderCode.Text,
                this.ddlType.SelectedValue,
                  this.hfCustomerId.Value,
                  this.hfLinkManId.Value,
                  this.hfSalesman.Value,
                  this.txtOrderTime.Text);

            // The paging control receives the full table, and the grid is bound after it.
            paging.InitPageControl(GridOrderList, dt, true);
            GridOrderList.DataBind();
            }

        }


        /// <summary>
        /// 初始化下拉列表
        /// </summary>
        private void InitDropdown()
        {
            Proxy.DictionaryProxy proxy = new Proxy.DictionaryProxy();
            Entity.Dictionary dictionary = proxy.Bussiness.GetDictionaryByName("订单类型");
            this.ddlType.Filter = "parentId=" + dictionary.Id;
        }

        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            if (this.ViewState["CustomerId"] != null)
            {
                Response.Redirect("AddOrder.aspx?cstId=" + this.ViewState["CustomerId"].ToString());
            }
            else
            {
                Response.Redirect("AddOrder.aspx");
            }
        }

        protected void BtnSelect_Click(object sender, EventArgs e)
        {
            Bind();

            // Copies the name hidden fields into the visible boxes after the search has run.
            txtOrderCustomer.Text = this.hfCustomerName.Value;
            txtOrderLinkMan.Text = this.hfLinkMan.Value;
            txtOrderSaleMan.Text = this.hfsaleman.Value;
        }
    }
}
