/*
 * Lists system users in a paged grid, filtered by role, name, a join date range and a keyword
 * searched in one chosen text column. The keyword column list is built from the SysUser nvarchar
 * column descriptions, with a fixed set of rows removed. Bind passes every filter value to
 * Proxy.SysUserProxy.SelectSysUser and hands the result to the pager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AgileControl;

namespace CRM.Sales
{
    public partial class SalePersonList : AgileControl.AgilePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Keywords();
                Bind();
                InitGridView();
            }
        }
        private void InitGridView()
        {
            if (Request.QueryString["type"] == null)
            {
                // Column 12 (the thirteenth) shows only when a type is in the query string, so the
                // grid needs at least thirteen columns.
                GridSysUser.Columns[12].Visible = false;
            }
        }
        public void Bind()
        {
            Proxy.SysUserProxy proxy = new Proxy.SysUserProxy();
            // The third filter is always passed empty.
            DataTable dt = proxy.SelectSysUser(ddlRole.SelectedValue, txt_Name.Text, "", txt_JoinTime.Text, txt_EndJoinTime.Text, ddlkeywords.SelectedValue, txtkeywords.Text);
            paging.InitPageControl(GridSysUser, dt, true);
        }
        #region 关键词
        public void Keywords()
        {
            Proxy.SysTableProxy proxy = new Proxy.SysTableProxy();
            DataTable dt = proxy.GetSysTableByAdditon("SysUser", "nvarchar");

            String temp = dt.Rows[0].ToString();  //工号
            // Each Remove shifts later rows up, so repeated indexes drop successive rows. Of
            // original rows 0 to 14, this keeps 1 and 5 to 11 and removes 0, 2, 3, 4, 12, 13 and
            // 14; a table with fewer than 15 rows throws.
            dt.Rows.Remove(dt.Rows[0]);
            dt.Rows.Remove(dt.Rows[1]);
            dt.Rows.Remove(dt.Rows[1]);
            dt.Rows.Remove(dt.Rows[1]);
            dt.Rows.Remove(dt.Rows[8]);
            dt.Rows.Remove(dt.Rows[8]);
            dt.Rows.Remove(dt.Rows[8]);
            DataTable dtNvarchar = dt;

            ddlkeywords.DataTextField = "Description";
            ddlkeywords.DataValueField = "CName";
            PubFunc.BindControl(ddlkeywords, dt);
            PubFunc.AddFirstItem(ddlkeywords, "--请选择--", "");
            // A row whose CName is Code must survive the removals, or FindByValue returns null and
            // this line throws.
            ddlkeywords.Items.FindByValue("Code").Selected = true;

        }
        #endregion
        protected void Btn_Select_Click(object sender, EventArgs e)
        {
            Bind();
        }

        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["type"] != null)
            {
                // Passes the type on so the add page can return to the same list view.
                Response.Redirect("AddSalePerson.aspx?type=" + Request.QueryString["type"].ToString());
            }
            else
            {
                Response.Redirect("AddSalePerson.aspx");
            }
        }
        protected void txt_EndJoinTime_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns true only when both dates are filled and the start is later than the end. Each
        /// must have at least three dash-separated numeric parts, or indexing and int.Parse throw.
        /// For 2020-05-10 against 2020-05-09, year and month tie and 10 &gt; 9, giving true; equal
        /// dates give false.
        /// </summary>
        public bool judgeTime()
        {
                if (txt_JoinTime.Text != "" && txt_EndJoinTime.Text != "")
                {
                
                string startTime = txt_JoinTime.Text;
                string endTime = txt_EndJoinTime.Text;
                string[] s1 = startTime.Split('-');
                string[] s2 = endTime.Split('-');
                int startYear = int.Parse(s1[0]);
                int startMonth = int.Parse(s1[1]);
                int startDay = int.Parse(s1[2]);
                int endYear = int.Parse(s2[0]);
                int endMonth = int.Parse(s2[1]);
                int endDay = int.Parse(s2[2]);
                if (startYear > endYear)
                {
                    return true;
                }
                else if (startYear == endYear)
                {
                    if (startMonth > endMonth)
                    {
                        return true;
                    }
                    if (startMonth == endMonth && startDay > endDay)
                    { 
                        return true; 
                    }
                }
            } 
            return false;
        }
    }
}
