/*
 * Shows one customer's details for the id in the query string and offers edit, delete and
 * favourite actions on that customer. Page_Load does its work only on the first request. It saves
 * the session user's id in view state, calls Initial with the id, rewrites the private flag and
 * salesman labels for display, toggles the share button, and sets edit and delete visibility from
 * the role's permissions. Each postback handler acts on the same query-string id and does nothing
 * when the id is absent. Delete and favourite report their outcome through an alert script.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using Entity;
using AgileBasic;
using Proxy;
using AgileControl;

namespace CRM.Customer
{
    public partial class ViewCustomer : AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything here runs only on the first GET. On postbacks the labels and button
            // visibility keep the values set now, and the favourite handler reads the user id
            // saved here.
            if (!IsPostBack)
            {
                //取得当前登录用户
                string LoginSessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                // Assumes the session holds a SysUser under the configured key; without one the
                // next line throws before anything is displayed.
                SysUser user = HttpContext.Current.Session[LoginSessionName] as SysUser;
                ViewState["UserId"] = user.Id;


                Initial(string.Empty, Request.QueryString["id"]);
                // Only text that is exactly True after trimming shows 是; anything else, including
                // an empty label, shows 否.
                if (lblIsPrivated.Text.Trim() == "True")
                {
                    lblIsPrivated.Text = "是";
                }
                else
                {
                    lblIsPrivated.Text = "否";
                }

                //判断负责人是否有效，无效则隐藏
                if (lblSalesMan.Text == "0")
                {
                    // A salesman value of exactly 0 hides the label instead of showing the number.
                    lblSalesMan.Visible = false;
                }
                //判断是否是公共客户，是公共客户显示领取按钮
                if (Request.QueryString["all"] != "s")
                {
                    // Any value of the all parameter other than s, including no parameter at all,
                    // shows the share button.
                    shareBtn.Visible = true;
                }
                else
                {
                    shareBtn.Visible = false;
                }

                //添加按钮权限控制
                InitButtonRole();

            }
        }

        /// <summary>
        /// 添加按钮权限控制
        /// </summary>
        private void InitButtonRole()
        {
            // Each button is shown only when GetDtButtonRoleDt returns at least one row linking
            // the user's role to the permission found by name. Any exception, from the session
            // lookup or from a proxy call, is swallowed and the remaining assignments are skipped.
            // For example, if the edit check succeeds and the delete lookup throws, the delete
            // button keeps whatever visibility it had before.
            try
            {
                PowerListProxy powerListProxy = new PowerListProxy();
                RelationshipRolePowerProxy relationshipRolePowerProxy = new RelationshipRolePowerProxy();
                PowerList powerList = new PowerList();
                string LoginSessionName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                SysUser user = HttpContext.Current.Session[LoginSessionName] as SysUser;
                string roleId = user.Role.ToString();

                //查看编辑客户权限
                powerList = powerListProxy.GetPowerListByName("编辑客户");
                string updatepowerId = powerList.Id.ToString();
                DataTable buttonEditRoleDt = relationshipRolePowerProxy.GetDtButtonRoleDt(updatepowerId, roleId);
                if (buttonEditRoleDt.Rows.Count > 0)
                {
                    imgBtnUpdate.Visible = true;
                }
                else
                {
                    imgBtnUpdate.Visible = false;
                }

                //查看删除客户权限
                powerList = powerListProxy.GetPowerListByName("删除客户");
                string deletepowerId = powerList.Id.ToString();
                DataTable buttonDelRoleDt = relationshipRolePowerProxy.GetDtButtonRoleDt(deletepowerId, roleId);
                if (buttonDelRoleDt.Rows.Count > 0)
                {
                    imgBtnDelete.Visible = true;
                }
                else
                {
                    imgBtnDelete.Visible = false;
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// 编辑按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                // The edit page receives the raw id value unchanged.
                Response.Redirect("UpdateCustomer.aspx?id=" + Request.QueryString["id"]);
            }
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                try
                {
                    //删除权限检查：该客户是否已被引用
                    CustomerProxy customerProxy = new CustomerProxy();
                    // Deletion goes ahead only when the proxy reports the customer can be deleted;
                    // otherwise the user is told the customer is in use and nothing changes.
                    if (customerProxy.CanDeleteCustomerByCustomerId(Request.QueryString["id"]))
                    {
                        // A non-numeric id makes Convert.ToInt32 throw, which lands in the catch
                        // below and shows the delete-error message.
                        Entity.Customer customer = new Entity.Customer()
                        {
                            Id = Convert.ToInt32(Request.QueryString["id"])
                        };
                        customer.Delete();
                        // After a successful delete the script alerts, then closes both this
                        // window and its parent.
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.DeleteMsg + "');window.close();window.parent.close();", 1);
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('该客户已被使用,不允许删除!');", 1);
                    }

                }
                catch
                {
                    PubFunc.RunScript(this, "alert('" + Resourse.Message.ErrorDeleteMsg + "');", 1);
                }
            }
        }

        /// <summary>
        /// 收藏按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnCollection_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                try
                {
                    #region  //验证所要收藏的客户是否为私有客户
                    Entity.Customer customer = new Entity.Customer();
                    int intCustomerId = Convert.ToInt32(Request.QueryString["id"]);
                    // Loads every customer and filters in memory. A match means the customer is
                    // public and cannot be favourited. An id that matches no customer gives an
                    // empty list and passes this check.
                    List<Entity.Customer> CustomList = customer.GetAll().Where(n => n.IsPrivated == false && n.Id == intCustomerId).ToList();
                    if (CustomList.Count > 0)
                    {
                        PubFunc.RunScript(this, "alert('此客户为公共客户不可以收藏！');", 2);
                        return;
                    }
                    #endregion
                    #region //判断是否已经存在此种收藏
                    Favourite favourite = new Favourite();
                    // The duplicate check is per user: different users may each favourite the same
                    // customer, but each user only once.
                    List<Favourite> ListFavourite = favourite.GetAll().Where(n => n.CustomerId == intCustomerId && n.UserId == Convert.ToInt32(ViewState["UserId"])).ToList();
                    if (ListFavourite.Count > 0)
                    {
                        PubFunc.RunScript(this, "alert('此客户已收藏过,不可以再次收藏！');", 2);
                        return;
                    }
                    #endregion
                    #region 进行收藏
                    // The Favourite instance used for the lookup is reused as the new record,
                    // filled with the customer id and the user id saved in view state on first
                    // load.
                    favourite.CustomerId = intCustomerId;
                    favourite.UserId = Convert.ToInt32(ViewState["UserId"]);
                    favourite.Insert();
                    PubFunc.RunScript(this, "alert('收藏成功！');", 2);
                    #endregion
                }
                catch
                {
                    // Any failure in the checks or the insert, including a non-numeric id, shows
                    // the same generic failure alert.
                    PubFunc.RunScript(this, "alert('操作失败！');", 2);
                }
            }
        }
    }
}
