/*
 * Shows a paged list of users filtered by name and role, with a role dropdown that leaves out the
 * role named 系统管理员. The first request binds the unfiltered list and then the roles. The search
 * button rebinds with the trimmed name and the chosen role id.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Bussiness;
using Entity;

namespace CRM.Customer
{
    public class SelectUser : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox txtName;
        protected DropDownList ddlRole;
        protected Button btnSearch;
        protected GridView gvUser;
        protected CRM.Pagenation.Pagenation Pagenation2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Bind("", "");
                BindDropDownList();
            }
        }

        /// <summary>
        /// Passing both arguments empty gives the unfiltered list. The result goes straight to the
        /// pager, which binds gvUser.
        /// </summary>
        public void Bind(string strRealName, string strRole)
        {
            SysUserBC sysUserBC = new SysUserBC();
            Pagenation2.InitPageControl(gvUser, sysUserBC.GetUserByRoleAndName(strRealName, strRole), true);
        }

        /// <summary>
        /// 绑定DropDownList
        /// </summary>
        protected void BindDropDownList()
        {
            RoleList roleList = new RoleList();
            // Roles are filtered in memory by name before binding, with Id as the value and Name
            // as the text.
            ddlRole.DataSource = roleList.GetAll().Where(role => role.Name != "系统管理员");
            ddlRole.DataValueField = "Id";
            ddlRole.DataTextField = "Name";
            ddlRole.DataBind();
            // The placeholder has an empty value, so searching with it selected passes an empty
            // role to Bind. ListItem equality compares text and value, so the placeholder is
            // inserted only once.
            ListItem item = new ListItem("请选择", "");
            if (!ddlRole.Items.Contains(item))
            {
                ddlRole.Items.Insert(0, item);
            }
        }

        /// <summary>
        /// 搜索按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            SysUserBC sysUserBC = new SysUserBC();
            Bind(txtName.Text.Trim(), this.ddlRole.SelectedValue);
        }
    }
}
