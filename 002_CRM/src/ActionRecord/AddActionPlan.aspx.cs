/*
 * Form page that adds a new action plan, optionally tied to a customer passed as cstId. The first
 * request sets the type and way list filters, fills the customer fields from cstId, and makes the
 * logged-in user the default charge person. Saving checks both lists, calls Insert, alerts, and
 * then sends the browser to the plan list with cstId kept.
 */
using AgileBasic;
using AgileControl;
using Entity;
using Proxy;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CRM.ActionRecord
{
    public partial class AddActionPlan : AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitDropdown();
                autoSetCustomer();
                string sessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                SysUser sysUser = Session[sessionName] as SysUser;
                // If the user's IsDeleted is true, the charge person fields are left empty.
                if (sysUser.IsDeleted != true)
                {
                    txtChargePerson.Text = sysUser.Name;
                    hfChargePerson.Value = sysUser.Id.ToString();
                    hfCPName.Value = sysUser.Name;
                }
            }
        }

        private void autoSetCustomer()
        {
            if (Request.QueryString["cstId"] != null)
            {
                // int.Parse throws FormatException for a non-numeric cstId. The customer's Id goes
                // to the hidden field and its Name to the text box.
                int cusId = int.Parse(Request.QueryString["cstId"].ToString());
                Entity.Customer customer = new Entity.Customer();
                customer = customer.GetEntity(cusId);
                hfCustomerId.Value = customer.Id.ToString();
                txtCustomerId.Text = customer.Name;
            }
        }
        private void InitDropdown()
        {
            DictionaryProxy relate = new DictionaryProxy();
            Dictionary dType = relate.Bussiness.GetDictionaryByName("行动类型");
            ddlActionType.Filter = "parentId=" + dType.Id;

            Dictionary dWay = relate.Bussiness.GetDictionaryByName("行动方式");
            ddlActionWay.Filter = "parentId=" + dWay.Id;
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                string id = hfCustomerId.Value;
                // The visible text boxes are refilled from the hidden fields before validation, so
                // the chosen names show again whichever branch runs.
                txtCustomerId.Text = hfCstName.Value;
                txtContact.Text = hfLinkMan.Value;
                txtChargePerson.Text = hfCPName.Value;
                // Type is checked before way, so only one alert shows at a time, and Insert runs
                // only when both lists have a value.
                if (ddlActionType.SelectedValue == "")
                {
                    PubFunc.RunScript(this, "alert('请选择行动类型！');", 2);
                }
                else if (ddlActionWay.SelectedValue == "")
                {
                    PubFunc.RunScript(this, "alert('请选择联系方式！');", 2);
                }

                else
                { this.Insert();
                    if (Request.QueryString["cstId"] != null)
                    {
                        // JavaScriptStringEncode escapes cstId so it cannot end the quoted string
                        // inside the generated script.
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('ActionPlanList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"]) + "');", 2);
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('ActionPlanList.aspx');", 2);
                    }
                }
            }
            catch
            {
                // Any exception, including one from Insert, shows the save-error alert and leaves
                // the user on the form.
                PubFunc.RunScript(this, "alert('" + Resourse.Message.ErrorSaveMsg + "');", 2);
            }
        }
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("ActionPlanList.aspx?cstId=" + Request.QueryString["cstId"].ToString());
            }
            else
            {
                Response.Redirect("ActionPlanList.aspx");
            }
        }
    }
}
