/*
 * Lists products in a paged grid, filtered by four text boxes that are read again on every bind.
 * The first request binds with whatever the boxes hold, and the search button rebinds. Without a
 * "type" query value the grid's ninth column is hidden. The add button passes that value on to the
 * add page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Proxy;
using System.Data;

namespace CRM.Production
{
    public partial class ProductionList : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Bind();
            }
        }

        public void Bind()
        {
            ProductionProxy productionProxy = new ProductionProxy();
            // The first argument is fixed at 0, and the four filters are passed untrimmed.
            DataTable dt = productionProxy.GetProduction(0, this.txtName.Text, this.txtCode.Text, this.txtModeNo.Text, this.txtArtNo.Text);
            paging.InitPageControl(this.Grid_Production, dt, true);
            this.Grid_Production.DataBind();
            if (Request.QueryString["type"] == null)
            {
                // Index 8 is the ninth column, so the grid must define at least nine columns.
                this.Grid_Production.Columns[8].Visible = false;
            }      
        }
 
        protected void BtmSelect_Click(object sender, EventArgs e)
        {
            Bind();
        }

        /// <summary>
        /// Any type value is forwarded unchanged, so the add page can later return to the same list
        /// mode.
        /// </summary>
        protected void imgBtnAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (Request.QueryString["type"] != null)
            {
                Response.Redirect("AddProduction.aspx?type=" + Request.QueryString["type"].ToString());
            }
            else
            {
                Response.Redirect("AddProduction.aspx");
            }
        }
    }
}
