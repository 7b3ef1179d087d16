/*
 * Edits an existing care plan. On first load, with an id in the query string, the base page's
 * Initial is given that id, then the link-way dropdown is filtered and the customer and contact
 * names are looked up from ids held in hidden fields. Saving requires a link way, calls the base
 * Update and sends the browser back to the view page, keeping cstId when present.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Proxy;
using AgileControl;
using Entity;

namespace CRM.CarePlan
{
    public partial class UpdateCarePlan : AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["id"] != null)
                {
                    string Id = Request.QueryString["id"].ToString();
                    // Must come before TransferData, which reads hfCustomerId and hfLinkManId and
                    // reformats txtPlanStart. Without an id in the query string, none of these
                    // steps run.
                    base.Initial(string.Empty, Id);
                    InitDropdown();
                    TransferData();

                }
            }

        }

        private void InitDropdown()
        {
            DictionaryProxy dicProxy = new DictionaryProxy();
            Dictionary dic = dicProxy.GetDictionaryByName("咨询方式"); ddlLinkway.Filter = "parentId=" + dic.Id;
        }

        private void TransferData()
        {
            try
            {
                // An empty or non-numeric customer id throws here. The contact name and plan-start
                // formatting below are then skipped, and the catch blanks the customer name.
                int Id = Int32.Parse(hfCustomerId.Value);
                Entity.Customer customer = new Entity.Customer().GetEntity(Id);
                txtCustomerId.Text = customer.Name;

                LinkMan linkMan = new LinkMan().GetEntity(hfLinkManId.Value);
                txtLinkManId.Text = linkMan.Name;

                #region new

                Common.Common.Function cf = new Common.Common.Function();
                txtPlanStart.Text = cf.FormartDateTimeString(txtPlanStart.Text);

                #endregion

            }
            catch { txtCustomerId.Text = string.Empty; }
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // Stops before Update when no link way is chosen, so nothing is saved.
                if (ddlLinkway.Text.Trim() == "")
                {
                    PubFunc.RunScript(this, "alert('请选择联系方式！');", 2);
                    return;
                }
                this.Update();
                if (Request.QueryString["cstId"] != null)
                {
                    // Both branches register under the same key, and only one runs per click; the
                    // browser shows the message and then moves to the view page.
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "a", "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewCarePlan.aspx?id=" + QueryValueForScript("id") + "&cstId=" + QueryValueForScript("cstId") + "');", true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "a", "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewCarePlan.aspx?id=" + QueryValueForScript("id") + "');", true);

                }

            }
            catch
            {
                PubFunc.RunScript(this, "alert('" + Resourse.Message.ErrorUpdateMsg + "');", 2);
            }
        }
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                PubFunc.RunScript(this, "window.location.href='ViewCarePlan.aspx?id=" + QueryValueForScript("id") + "&cstId=" + QueryValueForScript("cstId") + "'");
            }
            else
            {
                PubFunc.RunScript(this, "window.location.href='ViewCarePlan.aspx?id=" + QueryValueForScript("id") + "'");
            }
        }

        /// <summary>
        /// Turns a missing query value into an empty string, then URL-encodes and
        /// JavaScript-string-encodes it so it can sit in a URL inside a single-quoted script
        /// literal. An id of 42 comes back unchanged as 42.
        /// </summary>
        private string QueryValueForScript(string name)
        {
            return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString[name] ?? string.Empty));
        }
        protected void lbSelectContact_Click(object sender, EventArgs e)
        {
            // Copies the names held in the hidden fields into the visible boxes; nothing is saved
            // until the save button is clicked.
            txtCustomerId.Text = hfCstName.Value;
            string id = hfCustomerId.Value.Trim();
            txtChargePerson.Text = hfChargePersonName.Value.Trim();

        }
        protected void lblSelectCharPerson_Click(object sender, EventArgs e)
        {
            txtCustomerId.Text = hfCstName.Value;
            txtChargePerson.Text = hfChargePersonName.Value.Trim();

        }
    }
}
