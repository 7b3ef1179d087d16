/*
 * Lists the logged-in user's favourite customers in a paged grid and lets a row be removed. The
 * user id is put in ViewState on the first request, so Bind can reuse it on postbacks. Cancel
 * deletes the favourite whose id is in the clicked button's CommandArgument, then reloads the page
 * to rebind.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Proxy;
using Bussiness;
using System.Configuration;
using System.Data;

namespace CRM.Customer
{
    /// <summary>
    /// 我的收藏列表
    /// </summary>
    public partial class MyFavouriteList : System.Web.UI.Page
    {
        #region Page_Load
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string LoginSessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();

                SysUser su = HttpContext.Current.Session[LoginSessionName] as SysUser;
                // Response.Redirect ends the response, so su.Id below is not reached when there is
                // no user. The type=ex flag makes the login page show its timeout alert.
                if (su == null)
                    Response.Redirect("~/Login.aspx?type=ex");

                this.ViewState["UserId"] = su.Id;
                this.Bind(); 
            }
        }
        #endregion

        #region Bind()
        /// <summary>
        /// 绑定数据源
        /// </summary>
        protected void Bind()
        {
            CustomerProxy proxy = new CustomerProxy();

            DataTable dt = proxy.GetFavouriteByCondition(this.ViewState["UserId"].ToString());           

            // The pager takes the grid and the full table and handles paging itself.
            this.pageFavourite.InitPageControl(this.gvFavourite, dt, true);  
        }
        #endregion
        //取消客户收藏
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Favourite Favourite = new Favourite();
                // A non-numeric CommandArgument throws and is reported as a failed operation.
                int Value = Convert.ToInt32(((LinkButton)(sender)).CommandArgument);
                Favourite.Id = Value;

                Favourite.Delete();
                PubFunc.RunScript(this, "alert('取消收藏成功');window.location.href='MyFavouriteList.aspx';", 1);
            }
            catch { PubFunc.RunScript(this, "alert('操作失败');", 1); }

        }
    }
}
