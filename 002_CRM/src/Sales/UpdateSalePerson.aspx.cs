/*
 * Edits one salesperson record whose numeric id comes from the ID query string and is kept in
 * ViewState for later postbacks. On first load the code sets the dropdown filters, then the gender
 * radios, then the bound fields, then the photo uploader, and both InitDropdown and RadioButton
 * reload the user by that id. Province and city changes rebind the dependent city and district
 * lists. On save, a chosen region is copied into hidden fields and a newly uploaded photo name
 * replaces lblPhoto. Then base.Update runs and a startup script alerts and returns to
 * ViewSaleperson.aspx, carrying the type parameter when present.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AgileControl;
using Function = Common.Common.Function;
using Entity;
using CRM.Uploader;
using Proxy;

namespace CRM.Sales
{
    public partial class UpdateSalePerson : AgilePage
    {


        #region   回调方法

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                //人员id
                this.ViewState["id"] = int.Parse(Request.QueryString["ID"].ToString());
                // The id must be in ViewState before these calls, because InitDropdown,
                // RadioButton and bind each read it back; int.Parse at the line above throws when
                // ID is missing or not a number.
                InitDropdown();
                RadioButton();
                bind();

                // The uploader is set up last, after bind has already pointed img at the stored or
                // placeholder picture.
                Uploader();

            }

        }

        #endregion

        #region   内部方法


        /// <summary>
        /// 绑定数据
        /// </summary>
        public void bind()
        {
            //绑定固定控件
            base.Initial(string.Empty, this.ViewState["id"]);
            Function fun = new Function();
            // Both dates are reformatted only when both text boxes hold text, so a blank birthday
            // leaves the join date exactly as bound.
            if ((txtBirthday.Text != "" && txtBirthday.Text != null) && (txtJoinDate.Text != "" && txtJoinDate.Text != null))
            {
                txtJoinDate.Text = fun.FormartDateTimeString(this.txtJoinDate.Text);
                txtBirthday.Text = fun.FormartDateTimeString(this.txtBirthday.Text);
            }

            // An empty label or "-" means no stored photo and shows the placeholder; otherwise the
            // stored name is resolved under the upload folder, e.g. "a.jpg" gives
            // ~/UploadFiles/final/a.jpg.
            if ((lblPhoto.Text == "" || lblPhoto.Text == null) || lblPhoto.Text == "-")
            {
                this.img.ImageUrl = "~/images/nothing.jpg";
            }
            else
            {
                this.img.ImageUrl = "~/UploadFiles/final/" + this.lblPhoto.Text;
            }
            //认证状态时
            if (Request.QueryString["type"] != null)
            {
                // Only type=uv locks the account, join date, user name, status, role, capacity and
                // supervisor fields; any other type value leaves them editable.
                if (Request.QueryString["type"].ToString() == "uv")
                {
                    txtCode.Enabled = false;
                    txtJoinDate.Enabled = false;
                    txtUserName.Enabled = false;
                    ddlStatus.Enabled = false;
                    ddlRole.Enabled = false;
                    ddlCapacity.Enabled = false;
                    txtSupervisor.Enabled = false;
                    // A disabled DropDownList is rendered without the disabled attribute under Mono.
                    ddlStatus.Attributes["disabled"] = ddlRole.Attributes["disabled"] = ddlCapacity.Attributes["disabled"] = "disabled";

                }
            }

        }

        /// <summary>
        /// 上传控件初始化
        /// </summary>
        public void Uploader()
        {
            Uploader1.Extension = Common.Common.UploadExtension.Image;
            // Linking the uploader to img by its client id lets it target the same image control
            // that bind sets.
            Uploader1.BindingControlID = img.ClientID;
            Uploader1.ShowImage = true;


        }

        private void ValidationInital()
        {

        }

        /// <summary>
        /// 初始化DropDown
        /// </summary>
        private void InitDropdown()
        {
            // 初始化菜单

            SysUser sr = new SysUser().GetEntity(int.Parse(ViewState["id"].ToString()));
            // City and district lists are prefiltered by the stored province and city, so the
            // first render only offers entries under the user's current region, e.g. Province 3
            // gives the filter cityUpId=3.
            ddlCity.Filter = "cityUpId=" + sr.Province;
            ddlDistrict.Filter = "districtUpId=" + sr.City;



            // Each of the region, capacity and status lists is filtered to children of a
            // dictionary entry found by its name, so these name strings must match the stored
            // dictionary names.
            DictionaryProxy dictProxy = new DictionaryProxy();
            Entity.Dictionary dictRegion = dictProxy.Bussiness.GetDictionaryByName("销售大区");
            ddlRegion.Filter = "parentId=" + dictRegion.Id;
            Entity.Dictionary dictCapacity = dictProxy.Bussiness.GetDictionaryByName("综合能力");
            ddlCapacity.Filter = "parentId=" + dictCapacity.Id;
            Entity.Dictionary dictStatus = dictProxy.Bussiness.GetDictionaryByName("用户状态");
            ddlStatus.Filter = "parentId=" + dictStatus.Id;

        }

        /// <summary>
        /// 修改性别
        /// </summary>
        public void RadioButton()
        {
            //修改Radio默认值
            SysUser sysUser = new SysUser();
            // All users are loaded and filtered in memory; Single throws unless exactly one user
            // has this id.
            SysUser suresult = sysUser.GetAll().Where(gender => gender.Id == int.Parse(ViewState["id"].ToString())).Single();
            // rbtnGenderGirl always gets the opposite of the stored flag, so exactly one of the
            // two radios ends up checked.
            rbtnGender.Checked = suresult.Gender;
            bool b = rbtnGender.Checked ? true : false;
            if (b == true)
            {
                this.rbtnGenderGirl.Checked = false;
            }
            else
            {
                this.rbtnGenderGirl.Checked = true;
            }
        }
        #endregion

        #region   职能方法


        /// <summary>
        /// 返回
        /// </summary>
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            // Passing type back keeps the view page in the same mode, e.g. id=5&type=uv.
            if (Request.QueryString["type"] != null)
            {
                Response.Redirect("ViewSaleperson.aspx?id=" + this.ViewState["id"].ToString() + "&type=" + Request.QueryString["type"].ToString());
            }
            else
            {
                Response.Redirect("ViewSaleperson.aspx?id=" + this.ViewState["id"].ToString());
            }
        }


        /// <summary>
        /// 保存
        /// </summary>
        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            //上传的返回值
            string uploadStrBack = Uploader1.AcceptUpload();
            // An empty return leads to the branches that keep the current photo; any other value
            // is stored as the photo name in the else branch.
            if (uploadStrBack == "")
            {
                // With no city picked, the hidden province, city and district fields keep the
                // values they already hold and are saved unchanged.
                if (this.ddlCity.SelectedValue == "")
                {
                    this.hfCity.Value = this.hfCity.Value;
                    this.hfDistrict.Value = this.hfDistrict.Value;

                    lblPhoto.Text = lblPhoto.Text;

                    base.Update();
                }
                else
                {

                    // Each level is copied only when it has a selection, so a blank district keeps
                    // the old hfDistrict value while province and city change.
                    if (this.ddlProvince.SelectedValue != "")
                    {
                        this.hfProvince.Value = this.ddlProvince.SelectedValue;
                    }
                    if (this.ddlCity.SelectedValue != "")
                    {
                        this.hfCity.Value = this.ddlCity.SelectedValue;
                    }
                    if (this.ddlDistrict.SelectedValue != "")
                    {
                        this.hfDistrict.Value = this.ddlDistrict.SelectedValue;
                    }                  
                    string strSupervisor = this.txtSupervisor.Text;


                    // Every branch of this method reaches base.Update before the redirect script
                    // is registered below.
                    base.Update();

                }

            }
            else
            {
                // A new upload replaces the stored photo name before saving; a picked region is
                // copied into the hidden fields as when no file is uploaded.
                this.lblPhoto.Text = uploadStrBack;
                if (this.ddlCity.SelectedValue != "")
                {
                    if (this.ddlProvince.SelectedValue != "")
                        this.hfProvince.Value = this.ddlProvince.SelectedValue;
                    this.hfCity.Value = this.ddlCity.SelectedValue;
                    if (this.ddlDistrict.SelectedValue != "")
                        this.hfDistrict.Value = this.ddlDistrict.SelectedValue;
                }
                this.hfDistrict.Value = this.hfDistrict.Value;
                base.Update();

            }

            // The alert and redirect run on the client after the postback; type is URL-encoded and
            // then JavaScript-string-encoded so it can sit inside the quoted URL.
            if (Request.QueryString["type"] != null)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "a", "alert('" + CRM.Resourse.Message.UpdateMsg + "');Redirect('ViewSaleperson.aspx?id=" + this.ViewState["id"].ToString() + "&type=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["type"].ToString())) + "');", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "a", "alert('" + CRM.Resourse.Message.UpdateMsg + "');Redirect('ViewSaleperson.aspx?id=" + this.ViewState["id"].ToString() + "');", true);



            }
        }




        /// <summary>
        /// 省
        /// </summary>
        protected void ddlProvince_SelectedIndexChanged2(object sender, EventArgs e)
        {

            // A new province rebuilds the city list for that province and empties the district
            // list, because the old districts belong to a city that is no longer listed.
            ddlCity.Filter = "cityUpId=" + ddlProvince.SelectedValue;
            ddlCity.Binding(ddlCity.Filter);

            this.ddlDistrict.Items.Clear();
            ddlDistrict.Binding("");
        }

        /// <summary>
        /// 市
        /// </summary>

        protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The district list is narrowed to children of the chosen city, e.g. city 12 gives
            // districtUpId=12.
            ddlDistrict.Filter = "districtUpId=" + ddlCity.SelectedValue;
            ddlDistrict.Binding(ddlDistrict.Filter);

        }

        /// <summary>
        /// 姓名
        /// </summary>
        protected void txtName_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 账号
        /// </summary>
        protected void txtCode_TextChanged(object sender, EventArgs e)
        {
            SysUserProxy sup = new SysUserProxy();
            // A true result only shows an "account already registered" alert; nothing here clears
            // the text box or blocks a later save.
            if (sup.GetSysUserCode(txtCode.Text))
            {
                PubFunc.RunScript(this, "alert('该帐户已被注册！')");
            }

        }


        #endregion
    }
}
