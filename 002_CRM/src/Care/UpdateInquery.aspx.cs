/*
 * Edits one inquiry record, chosen by the id query string. On first load it restricts three list
 * controls to dictionary children and loads the record into the form through Initial. TransferData
 * then turns the stored customer and contact ids from hidden fields into display names and
 * reformats the time. Saving calls Update and then emits script that alerts and redirects to the
 * view page with id and an optional cstId. An error alert replaces the redirect when the update
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AgileControl;
using Proxy;
using Entity;

namespace CRM.Care
{
    public partial class UpdateInquery : AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // Without an id nothing is initialised, so the form stays empty.
                if (Request.QueryString["id"] != null)
                {
                    InitDropdown();

                    string id = Request.QueryString["id"];
                    // Initial fills the controls, including the hidden fields hfCustomerId and
                    // hfLinkManId that TransferData reads next, so this order must be kept.
                    this.Initial(string.Empty, id);

                    TransferData();
                }
            }
        }

        private void InitDropdown()
        {
            DictionaryProxy dp = new DictionaryProxy();

            Dictionary dicInquery = dp.GetDictionaryByName("咨询方式");
            ddlInqueryWay.Filter = "parentId=" + dicInquery.Id;

            Dictionary dicStatus = dp.GetDictionaryByName("售后状态");
            ddlStatus.Filter = "parentId=" + dicStatus.Id;


             Dictionary dicType = dp.GetDictionaryByName("咨询类型");
            rblType.Filter = "parentId=" + dicType.Id;

        }

        private void TransferData()
        {
            // Any failed parse or lookup is swallowed, and every textbox not yet set keeps its
            // bound value.
            try
            {
                int customerId = Int32.Parse(hfCustomerId.Value);
                Entity.Customer customer = new Entity.Customer().GetEntity(customerId);
                txtCustomerId.Text = customer.Name;

                Entity.LinkMan linkman = new Entity.LinkMan().GetEntity(hfLinkManId.Value);
                txtLinkManId.Text = linkman.Name;

                // A non-empty time is re-rendered as year-month-day with 24-hour hours and
                // minutes; an empty field stays empty.
                txtInqueryTime.Text = txtInqueryTime.Text != "" ? DateTime.Parse(txtInqueryTime.Text).ToString("yyyy-MM-dd HH:mm") : "";
            }
            catch
            {

            }
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                string id = hfLinkManId.Value;
                string cstId = hfCustomerId.Value;
                string cstName = hfCustomer.Value;
                this.Update();
                if (Request.QueryString["cstId"] != null)
                {
                    // Query values are URL-encoded before they go into the script, and both
                    // branches register under the same key "a".
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "a", "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewInquery.aspx?id=" + HttpUtility.UrlEncode(Request.QueryString["id"]) + "&cstId=" + HttpUtility.UrlEncode(Request.QueryString["cstId"]) + "');", true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "a", "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewInquery.aspx?id=" + HttpUtility.UrlEncode(Request.QueryString["id"]) + "');", true);
                }
            }
            catch
            {
                PubFunc.RunScript(this, "alert('" + Resourse.Message.ErrorUpdateMsg + "');");
            }
        }
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            // Going back uses the same view-page targets as saving but performs no update.
            if (Request.QueryString["cstId"] != null)
            {
                PubFunc.RunScript(this, "window.location.href='ViewInquery.aspx?id=" + HttpUtility.UrlEncode(Request.QueryString["id"]) + "&cstId=" + HttpUtility.UrlEncode(Request.QueryString["cstId"]) + "'");
            }
            else
            {
                PubFunc.RunScript(this, "window.location.href='ViewInquery.aspx?id=" + HttpUtility.UrlEncode(Request.QueryString["id"]) + "'");
            }
        }
        protected void lbSelectContact_Click(object sender, EventArgs e)
        {

        }
    }
}
