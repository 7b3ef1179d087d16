/*
 * Lists the logged-in user's action records in a paged grid. Records come either from one
 * customer, given by the cstId query value, or from the search form. On the first request,
 * Page_Load hides the search table in customer mode, sets the dropdown filters and binds the grid.
 * btnSearch_Click rebinds with the current form values, and the add button passes cstId on so the
 * customer context is kept.
 */
using Entity;
using Proxy;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CRM.ActionRecord
{
    public partial class ActionRecordList : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["cstId"] != null)
                {
                    tbSearch.Visible = false;
                }
                InitDropdown();
                BindGridView();
            }
        }
        public void BindGridView()
        {
            string sessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            SysUser sysUser = Session[sessionName] as SysUser;
            string id = hfCustomerId.Value.Trim();
            ActionRecordProxy relate = new ActionRecordProxy();
            System.Data.DataTable dt = new System.Data.DataTable();
            // In customer mode the search fields are ignored, and every filter other than the user
            // and the customer is passed as an empty string.
            if (Request.QueryString["cstId"] != null)
            {
                dt = relate.GetActionRecordByCondition(sysUser.Id.ToString(), Request.QueryString["cstId"], "", "", "", "", "", "", "");
            }
            else
            { dt = relate.GetActionRecordByCondition(sysUser.Id.ToString(), id, txtName.Text.Trim(), txtBeginDate.Text.Trim(), txtEndDate.Text.Trim(), ddlActionType.SelectedValue, ddlActionWay.SelectedValue, ddlResult.SelectedValue, "S"); }
            pageActionRecord.InitPageControl(gvActionRecord, dt, true);
        }

        /// <summary>
        /// Each list's Filter becomes "parentId=" plus the Id of a dictionary entry fetched by
        /// name, for example "parentId=12" when that entry's Id is 12.
        /// </summary>
        private void InitDropdown()
        {
            DictionaryProxy relate = new DictionaryProxy();
            Dictionary dType = relate.Bussiness.GetDictionaryByName("行动类型");
            ddlActionType.Filter = "parentId=" + dType.Id;

            Dictionary dWay = relate.Bussiness.GetDictionaryByName("行动方式");
            ddlActionWay.Filter = "parentId=" + dWay.Id;

            Dictionary dResult = relate.Bussiness.GetDictionaryByName("行动结果");
            ddlResult.Filter = "parentId=" + dResult.Id;


        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindGridView();
            // The grid is rebound first, then the customer text box is refilled from the hidden
            // name field so the chosen customer stays visible after the postback.
            txtCustomer.Text = hfCustomerName.Value;
        }
        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("AddActionRecord.aspx?cstId=" + Request.QueryString["cstId"]);
            }
            else
            {
                Response.Redirect("AddActionRecord.aspx");
            }
        }
    }
}
