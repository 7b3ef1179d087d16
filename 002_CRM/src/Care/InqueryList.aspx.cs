/*
 * Shows the logged-in user's inquiries in a paged grid. It lists either every inquiry of the
 * customer given by cstId or those matching the search form. The first request sets the filters of
 * the way, status and type lists and binds the grid. Each search rebinds and restores the customer
 * and contact names. IsShow lets the markup hide elements in customer mode, and the add button
 * navigates on the client side, carrying cstId.
 */
using Entity;
using Proxy;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace CRM.Care
{
    public partial class InqueryList : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitDropdown();
                BindGV();
            }
        }
        /// <summary>
        /// Returns the text of an inline style attribute: display:none in customer mode, otherwise
        /// an empty string so the element renders normally.
        /// </summary>
        public string IsShow()
        {
            if (Request.QueryString["cstId"] != null)
            {
                return "style=\"display:none\"";
            }
            else return "";
        }

        private void BindGV()
        {
            string sessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            SysUser sysUser = Session[sessionName] as SysUser;
            InqueryProxy proxy = new InqueryProxy();

            System.Data.DataTable dt;
            if (Request.QueryString["cstId"] == null)
            {

                // A list with nothing selected (SelectedIndex -1) passes null instead of its
                // SelectedValue.
                string statusId = (ddlStatus.SelectedIndex == -1 ? null : ddlStatus.SelectedValue);
                string inqueryWayId = (ddlInqueryWay.SelectedIndex == -1 ? null : ddlInqueryWay.SelectedValue);
                dt = proxy.Get(sysUser.Id, hfCustomerId.Value, txtTitle.Text, hfLinkManId.Value, statusId, inqueryWayId, txtContactWay.Text.Trim(), rblType.SelectedValue, txtFrom.Text, txtTo.Text);
            }
            else
            {
                // Customer mode passes null for every filter except the user and the customer.
                dt = proxy.Get(sysUser.Id, Request.QueryString["cstId"].ToString(), null, null, null, null, null, null, null, null);

            }
            Pagenation1.InitPageControl(gvInquery, dt, true);
        }

        private void InitDropdown()
        {
            DictionaryProxy relate = new DictionaryProxy();
            Dictionary dWay = relate.GetDictionaryByName("咨询方式");
            ddlInqueryWay.Filter = "parentId=" + dWay.Id;

            Dictionary dStatus = relate.GetDictionaryByName("售后状态");
            ddlStatus.Filter = "parentId=" + dStatus.Id;

            Dictionary dType = relate.GetDictionaryByName("咨询类型");
            rblType.Filter = "parentId=" + dType.Id;
            // Clearing the radio list means no inquiry type is preselected, so the search starts
            // without a type filter.
            rblType.SelectedIndex = -1;
            rblType.SelectedValue = "";
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.BindGV();
            txtCustomerId.Text = hfCstName.Value;
            txtLinkManId.Text = hfLMName.Value;
        }


        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            // JavaScriptStringEncode keeps cstId from breaking the quoted URL inside the script.
            string strScript = Request.QueryString["cstId"] != null ? "window.location.href='AddInquery.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"].ToString()) + "'" : "window.location.href='AddInquery.aspx'";
            PubFunc.RunScript(this, strScript, 2);
        }
        protected void lbSelectContact_Click(object sender, EventArgs e)
        {

        }
    }
}
