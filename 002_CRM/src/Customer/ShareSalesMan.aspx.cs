/*
 * Lists users the logged-in user can share the customer in the "customerId" query value with,
 * filtered by the name box. Clicking a row's image button creates a Share record, after refusing
 * shares to oneself and shares that already exist for the same sharer, recipient and customer. The
 * user id is kept in ViewState so Bind and the click handler can read it on postbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Bussiness;
using System.Configuration;

namespace CRM.Customer
{
    /// <summary>
    /// 共享在职销售员列表
    /// </summary>
    public partial class ShareSalesMan : System.Web.UI.Page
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

                this.ViewState["UserId"] = su.Id;
                this.Bind();
            }
        }
        #endregion

        #region Bind()
        /// <summary>
        /// 绑定数据源
        /// </summary>
        public void Bind()
        {
            try
            {
                SysUserBC userBC = new SysUserBC();
                // ShareUser receives an empty first argument, the trimmed name, the user id and
                // the customerId query value. Any failure is swallowed, leaving the grid as it
                // was.
                Pagenation2.InitPageControl(this.gvUser, userBC.ShareUser("", this.txtName.Text.Trim(), this.ViewState["UserId"].ToString(), Request.QueryString["customerId"]), true); 
            }
            catch
            { }
        }
        #endregion

        /// <summary>
        /// Search simply rebinds, so the current name text becomes the filter.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            SysUserBC userBC = new SysUserBC();
            this.Bind();
        }
        //保存共享销售员
        protected void lbtnCollection_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                //当前登陆用户
                int LoginUserId = Convert.ToInt32(this.ViewState["UserId"]);
                //要共享给的销售员
                int intSharedTo = Convert.ToInt32(((ImageButton)(sender)).CommandArgument);

                int intCustomer = Convert.ToInt32(Request.QueryString["customerId"]);
                Share Share = new Share();

                // Every share is loaded and filtered in memory. For example, if user 5 has already
                // shared customer 12 with user 7, the list holds one item and the second attempt
                // is refused.
                List<Share> me = Share.GetAll().Where(share => share.SharedBy == Convert.ToInt32(this.ViewState["UserId"]) && share.SharedTo == intSharedTo && share.Customer == intCustomer).ToList();

                // The self-share check comes first, so sharing with oneself shows that message
                // even if a matching record exists.
                if (intSharedTo == LoginUserId)
                {
                    PubFunc.RunScript(this,"alert('不可以共享给自己！');", 1);
                }
                else
                {
                    if (me.Count > 0)
                    {
                        PubFunc.RunScript(this,"alert('此客户已共享过,不可以再次共享！');", 1);
                    }
                    else
                    {
                        Share.SharedBy = Convert.ToInt32(this.ViewState["UserId"]);
                        Share.SharedTo = intSharedTo;
                        Share.Customer = intCustomer;
                        // The share time is the server's local time.
                        Share.SharedTime = DateTime.Now;

                        Share.Insert();
                        PubFunc.RunScript(this,"alert('共享成功！');", 1);
                    }
                }
            }
            catch
            {
                // Any failure, such as a non-numeric id or a data error, ends in this one message.
                PubFunc.RunScript(this, "alert('操作失败！');", 1);
            }

        }

    }
}
