/*
 * Edits the set of roles stored as ReportSupervisor rows and each role's IsManager flag. On first
 * load Init reads the stored rows into two hidden fields of tokens, and binding the role grid then
 * checks each row's role and manager boxes from those tokens in RowDataBound. The two checkbox
 * handlers keep a row from having its manager box checked while its role box is clear. Saving
 * deletes every stored row, inserts one row per checked role, rebuilds the token fields and
 * rebinds so the grid shows what was saved.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Entity;
using System.Data.SqlClient;

namespace CRM.WorkReport
{
    public partial class SetRoles :AgileControl.AgilePage
    {
        protected static string hfRoleList;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Init must run before BindGridView, because RowDataBound reads the hidden fields
                // that Init fills.
                Init();
                hfRoleList = "";
                BindGridView();

            }

        }
        protected void ChkM_click(object sender, EventArgs e)
        {
            // Checking a row's manager box also checks its role box; both boxes are found in the
            // row's third cell.
            CheckBox chk = (CheckBox)sender;
            GridViewRow row = (GridViewRow)chk.NamingContainer;
            if (chk.Checked)
            {
                ((CheckBox)row.Cells[2].FindControl("chkCheced")).Checked = true;
            }
        }
        protected void Chk_click(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            GridViewRow row = (GridViewRow)chk.NamingContainer;
            // Unchecking a role box clears that row's manager box, so the row is not left marked
            // as manager without its role.
            if (!chk.Checked)
            {
                CheckBox chkM = (CheckBox)row.Cells[2].FindControl("chkChecedM");
                if (chkM.Checked)
                {
                    chkM.Checked = false;
                }
            }
        }


        // 初始化 已经设置的角色对应主管。
        protected void Init()
        {
            ReportSupervisor rs = new ReportSupervisor();
            System.Collections.Generic.List<ReportSupervisor> rsList = rs.GetAll();
            // 遍历
            foreach (ReportSupervisor rp in rsList)
            {
                // Each role id is wrapped as s<id>s and joined with semicolons. For example, rows
                // for roles 3 and 7, with 7 a manager, give HidIds s3s;s7s and HidIdsM s7s.
                if (HidIds.Value == "")
                {
                    HidIds.Value = "s" + rp.RoleId + "s";
                }
                else
                {
                    HidIds.Value = HidIds.Value + ";s" + rp.RoleId + "s";
                }
                if (rp.IsManager)
                {
                    if (HidIdsM.Value == "")
                    {
                        HidIdsM.Value = "s" + rp.RoleId + "s";
                    }
                    else
                    {
                        HidIdsM.Value = HidIdsM.Value + ";s" + rp.RoleId + "s";
                    }
                }

            }
        }
        /// <summary>
        /// 绑定角色列表，默认显示所有角色
        /// </summary>
        protected void BindGridView()
        {
            RoleList rl = new RoleList();
            gvRole.DataSource = ConvertToDt(rl.GetAll());
            gvRole.DataBind();
           
        }

        // 把角色实体转成DataTable  添加roleStr列
        protected DataTable ConvertToDt(List<RoleList> roleList)
        {
            DataTable dt = new DataTable();
            // All four columns are strings. roleStr joins id and name, so role 5 named Sales gives
            // 5;Sales.
            dt.Columns.Add("Id", typeof(string));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("roleStr", typeof(string));
            foreach (RoleList rl in roleList)
            {
                DataRow dr = dt.NewRow();
                dr["Id"] = rl.Id.ToString();
                dr["Name"] = rl.Name;
                dr["Description"] = rl.Description;
                dr["roleStr"] = rl.Id + ";" + rl.Name;
                dt.Rows.Add(dr);
            }
            return dt;      
        }
       
        
        // 默认选择已经设置的角色
        protected void gvRole_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowIndex is -1 for header and footer rows, which have no data key. When HidIds is
            // empty no box is checked, manager marks included.
            if ((HidIds.Value != "") && e.Row.RowIndex != -1)
            {
                string strIds = HidIds.Value;
                string[] ids = strIds.Split(';');
                // The row's data key is wrapped the same way as in Init, and whole tokens are
                // compared for equality, so s1s does not match s12s.
                string keyStr = "s" + this.gvRole.DataKeys[e.Row.RowIndex].Value.ToString() + "s";
                foreach ( string str in ids)
                {
                    if (str == keyStr)
                    {
                        CheckBox chkR = (CheckBox)e.Row.FindControl("chkCheced");
                        chkR.Checked = true;
                    }
                }
                string strIdsM = HidIdsM.Value;
                string[] idsM = strIdsM.Split(';');
                string keyStrM = "s" + this.gvRole.DataKeys[e.Row.RowIndex].Value.ToString() + "s";
                foreach (string str in idsM)
                {
                    if (str == keyStrM)
                    {
                        CheckBox chkR = (CheckBox)e.Row.FindControl("chkChecedM");
                        chkR.Checked = true;
                    }
                }
            }
        }

        // 设置角色对应主管
        protected void imgBtnSetRole_Click(object sender, EventArgs e)
        {
            // 重新存储需要清空之前的数据
            ReportSupervisor rs = new ReportSupervisor();
            // Every stored row is deleted first, so the save replaces the whole set instead of
            // merging into it.
            List<ReportSupervisor> rsList = rs.GetAll();
            foreach (ReportSupervisor rp in rsList)
            {
                rp.Delete(); 
            }
            HidIds.Value = "";
            HidIdsM.Value = "";
            //重新记录
            for (int i = 0; i < this.gvRole.Rows.Count; i++)
            {
                // Grid rows and DataKeys are matched by the same index i.
                CheckBox chkRole = (CheckBox)this.gvRole.Rows[i].FindControl("chkCheced");
                CheckBox chkIsM = (CheckBox)this.gvRole.Rows[i].FindControl("chkChecedM");
                // A checked manager box on a row whose role box is clear is ignored, and nothing
                // is stored for that row.
                if (chkRole.Checked)
                {
                    int RoleId = int.Parse(this.gvRole.DataKeys[i].Value.ToString());
                    new ReportSupervisor()
                    {
                        RoleId = RoleId,
                        IsManager = chkIsM.Checked
                    }.Insert();
                    // 放到HidIds中去 用于下次进入时判断哪些需要选中
                    if (HidIds.Value == "")
                    {
                        HidIds.Value = "s" + RoleId + "s";
                    }
                    else
                    {
                        HidIds.Value = HidIds.Value + ";" + "s" + RoleId + "s";
                    }
                    if (chkIsM.Checked)
                    {
                        if (HidIdsM.Value == "")
                        {
                            HidIdsM.Value = "s" + RoleId + "s";
                        }
                        else
                        {
                            HidIdsM.Value = HidIdsM.Value + ";" + "s" + RoleId + "s";
                        }

                    }
                }
            
            }
            // Rebinding reruns RowDataBound with the rebuilt hidden fields, so the checkboxes
            // match the rows just inserted.
            BindGridView();
            PubFunc.RunScript(this, "alert('设置成功!');", 2);
        }
    }
}
