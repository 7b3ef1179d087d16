/*
 * Gives a weekly, monthly or daily report a status taken from the dictionary by name and adds a
 * task that carries the reason typed by the user. Page_Load keeps the query values in ViewState,
 * and Button1_Click uses them. Without rptDay it updates the report detail and adds a weekly or
 * monthly task. With rptDay it updates the daily report and adds a one-day task.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Proxy;

namespace CRM.WorkReport
{
    public partial class WeeklyReportBack : System.Web.UI.Page
    {
        DictionaryProxy proxy = new DictionaryProxy();
        WeeklyReportDetailProxy WeeklyReportDetailProxy = new WeeklyReportDetailProxy();
        TaskProxy TaskProxy = new Proxy.TaskProxy();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Nothing is stored unless id is present. When it is, RptId, startime and endtime
                // must also be present or ToString throws, and startime must parse as a date.
                if (Request.QueryString["id"] != null)
                {
                    this.ViewState["id"] = Request.QueryString["id"].ToString();
                    string id = this.ViewState["id"].ToString();
                    this.ViewState["RptId"] = Request.QueryString["RptId"].ToString();
                    this.ViewState["startime"] = Request.QueryString["startime"].ToString();
                    DateTime datetime = DateTime.Parse(this.ViewState["startime"].ToString());
                    this.ViewState["endtime"] = Request.QueryString["endtime"].ToString();
                    if (Request.QueryString["tye"] != null)
                        this.ViewState["tye"] = Request.QueryString["tye"].ToString();
                }
            
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (Request.QueryString["rptDay"] == null)
            {
                Entity.Dictionary week = proxy.Bussiness.GetDictionaryByName("周报表");

                Entity.Dictionary month = proxy.Bussiness.GetDictionaryByName("月报表");
                Entity.Dictionary back = proxy.Bussiness.GetDictionaryByName("退还");
                // tye equal to "1" selects status code 13 and the monthly type id, and any other
                // case uses 6 and the weekly type id.
                if (Request.QueryString["tye"] != null && this.ViewState["tye"].ToString()=="1")
                {
                   
                    WeeklyReportDetailProxy.UpdateStatus(13, this.ViewState["id"].ToString(), "", "", back.Id.ToString());
                   // The stored id and RptId are parsed to int and the stored dates to DateTime,
                   // so malformed values throw here.
                   TaskProxy.AddTask("退还", txtAreaReason.Text, DateTime.Parse(this.ViewState["startime"].ToString()), DateTime.Parse(this.ViewState["endtime"].ToString()), int.Parse(this.ViewState["id"].ToString()), month.Id, int.Parse(this.ViewState["RptId"].ToString())); 
                    PubFunc.RunScript(this, "alert('退回成功！');window.close();", 2);

                     
                }
                else
                {
                    WeeklyReportDetailProxy.UpdateStatus(6, this.ViewState["id"].ToString(), "", "", back.Id.ToString());
                    TaskProxy.AddTask("退还", txtAreaReason.Text, DateTime.Parse(this.ViewState["startime"].ToString()), DateTime.Parse(this.ViewState["endtime"].ToString()), int.Parse(this.ViewState["id"].ToString()), week.Id, int.Parse(this.ViewState["RptId"].ToString()));
                    PubFunc.RunScript(this, "alert('退回成功！');window.close();", 2);


                }
            }
            else
            {
                // The daily report is found by the RptId query value. Its Status is set before
                // Update saves it.
                Entity.DailyReport rpt = new Entity.DailyReport().GetEntity(Request.QueryString["RptId"]);
                rpt.Status = new Proxy.DictionaryProxy().GetDictionaryByName("退还").Id;
                rpt.Update();
                Proxy.TaskProxy task = new Proxy.TaskProxy();
                // The task spans just the report's date, belongs to the report's user and points
                // to the report through its Id.
                task.AddTask(DateTime.Parse(rpt.Date.ToString()).ToString("yyyy-MM-dd") + "日报表", txtAreaReason.Text, DateTime.Parse(rpt.Date.ToString()), DateTime.Parse(rpt.Date.ToString()), int.Parse(rpt.userId.ToString()), new Proxy.DictionaryProxy().GetDictionaryByName("日报表").Id, rpt.Id);
              PubFunc.RunScript(this, "alert('退回成功！');window.close();", 2);
            }
            PubFunc.RunScript(this, " window.close();");
            // Session["back"] is set after either path.
            Session["back"] = "back";
        }
        protected void Button2_Click(object sender, EventArgs e)
        { 
        }
    }
}
