/*
 * Provides a searchable, paged list of contacts for the logged-in user. On first load it fills the
 * keyword-column dropdown from table metadata, applies dictionary filters to five dropdowns and
 * binds the grid. It then sets the visibility of column 9 from the type query string. A cstId
 * query string fixes the list to one customer; otherwise the search form values are used. The add
 * button forwards cstId and type, so the same mode carries over to the add page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Entity;
using Proxy;
using System.Configuration;

namespace CRM.Customer
{
    public partial class LinkManList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitKeywordList();
                InitDropdown();
                BindLinkManList();
                SetGridColumnVisible();
            }
            // This runs on every request, postbacks included, so the client-side filter panel is
            // hidden again after each round trip.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "hide", "hideFilter();", true);
        }


        /// <summary>
        /// 设置权限
        /// </summary>
        private void SetGridColumnVisible()
        {

            // Column 9 is shown only when a type parameter exists; the index depends on the column
            // order in the markup.
            if (Request.QueryString["type"] != null)
            {
                this.gvLinkMan.Columns[9].Visible = true;
            }
            else
            {
                this.gvLinkMan.Columns[9].Visible = false;
            }
        }

        private void BindLinkManList()
        {
            string crmUsr = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            SysUser user = Session[crmUsr] as SysUser;
            DataTable dt = new DataTable();
            if (Request.QueryString["cstId"] != null)
            {
                LinkManProxy proxy = new LinkManProxy();
                // The customer-scoped call passes the user id and the customer id, and blanks the
                // remaining eleven criteria.
                dt = proxy.SearchLinkMan(user.Id, Request.QueryString["cstId"].ToString().Trim(), "", "", "", "", "", "", "", "", "", "", "");

            }
            else
            {
                LinkManProxy proxy = new LinkManProxy();
                // The argument order must match SearchLinkMan: customer, gender, status, primary
                // flag, capacity, relationship, importance, power, from/to range, keyword column,
                // keyword text.
                dt = proxy.SearchLinkMan(user.Id, hfCustomer.Value, rblGender.SelectedValue, ddlStatus.SelectedValue, rblIsPrimary.SelectedValue, ddlCapacity.SelectedValue, ddlRelationship.SelectedValue, ddlImportance.SelectedValue, ddlPower.SelectedValue, txtFrom.Text, txtTo.Text, ddlKeyword.SelectedValue, txtKeyword.Text.Trim());
            }
            Pagenation1.InitPageControl(gvLinkMan, dt, true);
        }

        private void InitDropdown()
        {
            DictionaryProxy proxy = new DictionaryProxy();

            // Each dropdown is limited to the children of the dictionary entry found by name.
            Dictionary d1 = proxy.GetDictionaryByName("用户状态");
            ddlStatus.Filter = "parentId=" + d1.Id;

            Dictionary d2 = proxy.GetDictionaryByName("综合能力");
            ddlCapacity.Filter = "parentId=" + d2.Id;

            Dictionary d3 = proxy.GetDictionaryByName("关系类型");
            ddlRelationship.Filter = "parentId=" + d3.Id;

            Dictionary d4 = proxy.GetDictionaryByName("重要程度");
            ddlImportance.Filter = "parentId=" + d4.Id;

            Dictionary d5 = proxy.GetDictionaryByName("权限权力");
            ddlPower.Filter = "parentId=" + d5.Id;
        }

        private void InitKeywordList()
        {
            SysTableProxy proxy = new SysTableProxy();
            // The nvarchar columns of the LinkMan table become the columns that can be searched by
            // keyword.
            DataTable dt = proxy.GetSysTableByAdditon("LinkMan", "nvarchar");

            // If the filter leaves no rows, CopyToDataTable throws InvalidOperationException.
            ddlKeyword.DataSource = dt.Select("CName<>'FocusOn' and CName<>'Requirement'").CopyToDataTable();//设置关注度和想要达成的任务不可搜索
            ddlKeyword.DataTextField = "Description";
            ddlKeyword.DataValueField = "CName";
            ddlKeyword.DataBind();
            // The Name column is preselected; FindByValue returns null when no item has that
            // value.
            ddlKeyword.Items.FindByValue("Name").Selected = true;
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindLinkManList();
            // The customer name is restored from hidden field hfCstName after the rebind.
            txtCustomer.Text = hfCstName.Value.Trim();
        }

        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            // cstId and type are each forwarded only when present, giving four possible redirect
            // targets.
            if (Request.QueryString["cstId"] != null)
            {
                //权限   
                if (Request.QueryString["type"] != null)
                {
                    Response.Redirect("AddLinkMan.aspx?cstId=" + Request.QueryString["cstId"].ToString() + "&type=" + Request.QueryString["type"]);
                }
                else
                {
                    Response.Redirect("AddLinkMan.aspx?cstId=" + Request.QueryString["cstId"].ToString());
                }
            }
            else
            {
                //权限   
                if (Request.QueryString["type"] != null)
                {
                    Response.Redirect("AddLinkMan.aspx?type=" + Request.QueryString["type"]);
                }
                else
                {
                    Response.Redirect("AddLinkMan.aspx");
                }
            }
        }
    }
}
