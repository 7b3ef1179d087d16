/*
 * Shows one care plan read-only, chosen by the id query value, and offers add, edit, delete and
 * back-to-list actions. On first load the base page binds the record and the plan start date is
 * reformatted. The customer, linkman and charge-person labels are bound as numeric ids and then
 * swapped for the matching entity names. Each action keeps the cstId query value when it is
 * present, so navigation stays within that customer's lists.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Entity;

namespace CRM.CarePlan
{
    public partial class ViewCarePlan : AgileControl.AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                // Postbacks come only from the buttons, which redirect or run script, so nothing
                // is rebound.
                return;
            }
            // Without an id nothing is bound, and the labels stay as they are in the markup.
            if (Request.QueryString["id"] != null)
            {
                base.Initial("", Request.QueryString["id"].ToString());
                Common.Common.Function fun = new Common.Common.Function();
                lblPlanStart.Text = fun.FormartDateTimeString(lblPlanStart.Text);
                TransferData();
            }
        }
        /// <summary>
        /// Each step parses a label's text as an id and replaces it with that entity's Name. The
        /// steps run in order inside one try, so a failure, such as a blank or non-numeric label,
        /// leaves that label and every later one showing the raw value while earlier ones keep
        /// their names.
        /// </summary>
        private void TransferData()
        {
            try
            {
                int customerId = int.Parse(lblCustomerId.Text.Trim());
                lblCustomerId.Text = new Entity.Customer().GetEntity(customerId).Name;
                int linkManId = int.Parse(lblLinkman.Text.Trim());
                lblLinkman.Text = new Entity.LinkMan().GetEntity(linkManId).Name;
                int sysUserId = int.Parse(lblChargePerson.Text.Trim());
                lblChargePerson.Text = new Entity.SysUser().GetEntity(sysUserId).Name;
            }
            catch { }
        }
        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("AddCarePlan.aspx?cstId=" + Request.QueryString["cstId"]);
            }
            else
            {
                Response.Redirect("AddCarePlan.aspx");
            }
        }
        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            // Without an id the edit button does nothing.
            if (Request.QueryString["id"] != null)
            {
                if (Request.QueryString["cstId"] != null)
                {
                    Response.Redirect("UpdateCarePlan.aspx?id=" + Request.QueryString["id"]+"&cstId="+Request.QueryString["cstId"]);
                }
                else
                {
                    Response.Redirect("UpdateCarePlan.aspx?id=" + Request.QueryString["id"].ToString());
                }
            }
        }
        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                try
                {
                    // Deletes by id alone, then base.Update runs. If either throws, control goes
                    // to the catch, which shows the delete error instead of redirecting.
                    new Entity.CarePlan() { Id = Convert.ToInt32(Request.QueryString["id"]) }.Delete();
                    base.Update();
                    if (Request.QueryString["cstId"] != null)
                    {
                        // The cstId value is JavaScript-encoded because it is placed inside a
                        // single-quoted script literal.
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.DeleteMsg + "');Redirect('CarePlanList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["cstId"].ToString()) + "');");
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('" + Resourse.Message.DeleteMsg + "');Redirect('CarePlanList.aspx');");
                    }
                }
                catch
                {
                    PubFunc.RunScript(this, "alert('" + Resourse.Message.ErrorDeleteMsg + "');", 1);
                }
            }
        }
        protected void imgBtnHome_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null)
            {
                Response.Redirect("CarePlanList.aspx?cstId=" + Request.QueryString["cstId"]);
            }
            else
            {
                Response.Redirect("CarePlanList.aspx");
            }
        }
    }
}
