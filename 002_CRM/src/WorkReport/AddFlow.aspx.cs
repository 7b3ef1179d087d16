/*
 * Builds an approval flow for one report type as an ordered chain of steps, held in a DataTable in
 * ViewState, and then stores it. Each added step records the Gid and name of the step before it,
 * starting from an empty Guid labelled 第一步; parentStep holds the link the next added step will
 * take. A state of new or edit decides whether the add button appends a row or rewrites the row
 * chosen for editing. Deleting a row relinks its neighbour and renumbers the rest. Saving inserts
 * the Flow, then its steps, then points the report type's WorkReportFlow at the new flow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AgileControl;

namespace CRM.WorkReport
{
    public partial class AddFlow : AgileControl.AgilePage
    {
        #region variates (kept in the page's ViewState, one set per user)
        protected int stepNo { get { return ViewState["stepNo"] == null ? 0 : (int)ViewState["stepNo"]; } set { ViewState["stepNo"] = value; } }  // 流程序列号
        protected int editRowIndex { get { return ViewState["editRowIndex"] == null ? 0 : (int)ViewState["editRowIndex"]; } set { ViewState["editRowIndex"] = value; } }  // 当前行
        protected string[] parentStep { get { return ViewState["parentStep"] as string[]; } set { ViewState["parentStep"] = value; } } //父步骤ID,步骤名
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ClearV();
                ViewState["state"] = "new";
                // Set after ClearV, which nulls it; AddRow reads both items, so this must be in
                // place before the first step is added.
                parentStep = new string[] { Guid.Empty.ToString(), "第一步" };
                InitDrop();
            }
        }

        protected void ClearV()
        {
            stepNo = 0;
            editRowIndex = 0;
            parentStep = null;
        }

        //初始化下拉列表
        protected void InitDrop()
        {
            Proxy.DictionaryProxy proxy = new Proxy.DictionaryProxy();
            Entity.Dictionary rptType = proxy.GetDictionaryByName("报表类型");
            ddlForRptType.Filter = "parentId=" + rptType.Id;
        }

        //绑定步骤
        protected void BindStepGrid()
        {
            GridFlowStep.DataSource = ViewState["StepDt"] as DataTable;
            GridFlowStep.DataBind();
        }

        //添加步骤行
        protected void AddRow()
        {
            // Example: a first step named A gets 第1步, parent Guid.Empty and parent name 第一步.
            // parentStep then holds A's Gid and name, so a second step B gets 第2步 under A.
            stepNo++;
            DataTable dtStep = ViewState["StepDt"] as DataTable;
            DataRow row = dtStep.NewRow();
            Guid stepGid = Guid.NewGuid();

            row["StepNO"] = "第" + stepNo + "步";
            row["StepGid"] = stepGid;  // 本步骤GID
            row["StepName"] = txtStepName.Text;
            row["ParentStep"] = parentStep[0];  // 前一步骤GID
            row["ParentStepName"] = parentStep[1];  // 前一步骤身份名称
            row["RoleList"] = hfRoleList.Value;
            row["roleNames"] = txtRoleList.Text;

            dtStep.Rows.Add(row);
            parentStep[0] = stepGid.ToString();
            parentStep[1] = txtStepName.Text;
        }

        //更新步骤行
        protected void UpdateRow()
        {
            DataTable dtStep = ViewState["StepDt"] as DataTable;
            // Only name and roles change; the label, Gid and parent link stay, and the next row
            // keeps its stored ParentStepName.
            dtStep.Rows[editRowIndex]["StepName"] = txtStepName.Text;
            dtStep.Rows[editRowIndex]["RoleList"] = hfRoleList.Value;
            dtStep.Rows[editRowIndex]["roleNames"] = txtRoleList.Text;
        }

        //得到流程序列表
        protected DataTable CreateFlowStepDt()
        {
            // AddRow, UpdateRow, EditStep_Click, SaveSteps and GridFlowStep_RowDeleting read these
            // columns by name, so a rename must reach all of them.
            DataTable dt = new DataTable
            {
                Columns = {
                {"StepNO", typeof(string)},
                { "StepGid",typeof(string)},
                { "StepName", typeof(string) },
                { "ParentStep", typeof(string) }, 
                { "ParentStepName", typeof(string) },
                { "RoleList", typeof(string) }, 
                { "roleNames", typeof(string) }
                }
            };
            return dt;
        }

        protected void Clear()
        {
            txtStepName.Text = "";  // 步骤名称
            txtRoleList.Text = "";
            hfRoleList.Value = "";
        }

        //添加步骤
        protected void BtnAddStep_Click(object sender, EventArgs e)
        {
            // The step table is created on the first add.
            if (ViewState["StepDt"] == null)
            {
                ViewState["StepDt"] = CreateFlowStepDt();
            }
            if (ViewState["state"].ToString() == "new")
            {
                AddRow();
            }
            else
            {
                // After an update the form returns to adding, so the next click appends a new
                // step.
                UpdateRow();
                BtnAddStep.Text = "添加节点";
                ViewState["state"] = "new";
            }
            Clear();
            BindStepGrid();
        }

        //编辑步骤
        protected void EditStep_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton imgBtn = (ImageButton)sender;
            GridViewRow gr = (GridViewRow)imgBtn.NamingContainer;
            // The grid row index is used as the DataTable row index, which holds while the grid
            // lists the table rows in order.
            editRowIndex = gr.RowIndex;
            string stepGid = imgBtn.CommandArgument;
            DataTable dtStep = ViewState["StepDt"] as DataTable;
            txtStepName.Text = dtStep.Rows[editRowIndex]["StepName"].ToString();
            txtRoleList.Text = dtStep.Rows[editRowIndex]["roleNames"].ToString();
            hfRoleList.Value = dtStep.Rows[editRowIndex]["RoleList"].ToString();

            BtnAddStep.Text = "更新步骤";
            ViewState["state"] = "edit";
        }

        // 保存
        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            // 先保存父流程
            Entity.Flow flow = new Entity.Flow();
            flow.FlowName = txtFlowName.Text;
            // int.Parse throws if the report type or step count is not numeric.
            flow.ForRptType = int.Parse(ddlForRptType.SelectedValue);
            flow.IsActived = true;
            flow.StepNum = int.Parse(txtStepNum.Text);
            // The flow is inserted first because its Id becomes the FlowId of every step.
            int flowId = flow.Insert().Id;  // 流程Id

            // 再保存流程步骤
            SaveSteps(flowId);

            // 将当前使用的流程变更
            Entity.WorkReportFlow wrf = new Entity.WorkReportFlow().GetAll().Where(wf => wf.FlowType == int.Parse(ddlForRptType.SelectedValue)).Single();
             // Single on the line above throws unless exactly one WorkReportFlow exists for the
             // report type; by then the flow and its steps are already stored.
             wrf.FlowId =flowId;
             wrf.Update();

            PubFunc.RunScript(this, "alert('保存成功!');", 2);
        }

        //保存步骤
        protected void SaveSteps(int flowId)
        {
            // With no steps added, only the flow record is stored.
            if (ViewState["StepDt"] == null) return;

            DataTable dtStep = ViewState["StepDt"] as DataTable;
            foreach (DataRow r in dtStep.Rows)
            {
                // StepNO and ParentStepName stay in the page; only the name, Gid, parent Gid,
                // roles and flow id are stored.
                Entity.FlowStep flowStep = new Entity.FlowStep
                {
                    StepName = r["StepName"].ToString(),
                    Gid = r["StepGid"].ToString(),
                    ParentStep = r["ParentStep"].ToString(),
                    RoleList = r["RoleList"].ToString(),
                    FlowId = flowId
                };
                flowStep.Insert();
            }
        }

        // 返回
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            PubFunc.RunScript(this, "window.location.href='BaseInfo.aspx'", 2);
        }

        protected void GridFlowStep_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Footer)
            {
              
            }
        }

        protected void GridFlowStep_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Any failure, such as no step table yet, is swallowed and leaves the grid as it was.
            try
            {
                DataTable dt = (DataTable)ViewState["StepDt"];
                if (e.RowIndex > -1)
                {
                    // 后一步骤改接在被删步骤的父步骤后；删的是最后一步时，新加的步骤接在它的父步骤后
                    DataRow removed = dt.Rows[e.RowIndex];
                    // Example: with A, B (parent A) and C (parent B), deleting B makes C's parent
                    // A; deleting C instead sets parentStep to B, so the next step attaches there.
                    if (e.RowIndex + 1 < dt.Rows.Count)
                    {
                        dt.Rows[e.RowIndex + 1]["ParentStep"] = removed["ParentStep"];
                        dt.Rows[e.RowIndex + 1]["ParentStepName"] = removed["ParentStepName"];
                    }
                    else
                    {
                        parentStep = new string[] { removed["ParentStep"].ToString(), removed["ParentStepName"].ToString() };
                    }
                    // 编辑中的步骤随删除前移；删的就是它时，退出编辑
                    if (e.RowIndex < editRowIndex) editRowIndex--;
                    else if (e.RowIndex == editRowIndex && ViewState["state"].ToString() == "edit")
                    {
                        ViewState["state"] = "new";
                        BtnAddStep.Text = "添加节点";
                        Clear();
                    }
                    dt.Rows.RemoveAt(e.RowIndex);
                    // After deleting B from A, B, C, the rows are relabelled 第1步 and 第2步 and
                    // stepNo is 2, so the next added step is 第3步.
                    stepNo = dt.Rows.Count;
                    for (int i = 0; i < dt.Rows.Count; i++) dt.Rows[i]["StepNO"] = "第" + (i + 1) + "步";
                }
                paging.InitPageControl(GridFlowStep, dt, true);
                GridFlowStep.DataBind();
            }
            catch (Exception)
            {
            }
        }
    }
}
