/*
 * Collects a new inquiry, fills its dropdowns and a default time on first load, and saves it
 * through the page base's Insert. When a cstId comes in the query string, the customer is fixed to
 * that record, and the save and back buttons return to the inquiry list for that customer.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AgileControl;
using Proxy;
using Entity;
namespace CRM.Care
{
    public partial class AddInquery : AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitDropdown();
                InitCustomer();
                // Defaults the inquiry time to now, written as year-month-day and then 24-hour
                // hour:minute.
                txtInqueryTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            }
        }

        protected void InitCustomer()
        {
            // The same cstId goes into both hidden fields and its customer's name is shown in a
            // read-only box, so no other customer can be picked. Without cstId the customer fields
            // stay as the markup leaves them.
            if (Request.QueryString["cstId"] != null)
            {
                hfCustomer.Value = Request.QueryString["cstId"].ToString();
                Entity.Customer cs = new Entity.Customer();
                txtCustomerId.ReadOnly = true;
                txtCustomerId.Text = (cs.GetEntity(hfCustomer.Value)).Name;
                hfCustomerId.Value = Request.QueryString["cstId"].ToString();
            }
            else
            {

            }
        }


        private void InitDropdown()
        {
            DictionaryProxy dicProxy = new DictionaryProxy();
            // Each list is limited to the children of a dictionary entry found by name; an entry
            // with Id 7 gives the filter parentId=7.
            Dictionary dic = dicProxy.GetDictionaryByName("咨询方式"); ddlInqueryWay.Filter = "parentId=" + dic.Id;
            Dictionary dic2 = dicProxy.GetDictionaryByName("售后状态"); ddlStatus.Filter = "parentId=" + dic2.Id;
            Dictionary dic3 = dicProxy.GetDictionaryByName("咨询类型"); rblType.Filter = "parentId=" + dic3.Id;
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                string s = hfLinkManId.Value;
                string l = hfCustomerId.Value;
                this.Insert();
                if (Request.QueryString["cstId"] != null)
                {
                    PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('InqueryList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["cstId"].ToString())) + "');");
                }
                else
                {
                    PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('InqueryList.aspx');");
                }
            }
            catch
            {
                // Any exception from Insert ends here, so the success alert and redirect never
                // run.
                PubFunc.RunScript(this, "alert('" + Resourse.Message.ErrorSaveMsg + "');", 2);
            }
        }

        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("InqueryList.aspx?cstId=" + Request.QueryString["cstId"].ToString());
            }
            else
            {
                Response.Redirect("InqueryList.aspx");
            }
        }

        protected void lbSelectContact_Click(object sender, EventArgs e)
        {
        }
    }
}
