/*
 * Shows a paged grid of powers for the role picked in ddlRole, built from
 * RelationshipRolePowerProxy.GetDtByRoleId, and lets each row be granted or revoked. Granting
 * inserts a role-power link built from the row's hidden power and role ids. Revoking deletes the
 * link whose id is the clicked button's command argument. After either change, and whenever the
 * role selection changes, Bind reloads the grid for the currently selected role.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AgileControl;
using Proxy;
using Entity;

namespace CRM.SystManagement
{
    /// <summary>
    /// 角色权限维护界面功能：1.实现角色页面权限关系表得初始化和修改操作
    /// 
    /// </summary>
    public partial class PowerRoleList : AgilePage
    {
        #region   回调方法

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The pager needs the grid id before Bind hands it data.
                this.pageRole.GridViewId = gvRole.ID;
                BindDropDownList();
                // On first load the dropdown's default selection, its first role, decides which
                // rows appear.
                Bind(ddlRole.SelectedValue);
            }
        }

        #endregion

        #region   内部方法


        /// <summary>
        /// 绑定GridView
        /// </summary>
        protected void Bind(string strRoleId)
        {
            RelationshipRolePowerProxy proxy = new RelationshipRolePowerProxy();
            DataTable dt = proxy.GetDtByRoleId(strRoleId);
            pageRole.InitPageControl(gvRole, dt, true);

        }

        /// <summary>
        /// 绑定 下拉框角色列表
        /// </summary>
        protected void BindDropDownList()
        {
            Entity.RoleList roleList = new Entity.RoleList();
            // Ids are the values and names are the texts, so the SelectedValue that reaches Bind
            // is a role id in string form.
            ddlRole.DataValueField = "Id";
            ddlRole.DataTextField = "Name";
            PubFunc.BindControl(ddlRole, roleList.GetAll());
        }


        /// <summary>
        /// 决定是否显示锁定/解锁按钮
        /// </summary>
        protected bool Display(string id, string strState, string strLock)
        {
            // An existing link (non-empty id) shows lbtnUnLock when the state is 已授权 and lbtnLock
            // when it is 未授权; an empty or null id shows whichever button asks. E.g. id "7", state
            // 已授权, strLock "lbtnLock" returns false.
            bool visible = false;

            if (id != "")
            {
                if ((strState == "已授权") && (strLock == "lbtnUnLock"))
                {
                    visible = true;
                }
                if ((strState == "未授权") && (strLock == "lbtnLock"))
                {
                    visible = true;
                }
            }
            if ((id == "") || (id == null))
            {
                visible = true;
            }

            return visible;

        }

        #endregion

        #region   职能方法
        /// <summary>
        /// 解锁   修改操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnUnLock_Click(object sender, EventArgs e)
        {
            // An empty argument means the row has no link record, so nothing is deleted.
            if (((LinkButton)sender).CommandArgument != "")
            {
                Relationship_Role_Power r = new Relationship_Role_Power();
                // Only Id is set before Delete, so the link row is removed by its key alone.
                r.Id = Convert.ToInt32(((LinkButton)sender).CommandArgument);
                r.Delete();
                this.Bind(ddlRole.SelectedValue);
            }
        }

        /// <summary>
        /// 加锁   功能：初始化权限表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvRole_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Lock")
            {
                if (e.CommandArgument == "" || e.CommandArgument == "")
                {
                    // The clicked LinkButton's naming container is its grid row, whose hidden
                    // fields supply the power and role ids for the new link.
                    GridViewRow gvrow = (GridViewRow)((LinkButton)e.CommandSource).NamingContainer;
                    int index = gvrow.RowIndex;
                    HiddenField hfPowerId = ((HiddenField)gvRole.Rows[index].FindControl("hfPowerId"));
                    HiddenField hfRoleId = ((HiddenField)gvRole.Rows[index].FindControl("hfRoleId"));
                    //初始化权限表
                    RelationshipRolePowerProxy proxy = new RelationshipRolePowerProxy();
                    int pId = Convert.ToInt32(hfPowerId.Value);
                    int roleId = Convert.ToInt32(hfRoleId.Value);
                    Relationship_Role_Power rr = new Relationship_Role_Power();
                    rr.PowerId = pId;
                    rr.RoleId = roleId;
                    rr.Insert();
                    this.Bind(ddlRole.SelectedValue);
                }
            }

        }

        /// <summary>
        /// Switching role reloads the grid for the newly selected role.
        /// </summary>
        protected void ddlRole_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bind(ddlRole.SelectedValue);
        }
        #endregion

    }
}
