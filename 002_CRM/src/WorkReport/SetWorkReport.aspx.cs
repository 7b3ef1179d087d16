/*
 * Configures work-report flows and supervisor roles. The grid lists flows, and a row button
 * assigns the flow id held in hidType to that row. The role button replaces all ReportSupervisor
 * records with the roles listed in HfRoleIds.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Proxy;
using Entity;

namespace CRM.WorkReport
{
    public partial class SetWorkReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindGrid();
            }
        }

        protected void BindGrid()
        {
            DataTable dt = new WorkReportFlowProxy().Get();
            gvFlow.DataSource = dt;
            gvFlow.DataBind();
        }

        protected void lblChoseFlow_Click(object sender, EventArgs e)
        {
            int id = int.Parse(((ImageButton)sender).CommandArgument);

            // The row is read again so its stored FlowType is written back unchanged; hidType must
            // hold an integer or int.Parse throws.
            DataRow dr = new WorkReportFlowProxy().Get(id).Rows[0];
            
            new Entity.WorkReportFlow()
            {
                FlowId = int.Parse(hidType.Value),
                Id = id,
                FlowType = int.Parse(dr["FlowType"].ToString())
            }.Update();
            PubFunc.RunScript(this, "alert('流程设置成功！');", 2);
            BindGrid();
        }

        protected void imgBtnAddFlow_Click1(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("BaseInfo.aspx");
        }

        protected void imgBtnSetRole_Click(object sender, ImageClickEventArgs e)
        {
            if (HfRoleIds.Value != "")
            {
                ReportSupervisor reportSupervisor = new ReportSupervisor();

                List<ReportSupervisor> rList = reportSupervisor.GetAll();

                // Every existing supervisor is deleted first, so the saved set fully replaces the
                // old one.
                foreach (ReportSupervisor _r in rList)
                {
                    _r.Delete();
                }

                // Every "s" is stripped and the rest is split on ';', so "s3;s7" gives roles 3 and
                // 7, each inserted as a manager; each segment must parse as an integer.
                string[] arrayRoleIds = HfRoleIds.Value.Replace("s", "").Split(';');
                foreach (string roleId in arrayRoleIds)
                {
                    new ReportSupervisor()
                        {
                            RoleId = int.Parse(roleId),
                            IsManager = true
                        }.Insert();
                }

                PubFunc.RunScript(this, "alert('设置成功!');window.close();", 2);
            }
        }
    }
}
