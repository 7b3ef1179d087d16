/*
 * Shows one action record picked by the id in the query string and hides the edit and delete
 * buttons unless the session user's role holds the matching power. The remaining buttons send the
 * browser to the add, update and list pages. A cstId in the query string is carried along on each
 * navigation, so the page reached from here stays tied to that customer when one was given.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AgileControl;
using Entity;
using System.Data;
using System.Configuration;

namespace CRM.ActionRecord
{
    public partial class ViewActionRecord : AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitButtonRole();

                // Must run before the next line, which reformats whatever text lblActionTime holds
                // at that point; if that text does not parse as a date, DateTime.Parse throws and
                // nothing here catches it.
                base.Initial(string.Empty, Request.QueryString["id"]);
                lblActionTime.Text = (DateTime.Parse(lblActionTime.Text)).ToShortDateString();
            }
        }

        private void InitButtonRole()
        {
            try
            {
                Proxy.PowerListProxy powerbc = new Proxy.PowerListProxy();
                Proxy.RelationshipRolePowerProxy RoleandPower = new Proxy.RelationshipRolePowerProxy();
                PowerList list = new PowerList();
                // Reads the login user from the session key named in configuration. Any exception
                // in this method, such as no user in session or no matching power, falls to the
                // empty catch and leaves both buttons as the markup set them.
                string webConfigSess = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                SysUser user = System.Web.HttpContext.Current.Session[webConfigSess] as SysUser;
                string roleId = user.Role.ToString();
                #region 判断编辑按钮是否显示
                list = powerbc.GetPowerListByName("编辑行动记录");
                string powerId = list.Id.ToString();
                DataTable dt = RoleandPower.GetDtButtonRoleDt(powerId, roleId);
                // A role holds the power when the role-power lookup returns at least one row; zero
                // rows hides the button. The delete check below repeats this with its own power
                // name.
                if (dt.Rows.Count > 0)
                {
                    imgBtnUpdate.Visible = true;
                }
                else
                {
                    imgBtnUpdate.Visible = false;
                }
                list = powerbc.GetPowerListByName("删除行动记录");
                string powerIdd = list.Id.ToString();
                DataTable dtt = RoleandPower.GetDtButtonRoleDt(powerIdd, roleId);
                if (dtt.Rows.Count > 0)
                {
                    imgBtnDelete.Visible = true;
                }
                else
                {
                    imgBtnDelete.Visible = false;
                }
                #endregion
            }
            catch
            { }
        }
        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("AddActionRecord.aspx?cstId=" + Request.QueryString["cstId"]);
            }
            else
            {
                Response.Redirect("AddActionRecord.aspx");
            }
        }

        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            // With no id in the query string the click does nothing.
            if (Request.QueryString["id"] != null)
            {
                if (Request.QueryString["cstId"] != null)
                {
                    Response.Redirect("UpdateActionRecord.aspx?id=" + Request.QueryString["id"] + "&cstId=" + Request.QueryString["cstId"]);
                }
                else
                {
                    Response.Redirect("UpdateActionRecord.aspx?id=" + Request.QueryString["id"]);
                }
            }
        }

        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                try
                {
                    // A non-numeric id makes Convert.ToInt32 throw. That, like a failing Delete,
                    // lands in the catch and shows the error message instead of redirecting.
                    Entity.ActionRecord a = new Entity.ActionRecord() { Id = Convert.ToInt32(Request.QueryString["id"]) };
                    a.Delete();
                    if (Request.QueryString["cstId"] != null)
                    {
                        // cstId is URL-encoded and then JavaScript-string-encoded so it fits both
                        // in the URL and inside the single-quoted script string. The redirect
                        // happens in the browser after the alert closes.
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.DeleteMsg + "');Redirect('ActionRecordList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["cstId"])) + "');", 1);
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.DeleteMsg + "');Redirect('ActionRecordList.aspx');", 1);
                    }
                }
                catch
                {
                    PubFunc.RunScript(this, "alert('" + Resourse.Message.ErrorDeleteMsg + "');", 1);
                }
            }
        }
        protected void imgBtnHome_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("ActionRecordList.aspx?cstId=" + Request.QueryString["cstId"]);
            }
            else
            {
                Response.Redirect("ActionRecordList.aspx");
            }
        }
    }
}
