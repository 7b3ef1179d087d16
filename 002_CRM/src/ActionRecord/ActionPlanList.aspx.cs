/*
 * Shows the logged-in user's action plans in a paged grid. The grid lists either one customer's
 * plans, given by the cstId query string, or the plans that match the search form. On first load
 * it sets both dropdown filters from dictionary entries and binds the grid. A search postback
 * rebinds with the current form values. The add button forwards to the add page and carries cstId
 * when it is present.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Entity;
using Proxy;
using System.Configuration;

namespace CRM.ActionRecord
{
    public partial class ActionPlanList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A passed customer id fixes the list to that customer, so the search table is
                // hidden.
                if (Request.QueryString["cstId"] != null)
                {
                    this.tbSearch.Visible = false;
                }
                InitDropdown();
                BindGridView();
            }
        }


        private void InitDropdown()
        {
            DictionaryProxy dp = new DictionaryProxy();
            // Each dropdown keeps only the rows whose parentId equals the Id of the dictionary
            // entry looked up by name.
            Dictionary action = dp.Bussiness.GetDictionaryByName("行动类型");
            this.ddlActionType.Filter = "parentId=" + action.Id;

            Dictionary personType = dp.Bussiness.GetDictionaryByName("行动方式");
            this.ddlActionWay.Filter = "parentId=" + personType.Id;

        }

        public void BindGridView()
        {

            ActionPlanProxy proxy = new ActionPlanProxy();
            DataTable _source = new DataTable();

            // The configured session key is where the logged-in SysUser is stored; its Id scopes
            // every query here.
            string crmUsr = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            Entity.SysUser _usr = Session[crmUsr] as Entity.SysUser;

            if (Request.QueryString["cstId"] != null)
            {
                // In customer-scoped mode, every criterion other than the user and customer is
                // sent as an empty string.
                _source = proxy.GetActionPlanByCondition(_usr.Id.ToString(), Request.QueryString["cstId"], "", "", "", "", "");
            }
            else
            {
                _source = proxy.GetActionPlanByCondition(_usr.Id.ToString(), hfCustomerId.Value.Trim(), txtName.Text.Trim(), txtBeginDate.Text.Trim(), txtEndDate.Text.Trim(), ddlActionType.SelectedValue, ddlActionWay.SelectedValue);
            }
            pageActionPlan.InitPageControl(gvActionPlan, _source, true);
        }


        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindGridView();
            // After rebinding, the visible customer box is refilled from hidden field hfCName, so
            // the chosen name stays on screen after the postback.
            txtCustomer.Text = hfCName.Value.Trim();
        }

        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("AddActionPlan.aspx?cstId=" + Request.QueryString["cstId"]);
            }
            else
            {
                Response.Redirect("AddActionPlan.aspx");
            }
        }
    }
}
