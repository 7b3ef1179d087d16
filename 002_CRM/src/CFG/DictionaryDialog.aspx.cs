/*
 * Shows the direct children of one dictionary entry as single-level nodes when the page is opened
 * with a parentDicId query value. The parent's name becomes the title, and each dictionary whose
 * ParentId matches becomes a root node whose value and tooltip both hold its id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Proxy;
using Entity;
using AgileBasic;

namespace CRM.CFG
{
    public class DictionaryDialog : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Label lblTitle;
        protected TreeView tvDictionary;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["parentDicId"] != null)
                {
                    // parentDicId must be an integer; int.Parse throws on any other text.
                    int parentId = int.Parse(Request.QueryString["parentDicId"].ToString());
                    Entity.Dictionary dic = new Entity.Dictionary();
                    dic = dic.GetEntity(parentId);
                    this.lblTitle.Text = dic.Name + "列表";
                    DictionaryProxy dp = new DictionaryProxy();
                    // All dictionaries are loaded and then filtered in memory. Nodes appear in the
                    // order GetAll returns them.
                    var dics = from d in dp.GetAll()
                               where d.ParentId == parentId
                               select d;
                    foreach (Entity.Dictionary d in dics)
                    {
                        TreeNode child = new TreeNode();
                        child.Text = d.Name;
                        child.Value = d.Id.ToString();
                        child.ToolTip = d.Id.ToString();
                        this.tvDictionary.Nodes.Add(child);
                    }
                }
            }
        }
    }
}
