/*
 * Backs the order edit page. On first load it reads the order id from the query string, loads the
 * order's detail rows into a DataTable kept in ViewState, binds that table to GridOrderDetail
 * through the paging control, and snapshots the form fields into hfContent. Adding a product,
 * editing a row's sale price or quantity, and deleting a row change only the ViewState table and
 * rebind. Deletions are collected as a semicolon-separated list of detail ids and sent to
 * OrderProxy only when Save is clicked. BindGrid, Bind and the two TextChanged handlers add up the
 * page field sum before DataBind, and the grid footer copies it into txtOrderAmount.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AgileControl;
using Bussiness;
using Entity;
using Proxy;
using Common;
using Function = Common.Common.Function;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CRM.Order
{
    public partial class UpdateOrder : AgilePage
    {
        /// <summary>
        /// 页面加载方法
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading runs only on the first request; postbacks rely on the table and ids already
            // kept in ViewState.
            if (!IsPostBack)
            {
                // int.Parse throws if the id query value is missing or not numeric, so the page
                // must be opened with a numeric id.
                ViewState["ID"] = int.Parse(Request.QueryString["id"].ToString());
                BindGrid();
             //对页面进行初始化
            Initial(string.Empty, ViewState["ID"]);
            //初始化下拉列表
            InitDropdown();
             //内容赋值
                Content();
            }
        }
        /// <summary>
        ///调用其它类的方法把数据绑定到下拉列表
        /// </summary>
        private void InitDropdown()
        {
            //实例化字典对象
            DictionaryProxy dictionary = new DictionaryProxy();
            //数据过滤，只加载父ID等于订单类型ID的字典项
            Dictionary bt = dictionary.Bussiness.GetDictionaryByName("订单类型");
            // Only dictionary entries whose parentId equals the Id of the entry named "订单类型" are
            // listed, so that entry must exist or bt.Id fails.
            this.ddlType.Filter = "parentId=" + bt.Id;

            Function function = new Function();
            // This runs after Initial in Page_Load, so it reformats the order time that Initial
            // has already put into the textbox.
            this.txtOrderTime.Text = function.FormartDateTimeString(this.txtOrderTime.Text);
        }

        /// <summary>
        /// 调用更新方法更新数据
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            // Index 0 is treated as "nothing chosen", so saving is refused until a real type is
            // picked.
            if (ddlType.SelectedIndex == 0)
            {
                PubFunc.RunScript(this, "alert('请选择商机类型');");
                return;
            }

            // ViewState["id"] holds the detail ids collected by GridOrderDetail_RowDeleting, for
            // example "5;7;". They are deleted from storage only here.
            if (ViewState["id"] != null)
            {
                OrderProxy orderProxy = new OrderProxy();
                string id = ViewState["id"].ToString();
                // The trailing semicolon leaves an empty last element, for example "5;7;" splits
                // into "5", "7", "", which the empty check below skips.
                string[] ss = ViewState["id"].ToString().Split(';');
                foreach (string s in ss)
                {
                    if (s != "")
                    {
                        int i = int.Parse(s);
                        orderProxy.OrderDetailDelete(1, i.ToString());
                    }
                }
                // Rebinding after the deletes reloads the remaining stored details. Rows already
                // in the ViewState table are not added twice.
                BindGrid();
            }
            // With no detail rows left, the order amount is forced to 0 before Update stores it.
            if (GridOrderDetail.Rows.Count == 0)
            {
                txtOrderAmount.Text = "0";
            }
            // Update runs after the deletes and the rebind, so it sees the final grid and amount.
            Update();
            PubFunc.RunScript(this, "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewOrder.aspx?id=" + ViewState["ID"].ToString() + "')");
        }
        /// <summary>
        /// 返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            // The customer id is carried back to the view page only when it was passed in.
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("ViewOrder.aspx?id=" + ViewState["ID"] + "&cstId=" + Request.QueryString["cstId"].ToString());
            }
            else
            {
                Response.Redirect("ViewOrder.aspx?id=" + ViewState["ID"]);
            }
        }

        /// <summary>
        /// Holds the detail id of the row BindGrid is currently processing.
        /// </summary>
        int id = 0; //表格ID
       /// <summary>
       /// A page field, so it starts at 0 on every request. Each handler adds it up before
       /// DataBind, and the footer copies it into txtOrderAmount.
       /// </summary>
       decimal sum = 0; //订单总价
        /// <summary>
        /// Per-binding accumulator of the fifth cell of each data row. The footer reads it and then
        /// resets it.
        /// </summary>
        decimal rowsTotal = 0; //已绑定行的总价（Mono 绑定时 Rows 仍为空）
        /// <summary>
        /// 根据订单ID查询所对应的订单明细
        /// </summary>
        public void BindGrid()
        {
            OrderProxy order = new OrderProxy();
            // Columns are read by position: 0 detail id, 2 product id, 3 price, 4 sale price, 5
            // quantity, 7 product name. If nothing comes back, the grid and ViewState["sum"] are
            // left untouched.
            DataTable d = order.GetOrderDetail(0, ViewState["ID"].ToString());
            if (d.Rows.Count > 0)
            {
                for (int i = 0; i < d.Rows.Count; i++)
                {
                    //设置明细ID
                     id =int.Parse( d.Rows[i][0].ToString());

                     // The order id comes from ViewState, not from the detail row.
                     int productionId = int.Parse(d.Rows[i][2].ToString());
                     int OrderListId = int.Parse(ViewState["ID"].ToString());
                     string ProductionName = d.Rows[i][7].ToString();
                     string Price = d.Rows[i][3].ToString();
                     string SalePrice = d.Rows[i][4].ToString();
                     string Number = d.Rows[i][5].ToString();
                     // A missing quantity counts as 1. For example, sale price 5 with an empty
                     // quantity adds 5 to sum.
                     if (Number == "") Number = "1";
                     // Overwritten on every row, so it ends up holding the last row's price.
                     hfTable.Value = Price;
                    //绑定表格
                     if (ViewState["Table"] == null)
                     {
                         // The first row creates the table and stores it in ViewState. Later rows
                         // take the else branch.
                         CreateDataTable(id, OrderListId, productionId, ProductionName, Price, SalePrice, Number);
                     }
                     else
                     {
                         DataTable dt = (DataTable)ViewState["Table"];
                         // Columns are string-typed, so the id is compared as quoted text. A row
                         // already present keeps its edited sale price and quantity for the total.
                         DataRow[] had = dt.Select("id = '" + id + "'");
                         if (had.Length > 0)
                         {
                             //保存前重绑时，表格中已有的明细不再追加，按表格中的值计算总价
                             SalePrice = had[0]["SalePrice"].ToString();
                             Number = had[0]["Number"].ToString();
                         }
                         else
                         {
                             // Only details not yet in the table are appended, with AllPrice =
                             // sale price × quantity, for example 10 × 2 = 20.
                             DataRow dr = dt.NewRow();
                             dr["id"] = id;
                             dr["OrderListId"] = OrderListId;
                             dr["ProductionId"] = productionId;
                             dr["ProductionName"] = ProductionName;
                             dr["Price"] = Price;
                             dr["SalePrice"] = SalePrice;
                             dr["Number"] = Number;
                             dr["AllPrice"] = Convert.ToDouble(SalePrice) * Convert.ToDouble(Number);
                             dt.Rows.Add(dr);
                             dt.AcceptChanges();
                             ViewState["Table"] = dt;
                         }
                         // The table is bound through the paging control each time a row is
                         // handled.
                         paging.InitPageControl(GridOrderDetail, dt, true);
                     }

                            // For example, rows (10, 2) and (5, 1) give sum = 20 + 5 = 25. That
                            // value is written to ViewState["sum"] after the loop.
                            sum = sum + Convert.ToDecimal(SalePrice) * Convert.ToDecimal(Number);
                        // DataBind runs once per detail row, so the footer refreshes
                        // txtOrderAmount each time.
                        GridOrderDetail.DataBind();
                        }

                    //订单总价
                    ViewState["sum"] = sum.ToString();
                }       
        }
       
        /// <summary>
        /// 添加物料时重绑数据源
        /// </summary>
        public void Bind()
        {
            if (ViewState["ID"] != null)
            {
                OrderProxy order = new OrderProxy();
                DataTable p = order.GetOrderDetail(0, ViewState["ID"].ToString());
                // hfOrder carries the id of the chosen product. Nothing happens while it is empty.
                if (hfOrder.Value != "")
                {
                    // The row's Id, Name, PurchasePrice and Price become the product id, name,
                    // price and sale price.
                    DataTable d = order.GetOrder (0, hfOrder.Value);
                    //设置产品ID
                    int productionId = int.Parse(d.Rows[0]["Id"].ToString());
                    int OrderListId = int.Parse(ViewState["ID"].ToString());
                    string ProductionName = d.Rows[0]["Name"].ToString();
                    // PurchasePrice fills the Price column, and the product's Price fills
                    // SalePrice.
                    string Price = d.Rows[0]["PurchasePrice"].ToString();
                    string SalePrice = d.Rows[0]["Price"].ToString();
                    string Number = "1";

                    //绑定表格
                    if (ViewState["Table"] != null)
                    {
                        DataTable dt = (DataTable)ViewState["Table"];

                        DataRow dr = dt.NewRow();
                        // A new detail gets id 0, because it has no stored record until saved.
                        dr["id"] = 0;
                        dr["OrderListId"] = OrderListId;
                        dr["ProductionId"] = productionId;
                        dr["ProductionName"] = ProductionName;
                        dr["Price"] = Price;
                        dr["SalePrice"] =SalePrice;
                        dr["Number"] = Number;
                        // Quantity starts at 1, so AllPrice equals the sale price.
                        dr["AllPrice"] = SalePrice;
                        dt.Rows.Add(dr);
                        dt.AcceptChanges();
                        ViewState["Table"] = dt;

                        // sum is recomputed over every table row, for example an existing 20 plus
                        // a new 15 gives 35.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            decimal s = Convert.ToDecimal(dt.Rows[i]["AllPrice"].ToString());
                            sum = sum + s;
                        }
                        paging.InitPageControl(GridOrderDetail, dt, true);
                    }
                    else
                    {
                        // With no table yet, the new product becomes the only row, and sum is just
                        // its sale price.
                        CreateDataTable(0, OrderListId, productionId, ProductionName, Price, SalePrice, Number);
                        sum = Convert.ToDecimal(SalePrice);
                    }
                    // Each call appends a new row, so choosing the same product twice gives two
                    // rows rather than quantity 2.
                    GridOrderDetail.DataBind();
                }

            }
        }

        /// <summary>
        /// 绑定表格
        /// </summary>
        /// <param name="id"></param>
        /// <param name="OrderListId"></param>
        /// <param name="ProductionId"></param>
        /// <param name="ProductionName"></param>
        /// <param name="Price"></param>
        /// <param name="SalePrice"></param>
        /// <param name="Number"></param>
        public void CreateDataTable(int id, int OrderListId, int ProductionId, string ProductionName, string Price, string SalePrice, string Number)
        {
            DataTable dt = new DataTable();
            // Columns.Add with only a name creates string columns, so every value, AllPrice
            // included, is stored as text.
            dt.Columns.Add("id");
            dt.Columns.Add("OrderListId");
            dt.Columns.Add("ProductionId");
            dt.Columns.Add("ProductionName");
            dt.Columns.Add("Price");
            dt.Columns.Add("SalePrice");
            dt.Columns.Add("Number");
            dt.Columns.Add("AllPrice");

            DataRow dr = dt.NewRow();
            dr["id"] = id;
            dr["OrderListId"] = OrderListId;
            dr["ProductionId"] = ProductionId;
            dr["ProductionName"] = ProductionName;
            dr["Price"] = Price;
            dr["SalePrice"] = SalePrice;
            // An empty quantity is stored as "1" so the product below always has a number.
            if (Number != "")
            {
                dr["Number"] = Number;
            }
            else
            {
                dr["Number"] = "1";
            }
            // For example, sale price "12.5" and quantity "2" give AllPrice 25.
            dr["AllPrice"] = Convert.ToDouble(SalePrice) * Convert.ToDouble(dr["Number"]);
            dt.Rows.Add(dr);
            dt.AcceptChanges();
            // The table must stay in ViewState because every later handler edits and rebinds it
            // from there.
            ViewState["Table"] = dt;
            paging.InitPageControl(GridOrderDetail, dt, true);
        }

        /// <summary>
        /// 选择物料时，重新绑定数据源，并能改变选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnAddOrder_Click(object sender, EventArgs e)
        {
            Bind();
        }

        /// <summary>
        /// 重绑数据源，统计表格中总价、
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridOrderDetail_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataRowView rowView = (DataRowView)e.Row.DataItem;
            // The fifth cell of each data row is added to rowsTotal.
            if (e.Row.RowType == DataControlRowType.DataRow)
                rowsTotal += decimal.Parse(e.Row.Cells[4].Text);
            if (e.Row.RowType == DataControlRowType.Footer)
            {
                // The footer's fourth cell gets the label, and its fifth cell gets the total.
                // txtOrderAmount is set from sum, which the calling handler filled before
                // DataBind.
                e.Row.Cells[3].Text = "总价格：";
                //把最新计算出来的总价绑定到文本框
                txtOrderAmount.Text = sum.ToString();
                // rowsTotal is reset so the next DataBind in the same request, such as BindGrid's
                // per-row binds, starts from zero.
                decimal total = rowsTotal;
                rowsTotal = 0;
                // When the per-row total is zero, the already built grid rows are summed instead.
                // The test is on text, so a zero written as "0.00" does not trigger this.
                if (total.ToString() == "0")
                {
                    for (int i = 0; i < GridOrderDetail.Rows.Count; i++)
                    {
                        total = total + decimal.Parse(GridOrderDetail.Rows[i].Cells[4].Text);
                    }
                }
                e.Row.Cells[4].Text = total.ToString();
            }
        }

        /// <summary>
        /// 数量发生变化时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void txtNumber_TextChanged(object sender, EventArgs e)
        {
            AgileTextBox txt = (AgileTextBox)sender;
            // The textbox's naming container is its GridViewRow, which locates the sibling hidden
            // fields and boxes of the same row.
            GridViewRow gvTR = (GridViewRow)txt.NamingContainer;
            //计算出当前物料条件的计算值
            string id = ((AgileHiddenField)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("hfd")).Value;
            string orderId = ((AgileHiddenField)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("hfOrderId")).Value;
            string productionId = ((AgileHiddenField)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("hfProductionId")).Value;
            string lblProductionId = ((AgileLabel)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("lblProductionId")).Text;
            string txtPrice = ((AgileLabel)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("txtPrice")).Text;
            string txtSalePrice = ((AgileTextBox)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("txtSalePrice")).Text;
            string txtNumber = ((AgileTextBox)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("txtNumber")).Text;
            // Sale price times quantity, for example 12.5 × 4 = 50. Non-numeric input throws here.
            double cong = Convert.ToDouble(txtSalePrice) * Convert.ToDouble(txtNumber);
            //把总价统计出来，并与文本框相结合
            DataTable dt = (DataTable)ViewState["Table"];

            int i = int.Parse(id);
            // The grid row index is used directly as the table row index.
            dt.Rows[gvTR.RowIndex]["id"] = i;
            dt.Rows[gvTR.RowIndex]["OrderListId"] = int.Parse(orderId);
            dt.Rows[gvTR.RowIndex]["ProductionId"] = int.Parse(productionId);
            dt.Rows[gvTR.RowIndex]["ProductionName"] = lblProductionId;
            dt.Rows[gvTR.RowIndex]["Price"] =txtPrice;
            dt.Rows[gvTR.RowIndex]["SalePrice"] = txtSalePrice;
            dt.Rows[gvTR.RowIndex]["Number"] = txtNumber;
            dt.Rows[gvTR.RowIndex]["AllPrice"] =cong;
            // The edited row goes back to ViewState so Save and later postbacks see it.
            ViewState["Table"] = dt;

            // sum is the sum of every row's AllPrice, which the footer writes into txtOrderAmount.
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                decimal s = Convert.ToDecimal(dt.Rows[j]["AllPrice"].ToString());
                sum = sum + s;
            }
            //把总价统计出来，并与文本框相结合
            paging.InitPageControl(GridOrderDetail, dt, true);
            // Rebinding refreshes the row totals and the footer with the new sum.
            GridOrderDetail.DataBind();
        }
        /// <summary>
        /// 单价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void txtSalePrice_TextChanged(object sender, EventArgs e)
        {
            // Works the same as txtNumber_TextChanged: the row's current sale price and quantity
            // are written back together.
            AgileTextBox txt = (AgileTextBox)sender;
            GridViewRow gvTR = (GridViewRow)txt.NamingContainer;
            //计算出当前物料条件的计算值
            string id = ((AgileHiddenField)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("hfd")).Value;
            string orderId = ((AgileHiddenField)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("hfOrderId")).Value;
            string productionId = ((AgileHiddenField)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("hfProductionId")).Value;
            string lblProductionId = ((AgileLabel)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("lblProductionId")).Text;
            string txtPrice = ((AgileLabel)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("txtPrice")).Text;
            string txtSalePrice = ((AgileTextBox)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("txtSalePrice")).Text;
            string txtNumber = ((AgileTextBox)GridOrderDetail.Rows[gvTR.RowIndex].FindControl("txtNumber")).Text;
            // Recomputed from both boxes, so changing either one gives the same result.
            double cong = Convert.ToDouble(txtSalePrice) * Convert.ToDouble(txtNumber);
            //把总价统计出来，并与文本框相结合
            DataTable dt = (DataTable)ViewState["Table"];

            // Every column of the row is rewritten from the grid's controls, not just the changed
            // one.
            dt.Rows[gvTR.RowIndex]["id"] =int.Parse(id);
            dt.Rows[gvTR.RowIndex]["OrderListId"] = int.Parse(orderId);
            dt.Rows[gvTR.RowIndex]["ProductionId"] = int.Parse(productionId);
            dt.Rows[gvTR.RowIndex]["ProductionName"] = lblProductionId;
            dt.Rows[gvTR.RowIndex]["Price"] = txtPrice;
            dt.Rows[gvTR.RowIndex]["SalePrice"] = txtSalePrice;
            dt.Rows[gvTR.RowIndex]["Number"] = txtNumber;
            dt.Rows[gvTR.RowIndex]["AllPrice"] = cong;
            ViewState["Table"] = dt;

            // Same recomputation of sum over all rows before rebinding.
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                decimal s = Convert.ToDecimal(dt.Rows[j]["AllPrice"].ToString());
                sum = sum + s;
            }
            //把总价统计出来，并与文本框相结合
            paging.InitPageControl(GridOrderDetail, dt, true);
            GridOrderDetail.DataBind();
        }

        /// <summary>
        /// 删除前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridOrderDetail_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            try
            {
                // The hidden field holds the row's detail id, which is queued rather than deleted
                // at once.
                string id = ((AgileHiddenField)GridOrderDetail.Rows[e.RowIndex].FindControl("hfd")).Value;
                // A null ViewState entry concatenates as empty text, so the first delete gives
                // "5;" and the next gives "5;7;".
                ViewState["id"] = ViewState["id"] + id + ";";
                DataTable dt = (DataTable)ViewState["Table"];
                // The row is removed only from the ViewState table. Storage changes when Save
                // processes the queued ids.
                if (e.RowIndex > -1)
                {
                    dt.Rows.RemoveAt(e.RowIndex);
                }
                // sum is not filled here, so the footer writes 0 into txtOrderAmount on this
                // rebind.
                paging.InitPageControl(GridOrderDetail, dt, true);
                GridOrderDetail.DataBind();
            }
            catch (System.Exception)
            { Response.Redirect("UpdateOrder.aspx"); }
        }

        public void Content()
        {
            // The fields are joined with ";" in a fixed order of fourteen values. Empty code,
            // process, summary, amount and time become "--" so no position is left blank.
            this.hfContent.Value = (this.txtCode.Text != "" ? this.txtCode.Text : "--") + ";";//编号
            this.hfContent.Value += this.ddlType.SelectedValue + ";";//类型
            this.hfContent.Value += this.txtChanceId.Text + ";";//相关机会
            this.hfContent.Value += this.hfChanceId.Value + ";";//相关机会ID
            this.hfContent.Value += this.txtCustomerId.Text + ";";//客户名称
            this.hfContent.Value += this.hfCustomerId.Value + ";";//客户ID
            this.hfContent.Value += (this.txtAreaProcess.Text != "" ? this.txtAreaProcess.Text : "--") + ";";//订单流程
            this.hfContent.Value += (this.txtAreaSummary.Text != "" ? this.txtAreaSummary.Text : "--") + ";";//备注
            this.hfContent.Value += this.txtLinkManId.Text + ";";//联系人
            this.hfContent.Value += this.hfLinkManId.Value + ";";//联系人id
            this.hfContent.Value += (this.txtOrderAmount.Text != "" ? this.txtOrderAmount.Text : "--") + ";";//订单额
            this.hfContent.Value += (this.txtOrderTime.Text != "" ? this.txtOrderTime.Text : "--") + ";";//订单日期
            this.hfContent.Value += this.txtSalesman.Text + ";";//业务员
            // The last field has no trailing semicolon. Content runs after Initial and
            // InitDropdown, so it captures the loaded values.
            this.hfContent.Value += this.hfSalesman.Value;//业务员id
        }
    }
}
