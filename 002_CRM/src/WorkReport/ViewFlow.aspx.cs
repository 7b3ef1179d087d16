/*
 * Displays one flow, identified by the id query string, with its fields and a grid of its steps,
 * and offers add, edit, delete and home navigation. On first load base.Initial is given the id.
 * TransferData then turns the report-type id label into a dictionary name and the active flag into
 * 启用 or 停用, and BindGrid lists the steps from FlowStepProxy. Deleting refuses an active flow;
 * otherwise it removes the flow and then each of its steps.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AgileControl;
using Proxy;
using Entity;

namespace CRM.WorkReport
{
    public partial class ViewFlow : AgilePage
    {
        #region   回调方法

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Without an id nothing is bound and the labels and grid stay empty.
                if (Request.QueryString["id"] != null)
                {
                    base.Initial(string.Empty, Request.QueryString["id"].ToString());
                    TransferData();
                    BindGrid();
                }
            }
        }

        #endregion

        #region   内部方法


        private void BindGrid()
        {
            int flowId;
            // TryParse leaves flowId at 0 for a missing or non-numeric id.
            int.TryParse(Request.QueryString["id"], out flowId);
            this.GridFlowStep.DataSource = new FlowStepProxy().Get(flowId);
            this.GridFlowStep.DataBind();
        }

        //转换数据
        private void TransferData()
        {
            // Any failure is swallowed and leaves the labels as bound; since the type lookup comes
            // first, a non-numeric type label also leaves "True" untranslated.
            try
            {
                string strRptType = this.lblForRptType.Text.Trim();
                int Id = int.Parse(strRptType);
                this.lblForRptType.Text = new Entity.Dictionary().GetEntity(Id).Name;
                string strIsActived = this.lblIsActived.Text;
                this.lblIsActived.Text = strIsActived == "True" ? "启用" : "停用";
            }
            catch
            {
            }
        }

        #endregion

        #region   职能方法

        /// <summary>
        /// 添加按钮
        /// </summary>
        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("AddFlow.aspx");
        }

        /// <summary>
        /// 编辑按钮
        /// </summary>
        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            this.Response.Redirect("UpdateFlow.aspx?id=" + this.Request.QueryString["id"].ToString());
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                try
                {
                    Entity.Flow flowEntity = new Entity.Flow().GetEntity(Request.QueryString["id"]);
                    // Only a flow whose IsActived is true is kept; null or false lets the delete
                    // go ahead.
                    if (flowEntity.IsActived.GetValueOrDefault() && flowEntity.IsActived != null)
                    {
                        PubFunc.RunScript(this, "alert('该流程正在被使用不可删除！')");
                        return;
                    }
                    flowEntity.Id = Convert.ToInt32(Request.QueryString["id"]);
                    flowEntity.Delete();
                    FlowStepProxy proxy = new FlowStepProxy();
                    // Steps are fetched after the flow row is deleted, and each one is removed by
                    // its Id alone.
                    DataTable dtGetById = proxy.Get(Convert.ToInt32(Request.QueryString["id"]));
                    foreach (DataRow dr in dtGetById.Rows)
                    {
                        FlowStep fsId = new FlowStep();
                        fsId.Id = int.Parse(dr["Id"].ToString());
                        fsId.Delete();
                    }

                    PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.DeleteMsg + "');Redirect('BaseInfo.aspx');");
                }
                catch
                {
                    PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.ErrorDeleteMsg + "');", 1);
                }
            }
        }


        protected void imgBtnHome_Click(object sender, ImageClickEventArgs e)
        {
            this.Response.Redirect("BaseInfo.aspx");
        }

        #endregion
    }
}
