/*
 * Shows one product, picked by the "id" query value, and offers buttons to add, edit or delete it
 * or to go back to the list. On first load the id is stored in ViewState, so the button postbacks
 * still know the record after the query string is no longer read. Each navigation passes the
 * optional "type" query value on. The photo label is read only after Initial has run, so the image
 * shown depends on what that call leaves in the label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using CRM.Resourse;
using CRM;
using AgileControl;

namespace CRM.Production
{
    public partial class ViewProduction : AgilePage
    {
        #region 初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The page needs an "id" in the query string; without one, ToString on the null
                // value throws before Initial runs.
                this.ViewState["ID"] = Request.QueryString["id"].ToString();
                Initial(string.Empty, this.ViewState["ID"]);

                #region 图片
                // An empty photo name or a "-" placeholder both count as no photo, so the stock
                // image is used.
                if ((lblPhoto.Text == "")|| (lblPhoto.Text == "-"))
                {
                    img.ImageUrl = "~/images/nothing.jpg";

                }
                else
                {
                    // Trim drops stray spaces so the stored file name forms a usable path under
                    // the final upload folder.
                    img.ImageUrl = "~/UploadFiles/final/" + lblPhoto.Text.Trim();
                }
                #endregion
            }
        }

        #endregion

        #region 事件处理
        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["type"] != null)
            {
                Response.Redirect("AddProduction.aspx?type=" + Request.QueryString["type"].ToString());
            }
            else
            {
                Response.Redirect("AddProduction.aspx");
            }
        }

        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["type"] != null)
            {
                // The id comes from ViewState, set on first load, so it matches the record the
                // page is showing.
                Response.Redirect("UpdateProduction.aspx?id=" + this.ViewState["ID"].ToString() + "&type=" + Request.QueryString["type"].ToString());
            }
            else
            {
                Response.Redirect("UpdateProduction.aspx?id=" + this.ViewState["ID"].ToString());
            }
        }

        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            Proxy.ProductionProxy productionProxy = new Proxy.ProductionProxy();
            Entity.Production spirit = new Entity.Production();

            // int.Parse throws on a non-numeric id, which stops the delete before any check runs.
            spirit.Id = int.Parse(this.ViewState["ID"].ToString());
            // The record is deleted only when the proxy reports it unused; otherwise the user gets
            // an alert and stays on the page.
            if (productionProxy.CanDeleteProduction(this.ViewState["ID"].ToString()))
            {
                spirit.Delete();
                if (Request.QueryString["type"] != null)
                {
                    // The type value is URL-encoded for the query string and then
                    // JavaScript-string-encoded, because it ends up inside a quoted literal in the
                    // emitted script.
                    PubFunc.RunScript(this, "alert('" + Message.DeleteMsg + "');Redirect('ProductionList.aspx?type=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["type"].ToString())) + "');");
                }
                else
                {
                    PubFunc.RunScript(this, "alert('" + Message.DeleteMsg + "');Redirect('ProductionList.aspx');");
                }
            }
            else
            {
                PubFunc.RunScript(this, "alert('该产品已被使用,不允许删除!');", 1);
            }
           
        }

        protected void imgBtnHome_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["type"] != null)
            {
                Response.Redirect("ProductionList.aspx?type=" + Request.QueryString["type"].ToString());
            }
            else
            {
                Response.Redirect("ProductionList.aspx");
            }
        }
        #endregion
    }
}
