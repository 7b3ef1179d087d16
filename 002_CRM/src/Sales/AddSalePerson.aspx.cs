/*
 * Creates a sales person account from a form. On first load it limits the region, capacity and
 * status drop-downs to children of named dictionary entries and sets up a photo uploader. Province
 * and city choices refill the dependent city and district lists. Saving rejects a user name or
 * code already in use. Otherwise it inserts the record with the configured initial password and
 * the uploader's result, then returns to the list page, keeping any type query value.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AgileControl;
using System.Configuration;

namespace CRM.Sales
{
    public partial class AddSalePerson : AgileControl.AgilePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitDropdown();
                this.Uploader();
                img.ImageUrl = "~/images/nothing.jpg";
            }
        }

        //初始化下拉列表
        private void InitDropdown()
        {
            Proxy.DictionaryProxy proxy = new Proxy.DictionaryProxy();
            // Each lookup must find its dictionary entry, since its Id is read at once; the
            // drop-down then lists only entries whose parentId is that Id.
            Entity.Dictionary region = proxy.Bussiness.GetDictionaryByName("销售大区");
            ddlRegion.Filter = "parentId=" + region.Id;

            Entity.Dictionary Capacity = proxy.Bussiness.GetDictionaryByName("综合能力");
            ddlCapacity.Filter = "parentId=" + Capacity.Id;

            Entity.Dictionary Status = proxy.Bussiness.GetDictionaryByName("用户状态");
            ddlStatus.Filter = "parentId=" + Status.Id;
        }

        protected void ddlProvince_SelectedIndexChanged1(object sender, EventArgs e)
        {
            ddlCity.Filter = "ParentId=" + ddlProvince.SelectedValue;
            ddlCity.Binding(ddlCity.Filter);
        }

        public void Uploader()
        {
            // Limits uploads to image extensions and shows the uploaded picture in the img
            // control, found in the browser by its client ID.
            Uploader1.Extension = Common.Common.UploadExtension.Image;
            Uploader1.BindingControlID = img.ClientID;
            Uploader1.ShowImage = true;
        }
        protected void BtnUp_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
                Response.Redirect("AddSalePerson.aspx");
                throw;

            }
        }
        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            Proxy.SysUserProxy proxy = new Proxy.SysUserProxy();
            // Either an existing user name or an existing code blocks the save.
            if (proxy.GetSysUser(txtUserName.Text) || proxy.GetSysUserCode(txtCode.Text))
            {
                PubFunc.RunScript(this, "alert('该帐户已被注册')");
            }
            else
            {
                // Needs an InitPWd app setting; the password box and photo label are filled before
                // base.Insert is called.
                txtPassword.Text = ConfigurationManager.AppSettings["InitPWd"].ToString();
                lblPhoto.Text = this.Uploader1.AcceptUpload();
                    base.Insert();
                    if (Request.QueryString["type"] != null)
                    {
                        // The type value is JavaScript-encoded so it stays inside the quoted
                        // script string.
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('SalePersonList.aspx?type=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["type"]) + "');");
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('SalePersonList.aspx');");
                }
            }
        }
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["type"] != null)
            {
                // Only type "s" is passed on; any other type value leaves the user on this page.
                if (Request.QueryString["type"].ToString() == "s")
                {
                    Response.Redirect("SalePersonList.aspx?type=s");
                }
            }
            else
            {
                Response.Redirect("SalePersonList.aspx");
            }
        }

        protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddlDistrict.Filter = "districtUpId=" + ddlCity.SelectedValue;
            ddlDistrict.Binding(ddlDistrict.Filter);
        }

        protected void ddlProvince_SelectedIndexChanged2(object sender, EventArgs e)
        {
            ddlCity.Filter = "cityUpId=" + ddlProvince.SelectedValue;
            ddlCity.Binding(ddlCity.Filter);
            // Emptying the district list stops it showing districts of the previously chosen city.
            ddlDistrict.Items.Clear();
            ddlDistrict.Binding("");
        }

    }
}
