/*
 * Edits one workflow and its steps, both identified by the "Id" query value. Steps are loaded into
 * a DataTable kept in ViewState["StepDt"]. Editing, committing and deleting steps change only that
 * table and a ";"-separated list of deleted ids in ViewState["DeletedSteps"]. Nothing reaches
 * storage until imgBtnSave_Click updates the flow record and then calls SaveSteps. The index of
 * the step shown in the tr1 edit row is kept in editRowIndex across postbacks.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Bussiness;
using Entity;
using Proxy;
using AgileBasic;
using AgileControl;
using System.Data;
namespace CRM.WorkReport
{
    public partial class UpdateFlow : AgileControl.AgilePage
    {
        protected static int stepNo = 0;
        /// <summary>
        /// Defaults to 0 when nothing has been stored yet.
        /// </summary>
        protected int editRowIndex { get { return ViewState["editRowIndex"] == null ? 0 : (int)ViewState["editRowIndex"]; } set { ViewState["editRowIndex"] = value; } }
        protected static string[] parentStep ;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitDrop();
                Initial(string.Empty, Request.QueryString["Id"]);
                // Hides the step edit row until a step's edit button is clicked; any exception
                // here is ignored.
                TransferData();
                BindGrid();
         
            }

        }

        protected void InitDrop()
        {
            DictionaryProxy proxy = new DictionaryProxy();
            Dictionary dicType = proxy.GetDictionaryByName("报表类型");
            ddlForRptType.Filter = "parentId=" + dicType.Id.ToString();

        }

        private void BindGrid()
        {
            GridFlowStep.DataSource = new FlowStepProxy().Get(int.Parse(Request.QueryString["Id"]));
            // This ViewState table is what edits, deletions and saving work on across postbacks,
            // while the grid shows the same step rows.
            this.ViewState["StepDt"]  = new FlowStepProxy().Get(int.Parse(Request.QueryString["Id"]));
            GridFlowStep.DataBind();
        }

        protected void UpdateRow()
        {
            DataTable dt = this.ViewState["StepDt"] as DataTable;

            // Writes the edit fields into the table row at editRowIndex only; storage changes
            // happen on save.
            dt.Rows[editRowIndex]["StepName"] = txtStepName.Text;
            dt.Rows[editRowIndex]["RoleList"] = hfRoleList.Value;
            dt.Rows[editRowIndex]["roleNames"] = txtRoleList.Text;
                        
        }

        protected void EditStep_Click(object sender, ImageClickEventArgs e)
        {
            tr1.Visible = true;
            ImageButton btnEdit = (ImageButton)sender;
            // The row index comes from the grid row containing the clicked button and is then used
            // directly as an index into the step table.
            GridViewRow rowEdit = (GridViewRow)btnEdit.NamingContainer;
            editRowIndex = rowEdit.RowIndex; 
            
            string stepGid = btnEdit.CommandArgument;
            DataTable dt = this.ViewState["StepDt"] as DataTable;
            txtStepName.Text = dt.Rows[editRowIndex]["StepName"].ToString();
            txtRoleList.Text = dt.Rows[editRowIndex]["roleNames"].ToString();
            hfRoleList.Value = dt.Rows[editRowIndex]["RoleList"].ToString();           
                      

        }

        

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            Flow entity = new Flow().GetEntity(Request.QueryString["Id"]);

            // txtStepNum and the selected report type must parse as integers, or int.Parse throws.
            entity.FlowName = txtFlowName.Text ;
            entity.ForRptType = int.Parse(ddlForRptType.SelectedValue);
            entity.IsActived = chkIsActived.Checked;
            entity.StepNum = int.Parse(txtStepNum.Text);
            entity.Update();
            SaveSteps(int.Parse(Request.QueryString["Id"]));
             PubFunc.RunScript(this, "alert('保存成功!');", 2);
        }

        protected void SaveSteps(int flowId)
        {
            // Deletions run first. Then each remaining row updates the existing step loaded by its
            // Id; rows are only updated, never inserted.
            if (this.ViewState["StepDt"] == null) return;

            // Convert.ToString of a missing value gives "", so nothing is deleted.
            // RemoveEmptyEntries drops the empty piece after the trailing ";", so "12;15;" deletes
            // steps 12 and 15.
            foreach (string id in Convert.ToString(ViewState["DeletedSteps"]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                new FlowStep { Id = int.Parse(id) }.Delete();
            }
            DataTable dt = this.ViewState["StepDt"] as DataTable;
            foreach (DataRow row in dt.Rows)
            {
                FlowStep fs = new FlowStep().GetEntity(row["Id"].ToString());
                fs.StepName = row["StepName"].ToString();
                fs.Gid = row["StepGid"].ToString();
                fs.ParentStep = row["ParentStep"].ToString();
                fs.RoleList = row["RoleList"].ToString();
                fs.FlowId = flowId;
                fs.Update();
            }
        }

        protected void BtnAddStep_Click(object sender, EventArgs e)
        {
            // Commits the edit fields to the step row, resets the button text, clears the fields,
            // and rebinds from the ViewState table before hiding the edit row.
            UpdateRow();
            BtnAddStep.Text = "添加节点";
            Clear();
            GridFlowStep.DataSource = this.ViewState["StepDt"];
            GridFlowStep.DataBind();
            tr1.Visible = false;
        }

        protected void Clear()
        {
            txtStepName.Text = "";
            txtRoleList.Text = "";
            hfRoleList.Value = "";
        }

        private void TransferData()
        { 
            try
            {
                tr1.Visible = false;
             }
            catch
            {
            }
        }

        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("BaseInfo.aspx");
        }

        protected void GridFlowStep_RowDeleting(object sender, GridViewDeleteEventArgs e)
        { 
          try
          {
              DataTable dtDrug = (DataTable)ViewState["StepDt"];

              //删除
              if (e.RowIndex > -1)
              {
                  // 保存时删除该步骤；后一步骤改接在被删步骤的父步骤后
                  ViewState["DeletedSteps"] = ViewState["DeletedSteps"] + dtDrug.Rows[e.RowIndex]["Id"].ToString() + ";";
                  // Example: with steps A, B, C where C follows B, deleting B (RowIndex 1) gives C
                  // the ParentStep and ParentStepName of B. Deleting the last row skips this step.
                  if (e.RowIndex + 1 < dtDrug.Rows.Count)
                  {
                      dtDrug.Rows[e.RowIndex + 1]["ParentStep"] = dtDrug.Rows[e.RowIndex]["ParentStep"];
                      dtDrug.Rows[e.RowIndex + 1]["ParentStepName"] = dtDrug.Rows[e.RowIndex]["ParentStepName"];
                  }
                  // 编辑中的步骤随删除前移；删的就是它时，关闭编辑行
                  if (e.RowIndex < editRowIndex) editRowIndex--;
                  else if (e.RowIndex == editRowIndex) tr1.Visible = false;
                  // Removal comes after reading the deleted row's values, since RemoveAt shifts
                  // later rows up.
                  dtDrug.Rows.RemoveAt(e.RowIndex);

              }
              //重新绑定
              paging.InitPageControl(GridFlowStep, dtDrug, true);

              GridFlowStep.DataBind();

          }
          catch (Exception)
          {
          }
            
        }

        protected void GridFlowStep_RowDataBound(object sender, GridViewRowEventArgs e)
        {
        }
        
    }
}
