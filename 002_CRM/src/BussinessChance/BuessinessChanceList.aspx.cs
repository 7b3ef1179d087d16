/*
 * Lists the logged-in user's business chances in a paged grid, optionally narrowed to one customer
 * given by the cstId query value. On first load it fetches the rows, fills the keyword-field
 * dropdown and hides one grid column unless a type query value is present. The search button
 * fetches the rows again using the current filter boxes. The add button emits a client script that
 * sends the browser to the add page, carrying cstId and type along. SetTitle and IsShow return
 * text for the markup, chosen by whether cstId is present.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Proxy;
using Entity;
using AgileBasic;
using AgileControl;

namespace CRM.BussinessChance
{
    public class BuessinessChanceList : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected ImageButton imgBtnAdd;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected AgileTextBox txtCustomerId;
        protected AgileHiddenField hfCustomer;
        protected HiddenField hfCstName;
        protected DropDownList ddlkeywords;
        protected TextBox txtkeywords;
        protected TextBox txt_StartFrom;
        protected TextBox txt_PlanToEnd;
        protected CompareValidator CompareValidator1;
        protected ValidationSummary ValidationSummary1;
        protected Button Btn_Select;
        protected GridView GridBussinessChance;
        protected CRM.Pagenation.Pagenation paging;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request loads data here; later reloads happen through the search
            // button.
            if (!(IsPostBack))
            {
                // Bind runs before Keywords fills the dropdown, so the first query reads
                // SelectedValue from an empty list and passes an empty keyword field.
                this.Bind();
                this.Keywords();
                this.InitGridView();
            }
        }

        #region 功能页面
        public string SetTitle()
        {
            if (Request.QueryString["cstId"] != null)
            {
                return "商机查询";
            }
            return "商机列表";
        }

        /// <summary>
        /// Returns an inline style attribute that hides the marked-up element when the page is
        /// scoped to a customer, and an empty string otherwise.
        /// </summary>
        public string IsShow()
        {
            if (Request.QueryString["cstId"] != null)
            {
                return "style=\"display:none\"";
            }
            return "";
        }
        #endregion

        private void InitGridView()
        {
            if (Request.QueryString["type"] == null)
            {
                // Column index 8 is the ninth column, so the grid must define at least nine
                // columns or this throws.
                this.GridBussinessChance.Columns[8].Visible = false;
            }
        }
        public void Bind()
        {
            // The session key is read from appSettings, and the object stored under it is cast to
            // SysUser; user.Id is then read with no check for null.
            string sessionName = System.Configuration.ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            SysUser user = Session[sessionName] as SysUser;
            string userID = user.Id.ToString();
            BussinessChanceProxy sbc = new BussinessChanceProxy();
            DataTable bussinessChanceTable;
            if (Request.QueryString["cstId"] == null)
            {
                // Without cstId, the customer filter comes from the hfCustomer hidden field rather
                // than the query string.
                bussinessChanceTable = sbc.SelectBussinessChance(0, userID, ddlkeywords.SelectedValue, txtkeywords.Text, txt_StartFrom.Text, txt_PlanToEnd.Text, hfCustomer.Value, null, null);
                paging.InitPageControl(GridBussinessChance, bussinessChanceTable, true);
            }
            else
            {
                // Saves the customer text so that Btn_Select_Click can put it back into
                // txtCustomerId after rebinding.
                hfCstName.Value = txtCustomerId.Text;
                bussinessChanceTable = sbc.SelectBussinessChance(0, userID, ddlkeywords.SelectedValue, txtkeywords.Text, txt_StartFrom.Text, txt_PlanToEnd.Text, Request.QueryString["cstId"].ToString(), null, null);
                paging.InitPageControl(GridBussinessChance, bussinessChanceTable, true);
            }
        }
        public void Keywords()
        {
            SysTableProxy sbc = new SysTableProxy();
            DataTable dt = sbc.GetSysTableByAdditon("BussinessChance", "nvarchar");
            ddlkeywords.DataTextField = "Description";
            ddlkeywords.DataValueField = "CName";
            PubFunc.BindControl(ddlkeywords, dt);
            PubFunc.AddFirstItem(ddlkeywords, "--请选择--", "");
            // Preselects the entry whose value is "Name". The placeholder item added just above
            // has an empty value, which callers treat as no choice.
            ddlkeywords.Items.FindByValue("Name").Selected = true;
        }

        protected void Btn_Select_Click(object sender, EventArgs e)
        {
            this.Bind();
            this.txtCustomerId.Text = this.hfCstName.Value;
        }
        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            string script;
            // When type is present, only the value "s" produces a redirect; any other type value
            // leaves the click with no effect.
            if (Request.QueryString["type"] != null)
            {
                if (Request.QueryString["type"].ToString() == "s")
                {
                    if (Request.QueryString["cstId"] != null)
                    {
                        script = "Redirect('AddBuessinessChance.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"].ToString()) + "&type=" + Request.QueryString["type"].ToString() + "')";
                    }
                    else
                    {
                        script = "Redirect('AddBuessinessChance.aspx?type=" + Request.QueryString["type"].ToString() + "')";
                    }
                    PubFunc.RunScript(this, script, 2);
                }
            }
            else
            {
                if (Request.QueryString["cstId"] != null)
                {
                    script = "Redirect('AddBuessinessChance.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"].ToString()) + "')";
                }
                else
                {
                    script = "Redirect('AddBuessinessChance.aspx')";
                }
                PubFunc.RunScript(this, script, 2);
            }
        }
    }
}
