/*
 * Lists and edits the dictionary entries that sit directly under the entry whose id arrives in the
 * query string as id, or under the top level (0) when it is absent. Names and descriptions are
 * typed into the txtName and txtDescription boxes above the grid, which serve both adding and
 * updating. Every change handler writes through Entity.Dictionary and then rebinds the grid from
 * the database. On success the handler reloads Left.aspx in the parent window's first frame so the
 * tree shows the change; on failure it only raises an alert with a resource message.
 */
using System;
using Bussiness;
using Entity;
using System.Web.UI;
using System.Web.UI.WebControls;
using Proxy;
using System.Collections.Generic;

namespace CRM.CFG
{
    ///<summary>
    ///字典二级页面Right类
    ///</summary>
    public partial class Right : AgileControl.AgilePage
    {
        #region [私有属性]

        /// <summary>
        /// 数据字典集合
        /// </summary>
        static System.Collections.Generic.IList<Entity.Dictionary> DicList;
        static System.Collections.Generic.IList<Entity.Dictionary> iDicList;

        #endregion
        #region [ 页面事件 ]

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindGridView();
            }

        }
        #endregion

        #region [ 公共方法 ]

        /// <summary>
        /// 绑定GridView
        /// </summary>
        protected void BindGridView()
        {
            // A missing id means the top level (parent 0); a non-numeric id makes int.Parse throw.
            int intID = Request.QueryString["id"] != null ? int.Parse(Request.QueryString["id"]) : 0;

            DictionaryProxy dicpro = new DictionaryProxy();
            IList<Entity.Dictionary> dicList = dicpro.GetByParentID(intID);

            gvDictionay.DataSource = dicList;
            gvDictionay.DataBind();
        }

        #endregion

        #region [ GridView事件 ]

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvDictionay_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            try
            {
                Entity.Dictionary dic = new Entity.Dictionary();
                // The row's id comes from the grid's DataKeys, so the grid must name the id field
                // as its data key.
                dic.Id = Convert.ToInt32(gvDictionay.DataKeys[e.RowIndex].Value.ToString());
                dic.Delete();
                BindGridView();
                // The frame reload runs only when Delete and the rebind did not throw, because any
                // exception skips to the catch.
                PubFunc.RunScript(this, "alert('" + Resourse.Message.DeleteMsg + "');window.parent.frames[0].document.location = 'Left.aspx';", 1);
            }
            catch
            {
                PubFunc.RunScript(this, "alert('" + Resourse.Message.ErrorDeleteMsg + "');", 1);
            }
        }

        /// <summary>
        /// 更新前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvDictionay_RowEditing(object sender, GridViewEditEventArgs e)
        {
            gvDictionay.EditIndex = e.NewEditIndex;
            //更新时读取上方的名称和描述，先填入该行的值
            txtName.Text = System.Web.HttpUtility.HtmlDecode(gvDictionay.Rows[e.NewEditIndex].Cells[0].Text).Trim();
            txtDescription.Text = System.Web.HttpUtility.HtmlDecode(gvDictionay.Rows[e.NewEditIndex].Cells[1].Text).Trim();
            BindGridView();
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvDictionay_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            try
            {
                Entity.Dictionary dic = new Entity.Dictionary();
                dic.Id = Convert.ToInt32(gvDictionay.DataKeys[e.RowIndex].Value);
                // The parent id is taken from the query string again, so the entry stays under the
                // node this page was opened for.
                dic.ParentId = Request.QueryString["id"] != null ? int.Parse(Request.QueryString["id"]) : 0;
                dic.Name = txtName.Text;
                dic.Description = txtDescription.Text;
                dic.Update();
                // Setting EditIndex to -1 before rebinding returns every row to display mode.
                gvDictionay.EditIndex = -1;
                BindGridView();
                PubFunc.RunScript(this, "alert('" + Resourse.Message.UpdateMsg + "');window.parent.frames[0].document.location = 'Left.aspx';", 1);
            }
            catch
            {
                PubFunc.RunScript(this, "alert('" + Resourse.Message.ErrorUpdateMsg + "');", 1);
            }
        }

        /// <summary>
        /// 取消修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvDictionay_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            gvDictionay.EditIndex = -1;
            BindGridView();
        }
        #endregion

        #region [ Button事件 ]
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                Entity.Dictionary dic = new Entity.Dictionary();
                dic.ParentId = Request.QueryString["id"] != null ? int.Parse(Request.QueryString["id"]) : 0;
                dic.Name = txtName.Text;
                dic.Description = txtDescription.Text;
                dic.Insert();
                BindGridView();
                // The boxes are cleared only after a successful insert, so a failed save keeps
                // what the user typed.
                txtName.Text = "";
                txtDescription.Text = "";
                PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');window.parent.frames[0].document.location = 'Left.aspx';", 1);
            }
            catch
            {
                PubFunc.RunScript(this, "alert('" + Resourse.Message.ErrorSaveMsg + "');", 1);
            }
        }
        #endregion
    }
}
