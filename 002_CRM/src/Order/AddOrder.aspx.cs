/*
 * Builds a new order on a web form. Each product the user picks adds a row with quantity 1 to a
 * DataTable kept in ViewState and bound to GridOrder. Editing a row's quantity or sale price
 * recomputes that row's line total, and every rebind first sums all line totals into the sum field
 * so that GridOrder_RowDataBound can fill the footer and the order amount. Customer,
 * BussinessChance, LinkMan and salesman are held as ids in hidden fields, with their names shown
 * in text boxes that txtboxBind refreshes on postbacks. A query string can prefill the form, and
 * saving checks the order code, needs at least one grid row, then writes the order and its rows
 * through Insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Proxy;
using Entity;
using Bussiness;
using AgileControl;
using System.Configuration;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Dynamic;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Text.RegularExpressions;
using CRM.Pagenation;

namespace CRM.Order
{
    public partial class AddOrder : AgilePage
    {
        /// <summary>
        /// Running total of the line totals for the current request. A new page object is made for
        /// each request, so this starts at 0 and must be summed again before every DataBind for the
        /// footer to be right.
        /// </summary>
        private double sum = 0;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // On first load the salesman defaults to the logged-in user, read from session
                // under the key named in configuration; a deleted user leaves the salesman fields
                // empty.
                string loginSessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                SysUser user = Session[loginSessionName] as SysUser;
                if (user.IsDeleted != true)
                {
                    txtSalesman.Text = user.Name;
                    hfSalesman.Value = user.Id.ToString();
                }
                // A cstId in the query string is copied to ViewState so that the save and back
                // handlers can still find it on postbacks.
                if (Request.QueryString["cstId"] != null)
                {
                    ViewState["CustomerId"] = Request.QueryString["cstId"].ToString();
                    Entity.Customer cst = new Entity.Customer();
                    // int.Parse throws if cstId is not a whole number.
                    txtCustomerId.Text = cst.GetEntity(int.Parse(ViewState["CustomerId"].ToString())).Name;
                    hfCustomerId.Value = ViewState["CustomerId"].ToString();
                }
                // InitDropdown runs before Content, so the type drop-down's filter is set before
                // Content assigns its selected value.
                InitDropdown();
                Content();
            }
        }
        public void Bind()
        {
            // Adds the product whose key is in hfOrder to the line table, and does nothing when
            // hfOrder is empty. The new row gets Number 1 and an AllPrice equal to Price, and the
            // grid is rebound. If ViewState holds no table yet, CreateDataTable builds one
            // instead.
            if (hfOrder.Value != "")
            {
                OrderProxy orderProxy = new OrderProxy();
                DataTable dt = orderProxy.GetOrder(0, hfOrder.Value);
                // Only the first row returned by GetOrder is used, and the indexer throws if no
                // rows come back.
                int ProductionId = Int32.Parse(dt.Rows[0]["Id"].ToString());
                string Name = dt.Rows[0]["Name"].ToString();
                string PurchasePrice = dt.Rows[0]["PurchasePrice"].ToString();
                string Price = dt.Rows[0]["Price"].ToString();

                if (ViewState["Table"] != null)
                {
                    DataTable dt2 = (DataTable)ViewState["Table"];
                    DataRow dr2 = dt2.NewRow();
                    dr2["ProductionId"] = ProductionId;
                    dr2["Name"] = Name;
                    dr2["PurchasePrice"] = PurchasePrice;
                    dr2["Price"] = Price;
                    dr2["Number"] = "1";
                    dr2["AllPrice"] = Price;

                    dt2.Rows.Add(dr2);
                    dt2.AcceptChanges();
                    ViewState["Table"] = dt2;

                    // The sum is built before DataBind because the footer is written during
                    // binding; for example, rows with AllPrice 50 and 30 give a sum of 80, shown
                    // as 80.00.
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        double d = Convert.ToDouble(dt2.Rows[i]["AllPrice"].ToString());
                        sum = sum + d;
                    }
                    GridOrder.DataSource = dt2;
                    GridOrder.DataBind();
                }
                else
                {
                    CreateDataTable(ProductionId, Name, Price, PurchasePrice);
                }
            }
        }
        public void CreateDataTable(int ProductionId, string Name, string Price, string PurchasePrice)
        {
            // The column names here must match the ones used by Bind and by both TextChanged
            // handlers, because they all read and write this same table through ViewState.
            DataTable dt = new DataTable();
            dt.Columns.Add("ProductionId");
            dt.Columns.Add("Name");
            dt.Columns.Add("PurchasePrice");
            dt.Columns.Add("Price");
            dt.Columns.Add("Number");
            dt.Columns.Add("AllPrice");

            DataRow dr = dt.NewRow();
            dr["ProductionId"] = ProductionId;
            dr["Name"] = Name;
            dr["Price"] = Price;
            dr["PurchasePrice"] = PurchasePrice;
            dr["Number"] = "1";
            dr["AllPrice"] = Price;
            dt.Rows.Add(dr);
            dt.AcceptChanges();
            ViewState["Table"] = dt;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                double d = Convert.ToDouble(dt.Rows[i]["AllPrice"].ToString());
                sum = sum + d;
            }
            GridOrder.DataSource = dt;
            GridOrder.DataBind();
        }
        protected void BtnAddOrder_Click(object sender, EventArgs e)
        {
            // txtboxBind restores the displayed names first, then Bind adds the chosen product.
            txtboxBind();
            Bind();
        }
        private void InitDropdown()
        {

            DictionaryProxy proxyDictionary = new DictionaryProxy();
            Dictionary cstType = proxyDictionary.Bussiness.GetDictionaryByName("订单类型");
            // Limits the drop-down to children of the dictionary entry with the name above,
            // through a parentId filter built from that entry's Id.
            ddlType.Filter = "parentId=" + cstType.Id;
        }


        /// <summary>
        /// 添加订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            OrderProxy proxyOrder = new OrderProxy();
            // A true result from InsertOrder with mode 0 is treated as the code already existing,
            // and the save stops with an alert.
            if ((proxyOrder).InsertOrder(0, txtCode.Text) == true)
            {
                PubFunc.RunScript(this, "alert('此订单已存在');");
                return;
            }
            else
            {
                // An order needs at least one product row; txtboxBind restores the displayed names
                // before the page goes back to the browser.
                if (GridOrder.Rows.Count == 0)
                {
                    PubFunc.RunScript(this, "alert('请添加产品单');");
                    txtboxBind();
                    return;
                }
                txtboxBind();
                if (Request.QueryString["cstId"] != null)
                {
                    // When the page was opened for a given customer, the customer id is taken
                    // again from ViewState.
                    hfCustomerId.Value = ViewState["CustomerId"].ToString();
                }
                {
                    // When mode 1 returns true for this code, the rows already stored under the
                    // code are removed with OrderlistDeleteCode before writing.
                    if ((proxyOrder).InsertOrder(1, txtCode.Text) == true)
                    {
                        (proxyOrder).OrderlistDeleteCode(2, txtCode.Text);
                    }
                    // Insert is called first with an empty group name, and its first returned
                    // object must be an OrderList. That object's Id becomes the grid's int value,
                    // so the second Insert call, given the grid's group name, runs with that Id
                    // set on the grid.
                    List<object> orderlists = Insert(string.Empty);
                    int orderId = (orderlists[0] as Entity.OrderList).Id;
                    GridOrder.AgileValue = orderId;
                    GridOrder.ValueType = AgileControl.Common.ValueType.Int;
                    string groupName = GridOrder.Group;
                    Insert(groupName);
                    PubFunc.RunScript(this, "alert('添加成功');Redirect('OrderList.aspx')");
                }

            }
        }
        /// <summary>
        /// 返回按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            // Returns to the order list, keeping the customer in the query string when the page
            // was opened with cstId.
            if (this.ViewState["CustomerId"] != null)
            {
                Response.Redirect("OrderList.aspx?cstId=" + this.ViewState["CustomerId"].ToString());
            }
            else
            {
                Response.Redirect("OrderList.aspx");
            }
        }

        /// <summary>
        /// 订单删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        protected void GridOrder_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["Table"];
                // Grid rows match table rows one to one because the grid is always bound straight
                // from this table, so RowIndex removes the matching row. The table object held in
                // ViewState is changed in place.
                if (e.RowIndex > -1)
                {
                    dt.Rows.RemoveAt(e.RowIndex);//删除行中一个产品
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    double d = Convert.ToDouble(dt.Rows[i]["AllPrice"].ToString());
                    sum = sum + d;
                }
                GridOrder.DataSource = dt;
                GridOrder.DataBind();
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing table, reloads the page from scratch, and the
                // rows already entered are lost.
                Response.Redirect("AddOrder.aspx");
            }
        }
        protected void GridOrder_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only the footer is touched. Cell 3 gets the label, cell 4 gets the sum with two
            // decimals, and txtOrderAmount gets the unformatted sum, so 80 shows as 80.00 in the
            // footer and 80 in the box.
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                e.Row.Cells[3].Text = "总价格：";
                string d = sum.ToString("f2");
                e.Row.Cells[4].Text = d;
                txtOrderAmount.Text = sum.ToString();
            }
        }
        //填完产品数量后输入总价
        protected void txtNumber_TextChanged(object sender, EventArgs e)
        {
            // Finds the grid row of the edited box through its naming container and reads every
            // field back from that row's controls, because the matching table row is rewritten
            // whole.
            AgileTextBox txt = (AgileTextBox)sender;
            GridViewRow gvRow = (GridViewRow)txt.NamingContainer;
            // Name is read from the control with ID lblProductionId, and PurchasePrice from
            // lblPrice; the sale price comes from txtSalePrice.
            string lblName = ((AgileLabel)GridOrder.Rows[gvRow.RowIndex].FindControl("lblProductionId")).Text;
            string lblProductionId = ((AgileHiddenField)GridOrder.Rows[gvRow.RowIndex].FindControl("hfProductionId")).Value;
            string lblPurchasePrice = ((AgileLabel)GridOrder.Rows[gvRow.RowIndex].FindControl("lblPrice")).Text;
            string lblPrice = ((AgileTextBox)GridOrder.Rows[gvRow.RowIndex].FindControl("txtSalePrice")).Text;
            string txtNumber = ((AgileTextBox)GridOrder.Rows[gvRow.RowIndex].FindControl("txtNumber")).Text;
            double AllPrice = Convert.ToDouble(lblPrice) * Convert.ToDouble(txtNumber);

            DataTable dt = (DataTable)ViewState["Table"];
            dt.Rows[gvRow.RowIndex]["ProductionId"] = lblProductionId;
            dt.Rows[gvRow.RowIndex]["Name"] = lblName;
            dt.Rows[gvRow.RowIndex]["PurchasePrice"] = lblPurchasePrice;
            dt.Rows[gvRow.RowIndex]["Price"] = lblPrice;
            dt.Rows[gvRow.RowIndex]["Number"] = txtNumber;
            dt.Rows[gvRow.RowIndex]["AllPrice"] = AllPrice;
            ViewState["Table"] = dt;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                double d = Convert.ToDouble(dt.Rows[i]["AllPrice"].ToString());
                sum = sum + d;
            }
            GridOrder.DataSource = dt;
            GridOrder.DataBind();
        }
        //填销售价后输入总价
        protected void txtSalePrice_TextChanged(object sender, EventArgs e)
        {
            // Same steps as txtNumber_TextChanged, run when the sale price changes instead of the
            // quantity.
            AgileTextBox txt = (AgileTextBox)sender;
            GridViewRow gvRow = (GridViewRow)txt.NamingContainer;
            string lblName = ((AgileLabel)GridOrder.Rows[gvRow.RowIndex].FindControl("lblProductionId")).Text;
            string lblProductionId = ((AgileHiddenField)GridOrder.Rows[gvRow.RowIndex].FindControl("hfProductionId")).Value;
            string lblPurchasePrice = ((AgileLabel)GridOrder.Rows[gvRow.RowIndex].FindControl("lblPrice")).Text;
            string lblPrice = ((AgileTextBox)GridOrder.Rows[gvRow.RowIndex].FindControl("txtSalePrice")).Text;
            string txtNumber = ((AgileTextBox)GridOrder.Rows[gvRow.RowIndex].FindControl("txtNumber")).Text;
            double AllPrice = Convert.ToDouble(lblPrice) * Convert.ToDouble(txtNumber);

            DataTable dt = (DataTable)ViewState["Table"];
            dt.Rows[gvRow.RowIndex]["ProductionId"] = lblProductionId;
            dt.Rows[gvRow.RowIndex]["Name"] = lblName;
            dt.Rows[gvRow.RowIndex]["PurchasePrice"] = lblPurchasePrice;
            dt.Rows[gvRow.RowIndex]["Price"] = lblPrice;
            dt.Rows[gvRow.RowIndex]["Number"] = txtNumber;
            dt.Rows[gvRow.RowIndex]["AllPrice"] = AllPrice;
            ViewState["Table"] = dt;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                double d = Convert.ToDouble(dt.Rows[i]["AllPrice"].ToString());
                sum = sum + d;
            }
            GridOrder.DataSource = dt;
            GridOrder.DataBind();
        }

        /// <summary>
        /// 将Id转成内容
        /// </summary>
        public void txtboxBind()
        {
            // Each name box is refreshed from its hidden id through GetEntity. An empty hidden
            // field leaves the box as it is, and a non-numeric one makes int.Parse throw.
            if (hfCustomerId.Value != "")
            {
                int cstId = int.Parse(hfCustomerId.Value);
                Entity.Customer cst = new Entity.Customer();
                txtCustomerId.Text = cst.GetEntity(cstId).Name;
            }
            if (hfChanceId.Value != "")
            {
                int chanceId = int.Parse(hfChanceId.Value);
                Entity.BussinessChance chance = new Entity.BussinessChance();
                txtChanceId.Text = chance.GetEntity(chanceId).Name;
            }
            if (hfLinkManId.Value != "")
            {
                int linkManId = int.Parse(hfLinkManId.Value);
                LinkMan linkMan = new LinkMan();
                txtLinkManId.Text = linkMan.GetEntity(linkManId).Name;
            }

            if (hfSalesman.Value != "")
            {
                int sales = int.Parse(hfSalesman.Value);
                SysUser sale = new SysUser();
                txtSalesman.Text = sale.GetEntity(sales).Name;
            }
            if (txtOrderTime.Text != "")
            {
                txtOrderTime.Text = txtOrderTime.Text;
            }
        }
        public void Content()
        {
            // Prefills the form from hfcontent, a semicolon-separated list that must have at least
            // 14 parts. Positions 2, 4, 8 and 12 hold ids that txtcontent turns into names, and an
            // empty one shows --. Positions 3, 5, 9 and 13 go to the hidden fields, 0 is the code,
            // 1 the type, 6 and 7 the text areas, and 11 the order time.
            if (Request.QueryString["hfcontent"] != null)
            {
                string str = Request.QueryString["hfcontent"].ToString();
                string[] strTemp = str.Split(';');
                txtCode.Text = strTemp[0];
                ddlType.SelectedValue = strTemp[1];
                txtChanceId.Text = strTemp[2] != "" ? txtcontent(2, int.Parse(strTemp[2])) : "--";
                hfChanceId.Value = strTemp[3];
                txtLinkManId.Text = strTemp[8] != "" ? txtcontent(8, int.Parse(strTemp[8])) : "--";
                hfLinkManId.Value = strTemp[9];


                txtAreaProcess.Text = strTemp[6];
                txtAreaSummary.Text = strTemp[7];
                txtCustomerId.Text = strTemp[4] != "" ? txtcontent(4, int.Parse(strTemp[4])) : "--";
                hfCustomerId.Value = strTemp[5];
                txtOrderTime.Text = strTemp[11];
                txtSalesman.Text = strTemp[12] != "" ? txtcontent(12, int.Parse(strTemp[12])) : "--";
                hfSalesman.Value = strTemp[13];
            }
        }
        //根据所传入的Id返回数据库相应的值
        public string txtcontent(int index, int id)
        {
            // Looks up a name by id for the position number that Content passes in. Positions 2,
            // 4, 8 and 12 pick BussinessChance, Customer, LinkMan and SysUser, 1 picks Dictionary,
            // and any other number gives an empty string. Single throws unless exactly one record
            // has the id.
            Dictionary dic = new Dictionary();
            LinkMan linkman = new LinkMan();
            SysUser user = new SysUser();
            Entity.Customer custorer = new Entity.Customer();
            Entity.BussinessChance chance = new Entity.BussinessChance();
            if (index == 1)//订单类型
            {
                return dic.GetAll().Where(d => d.Id == id).Single().Name;
            }
            else if (index == 2)//商机名称
            {
                return chance.GetAll().Where(d => d.Id == id).Single().Name;
            }
            else if (index == 8)//联系人名称
            {
                return linkman.GetAll().Where(d => d.Id == id).Single().Name;
            }
            else if (index == 4)//客户名称
            {
                return custorer.GetAll().Where(d => d.Id == id).Single().Name;
            }
            else if (index == 12)//业务员
            {
                return user.GetAll().Where(d => d.Id == id).Single().Name;
            }
            else return "";
        }    
    }

}
