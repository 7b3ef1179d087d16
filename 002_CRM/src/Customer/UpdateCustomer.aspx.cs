/*
 * Edits an existing customer identified by the id query parameter. On the first request it loads
 * the customer to prefill the dependent lists (city, region, child industry, child type) and the
 * salesman label. It then calls the base page's Initial with the id and sets filters on the root
 * dictionary dropdowns. Cascading handlers keep dependent lists in step with their parents, and
 * the private checkbox resets the chosen salesman. Saving rejects duplicate codes and names,
 * requires a salesman for private customers, saves through the base page, deletes favourite and
 * share records when the salesman changes, and redirects to the view page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AgileControl;
using Bussiness;
using Entity;
using CRM.Resourse;
using Proxy;

namespace CRM.Customer
{
    public class UpdateCustomer : AgileControl.AgilePage
    {
        protected HtmlForm form1;
        protected ImageButton imgBtnSave;
        protected ImageButton imgBtnBack;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected AgileTextBox txtCode;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected AgileTextBox txtName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected AgileCheckBox chkIsPrivated;
        protected AgileTextBox txtAbbreviatedName;
        protected Label lblSalesMan;
        protected AgileHiddenField hfSalesMan;
        protected AgileTextBox txtEnglishName;
        protected AgileDropDownList ddlBelongTo;
        protected AgileTextBox txtParentCompany;
        protected AgileDropDownList ddlEnterpriseNature;
        protected AgileDropDownList ddlReputation;
        protected AgileDropDownList ddlSource;
        protected AgileDropDownList ddlLoyalty;
        protected AgileDropDownList ddlRegisteredCapital;
        protected AgileTextBox txtTelephone;
        protected AgileTextBox txtFax;
        protected AgileTextBox txtMobile;
        protected AgileTextBox txtEmail;
        protected AgileDropDownList ddlProvince;
        protected AgileTextBox txtURL;
        protected AgileDropDownList ddlCity;
        protected AgileTextBox txtPostCode;
        protected AgileDropDownList ddlRegion;
        protected AgileTextBox txtAddress;
        protected AgileDropDownList ddlParentType;
        protected AgileDropDownList ddlChildType;
        protected AgileDropDownList ddlParentIndustry;
        protected AgileDropDownList ddlChildIndustry;
        protected AgileTextArea txtAreaDescription;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Without an id nothing is loaded and the form stays empty.
                if (Request.QueryString["id"] != null)
                {
                    string strId = Request.QueryString["id"];
                    // TransferData runs before base.Initial, so the dependent lists already hold
                    // the children of the stored province, city, industry and type.
                    TransferData();
                    base.Initial(string.Empty, strId);
                    InitDropdown();
                }
            }
        }

        /// <summary>
        /// 转化数据,绑定下拉控件
        /// </summary>
        private void TransferData()
        {
            Entity.Customer customer = new Entity.Customer();
            customer = customer.GetEntity((Request.QueryString["id"]));

            // Filters use the stored parent values. For example, a customer with Province 3 gets
            // cityUpId=3, so its city list holds only that province's cities.
            this.ddlCity.Filter = "cityUpId=" + customer.Province;
            this.ddlCity.Binding(this.ddlCity.Filter);

            this.ddlRegion.Filter = "districtUpId=" + customer.City;
            this.ddlRegion.Binding(this.ddlRegion.Filter);

            //行业类型子类型
            this.ddlChildIndustry.Filter = "ParentId=" + customer.ParentIndustry;
            this.ddlChildIndustry.Binding(this.ddlChildIndustry.Filter);

            //企业类型子类型
            this.ddlChildType.Filter = "ParentId=" + customer.ParentType;
            this.ddlChildType.Binding(this.ddlChildType.Filter);

            // IsPrivated is nullable, and null is not equal to true, so such a customer is shown
            // as public.
            if (customer.IsPrivated == true)
            {
                // 显示指向的销售人员名称
                SysUser sales = new SysUser();
                // The salesman is looked up by the stored SalesMan id, and only its name is
                // displayed.
                sales = sales.GetEntity(customer.SalesMan);
                this.lblSalesMan.Text = sales.Name;
            }
            else
            {
                // 显示公共
                this.lblSalesMan.Text = "公共客户";
            }
        }

        /// <summary>
        /// 初始化DropDownList控件数据源
        /// </summary>
        private void InitDropdown()
        {
            // Same root lookups as the list page: each dropdown is limited to the children of a
            // named dictionary entry.
            DictionaryProxy dictionaryProxy = new DictionaryProxy();
            Entity.Dictionary dictType = dictionaryProxy.Bussiness.GetDictionaryByName("企业类型");
            this.ddlParentType.Filter = "parentId=" + dictType.Id;

            Entity.Dictionary dictSource = dictionaryProxy.Bussiness.GetDictionaryByName("客户来源");
            this.ddlSource.Filter = "parentId=" + dictSource.Id;

            Entity.Dictionary dictRegisteredCapital = dictionaryProxy.Bussiness.GetDictionaryByName("注册资金类型");
            this.ddlRegisteredCapital.Filter = "parentId=" + dictRegisteredCapital.Id;

            Entity.Dictionary dictLoyaltyType = dictionaryProxy.Bussiness.GetDictionaryByName("忠诚度类型");
            this.ddlLoyalty.Filter = "parentId=" + dictLoyaltyType.Id;

            Entity.Dictionary dictEnterpriseNature = dictionaryProxy.Bussiness.GetDictionaryByName("企业性质");
            this.ddlEnterpriseNature.Filter = "parentId=" + dictEnterpriseNature.Id;

            Entity.Dictionary dictBelongTo = dictionaryProxy.Bussiness.GetDictionaryByName("隶属关系");
            this.ddlBelongTo.Filter = "parentId=" + dictBelongTo.Id;

            Entity.Dictionary dictReputation = dictionaryProxy.Bussiness.GetDictionaryByName("信誉度类型");
            this.ddlReputation.Filter = "parentId=" + dictReputation.Id;

            Entity.Dictionary dictIndustry = dictionaryProxy.Bussiness.GetDictionaryByName("行业类型");
            this.ddlParentIndustry.Filter = "parentId=" + dictIndustry.Id;
        }

        /// <summary>
        /// 省级地区下拉列表选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ddlCity.Filter = "cityUpId=" + this.ddlProvince.SelectedValue;
            this.ddlCity.Binding(this.ddlCity.Filter);
            // Clearing region keeps districts of the old city from staying listed under a new
            // province.
            this.ddlRegion.Items.Clear();
            this.ddlRegion.Binding("");
        }

        /// <summary>
        /// 市级地区下拉列表选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ddlRegion.Filter = "districtUpId=" + this.ddlCity.SelectedValue;
            this.ddlRegion.Binding(this.ddlRegion.Filter);
        }

        /// <summary>
        /// 父企业类型选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlParentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 企业类型子类型
            this.ddlChildType.Filter = "ParentId=" + this.ddlParentType.SelectedValue;
            this.ddlChildType.Binding(this.ddlChildType.Filter);
        }

        /// <summary>
        /// 父行业类型选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlParentIndustry_SelectedIndexChanged(object sender, EventArgs e)
        {
            //行业类型子类型
            this.ddlChildIndustry.Filter = "ParentId=" + this.ddlParentIndustry.SelectedValue;
            this.ddlChildIndustry.Binding(this.ddlChildIndustry.Filter);
        }

        /// <summary>
        /// chkIsPrivated复选框属性改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void chkIsPrivated_CheckedChanged(object sender, EventArgs e)
        {
            // Both branches reset hfSalesMan to "0". Switching to private therefore forces a fresh
            // salesman choice, which imgBtnSave_Click enforces.
            if (this.chkIsPrivated.Checked)
            {
                this.lblSalesMan.Text = "请选择销售员";
                this.hfSalesMan.Value = "0";
            }
            else
            {
                this.lblSalesMan.Text = "公共客户";
                this.hfSalesMan.Value = "0";
            }
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnSave_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                Entity.Customer customer = new Entity.Customer();
                // Duplicate checks exclude the customer being edited, so saving with an unchanged
                // name or code passes.
                List<Entity.Customer> customerList = (from r in customer.GetAll() where r.Name == txtName.Text.Trim() && r.Id != Convert.ToInt32(Request.QueryString["id"]) select r).ToList<Entity.Customer>();
                List<Entity.Customer> codeList = (from r in customer.GetAll() where r.Code == txtCode.Text.Trim() && r.Id != Convert.ToInt32(Request.QueryString["id"]) select r).ToList<Entity.Customer>();
                
                // Non-empty when the stored salesman differs from the posted hidden value, and it
                // is computed before the public branch forces that value to "0". For example, a
                // stored 5 saved as public with "0" gives one row and triggers the deletes, while
                // a stored 0 with "0" gives none.
                List<Entity.Customer> shareList = (from r in customer.GetAll() 
                                            where r.Id == Convert.ToInt32(Request.QueryString["id"]) && r.SalesMan != Convert.ToInt32(hfSalesMan.Value) 
                                            select r).ToList<Entity.Customer>();
                // The code is checked first and returns early. A name clash only triggers an
                // alert, without saving.
                if (codeList.Count > 0)
                {
                    PubFunc.RunScript(this, "alert('已有此客户编号！');", 2);
                    return;
                }

                if (customerList.Count > 0)
                {
                    PubFunc.RunScript(this, "alert('已有此客户名称！');", 2);
                }
                else
                {
                    if (!this.chkIsPrivated.Checked) //如果用户选择公共客户
                    {
                        // Forces salesman 0 for a public customer before the base page saves.
                        this.hfSalesMan.Value = "0";
                        base.Update();
                        if (shareList.Count > 0)
                        {
                            CustomerProxy customerProxy = new CustomerProxy();
                            // Calls the proxy with 1 and then 2 for this customer, only when the
                            // salesman changed.
                            customerProxy.DelCustomerFavoriteAndShare(1, Request.QueryString["id"]);
                            customerProxy.DelCustomerFavoriteAndShare(2, Request.QueryString["id"]);
                        }
                        // The alert and redirect run in one script. The id is encoded by
                        // GetScriptId before it is placed inside the single-quoted literal.
                        PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.UpdateMsg + "');Redirect('ViewCustomer.aspx?id=" 
                            + GetScriptId() + "')", 1);
                    }
                    else    //用户选择非公共客户
                    {
                        // A private customer needs a chosen salesman. "0" is the value
                        // chkIsPrivated_CheckedChanged leaves after a toggle, so the user must
                        // pick again.
                        if (this.hfSalesMan.Value == "0" || this.hfSalesMan.Value == "")
                        {
                            PubFunc.RunScript(this, "alert('请选择销售员！');", 1);
                        }
                        else
                        {
                            base.Update();
                            if (shareList.Count > 0)
                            {
                                CustomerProxy customerProxy = new CustomerProxy();
                                customerProxy.DelCustomerFavoriteAndShare(1, Request.QueryString["id"]);
                                customerProxy.DelCustomerFavoriteAndShare(2, Request.QueryString["id"]);
                            }
                            PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.UpdateMsg + "');Redirect('ViewCustomer.aspx?id=" 
                                + GetScriptId() + "')", 1);
                        }
                    }
                }
            }
            catch
            {
                // Any exception, including a non-numeric id or hidden value in the conversions
                // above, shows the update error message.
                PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.ErrorUpdateMsg + "');", 1);
            }
        }

        /// <summary>
        /// 返回按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnBack_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Returns to the view page for the same id without saving.
            PubFunc.RunScript(this, "Redirect('ViewCustomer.aspx?id=" + GetScriptId() + "')");
        }

        private string GetScriptId()
        {
            // URL-encodes the id for the query string, then escapes it for a JavaScript string
            // literal; for example, "12 3" becomes "12+3".
            return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["id"]));
        }
    }
}
