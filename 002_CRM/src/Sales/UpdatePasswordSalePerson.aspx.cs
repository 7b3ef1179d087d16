/*
 * Lets the logged-in user change their own password. A save checks the old password through
 * SysUserProxy, writes the new one onto the SysUser held in session, then alerts and sends the
 * browser to ViewSaleperson.aspx. The ID from the query string is kept in ViewState on first load
 * so it survives the postback and goes into that return URL, together with the type parameter when
 * present.
 */
using Proxy;
using CRM.Resourse;
using Entity;
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CRM.Sales
{
    public partial class UpdatePasswordSalePerson : AgileControl.AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.ViewState["id"] = base.Request.QueryString["ID"];
            }
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            SysUserProxy proxy = new SysUserProxy();
            // When GetPassword returns true, the wrong-original-password alert is shown and
            // nothing is saved.
            if (proxy.GetPassword(this.txtOldPassword.Text))
            {
                base.ClientScript.RegisterStartupScript(base.Page.GetType(), "alert", "<script language=javascript>alert('原始密码错误')</script>");
            }
            else
            {
                string strRecord = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                // The new password is set on the session's SysUser, so the account changed is the
                // logged-in one, not the one named by the ID parameter.
                SysUser sysUser = base.Session[strRecord] as SysUser;
                sysUser.Password = this.txtPassword.Text;
                sysUser.Update();

                if (base.Request.QueryString["type"] != null)
                {
                    // Both values pass through JavaScriptStringEncode because they are spliced
                    // into a quoted JavaScript string.
                    ScriptManager.RegisterStartupScript(base.Page, base.GetType(), "a", "alert('" + Message.UpdateMsg + "');Redirect('ViewSaleperson.aspx?id=" + HttpUtility.JavaScriptStringEncode(this.ViewState["id"].ToString()) + "&type=" + HttpUtility.JavaScriptStringEncode(base.Request.QueryString["type"].ToString()) + "');", true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(base.Page, base.GetType(), "a", "alert('" + Message.UpdateMsg + "');Redirect('ViewSaleperson.aspx?id=" + HttpUtility.JavaScriptStringEncode(this.ViewState["id"].ToString()) + "');", true);
                }
            }
        }

        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["type"] != null)
            {
                Response.Redirect("ViewSaleperson.aspx?id=" + Request.QueryString["ID"].ToString() + "&type=" + Request.QueryString["type"].ToString());
            }
            else
            {
                Response.Redirect("ViewSaleperson.aspx?id=" + Request.QueryString["ID"].ToString());
            }
        }
    }
}
