/*
 * Maintains the dictionary as a single, fully loaded TreeView beside view, add and update panels,
 * and the handlers show at most one panel at a time by setting its CSS display. The first request
 * reads every entry with GetAll and builds the whole tree in memory under a root valued 0.
 * Selecting a node fills the view panel from the node's text, its tooltip (the description) and
 * its parent. Add and update write through Entity.Dictionary and then patch the affected node in
 * place, while delete removes the selected subtree from the database and rebuilds the tree. All
 * handlers act on tvDictionary.SelectedNode, which Page_Load sets by selecting the root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bussiness;
using Entity;
using Proxy;
using System.Data;
using System.Web;

namespace CRM.CFG
{
    public partial class DictionaryTree : System.Web.UI.Page
    {
        #region 页面

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // ExpandDepth 1 shows the root's direct children at first and leaves deeper levels
                // collapsed.
                tvDictionary.ExpandDepth = 1;
                BindTree();
                // Selecting the root up front gives the add, update and delete handlers a
                // SelectedNode to work on.
                this.tvDictionary.Nodes[0].Selected = true;
                lblDescription_View.Text = HttpUtility.HtmlEncode(this.tvDictionary.SelectedNode.ToolTip);
                lblName_View.Text = this.tvDictionary.SelectedNode.Text;
                lblParent_view.Text = "-";
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 绑定树
        /// </summary>
        private void BindTree()
        {
            Entity.Dictionary dic = new Entity.Dictionary();
            List<Entity.Dictionary> list = dic.GetAll();


            TreeNode tn = new TreeNode("字典树", "0");
            tn.ToolTip = "字典树";
            this.tvDictionary.Nodes.Add(tn);
            RecursiveBinding(list, tn);
        }

        /// <summary>
        /// 绑定树（树节点）
        /// </summary>
        /// <param name="source">list集合</param>
        /// <param name="parentNode">树节点</param>
        /// <remarks>绑定树方法时所使用的递归方法</remarks>
        private void RecursiveBinding(List<Entity.Dictionary> source, TreeNode parentNode)
        {
            TreeNode tnTchild;
            int parentId = Int32.Parse(parentNode.Value);
            // Each call scans the whole list for children of this node's id, so building n entries
            // takes about n times n comparisons. An entry whose ParentId matches no node reachable
            // from 0 is never shown.
            List<Entity.Dictionary> childList = source.Where(t => t.ParentId == parentId).ToList<Entity.Dictionary>();
            foreach (Entity.Dictionary Entity in childList)
            {
                tnTchild = new TreeNode();
                // Names are HTML-encoded for display while the tooltip keeps the raw description;
                // code that reads node Text back as a name decodes it, as imgBtnUpdate does.
                tnTchild.Text = HttpUtility.HtmlEncode(Entity.Name);
                tnTchild.Value = Entity.Id.ToString();
                tnTchild.ToolTip = Entity.Description;
                parentNode.ChildNodes.Add(tnTchild);
                //递归添加子节点
                RecursiveBinding(source, tnTchild);
            }
        }

        #endregion

        #region 树的操作

        protected void tvDictionary_SelectedNodeChanged(object sender, EventArgs e)
        {
            view.Style["display"] = "block";
            add.Style["display"] = "none";
            update.Style["display"] = "none";
            lblDescription_View.Text = HttpUtility.HtmlEncode(this.tvDictionary.SelectedNode.ToolTip);
            lblName_View.Text = this.tvDictionary.SelectedNode.Text;
            if (tvDictionary.SelectedNode.Depth == 0)
            {
                lblParent_view.Text = "-";
            }
            else
            {
                lblParent_view.Text = this.tvDictionary.SelectedNode.Parent.Text;
            }
            txtParent_add.Text = this.tvDictionary.SelectedNode.Text;
        }

        #endregion

        #region 按钮的操作

        #region 添加按钮操作

        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            view.Style["display"] = "none";
            add.Style["display"] = "block";
            update.Style["display"] = "none";
            txtDesc_add.Text = string.Empty;
            txtname_add.Text = string.Empty;
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Entity.Dictionary dic = new Entity.Dictionary();
            dic.Description = txtDesc_add.Text.Trim();
            dic.Name = txtname_add.Text.Trim();
            // The new entry goes under whichever node is selected; when the root is selected,
            // ParentId is 0.
            dic.ParentId = Int32.Parse(this.tvDictionary.SelectedNode.Value);
            // Insert returns the stored entry, and its Id becomes the new node's value so that
            // later updates and deletes can find it.
            Entity.Dictionary newDic = dic.Insert();
            TreeNode tn = new TreeNode();
            tn.Text = HttpUtility.HtmlEncode(dic.Name);
            tn.Value = newDic.Id.ToString();
            tn.ToolTip = dic.Description;
            this.tvDictionary.SelectedNode.ChildNodes.Add(tn);
            // The new node is selected before the labels are filled, so the labels describe it.
            // Its Parent is the node that was selected on entry, which is then expanded so the new
            // child is visible.
            tn.Selected = true;
            view.Style["display"] = "block";
            add.Style["display"] = "none";
            update.Style["display"] = "none";
            lblDescription_View.Text = HttpUtility.HtmlEncode(this.tvDictionary.SelectedNode.ToolTip);
            lblName_View.Text = this.tvDictionary.SelectedNode.Text;
            lblParent_view.Text = this.tvDictionary.SelectedNode.Parent.Text;
            this.tvDictionary.SelectedNode.Parent.Expand();
        }
        #endregion

        #region 删除结点操作

        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // The root is no entry of its own: deleting it would take every entry with it.
            if (this.tvDictionary.SelectedNode.Parent == null)
            {
                PubFunc.RunScript(this, "alert('不能删除根节点！');");
                return;
            }
            view.Style["display"] = "none";
            update.Style["display"] = "none";
            add.Style["display"] = "none";
            TreeNode tn = this.tvDictionary.SelectedNode.Parent;
            List<int> DeleteList = new List<int>();
            // DeleteNodes walks the selected subtree depth first, so every node in it reaches the
            // list, each parent ahead of its children.
            DeleteNodes(this.tvDictionary.SelectedNode, DeleteList);
            foreach (int id in DeleteList)
            {
                Entity.Dictionary d = new Entity.Dictionary();
                d.Id = id;
                d.Delete();
            }
            // The tree is bound anew without the deleted entries, so that the page addresses its nodes by their positions as they now stand.
            string parentPath = tn.ValuePath;
            this.tvDictionary.Nodes.Clear();
            BindTree();
            // FindNode looks the parent up by its chain of values, which the rebuild leaves
            // unchanged. Every ancestor is then expanded so the reselected parent is visible.
            tn = this.tvDictionary.FindNode(parentPath);
            for (TreeNode n = tn; n != null; n = n.Parent) n.Expand();
            tn.Selected = true;
        }

        /// <summary>
        /// 选中删除的树节点
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="DeleteList"></param>
        protected void DeleteNodes(TreeNode parentNode, List<int> DeleteList)
        {
            // Children are read from the tree itself, which BindTree loads completely, so the walk
            // covers the stored hierarchy below this node.
            if (parentNode.ChildNodes.Count > 0)
            {
                foreach (TreeNode tn in parentNode.ChildNodes)
                {
                    DeleteList.Add(Int32.Parse(parentNode.Value));
                    DeleteNodes(tn, DeleteList);
                }
            }
            else
            {
                DeleteList.Add(Int32.Parse(parentNode.Value));
            }
        }

        #endregion

        #region 更新按钮操作

        /// <summary>
        /// 保存更新事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            Entity.Dictionary dic = new Entity.Dictionary();
            // The stored entry is reloaded by the node's value, so Update writes back its other
            // fields as they were loaded and changes only the name and description.
            dic = dic.GetEntity(this.tvDictionary.SelectedNode.Value);
            dic.Name = txtName_update.Text.Trim();
            dic.Description = txtDesc_update.Text.Trim();
            dic.Update();
            // The node and the labels are patched in place rather than by rebuilding the tree,
            // which keeps the current selection and expansion.
            this.tvDictionary.SelectedNode.Text = HttpUtility.HtmlEncode(dic.Name);
            this.tvDictionary.SelectedNode.ToolTip = dic.Description;
            lblDescription_View.Text = HttpUtility.HtmlEncode(dic.Description);
            lblName_View.Text = HttpUtility.HtmlEncode(dic.Name);
            lblParent_view.Text = this.tvDictionary.SelectedNode.Parent.Text;
            this.tvDictionary.SelectedNode.Parent.Expand();
            view.Style["display"] = "block";
            update.Style["display"] = "none";
            add.Style["display"] = "none";
        }

        /// <summary>
        /// 更新元素
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // With the root selected, Parent is null and this line throws; the empty catch
                // then leaves the panels unchanged, so the root cannot be edited.
                Label1.Text = this.tvDictionary.SelectedNode.Parent.Text;
                txtDesc_update.Text = this.tvDictionary.SelectedNode.ToolTip;
                // Node text is stored HTML-encoded, so it is decoded for the edit box, and
                // btnUpdate encodes it again.
                txtName_update.Text = HttpUtility.HtmlDecode(this.tvDictionary.SelectedNode.Text);
                view.Style["display"] = "none";
                update.Style["display"] = "block";
                add.Style["display"] = "none";
            }
            catch
            {

            }
        }
        #endregion
        #endregion


    }
}
