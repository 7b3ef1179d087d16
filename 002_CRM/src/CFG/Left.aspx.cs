/*
 * Shows the dictionary hierarchy as a TreeView whose branches load lazily. The first request
 * builds a root valued 0 together with its direct children. Each later expand of a node that has
 * children raises TreeNodePopulate, which runs BindNode for just that node. BindNode asks
 * DictionaryProxy for the entries under a node's value, so every node value must parse as an
 * integer.
 */
using System;
using Bussiness;
using Proxy;

namespace CRM.CFG
{
    public partial class Left : AgileControl.AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The tree is built only on the first request; on postbacks the nodes loaded so far
            // come back from view state, and rebinding would add a second root.
            if (!IsPostBack)
            {
                BindTree();
            }
        }

        /// <summary>
        /// 绑定树
        /// </summary>
        private void BindTree()
        {
            System.Web.UI.WebControls.TreeNode rootNode = new System.Web.UI.WebControls.TreeNode();
            rootNode.Value = "0";
            rootNode.Text = "<a style=\"cursor:hand\" title=\"" + rootNode.Value + "\" Class=\"aClass\"> 字典树</a>";
            // The root's children are loaded at once by the BindNode call below rather than on
            // demand.
            rootNode.PopulateOnDemand = false;
            BindNode(rootNode);
            DictionaryTree.Nodes.Add(rootNode);
        }


        /// <summary>
        /// 按条件动态绑定树
        /// </summary>
        /// <param name="ParentNode">源结点</param>
        protected void BindNode(System.Web.UI.WebControls.TreeNode ParentNode)
        {
            DictionaryProxy bc = new DictionaryProxy();
            System.Collections.Generic.IList<Entity.Dictionary> ieDic = bc.GetByParentID(int.Parse(ParentNode.Value));

            foreach (Entity.Dictionary ic in ieDic)
            {
                System.Web.UI.WebControls.TreeNode tnItem = new System.Web.UI.WebControls.TreeNode();
                tnItem.Value = ic.Id.ToString();
                tnItem.Text = System.Web.HttpUtility.HtmlEncode(ic.Name);
                tnItem.Expanded = false;
                // Only entries that have children are marked PopulateOnDemand, so a plus sign
                // appears only where there is something to load. For example, an entry with id 12
                // and no children becomes a plain leaf whose click does nothing (SelectAction
                // None).
                bool have = bc.ExistsChild(ic.Id);
                tnItem.PopulateOnDemand = have;
                if (have)
                {
                    tnItem.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Select;
                    // Branches get the same anchor markup as the root, with the entry id in the
                    // title attribute, while leaves keep the plain encoded name.
                    tnItem.Text = "<a style=\"cursor:hand\" title=\"" + tnItem.Value + "\" Class=\"aClass\">" + System.Web.HttpUtility.HtmlEncode(ic.Name) + " </a>";
                }
                else
                {
                    tnItem.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.None;
                }
                ParentNode.ChildNodes.Add(tnItem);
            }
        }

        /// <summary>
        /// 鼠标点击小＋的时候自动加载树下面的子结点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DictionaryTree_TreeNodePopulate(object sender, System.Web.UI.WebControls.TreeNodeEventArgs e)
        {
            // e.Node is the node whose plus was clicked, and its Value is the parent id that
            // BindNode passes to GetByParentID.
            this.BindNode(e.Node);
        }

        /// <summary>
        /// 收缩树
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnClospan_Click(object sender, EventArgs e)
        {
            this.DictionaryTree.CollapseAll();
        }

        /// <summary>
        /// 展开树
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnExpand_Click(object sender, EventArgs e)
        {
            this.DictionaryTree.ExpandAll();
        }
    }
}
