/*
 * Displays one inquiry record read-only, identified by the id query value, with buttons to add,
 * edit, delete or go back to the list. After Initial runs with that id, TransferData reads the
 * customer and contact labels as integer ids, replaces them with names and reformats the time.
 * Each navigation keeps the cstId query value when it is present, so the following page stays
 * scoped to that customer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Proxy;
using Entity;
using AgileBasic;
using Common;
using AgileControl;

namespace CRM.Care
{
    public class ViewInquery : AgilePage
    {
        protected HtmlForm form1;
        protected ImageButton imgBtnAdd;
        protected ImageButton imgBtnUpdate;
        protected ImageButton imgBtnDelete;
        protected ImageButton imgBtnHome;
        protected AgileLabel lblType;
        protected AgileLabel lblTitle;
        protected AgileLabel lblCustomer;
        protected AgileLabel lblInqueryPerson;
        protected AgileLabel lblContactWay;
        protected AgileLabel lblInqueryWay;
        protected AgileLabel lblInqueryTime;
        protected AgileLabel lblStatus;
        protected AgileLabel lblSummary;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["id"] != null)
                {
                    Initial(string.Empty, Request.QueryString["id"]);
                    // This must come after Initial, because TransferData parses the label texts as
                    // ids and needs them filled first.
                    this.TransferData();
                }
            }
        }

        private void TransferData()
        {
            // Any failure here jumps to the catch, and the steps after it are skipped. For
            // example, if the contact lookup fails, the customer name already set is overwritten
            // with "-", and the time stays unformatted.
            try
            {
                int id = int.Parse(lblCustomer.Text.Trim());
                lblCustomer.Text = new Entity.Customer().GetEntity(id).Name;
                int lmId = int.Parse(lblInqueryPerson.Text.Trim());
                lblInqueryPerson.Text = new LinkMan().GetEntity(lmId).Name;
                // An empty time stays empty; any other value is shown as yyyy-MM-dd HH:mm, with
                // the seconds dropped.
                lblInqueryTime.Text = lblInqueryTime.Text != "" ? DateTime.Parse(lblInqueryTime.Text).ToString("yyyy-MM-dd HH:mm") : "";

            }
            catch
            {
                lblCustomer.Text = "-";
            }
        }

        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("AddInquery.aspx?cstId=" + Request.QueryString["cstId"]);
            }
            else
            {
                Response.Redirect("AddInquery.aspx");
            }
        }

        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                if (Request.QueryString["cstId"] != null)
                {
                    Response.Redirect("UpdateInquery.aspx?id=" + Request.QueryString["id"] + "&cstId=" + Request.QueryString["cstId"]
);
                }
                else
                {
                    Response.Redirect("UpdateInquery.aspx?id=" + Request.QueryString["id"]);
                }
            }
        }

        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                try
                {
                    // Delete needs only the Id, so a fresh entity with just that field set is
                    // enough.
                    Inquery inq = new Inquery();
                    inq.Id = Convert.ToInt32(Request.QueryString["id"]);
                    inq.Delete();
                    if (Request.QueryString["cstId"] != null)
                    {
                        // The delete message is shown and then the browser moves on client-side;
                        // cstId is escaped because it is placed inside a JavaScript string
                        // literal.
                        PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.DeleteMsg + "');" + "Redirect('InqueryList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"].ToString()) + "');");
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.DeleteMsg + "');" + "Redirect('InqueryList.aspx');");
                    }
                }
                catch
                {
                    // Any failure during delete shows the error message and leaves the user on
                    // this page.
                    PubFunc.RunScript(this, "alert('" + CRM.Resourse.Message.ErrorDeleteMsg + "');", 1);
                }
            }
        }

        protected void imgBtnHome_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("InqueryList.aspx?cstId=" + Request.QueryString["cstId"]);
            }
            else
            {
                Response.Redirect("InqueryList.aspx");
            }
        }
    }
}
