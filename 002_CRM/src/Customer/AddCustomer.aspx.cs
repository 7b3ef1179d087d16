/*
 * Creates a customer, either as a public customer or as a private one tied to a salesperson. First
 * load fills the dictionary-based dropdowns and defaults the salesperson to the logged-in user.
 * Cascading dropdowns rebind province to city to region, and parent to child for type and
 * industry. Saving rejects a code or name already in use, then inserts through the base page's
 * Insert and redirects to a list chosen by the private checkbox and the type query value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bussiness;
using Entity;
using System.Configuration;
using Proxy;
using AgileControl;

namespace CRM.Customer
{
    public partial class AddCustomer : AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitDropdown();
                string webConfigSess = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                // Assumes a user is in session under the configured key; a null user throws on the
                // next line and nothing catches it.
                SysUser user = Session[webConfigSess] as SysUser;
                // IsDeleted is compared to both false and null, so a user with no value set counts
                // as active and becomes the default salesperson. Only IsDeleted true makes the
                // form start as a public customer.
                if (user.IsDeleted == false || user.IsDeleted == null)
                {
                    lblSalesMan.Text = user.Name; ;
                    hfSalesMan.Value = user.Id.ToString();
                }
                else
                {
                    chkIsPrivated.Checked = false;//公共客户
                    lblSalesMan.Text = "公共客户";
                }
            }
        }

        private void InitDropdown()
        {
            DictionaryProxy dicProxy = new DictionaryProxy();
            Dictionary dic = dicProxy.Bussiness.GetDictionaryByName("企业类型"); ddlParentType.Filter = "parentId=" + dic.Id;
            Dictionary dic1 = dicProxy.Bussiness.GetDictionaryByName("客户来源"); ddlSource.Filter = "parentId=" + dic1.Id;
            Dictionary dic2 = dicProxy.Bussiness.GetDictionaryByName("注册资金类型"); ddlRegisteredCapital.Filter = "parentId=" + dic2.Id;
            Dictionary dic3 = dicProxy.Bussiness.GetDictionaryByName("忠诚度类型"); ddlLoyalty.Filter = "parentId=" + dic3.Id;
            Dictionary dic4 = dicProxy.Bussiness.GetDictionaryByName("企业性质"); ddlEnterpriseNature.Filter = "parentId=" + dic4.Id;
            Dictionary dic5 = dicProxy.Bussiness.GetDictionaryByName("隶属关系"); ddlBelongTo.Filter = "parentId=" + dic5.Id;
            Dictionary dic6 = dicProxy.Bussiness.GetDictionaryByName("信誉度类型"); ddlReputation.Filter = "parentId=" + dic6.Id;
            Dictionary dic7 = dicProxy.Bussiness.GetDictionaryByName("行业类型"); ddlParentIndustry.Filter = "parentId=" + dic7.Id;
        }
        protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)//填充城市
        {
            ddlCity.Filter = "cityUpId=" + ddlProvince.SelectedValue;
            ddlCity.Binding(ddlCity.Filter);
            // Clears the old regions and binds with an empty filter until a city is chosen.
            ddlRegion.Items.Clear();
            ddlRegion.Binding("");

        }

        protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)//填充区域
        {
            ddlRegion.Filter = "districtUpId=" + ddlCity.SelectedValue;
            ddlRegion.Binding(ddlRegion.Filter);
        }

        protected void ddlParentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddlChildType.Filter = "ParentId=" + ddlParentType.SelectedValue;
            ddlChildType.Binding(ddlChildType.Filter);
        }

        protected void ddlParentIndustry_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddlChildIndustry.Filter = "ParentId=" + ddlParentIndustry.SelectedValue;
            ddlChildIndustry.Binding(ddlChildIndustry.Filter);
        }

        protected void chkIsPrivated_CheckedChanged(object sender, EventArgs e)
        {
            // Both branches reset hfSalesMan to 0, so toggling the checkbox drops any salesperson
            // picked before. Checked asks for a pick; unchecked marks the customer as public.
            if (chkIsPrivated.Checked)
            {
                lblSalesMan.Text = "点击选择销售";
                hfSalesMan.Value = "0";

            }
            else
            {
                lblSalesMan.Text = "公共客户";
                hfSalesMan.Value = "0";
            }

        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                Entity.Customer c = new Entity.Customer();
                string saleManId = hfSalesMan.Value;
                // Matches are exact and case-sensitive against the trimmed input, over every
                // customer returned by GetAll. The code check runs first, so a form whose code and
                // name both clash reports only the code.
                List<Entity.Customer> listCode = (from r in c.GetAll() where r.Code == txtCode.Text.Trim() select r).ToList();
                List<Entity.Customer> listName = (from r in c.GetAll() where r.Name == txtName.Text.Trim() select r).ToList();

                if (listCode.Count > 0)
                {
                    PubFunc.RunScript(this, "alert('已有此客户编号！');", 2);
                    return;
                }
                if (listName.Count > 0)
                {
                    PubFunc.RunScript(this, "alert('已有此客户名称！');", 2);
                    return;
                }

                // An unchecked box saves a public customer with no salesperson check.
                if (!chkIsPrivated.Checked)
                {
                    this.Insert();
                    // Any type value, not just s, sends the user to CustomerList.aspx?type=s. With
                    // no type, public saves go to the public list.
                    if (Request.QueryString["type"] == null)
                    {
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('PublicCustomerList.aspx');", 2);
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('CustomerList.aspx?type=s');", 2);
                    }
                }
                else
                {
                    // A private customer needs a salesperson; the checkbox handler's 0 and an
                    // empty value both mean none was chosen.
                    if (hfSalesMan.Value == "0" || hfSalesMan.Value == "")
                    {
                        PubFunc.RunScript(this, "alert('请选择销售员！');", 2);
                        return;
                    }

                    this.Insert();
                    if (Request.QueryString["type"] == null)
                    {
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('CustomerList.aspx');", 2);
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('CustomerList.aspx?type=s');", 2);
                    }
                }

            }
            catch
            {
                // Exceptions from the lookups or from Insert end here with the error alert.
                PubFunc.RunScript(this, "alert('" + Resourse.Message.ErrorSaveMsg + "');", 2);
            }
        }
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["type"] == null)
            {
                Response.Redirect("CustomerList.aspx");

            }
            else
            {
                Response.Redirect("CustomerList.aspx?type=s");
            }
        }
    }
}
