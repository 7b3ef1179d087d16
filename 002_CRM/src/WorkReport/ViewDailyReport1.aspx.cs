/*
 * Read-only view of one daily report chosen by the "Id" query string. The inherited Initial fills
 * the labels. TranferData replaces the status id in lblStatus with its dictionary name, and the
 * date label is reformatted. The update button stays visible only for status 退还 and leads to
 * UpdateDailyReport.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Entity;
using Proxy;

namespace CRM.WorkReport
{
    public partial class ViewDailyReport1 : AgileControl.AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                base.Initial("", Request.QueryString["Id"]);
                TranferData();
                Common.Common.Function function = new Common.Common.Function();
                lblDate.Text = function.FormartDateTimeString(lblDate.Text);
                EnableUpdate();
            }
        }
        //Enable update button
        private void EnableUpdate()
        {
            Entity.DailyReport dr = (new Entity.DailyReport()).GetEntity(Request.QueryString["Id"]);
            // Loads the report again by id and compares the name of its status entry. Any other
            // status hides the update button.
            if((new Dictionary()).GetEntity(dr.Status).Name!="退还")
                imgBtnUpdate.Visible = false;
        }
        protected void TranferData()
        {
            string Status = lblStatus.Text; 
            // Depends on lblStatus holding the status id at this point, so this must run after
            // Initial.
            lblStatus.Text=new Dictionary().GetEntity(Status).Name;
        }
        // Go back
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("DailyReportList.aspx");
        }
        //Update
        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("UpdateDailyReport.aspx?isView=view&Id=" + Request.QueryString["Id"]);
        }
    }
}
