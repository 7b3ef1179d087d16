/*
 * Shows the daily reports for one date, taken from the "Date" query string, in a repeater; each
 * row may or may not have a report (rptId). BindGrid stores the date and the session user in
 * Session-backed properties that the button handlers read later. The Show helpers decide per row
 * which template controls are visible; "isChk" hides all editing. Save writes each row's
 * suggestion back to its report. Approve also sets the status to the 完成 dictionary entry and
 * removes the report's task; rows without a report get a new completed report inserted.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using Proxy;
using Entity;
using System.Data;
using System.Configuration;

namespace CRM.WorkReport
{
    public partial class DailyReportCollectList : Page
    {
        /// <summary>
        /// These are static, but each reads and writes the current Session, so every user keeps
        /// their own values under these fixed keys.
        /// </summary>
        protected static string Date { get { return System.Web.HttpContext.Current.Session["DailyReportCollectList.Date"] as string; } set { System.Web.HttpContext.Current.Session["DailyReportCollectList.Date"] = value; } }
        protected static SysUser user { get { return System.Web.HttpContext.Current.Session["DailyReportCollectList.user"] as SysUser; } set { System.Web.HttpContext.Current.Session["DailyReportCollectList.user"] = value; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindGrid();
                #region check if is the check
                if (Request.QueryString["isChk"] != null)
                {
                    imgBtnAdd.Visible = false;
                    imgBtnUpdate.Visible = false;
                }
                #endregion
            }
        }
        //Bind data
        protected void BindGrid()
        {
            string date="";
            #region date
            if (Request.QueryString["Date"] != null)
            {
                // The date is normalised to yyyy-MM-dd. Without "Date", date stays empty and the
                // title and Date are left unchanged.
                date = DateTime.Parse(Request.QueryString["Date"]).ToString("yyyy-MM-dd");
                Date = date;
                lblTitle.Text = Date;
            }
            #endregion
            string userSessionAccount = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            // If no user is in the session, user is null and user.Id throws.
            user = Session[userSessionAccount] as SysUser;
            rptDailyGrid.DataSource = new DailyReportProxy().Get(1, user.Id.ToString(), date);
            rptDailyGrid.DataBind();
        }
        #region show text label ect
        /// <summary>
        /// True only when "isChk" is absent, the row has a report, and its status is 已提交.
        /// </summary>
        public bool Show(string rptId,string status)
        {
            bool visible = true;
            if (Request.QueryString["isChk"] != null)
            {
                visible = false;
            }
            else
            {
                if (rptId == "")
                {
                    visible = false;
                }
                else
                {
                    if(rptId!=""&&status!="已提交")
                    {
                        visible=false;
                    }
                }
            }
            return visible;
        }

        /// <summary>
        /// True when "isChk" is absent and the row has a report; status is not checked.
        /// </summary>
        public bool Showtxt(string rptId, string status)
        {
            bool visible = true;
            if (Request.QueryString["isChk"] != null)
            {
                visible = false;
            }
            else
            {
                if (rptId == "")
                {
                    visible = false;
                }
            }
            return visible;
        }
        /// <summary>
        /// True only when "isChk" is absent, the row has a report, and its status is 退还.
        /// </summary>
        public bool ShowlblStatus(string rptId, string status)
        {
            bool visible = false;
            if (Request.QueryString["isChk"] == null)
            {
                if (rptId != "" && status == "退还")
                {
                    visible = true;
                }
            }
            return visible;
        }
        /// <summary>
        /// True only in check mode.
        /// </summary>
        protected bool showlbl()
        {
            if (Request.QueryString["isChk"] != null)
                return true;
            return false;
        }
        #endregion

        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            
            // The rows are queried again, and table row i is paired with repeater item i. This
            // relies on the query returning the same rows in the same order as at bind time. It
            // also needs "Date" in the query string.
            DataTable dt = new DailyReportProxy().Get(1, user.Id.ToString(), DateTime.Parse(Request.QueryString["Date"]).ToString("yyyy-MM-dd"));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows without a report are skipped when saving.
                if (dt.Rows[i]["rptId"] != DBNull.Value)
                {
                    Entity.DailyReport daily = new Entity.DailyReport().GetEntity(dt.Rows[i]["rptId"].ToString());
                    daily.Suggestion = (rptDailyGrid.Items[i].FindControl("txtSuggestion") as TextBox).Text;
                    daily.Update();
                }
            }
            PubFunc.RunScript(this, "alert('保存成功！');window.location.href='DailyRptCollectLists.aspx'", 2);
        }

        protected void btnBack_click(object sender, ImageClickEventArgs e)
        {
            // Rebinding throws away any suggestions typed but not saved.
            BindGrid();
        }

        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            DataTable dt = new DailyReportProxy().Get(1, user.Id.ToString(), DateTime.Parse(Request.QueryString["Date"]).ToString("yyyy-MM-dd"));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["rptId"] != DBNull.Value)
                {
                    Entity.DailyReport daily = new Entity.DailyReport().GetEntity(dt.Rows[i]["rptId"].ToString());
                    daily.Suggestion = (rptDailyGrid.Items[i].FindControl("txtSuggestion") as TextBox).Text;
                    // The status id is looked up by name once for each row.
                    daily.Status = new DictionaryProxy().GetDictionaryByName("完成").Id;
                    daily.Update();
                    #region Delete audit
                    // Finds the report's task by report id and the id of the 日报表 entry and deletes
                    // it. Any failure is ignored, so a missing task does not stop approval.
                    try
                    {
                        Task task = new TaskProxy().GetTaskByRptId(daily.Id.ToString(), new DictionaryProxy().GetDictionaryByName("日报表").Id.ToString());
                        task.Delete();
                    }
                    catch { }
                    #endregion
                }
                else
                {
                    // The new report is created for the user id in the row's Id column, is marked
                    // complete, and gets no suggestion.
                    Entity.DailyReport daily=new Entity.DailyReport();
                    daily.Status=new DictionaryProxy().GetDictionaryByName("完成").Id;
                    daily.userId=int.Parse(dt.Rows[i]["Id"].ToString());
                    // The query date goes through yyyy-MM-dd and is parsed again, so the stored
                    // date has its time at midnight.
                    daily.Date=new DateTime(DateTime.Parse(DateTime.Parse(Request.QueryString["Date"]).ToString("yyyy-MM-dd")).Ticks);
                    daily.Insert();
                }
            }
            PubFunc.RunScript(this, "alert('审核通过！');window.location.href='DailyRptCollectLists.aspx'", 2); 
        }

        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("DailyRptCollectLists.aspx");
        }
    }
}
