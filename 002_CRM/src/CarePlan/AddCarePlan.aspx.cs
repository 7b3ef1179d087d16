/*
 * Creates a new care plan. On the first request it prefills the charge person with the logged-in
 * user unless that user is flagged deleted, filters the contact-way drop-down, and prefills the
 * customer when cstId is given. Hidden fields keep the chosen ids and names, so the text boxes can
 * be refilled after each postback. Save does nothing for a deleted user, requires a contact way,
 * calls the base page's Insert, and then alerts and redirects to the care plan list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using Entity;

namespace CRM.CarePlan
{
    public partial class AddCarePlan : AgileControl.AgilePage
    {
        #region
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                
                string LoginSessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                SysUser su = Session[LoginSessionName] as SysUser;
                // Only a user flagged as deleted skips the charge-person prefill.
                bool IsDeleted = su.IsDeleted == true;
                if (!IsDeleted)
                {                                      
                    this.txtChargePerson.Text = su.Name;
                    // The id goes in one hidden field and the name in another; the name is what
                    // later refills the text box.
                    this.hfChargePerson.Value = su.Id.ToString();
                    this.hfChargePersonName.Value = su.Name;
                }
                this.InitDropdown();
                //客户相关记录进入
                this.autoSetCustomer();

            }
        }
        #region 客户相关记录进入,自动设置客户
        private void autoSetCustomer()
        {
            if (Request.QueryString["cstId"] !=null)
            {
                // A non-numeric cstId throws here, and Page_Load does not catch it.
                int cstId = int.Parse(Request.QueryString["cstId"].ToString());
                Entity.Customer c = new Entity.Customer();
                c = c.GetEntity(cstId);
                this.hfCustomerId.Value = c.Id.ToString();
                this.txtCustomerId.Text = c.Name;                
            }
        }
        #endregion     

        #region 初始化下拉菜单
        private void InitDropdown()
        {
            Proxy.DictionaryProxy dicP = new Proxy.DictionaryProxy();

            Dictionary LinkwayD = dicP.GetDictionaryByName("咨询方式");
            this.ddlLinkway.Filter = "parentId=" + LinkwayD.Id;
        }
        #endregion

        #endregion

        #region 保存
        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            string LoginSessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            SysUser su = Session[LoginSessionName] as SysUser;
            bool IsDeleted = su.IsDeleted == true;
            // A deleted user's save returns silently, with no insert and no message.
            if (IsDeleted)
                return;
            if (this.ddlLinkway.Text.Trim() == "")
            {
                PubFunc.RunScript(this,"alert('请选择联系方式！');",2);
                this.txtCustomerId.Text = this.hfCstName.Value; //执行到此步时客户(客户经理、联系人)的值就会变为空,恢复为原值。
                this.txtChargePerson.Text = this.hfChargePersonName.Value;
                this.txtLinkManId.Text = this.hfLMName.Value;
                // Returning here skips Insert, so nothing is saved until a contact way is chosen.
                return;
            }
            // Insert is outside any try, so a failure here is not turned into an alert.
            this.Insert();
            if (Request.QueryString["cstId"] != null)
            {
                PubFunc.RunScript(this,"alert('" + CRM.Resourse.Message.SaveMsg + "');Redirect('CarePlanList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"].ToString()) + "');");
            }
            else
            {
                PubFunc.RunScript(this,"alert('"+CRM.Resourse.Message.SaveMsg+"');Redirect('CarePlanList.aspx');");
            }
        }
        #endregion

        #region 退出
        //返回
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                // Navigation happens on the client through window.location, keeping cstId when
                // present.
                PubFunc.RunScript(this, "window.location.href='CarePlanList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"]) + "';", 2);
            }
            else
            {
                PubFunc.RunScript(this, "window.location.href='CarePlanList.aspx'", 2);
            }
        }
        #endregion

        #region 系统字典
        protected void lbSelectContact_Click(object sender, EventArgs e)//关联客户lbtn系统字典
        {
            // Refreshes the customer and charge-person boxes from the hidden fields after a
            // client-side selection posts back.
            this.txtCustomerId.Text = this.hfCstName.Value;
            string strCstId = this.hfCustomerId.Value.Trim();
            this.txtChargePerson.Text = this.hfChargePersonName.Value.Trim();
        }
        //选择客户经理
        protected void lblSelectCharPerson_Click(Object sender, EventArgs e)
        {
            // Refreshes both boxes the same way after the charge person is picked.
            this.txtCustomerId.Text = this.hfCstName.Value;
            this.txtChargePerson.Text = this.hfChargePersonName.Value.Trim();
        }
        #endregion
    }
}
