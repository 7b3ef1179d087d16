/*
 * Edits an existing action record identified by the "id" query value. On the first request,
 * TransferData looks up display names for the record's customer, business chance, contact and
 * charge person. The id is then passed to the base page's Initial, and InitDropdown limits the
 * three drop-downs to child entries of dictionary items found by name. Save copies the names held
 * in hidden fields back into the text boxes, requires all three drop-down choices, calls Update,
 * then alerts and redirects to the view page. Both Save and Back carry cstId forward when it is
 * present.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Bussiness;


namespace CRM.ActionRecord
{
    public partial class UpdateActionRecord : AgileControl.AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading runs only on the first GET; postbacks keep what the controls already hold.
            if (!IsPostBack)
            {
                // Without an id nothing is loaded and the form stays empty.
                if (Request.QueryString["id"] != null)
                {
                    string Value = Request.QueryString["id"];
                    // TransferData reads the id from the query string itself, so it needs no
                    // argument.
                    this.TransferData();
                    this.Initial(string.Empty, Value);
                    this.InitDropdown();

                    // Relies on Initial having filled the time box; the value is shown as a short
                    // date in the current culture, dropping the time of day. An empty or
                    // unparseable value throws here.
                    this.txtActionTime.Text = DateTime.Parse(this.txtActionTime.Text).ToShortDateString(); 
                }
            }
        }

        private void TransferData()
        {
            #region  显示名称
            Entity.ActionRecord actionRecord = new Entity.ActionRecord();
            // The record is read once, and its foreign keys drive the four name lookups below.
            actionRecord = actionRecord.GetEntity(Request.QueryString["id"]);
            //关联客户
            Entity.Customer Customer = new Entity.Customer();
            // Each lookup has its own try, so a missing or failing related entity blanks only its
            // own box and the others still show.
            try
            {
                Customer = Customer.GetEntity(actionRecord.CustomerId);
                this.txtCustomerId.Text = Customer.Name;
            }
            catch
            {
                this.txtCustomerId.Text = "";
            }
            //相关销售机会
            Entity.BussinessChance BussinessChance = new Entity.BussinessChance();
            try
            {
                BussinessChance = BussinessChance.GetEntity(actionRecord.ChanceId); 
                this.txtChanceId.Text = BussinessChance.Name;
            }
            catch
            {
                this.txtChanceId.Text = "";
            }
            //联系人
            LinkMan linkMan = new LinkMan();
            try
            {
                linkMan = linkMan.GetEntity(actionRecord.ContactWith);
                this.txtLinkManId.Text = linkMan.Name;
            }
            catch
            {
                this.txtLinkManId.Text = "";
            }
            //客户经理
            SysUser SysUser = new SysUser();
            try
            {
                SysUser = SysUser.GetEntity(actionRecord.ChargePerson);
                this.txtChargePerson.Text = SysUser.Name;
            }
            catch
            {
                this.txtChargePerson.Text = "";
            }
            #endregion
        }

        #region 初始化下拉菜单
        /// <summary>
        /// For each drop-down, the dictionary entry is found by name and the list is filtered to
        /// rows whose parentId equals that entry's Id. For example, an entry with Id 7 gives the
        /// filter "parentId=7".
        /// </summary>
        private void InitDropdown()
        {
            Proxy.DictionaryProxy dicP = new Proxy.DictionaryProxy();

            Dictionary ActionTypeD = dicP.Bussiness.GetDictionaryByName("行动类型");
            this.ddlActionType.Filter = "parentId=" + ActionTypeD.Id;

            Dictionary ActionWayD = dicP.Bussiness.GetDictionaryByName("行动方式");
            this.ddlActionWay.Filter = "parentId=" + ActionWayD.Id;

            Dictionary ActionResultD = dicP.Bussiness.GetDictionaryByName("行动结果");
            this.ddlResult.Filter = "parentId=" + ActionResultD.Id;

        }
        #endregion

        #region 保存
        //保存
        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // The name boxes are refilled from the hidden fields that hold the client-side
                // choices. This runs before validation, so the boxes show names whether or not the
                // save goes ahead.
                this.txtCustomerId.Text = this.hfCstName.Value;
                this.txtChanceId.Text = this.hfChanceName.Value;
                this.txtLinkManId.Text = this.hfLinkMan.Value;
                this.txtChargePerson.Text = this.hfCPName.Value;
                // The checks run in order. The first empty drop-down shows its alert, and Update
                // is not called.
                if (this.ddlActionType.SelectedValue == "")
                {
                    PubFunc.RunScript(this, "alert('请选择行动类型！');", 2);
                }
                else if (this.ddlActionWay.SelectedValue == "")
                {
                    PubFunc.RunScript(this, "alert('请选择行动方式！');", 2);
                }
                else if (this.ddlResult.SelectedValue == "")
                {
                    PubFunc.RunScript(this, "alert('请选择行动结果！');", 2);
                }
                else
                {
                    // Any exception from Update skips the redirect and shows the update-error
                    // alert instead.
                    this.Update();
                    if (Request.QueryString["cstId"] != null)
                    {
                        // JavaScriptStringEncode escapes the query values so they stay inside the
                        // JavaScript string literal passed to Redirect.
                        PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.UpdateMsg + "');Redirect('ViewActionRecord.aspx?id=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]) + "&cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"]) + "')", 2);
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.UpdateMsg + "');Redirect('ViewActionRecord.aspx?id=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]) + "')", 2);
                    }
                }
            }
            catch
            {
                PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.ErrorUpdateMsg + "');", 2);
            }
        }
        #endregion

        #region 退出
        //返回
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            // Returns to the view page without saving, keeping cstId so the customer context is
            // preserved.
            if (Request.QueryString["cstId"] != null)
            {
                PubFunc.RunScript(this, "Redirect('ViewActionRecord.aspx?id=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]) + "&cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"]) + "')");
            }
            else
            {
                PubFunc.RunScript(this, "Redirect('ViewActionRecord.aspx?id=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]) + "')");
            }
        }
        #endregion
    }
}
