/*
 * Lists all roles in a grid with add, inline edit and delete, and doubles as a role picker. When
 * the query string carries chkRole (ids and names separated by '@') or setManger (roles taken from
 * ReportSupervisor records), Init fills HidIds with each id wrapped as s<id>s and joined by ';'.
 * BindGridView then shows the extra column, and RowDataBound ticks the rows whose wrapped id is in
 * that list. Each add, edit, cancel, update and delete rebinds the grid from RoleList.GetAll
 * through ConvertToDt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AgileControl;
using Proxy;
using Entity;

namespace CRM.SystManagement
{
    /// <summary>
    /// 角色维护界面功能：1.实现角色基础信息得增加、修改和删除操作
    /// </summary>
    public partial class RoleList : AgilePage
    {
        #region   回调方法

        /// <summary>
        /// Being static, this value is shared by every instance of the page in the application, and
        /// it is only set to empty on a first load.
        /// </summary>
        protected static string hfRoleList;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Init must run before BindGridView, because RowDataBound reads HidIds while the
                // rows are being bound.
                Init();
                hfRoleList = "";
                BindGridView();
            }
        }

        #endregion

        #region   内部方法


        /// <summary>
        /// 初始化已选角色
        /// </summary>
        protected void Init()
        {
            if (Request.QueryString["chkRole"] != null)
            {
                // Values of length 0 or 1 are ignored; a longer value is split on '@', with part 0
                // holding ';'-separated ids and part 1 names, e.g. chkRole=3;5@Admin;Sales gives
                // HidIds "s3s;s5s".
                if (Request.QueryString["chkRole"].Length > 1)
                {
                    if (Request.QueryString["chkRole"].Split('@')[0] != "")
                    {
                        string strIds = Request.QueryString["chkRole"].Split('@')[0];
                        string[] arrIds = strIds.Split(';');
                        foreach (string strId in arrIds)
                        {
                            if (this.HidIds.Value == "")
                            {
                                this.HidIds.Value = "s" + strId + "s";
                            }
                            else
                            {
                                this.HidIds.Value = this.HidIds.Value + ";s" + strId + "s";
                            }
                        }
                    }

                    if (Request.QueryString["chkRole"].Split('@')[1] != "")
                    {
                        string strRoleNames = Request.QueryString["chkRole"].Split('@')[1];
                        string[] arrRoleNames = strRoleNames.Split(';');
                        foreach (string strRoleName in arrRoleNames)
                        {
                            if (this.HidRoleNames.Value == "")
                            {
                                this.HidRoleNames.Value = strRoleName;
                            }
                            else
                            {
                                HidRoleNames.Value = HidRoleNames.Value + strRoleName;
                            }
                        }
                    }

                }
            }
            else if (Request.QueryString["setManger"] != null)
            {
                // In setManger mode the RoleId of every ReportSupervisor record is preselected; a
                // repeated RoleId only adds a token that ticks the same row again.
                ReportSupervisor roleReport = new ReportSupervisor();
                List<ReportSupervisor> reportSupervisor = roleReport.GetAll();
                foreach (ReportSupervisor ReportSupervisorValue in reportSupervisor)
                {
                    if (this.HidIds.Value == "")
                    {
                        this.HidIds.Value = "s" + ReportSupervisorValue.RoleId + "s";
                    }
                    else
                    {
                        this.HidIds.Value = this.HidIds.Value + ";s" + ReportSupervisorValue.RoleId + "s";
                    }
                }
            }

        }
        /// <summary>
        /// 绑定角色GRIDVIEW
        /// </summary>
        protected void BindGridView()
        {
            Entity.RoleList roleList = new Entity.RoleList();
            this.gvRole.DataSource = ConvertToDt(roleList.GetAll());
            this.gvRole.DataBind();
            // Column index 4 is hidden unless chkRole or setManger is present; the index depends
            // on the column order in the page markup.
            gvRole.Columns[4].Visible = false;


            if (Request.QueryString["chkRole"] != null || Request.QueryString["setManger"] != null)
            {
                gvRole.Columns[4].Visible = true;
            }


        }


        protected DataTable ConvertToDt(List<Entity.RoleList> roleList)
        {

            // Every column is a string; roleStr packs id and name as "id;name", e.g. role 4 named
            // Sales gives "4;Sales".
            DataTable roleTble = new DataTable();
            roleTble.Columns.Add("Id", typeof(string));
            roleTble.Columns.Add("Name", typeof(string));
            roleTble.Columns.Add("Description", typeof(string));
            roleTble.Columns.Add("roleStr", typeof(string));
            DataRow roleRow;
            foreach (Entity.RoleList role in roleList)
            {
                roleRow = roleTble.NewRow();
                roleRow["Id"] = role.Id.ToString();
                roleRow["Name"] = role.Name;
                roleRow["Description"] = role.Description;
                roleRow["roleStr"] = role.Id.ToString() + ";" + role.Name; //对象存储
                roleTble.Rows.Add(roleRow);
            }
            return roleTble;
        }

        #endregion

        #region   职能方法
        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvRole_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            try
            {
                Entity.RoleList roleList = new Entity.RoleList();
                // DataKeys holds each row's role id, read at the row index of the delete.
                roleList.Id = Convert.ToInt32(gvRole.DataKeys[e.RowIndex].Value.ToString());
                RelationshipRolePowerProxy proxy = new RelationshipRolePowerProxy();
                // When CanDeleteRole allows it, the role's power links are deleted one by one
                // before the role itself, so no link is left pointing at the removed role.
                if (proxy.CanDeleteRole(gvRole.DataKeys[e.RowIndex].Value.ToString()))
                {
                    //删除角色 和页面权限关系表
                    Relationship_Role_Power relationshipRolePower = new Relationship_Role_Power();
                    // All links are loaded and filtered in memory by RoleId.
                    List<Relationship_Role_Power> oldPowers = relationshipRolePower.GetAll().Where(r => r.RoleId == roleList.Id).ToList();
                    foreach (Relationship_Role_Power oldPower in oldPowers)
                    {
                        oldPower.Delete();
                    }
                    roleList.Delete();
                    BindGridView();
                }
                else
                {
                    PubFunc.RunScript(this, "alert('该角色已被使用,不允许删除!');", 2);
                }
            }
            catch
            {
                // Any exception from the check or the deletes ends here and only shows the generic
                // delete-error message.
                PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.ErrorDeleteMsg + "');", 2);
            }

        }

        /// <summary>
        /// 编辑状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvRole_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Setting EditIndex only takes effect on the rebind that follows.
            this.gvRole.EditIndex = e.NewEditIndex;
            this.BindGridView();
        }

        /// <summary>
        /// 修改角色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvRole_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {

            // base.Update gets the row's key as a string, then EditIndex -1 takes the grid out of
            // edit mode on the rebind.
            this.Update(gvRole.DataKeys[e.RowIndex][0].ToString());
            gvRole.EditIndex = -1;
            this.BindGridView();
            base.ClearStatus();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvRole_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            this.gvRole.EditIndex = -1;
            this.BindGridView();
        }

        /// <summary>
        /// 新增角色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // After inserting with the "add" argument, the grid is rebound and the two text boxes
            // are emptied so the next entry starts blank.
            base.Insert("add");
            base.ClearStatus();
            this.BindGridView();
            this.txtName.Text = "";
            this.txtDescription.Text = "";
        }

        protected void gvRole_DataBound(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 按HidIds勾选已选角色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvRole_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1 and are skipped; a data row is ticked when
            // its wrapped key equals a HidIds token, e.g. key 5 matches s5s in "s3s;s5s".
            if (HidIds.Value != "" && e.Row.RowIndex != -1)
            {
                if (Request.QueryString["chkRole"] != null || Request.QueryString["setManger"] != null)
                {
                    string[] filters = HidIds.Value.Split(';');
                    string strRoleId = "s" + gvRole.DataKeys[e.Row.RowIndex].Value.ToString() + "s";
                    foreach (string strFilter in filters)
                    {
                        if (strFilter == strRoleId)
                        {
                            CheckBox chkCheced = (CheckBox)e.Row.FindControl("chkCheced");
                            chkCheced.Checked = true;
                        }
                    }
                }
            }

        }

        protected void btnSetManager_Click1(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
