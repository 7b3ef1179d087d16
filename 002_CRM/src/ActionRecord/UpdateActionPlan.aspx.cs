/*
 * Shows an existing action plan, picked by the "id" query string, for editing, and saves it. On
 * first load, the record id goes to the inherited Initial. TransferData then loads the plan again
 * and puts customer, contact and person-in-charge names into three text boxes. InitDropdown limits
 * both drop-downs to the children of a named dictionary entry. On save, the names kept in hidden
 * fields are copied back into the boxes. Both drop-downs must have a selection before Update runs.
 * A client script then redirects to ViewActionPlan, keeping "cstId" when it was passed in.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Proxy;
using Entity;

namespace CRM.ActionRecord
{
    public partial class UpdateActionPlan : AgileControl.AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["id"] != null)
                {
                    string id = Request.QueryString["id"];
                    // Initial must run before the date line below, because that line reads the
                    // text box this call is expected to fill.
                    Initial("", id);
                    TransferData();
                    InitDropdown();
                    // Trims the stored date-time to the short date form. If the box holds text
                    // DateTime cannot parse, this throws during the first load.
                    txtActionTime.Text = DateTime.Parse(txtActionTime.Text).ToShortDateString();
                }
            }
        }
        #region Transfer User Name To View
        /// <summary>
        /// Each of the three lookups has its own try block. If one related record cannot be loaded,
        /// only its box is blanked and the other two are still filled.
        /// </summary>
        private void TransferData()
        {
            ActionPlan AP = new ActionPlan();
            AP = AP.GetEntity(Request.QueryString["id"]);
            try
            {
                Entity.Customer Cst = new Entity.Customer();
                Cst = Cst.GetEntity(AP.CustomerId);
                txtCustomerId.Text = Cst.Name;
            }
            catch 
            {
                txtCustomerId.Text = "";
            }                
            try
            {
                LinkMan LM = new LinkMan();
                LM = LM.GetEntity(AP.ContactWith);
                txtContact.Text = LM.Name;
            }
            catch 
            {
                txtContact.Text = "";
            }

            try
            {
                SysUser SU = new SysUser();
                SU = SU.GetEntity(AP.ChargePerson);
                txtChargePerson.Text = SU.Name;
            }
            catch 
            {
                txtChargePerson.Text = "";
            }
        }
        #endregion
        #region Initial Dropdown
        private void InitDropdown()
        {
            Proxy.DictionaryProxy proxy = new DictionaryProxy();
            // The drop-down shows only items whose parentId equals the Id of the entry with this
            // name. If the lookup returns null, reading Id throws and the page load fails.
            Entity.Dictionary dic = proxy.Bussiness.GetDictionaryByName("行动类型");
            ddlActionType.Filter = "parentId=" + dic.Id;
            Entity.Dictionary dic1 = proxy.Bussiness.GetDictionaryByName("行动方式");
            ddlActionWay.Filter = "parentId=" + dic1.Id;
        }
        #endregion       
        #region Save Data
        /// <summary>
        /// Any exception in validation, Update or building the script ends in a generic error
        /// alert, and the user stays on the page.
        /// </summary>
        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // The hidden fields hold the names chosen on the client. Copying them first means
                // the boxes show those names after this postback, whichever branch runs.
                txtCustomerId.Text = hfCstName.Value;
                txtContact.Text = hfLinkMan.Value;
                txtChargePerson.Text = hfCPName.Value;
               
                // Both drop-downs must have a non-empty value. Otherwise an alert is shown and
                // nothing is saved.
                if (ddlActionType.SelectedValue == "")
                    PubFunc.RunScript(this, "alert('请选择行动类型！');", 2);
                else if (ddlActionWay.SelectedValue == "")
                    PubFunc.RunScript(this, "alert('请选择行动方式！');", 2);
                else
                {
                    Update();
                    // The query values are placed inside a quoted JavaScript string, so they are
                    // encoded with JavaScriptStringEncode before being joined in.
                    if (Request.QueryString["cstId"] != null)
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewActionPlan.aspx?id=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]) + "&cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"]) + "')", 2);
                    else
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewActionPlan.aspx?id=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]) + "')", 2);
                }
            }
            catch
            {
                PubFunc.RunScript(this, "alert('" + Resourse.Message.ErrorUpdateMsg + "');", 2);
            }
        }
        #endregion
        #region Go back
        /// <summary>
        /// Builds the same redirect as a successful save, but with no alert and without saving.
        /// </summary>
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
                PubFunc.RunScript(this, "Redirect('ViewActionPlan.aspx?id=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]) + "&cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"]) + "')");
            else
                PubFunc.RunScript(this, "Redirect('ViewActionPlan.aspx?id=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]) + "')");
        }
        #endregion
        /// <summary>
        /// Only refreshes the customer box from its hidden field; nothing is saved.
        /// </summary>
        protected void btnBindLinkMan_Click(object sender, EventArgs e)
        {
            txtCustomerId.Text = hfCstName.Value;
        }
    }
}
