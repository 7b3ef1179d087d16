/*
 * Logs users in and out. Every first request clears the session and blanks the crmLogin cookie,
 * and type=ex adds a timeout alert. On login, the usage start time is recorded under a named
 * dictionary entry if it is not yet set. In the branch taken when IsExpired returns true, the name
 * and password are checked, and on a match the SysUser goes into the session under the configured
 * key, its id goes into the cookie, and the browser is sent to index.html. The other branch shows
 * the usage-limit alert.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Bussiness;
using System.Configuration;
using Proxy;

namespace CRM
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                #region 退出当前登录

                // Clearing the session on any first visit means opening this page logs the current
                // user out.
                Session.Clear();

                try
                {
                    // If the request has no crmLogin cookie, loginCookie is null and the exception
                    // is swallowed, so nothing is written.
                    HttpCookie loginCookie = Request.Cookies["crmLogin"];
                    loginCookie.Value = "";
                    // The cookie is sent back with a blank value rather than being expired.
                    Response.Cookies.Add(loginCookie);
                }
                catch
                {

                }

                #endregion

                #region 登录超时提示

                if (Request.QueryString["type"] == "ex")
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "a", "alert('登陆时间超时，为保证您帐号安全，请重新登陆！');", true);
                }
                #endregion
            }
        }

        protected void imgBtnLogin_Click(object sender, ImageClickEventArgs e)
        {

            try
            {
                #region 使用期限判断

                DictionaryProxy dicP = new DictionaryProxy();
                Dictionary dictionaryTime = dicP.Bussiness.GetDictionaryByName("起始日期");
                TimeLimitProxy timeLimit = new TimeLimitProxy();
                // The start time is written only once, on the first login attempt that finds it
                // unset.
                if (!timeLimit.IsSetBeginTime(dictionaryTime.Id))
                {
                    timeLimit.SetBeginTime(dictionaryTime.Id);
                }
                if (timeLimit.IsExpired(dictionaryTime.Id))
                {

                    #region 添加判断

                    // Empty-field checks stop at the first missing value and show its message in
                    // lblMsg.
                    if (this.txtUserName.Text.Trim() == "")
                    {
                        this.lblMsg.Text = "请输入用户名！";
                    }
                    else if (this.txtPwd.Text.Trim() == "")
                    {
                        this.lblMsg.Text = "请输入密码！";
                    }
                    else
                    {
                        SysUserProxy userProxy = new SysUserProxy();
                        // The first matching user is used when the list has more than one entry.
                        List<SysUser> suList = userProxy.Login(this.txtUserName.Text.Trim(), this.txtPwd.Text.Trim());
                        if (suList.Count > 0)
                        {
                            string sessionName = ConfigurationManager.AppSettings["LoginSessionName"];
                            // Other pages read this same key to find the logged-in SysUser.
                            Session[sessionName] = suList[0];

                            HttpCookie loginCookie = new HttpCookie("crmLogin");
                            loginCookie.Value = suList[0].Id.ToString();

                            Response.Cookies.Add(loginCookie);
                            // The move to index.html happens in the browser through a startup
                            // script after this response.
                            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>window.location.href='index.html'</script>");
                        }
                        else
                        {
                            this.lblMsg.Text = "用户名或密码错误！";
                        }
                    }
                    #endregion

                }
                else
                {
                    PubFunc.RunScript(this, "alert('对比起,你使用的软件已经90天的使用期限！');", 2);
                }
                #endregion
            }
            catch
            { }
        }
    }
}
