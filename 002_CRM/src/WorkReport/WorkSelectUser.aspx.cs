/*
 * Builds a two-level tree on first load: one node per role, except the role with the excluded
 * name, with users listed beneath it. Which users appear depends on ReportSupervisor rows marked
 * IsManager. A manager role lists all of its own users, pre-checked. Any other role lists only
 * those of its users who are directly supervised by a user in a manager role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AgileBasic;
using Bussiness;
using Entity;
using Proxy;
using CRM.Resourse;
using System.Data.SqlClient;
using System.Data;

namespace CRM.WorkReport
{
    public partial class WorkSelectUser : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                RoleList role = new RoleList();
                // The role whose Name equals this literal is left out of the tree entirely.
                List<RoleList> listrolelist = role.GetAll().Where(r => r.Name != "系统管理员").ToList();
                foreach (RoleList dic in listrolelist)
                {
                    TreeNode node = new TreeNode();
                    node.Text = dic.Name;
                    node.Value = dic.Id.ToString();
                    List<SysUser> UserzCount = new SysUser().GetAll().Where(user => user.Role == dic.Id).ToList();
                    // A role node is attached to the tree only when the role has at least one
                    // user; children may still be added to an unattached node, but they never
                    // show.
                    if (UserzCount.Count > 0)
                    {
                        tvDictionary.Nodes.Add(node);
                    }
                    List<ReportSupervisor> Report = new ReportSupervisor().GetAll().Where(report => report.IsManager == true).ToList();
                    foreach (ReportSupervisor report in Report)
                    {
                        List<SysUser> User = new SysUser().GetAll().Where(user => user.Role == report.RoleId).ToList();
                        List<SysUser> UserOrder = new List<SysUser>();
                        // For example, if the manager row has RoleId 3 and the current role Id is
                        // 3, all users with Role 3 are listed by name and checked.
                        if (dic.Id == report.RoleId)
                        {
                            UserOrder = new SysUser().GetAll().Where(sysUser => sysUser.Role == dic.Id).OrderBy(userOder => userOder.Name).ToList();
                            foreach (SysUser eUser in UserOrder)
                            {
                                if (eUser.Role == dic.Id)
                                {
                                    TreeNode node1 = new TreeNode();
                                    node1.Text = eUser.Name;
                                    node1.Value = eUser.Id.ToString();
                                    node1.ToolTip = eUser.Id.ToString();
                                    node1.Checked = true;
                                    // This is overwritten for each user, so hf ends up holding the
                                    // Id of the last pre-checked user added.
                                    hf.Value = eUser.Id.ToString();
                                    node.ChildNodes.Add(node1);
                                }
                            }
                        }
                        foreach (SysUser eUser in User)
                        {
                            // Take a non-manager role 5 under manager role 3: for each user with
                            // Role 3, that user's direct reports with Role 5 are added, sorted by
                            // name.
                            if (dic.Id != report.RoleId)
                            {
                                UserOrder = new SysUser().GetAll().Where(sysUser => sysUser.Supervisor == eUser.Id).OrderBy(userOder => userOder.Name).ToList();
                                foreach (SysUser user in UserOrder)
                                {
                                    if (user.Role == dic.Id)
                                    {
                                        TreeNode node1 = new TreeNode();
                                        node1.Text = user.Name;
                                        node1.Value = user.Id.ToString();
                                        node1.ToolTip = user.Id.ToString();
                                        node.ChildNodes.Add(node1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
