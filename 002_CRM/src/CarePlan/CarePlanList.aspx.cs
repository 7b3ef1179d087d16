/*
 * Lists care plans for the logged-in user in a paged grid. With a cstId query value the list is
 * limited to that customer and the search table is hidden. Otherwise BindGV passes the search
 * fields and hidden ids to the proxy, both on first load and on each search click.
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
using Entity;
using Proxy;

namespace CRM.CarePlan
{
    public partial class CarePlanList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitDropdown();
                BindGV();
                if (Request.QueryString["cstId"] != null)
                {
                    tbSearch.Visible = false;
                }

            }
        }

        private void BindGV()
        {

            string sessionLogin = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            SysUser user = Session[sessionLogin] as SysUser;
            CarePlanProxy carePlanProxy = new CarePlanProxy();

            // A SelectedIndex of -1 means nothing is selected, which is passed as null rather than
            // as an empty string.
            string planLink = ddlLinkway.SelectedIndex == -1 ? null : ddlLinkway.SelectedValue;
            DataTable dt = new DataTable();

            if (Request.QueryString["cstId"] != null)
            {
                // In customer mode every other filter is sent as an empty string, so the search
                // fields are ignored even if they are filled in.
                dt = carePlanProxy.Get(user.Id, Request.QueryString["cstId"], "", "", "", "", "", "");
            }
            else
            {
                dt = carePlanProxy.Get(user.Id, hfCustomerId.Value, hfLinkManId.Value, planLink, txtTopic.Text.Trim(), txtFrom.Text, txtTo.Text,hfChargePerson.Value);
            }

            Pagenation1.InitPageControl(gvCarePlan, dt,true);
        }

        private void InitDropdown()
        {
            DictionaryProxy op = new DictionaryProxy();
            Entity.Dictionary lkwayDic = op.GetDictionaryByName("咨询方式");
            ddlLinkway.Filter = "parentId=" + lkwayDic.Id;
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindGV();
            // Binding happens first; the visible customer and contact names are then refilled from
            // their hidden fields for the next render.
            txtCustomerId.Text = hfCstName.Value;
            this.txtLinkManId.Text = this.hfLinkManName.Value;
        }

        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("AddCarePlan.aspx?cstId=" + Request.QueryString["cstId"]);
            }
            else
            {
                Response.Redirect("AddCarePlan.aspx");
            }
        }
    }
}
