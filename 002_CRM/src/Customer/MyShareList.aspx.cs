/*
 * Shows a paged grid of customer shares. Without sId, it lists the logged-in user's shares by user
 * id. With sId, it lists the share table for that numeric id and shows a different set of grid
 * columns. Cancel deletes the share whose id is in the clicked button's CommandArgument, then
 * reloads the page.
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
    /// 我的共享列表
    /// </summary>
    public partial class MyShareList : System.Web.UI.Page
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

                // The user id is kept in ViewState so Bind can reuse it on postbacks.
                this.ViewState["UserId"] = su.Id;

                this.Bind();
                // The column indexes follow the grid's markup order. With sId, columns 2 and 4 are
                // hidden; otherwise column 1 is hidden.
                if (Request.QueryString["sId"] != null)
                {
                    this.gvShare.Columns[2].Visible = false;
                    this.gvShare.Columns[4].Visible = false;
                }
                else
                {
                    this.gvShare.Columns[1].Visible = false;
                }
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
            DataTable dt = new DataTable();
            if (Request.QueryString["sId"] != null)
            {
                // A non-numeric sId throws here.
                dt = proxy.GetShareEntityTable(int.Parse(Request.QueryString["sId"].ToString()));
            }
            else
            {
                dt = proxy.GetShareByCondition(this.ViewState["UserId"].ToString());
            }

            this.pageShare.InitPageControl(this.gvShare, dt, true);
        }
        #endregion
        //取消共享
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Share Share = new Share();
                int Value = Convert.ToInt32(((LinkButton)(sender)).CommandArgument);
                Share.Id = Value;

                Share.Delete();
                // The reload URL has no sId, so after a cancel the page lists the user's own
                // shares.
                PubFunc.RunScript(this, "alert('取消共享成功');window.location.href='MyShareList.aspx';", 1);
            }
            catch { PubFunc.RunScript(this, "alert('操作失败');", 1); }

        }
    }
}
