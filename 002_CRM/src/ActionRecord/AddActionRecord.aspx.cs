/*
 * Backs a form for recording an action against a customer. On first load it points the three
 * dropdowns at their dictionary entries, prefills the customer when a cstId query value is given,
 * and prefills the charge person from the logged-in session user. Saving requires all three
 * dropdowns, then calls Insert, alerts and redirects to the list page, carrying cstId along when
 * it was present.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Entity;
using CRM.Resourse;
using Bussiness;
using Common;
using AgileControl;
using Proxy;

namespace CRM.ActionRecord
{
    public partial class AddActionRecord : AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitDropdown();
                autoSetCustomer();
                // The session key for the logged-in user is read from appSettings, so the same
                // setting must name the key the user was stored under.
                string sessionLogin = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                SysUser user = Session[sessionLogin] as SysUser;
                // IsDeleted is nullable here: both false and null count as an active user, while a
                // user flagged true gets no prefill.
                if (user.IsDeleted == false || user.IsDeleted == null)
                {
                    this.txtChargePerson.Text = user.Name;
                    this.hfChargePerson.Value = user.Id.ToString();
                    hfCPName.Value = user.Name;
                }
               
            }
        }

        private void autoSetCustomer()
        {
            if (Request.QueryString["cstId"] != null)
            {
                int Id = int.Parse(Request.QueryString["cstId"].ToString());
                Entity.Customer c = new Entity.Customer();
                c = c.GetEntity(Id);
                hfCustomerId.Value =c.Id.ToString();
                txtCustomerId.Text = c.Name;
            }
        }

        private void InitDropdown()
        {
            DictionaryProxy op = new DictionaryProxy();
            Entity.Dictionary actionTypeDic = op.Bussiness.GetDictionaryByName("行动类型");
            // Each dropdown is narrowed to the children of one named dictionary entry; for
            // example, a parent Id of 12 gives the filter "parentId=12".
            ddlActionType.Filter = "parentId=" + actionTypeDic.Id;

            Entity.Dictionary actionWayDic = op.Bussiness.GetDictionaryByName("行动方式");
            ddlActionWay.Filter = "parentId=" + actionWayDic.Id;

            Entity.Dictionary actionResultDic = op.Bussiness.GetDictionaryByName("行动结果");
            ddlResult.Filter = "parentId=" + actionResultDic.Id;
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // This runs before the dropdown checks, so the visible names are refilled from the
                // hidden fields even when only an alert is shown.
                txtCustomerId.Text = hfCstName.Value;
                txtChanceId.Text = hfChanceName.Value;
                txtLinkMan.Text = hfLinkMan.Value;
                txtChargePerson.Text = hfCPName.Value;
                if (ddlActionType.SelectedValue == "")
                {
                    PubFunc.RunScript(this, "alert('请选择行动类型！');", 2);
                }
                else if (ddlActionWay.SelectedValue == "")
                {
                    PubFunc.RunScript(this, "alert('请选择行动方式！');", 2);           
                }
                else if (ddlResult.SelectedValue == "")
                {
                    PubFunc.RunScript(this, "alert('请选择行动结果！');", 2); 
                }
                else
                {
                    // This is reached only when all three dropdowns have a value; an exception
                    // from Insert falls to the catch below and shows the save error instead of
                    // redirecting.
                    Insert();
                    if (Request.QueryString["cstId"] != null)
                    {
                        // cstId is URL-encoded and then JavaScript-string-encoded so it stays a
                        // valid query value inside the single-quoted Redirect argument.
                        PubFunc.RunScript(this, "alert('" + Message.SaveMsg + "');" + "Redirect('" + "ActionRecordList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["cstId"])) + "');", 2);
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('" + Message.SaveMsg + "');" + "Redirect('" + "ActionRecordList.aspx');", 2);
                    }
                }
            }
            catch
            {
                PubFunc.RunScript(this, "alert('" + Message.ErrorSaveMsg + "');", 2);
            }
        }

        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("ActionRecordList.aspx?cstId=" + Request.QueryString["cstId"].ToString());
            }
            else
            {
                Response.Redirect("ActionRecordList.aspx");
            }
        }
    }
}
