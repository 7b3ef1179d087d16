/*
 * Shows one business chance read-only and routes its toolbar buttons. The record id comes from the
 * id query value; it is kept in ViewState and handed to Initial on first load, after which
 * FormartTime reformats the two date labels. The add, update, delete and home handlers each
 * rebuild their target URL from the cstId and type query values, so the context the user arrived
 * from is kept across pages. Deletion first asks the proxy whether the id held in hfId may be
 * deleted.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AgileControl;
using Entity;
using Proxy;
using CRM.Resourse;

namespace CRM.BussinessChance
{
    public partial class ViewBussinessChance : AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // int.Parse throws if id is missing or not numeric, and the parsed value is stored
                // in ViewState as an int.
                ViewState["ID"] = int.Parse(Request.QueryString["id"].ToString());
                Initial(string.Empty, ViewState["ID"]);
               // This must run after Initial, because it reformats whatever text the date labels
               // hold by then.
               FormartTime();
            }  
        }
        public void FormartTime()
        {
            Common.Common.Function formart = new Common.Common.Function();
            // Both dates are reformatted only when both labels are non-empty; if either one is
            // blank, neither is changed.
            if (lblStartFrom.Text != "" && lblPlanToEnd.Text != "")
            {
                lblStartFrom.Text = formart.FormartDateTimeString(lblStartFrom.Text);
                lblPlanToEnd.Text = formart.FormartDateTimeString(lblPlanToEnd.Text);
            }
        }

        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {

            // These handlers share a routing rule: a type value other than "s" matches no
            // redirect, so the click leaves the page as it is, whether or not cstId is present.
            if (Request.QueryString["cstId"] != null && Request.QueryString["type"] != null)
            {
                if (Request.QueryString["type"].ToString() == "s")
                {
                    Response.Redirect("AddBuessinessChance.aspx?cstId=" + Request.QueryString["cstId"] + "&type=" + Request.QueryString["type"].ToString());
                }
            }
            else if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("AddBuessinessChance.aspx?cstId=" + Request.QueryString["cstId"]);
            }
            else if (Request.QueryString["type"] != null)
            {
                if (Request.QueryString["type"].ToString() == "s")
                {
                    Response.Redirect("AddBuessinessChance.aspx?type=" + Request.QueryString["type"].ToString());
                }            }
            else
            {
                Response.Redirect("AddBuessinessChance.aspx");
            }
        }

        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            // Without an id query value the button does nothing.
            if (Request.QueryString["id"] != null)
            {
               
                // Unlike the add handler, when cstId is present and type is not "s", the next
                // branch still redirects with id and cstId only.
                if (Request.QueryString["cstId"] != null && Request.QueryString["type"] != null && Request.QueryString["type"].ToString() == "s")
                {
                    Response.Redirect("UpdateBuessinessChance.aspx?id=" + Request.QueryString["id"] + "&cstId=" + Request.QueryString["cstId"] + "&type=" + Request.QueryString["type"].ToString());

                }
                else if (Request.QueryString["cstId"] != null)
                {
                    Response.Redirect("UpdateBuessinessChance.aspx?id=" + Request.QueryString["id"] + "&cstId=" + Request.QueryString["cstId"].ToString());
                }
                else if (Request.QueryString["type"] != null)
                {
                    if (Request.QueryString["type"].ToString() == "s")
                    {
                        Response.Redirect("UpdateBuessinessChance.aspx?id=" + Request.QueryString["id"] + "&type=" + Request.QueryString["type"].ToString());

                    }
                }
                else
                {
                    Response.Redirect("UpdateBuessinessChance.aspx?id=" + Request.QueryString["id"]);
                }
            }

        }

        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            BussinessChanceProxy op = new BussinessChanceProxy();

            // Deletion goes ahead only when the proxy approves the id in hfId; otherwise an alert
            // is shown and nothing is deleted.
            if (op.CanDeleteBussinessChance(hfId.Value))
            {
                Entity.BussinessChance bc = new Entity.BussinessChance();
                // Only Id is set on the new entity before Delete is called, and int.Parse throws
                // if hfId is empty or non-numeric.
                bc.Id = int.Parse(hfId.Value);
                bc.Delete();

                if (Request.QueryString["cstId"] != null && Request.QueryString["type"] != null && Request.QueryString["type"].ToString() == "s")
                {
                    // cstId is URL-encoded and then JavaScript-string-encoded so it fits inside
                    // the quoted Redirect argument; type needs only the JavaScript encoding.
                    PubFunc.RunScript(this, "alert('" + Message.DeleteMsg + "');" + "Redirect('" + "BuessinessChanceList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["cstId"])) + "&type=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["type"].ToString()) + "');");
                }
                else if (Request.QueryString["cstId"] != null)
                {
                    PubFunc.RunScript(this, "alert('" + Message.DeleteMsg + "');" + "Redirect('" + "BuessinessChanceList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["cstId"])) + "');");
                }
                else if (Request.QueryString["type"] != null)
                {
                    if (Request.QueryString["type"].ToString() == "s")
                    {
                        // type is known to equal "s" here, so concatenating it unencoded adds only
                        // that literal.
                        PubFunc.RunScript(this, "alert('" + Message.DeleteMsg + "');" + "Redirect('" + "BuessinessChanceList.aspx?type=" + Request.QueryString["type"].ToString() + "');");
                    }
                }
                else
                {
                    PubFunc.RunScript(this, "alert('" + Message.DeleteMsg + "');" + "Redirect('" + "BuessinessChanceList.aspx');");
                }
            }
            else
            {
                PubFunc.RunScript(this, "alert('该商机已被使用,不允许删除!');", 1);
            }
        }

        protected void imgBtnHome_Click(object sender, ImageClickEventArgs e)
        {
            // Request.QueryString lookups ignore key case, so "Id" here reads the same value as
            // "id" used by the other handlers.
            if (Request.QueryString["Id"] != null && Request.QueryString["cstId"] != null && Request.QueryString["type"] !=null)
            {

                if (Request.QueryString["type"].ToString() == "s")
                {
                    Response.Redirect("BuessinessChanceList.aspx?Id=" + Request.QueryString["Id"].ToString() + "&cstId=" + Request.QueryString["cstId"].ToString()+"&type="+Request.QueryString["type"].ToString());
                }
            }
            else if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("BuessinessChanceList.aspx?Id=" + Request.QueryString["Id"].ToString() + "&cstId=" + Request.QueryString["cstId"].ToString());
            }
            else if (Request.QueryString["type"] != null)
            {
                if (Request.QueryString["type"].ToString() == "s")
                {
                    Response.Redirect("BuessinessChanceList.aspx?Id=" + Request.QueryString["Id"].ToString()+"&type="+Request.QueryString["type"].ToString());
                }
            
            }
            else
            {
                Response.Redirect("BuessinessChanceList.aspx");
            }
            
        }
    }
}
