/*
 * Lists workflow definitions in a paged grid through Pagenation1, with a search by flow name,
 * active state and report type. When the "chck" query string is present, it filters the first list
 * and column 3 stays visible; otherwise that column is hidden. Activate and stop link buttons flip
 * a flow's IsActived flag, save it, and reload the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Entity;
using Proxy;

namespace CRM.WorkReport
{
    public partial class BaseInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitDrop();
                BindGV();
                if(Request.QueryString["chck"]==null)
                {
                    // Without "chck", the grid column at index 3 is hidden.
                    gvFlow.Columns[3].Visible = false;//设为可用
                }
            }
        }
        #region 绑定数据
        private void BindGV()
        {
            DataTable dt = new DataTable();
            FlowProxy flowProxy = new FlowProxy();
            // The "chck" value goes in the third argument, the same position btnSearch uses for
            // the report type.
            if (Request.QueryString["chck"] == null)
                dt = flowProxy.Get("", "", "");
            else
                dt = flowProxy.Get("", "", Request.QueryString["chck"].ToString());
            Pagenation1.InitPageControl(gvFlow, dt, true);
        }
        #endregion
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // An empty string is passed for a drop-down with no selected item (SelectedIndex -1).
            string rptType = ddlForRptType.SelectedIndex == -1 ? string.Empty : ddlForRptType.SelectedValue;
            string isActive = dropIsActive.SelectedIndex == -1 ? string.Empty : dropIsActive.SelectedValue;
            DataTable dt = new DataTable();
            FlowProxy flowProxy = new FlowProxy();
            dt = flowProxy.Get(txtFlowName.Text, isActive, rptType);
            Pagenation1.InitPageControl(gvFlow, dt, true);
        }

        #region Initial Dropdown
        protected void InitDrop()
        {
            Proxy.DictionaryProxy proxy = new DictionaryProxy();
            Entity.Dictionary dic = proxy.GetDictionaryByName("报表类型");
            // Limits the report type list to children of the entry with this name. If the lookup
            // returns null, reading Id throws.
            ddlForRptType.Filter = "parentId=" + dic.Id;
        }
        #endregion
        /// <summary>
        /// 按钮的可用性
        /// </summary>
        protected bool Display(string strState, string strLock)
        {
            // Returns false for an activate button on a flow whose state text is "True", and for a
            // stop button on one whose state is "False". Every other pair returns true.
            bool bolFlag = true;
            if (strState == "True" && strLock == "lblActive")
            {
                bolFlag = false;
            }
            if (strState == "False" && strLock == "lblStop")
            {
                bolFlag = false;
            }
            return bolFlag;
        }
        #region 激活和设为不可用
        protected void lblActive_Click(object sender, EventArgs e)
        {
            // CommandArgument must hold the flow id as an int, or the parse throws.
            int id = int.Parse(((LinkButton)sender).CommandArgument);
            Flow flow = new Flow();
            Flow eFlow = flow.GetEntity(id);
            eFlow.Id = id;
            eFlow.IsActived=true;
            eFlow.Update();
            // BindGV reloads the list without the search box values, so the current search is not
            // applied again.
            BindGV();            
        }
        protected void lblStop_Click(object sender, EventArgs e)
        {
            int id = int.Parse(((LinkButton)sender).CommandArgument);
            Flow flow = new Flow();
            Flow eFlow = flow.GetEntity(id);
            eFlow.Id = id;
            eFlow.IsActived=false;
            eFlow.Update();
            BindGV();
        }
        #endregion
        #region 添加流程
        //添加流程
        protected void imgBtnAddFlow_Click1(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("AddFlow.aspx");
        }
        #endregion
        #region 设置流程角色
        //设置流程的角色
        protected void imgBtnSetRole_Click(object sender, ImageClickEventArgs e)
        {
        }
        #endregion
    }
}
