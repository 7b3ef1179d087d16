/*
 * Shows a single action plan, read-only, for the "id" query value, with buttons to add, edit,
 * delete and return to the list. On the first request, InitButtonRole shows the edit and delete
 * buttons only when the logged-in user's role holds the matching named power. After that, the base
 * page's Initial loads the record and the action time is reduced to a short date. Every navigation
 * passes cstId on when present, so the list stays tied to that customer.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Proxy;
using AgileControl;
using System.Configuration;
using Bussiness;
using System.Data;

namespace CRM.ActionRecord
{
    public partial class ViewActionPlan : AgileControl.AgilePage
    {
        #region
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                // Runs before Initial, so button visibility does not depend on the record loading.
                this.InitButtonRole();

                this.Initial(string.Empty, Request.QueryString["id"]);
                this.lblActionTime.Text = DateTime.Parse(this.lblActionTime.Text).ToShortDateString();
            }
        }


        #region 按钮显示权限
        private void InitButtonRole()
        {
            try
            {
                PowerListProxy powerListP = new PowerListProxy();
                RelationshipRolePowerProxy pRpP = new RelationshipRolePowerProxy();
                PowerList pl = new PowerList();

                // The session key under which Login stores the SysUser comes from appSettings.
                string LoginSessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                // If the session holds no user, su is null and su.Role throws. The empty catch
                // below swallows this, and both buttons keep the visibility set in markup.
                SysUser su = HttpContext.Current.Session[LoginSessionName] as SysUser;
                string Role = su.Role.ToString();

                //修改按钮
                pl = powerListP.GetPowerListByName("编辑行动计划");
                string strPower = pl.Id.ToString();
                // Any returned row means this role has the power, so the button is shown; zero
                // rows hide it.
                DataTable dt1 = pRpP.GetDtButtonRoleDt(strPower, Role);
                if (dt1.Rows.Count > 0)
                {
                    this.imgBtnUpdate.Visible = true;
                }
                else
                {
                    this.imgBtnUpdate.Visible = false;
                }
                //删除按钮
                pl = powerListP.GetPowerListByName("删除行动计划");
                string strPower1 = pl.Id.ToString();
                DataTable dt2 = pRpP.GetDtButtonRoleDt(strPower1, Role);
                if (dt2.Rows.Count > 0)
                {
                    this.imgBtnDelete.Visible = true;
                }
                else
                {
                    this.imgBtnDelete.Visible = false;
                }
            }
            catch
            { }
        }
        #endregion

        #endregion

        #region 添加
        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            // Passing cstId on lets the add page prefill the customer.
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("AddActionPlan.aspx?cstId=" + Request.QueryString["cstId"]);
            }
            else
            {
                Response.Redirect("AddActionPlan.aspx");
            }
        }
        #endregion

        #region 修改
        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            // With no id there is no plan to edit, so the click does nothing.
            if (Request.QueryString["id"] != null)
            {
                if (Request.QueryString["cstId"] != null)
                {
                    Response.Redirect("UpdateActionPlan.aspx?id=" + Request.QueryString["id"] + "&cstId=" + Request.QueryString["cstId"]);
                }
                else
                {
                    Response.Redirect("UpdateActionPlan.aspx?id=" + Request.QueryString["id"]);
                }
            }
        }
        #endregion

        #region 删除
        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                try
                {

                    // Only the Id is set before Delete; the entity is not loaded first. A
                    // non-numeric id throws here and ends in the error alert.
                    ActionPlan actionPlan = new ActionPlan();
                    actionPlan.Id = Convert.ToInt32(Request.QueryString["id"]);
                    actionPlan.Delete();
                    if (Request.QueryString["cstId"] != null)
                    {
                        // Uses a script redirect instead of Response.Redirect, so the alert is
                        // shown before the browser leaves the page.
                        PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.DeleteMsg + "');Redirect('ActionPlanList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"]) + "');", 1);
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.DeleteMsg + "');Redirect('ActionPlanList.aspx');", 1);
                    }

                }
                catch
                {
                    PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.ErrorDeleteMsg + "');", 1);
                }
            }
        }
        #endregion

        #region 退出
        //返回
        protected void imgBtnHome_Click(object sender, ImageClickEventArgs e)
        {
            // Returns to the plan list, filtered by customer when cstId is present.
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("ActionPlanList.aspx?cstId=" + Request.QueryString["cstId"]);
            }
            else
            {
                Response.Redirect("ActionPlanList.aspx");
            }
        }
        #endregion
    }
}
