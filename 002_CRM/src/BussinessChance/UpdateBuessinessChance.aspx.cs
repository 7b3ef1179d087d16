/*
 * Edits one business opportunity. On first load the base page binds the record named by the id
 * query value, the sales-phase and importance dropdowns are pointed at their dictionary groups,
 * the two dates are reformatted and the stored hit rate is selected. Save copies the chosen hit
 * rate into its label, lets the base page update the record, then alerts and sends the browser to
 * the view page; Back only sends it there. Both handlers build the view URL from the same id,
 * cstId and type query values, and each value is encoded for a JavaScript string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Entity;
using Proxy;

namespace CRM.BussinessChance
{
    public partial class UpdateBuessinessChance : AgileControl.AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request, so a rebind does not overwrite posted edits.
            if (!IsPostBack)
            {
                //绑定主表
                ViewState["ID"] = Int32.Parse(Request.QueryString["id"].ToString());
                // The id query value must be numeric, since Int32.Parse throws otherwise. It is
                // kept in ViewState and passed to the base Initial with an empty first argument.
                Initial(string.Empty, ViewState["ID"]);
                //绑定下拉框
                InitDropdown();
                // Runs after Initial so the text boxes already hold the bound values.
                FormartTime();


                // lblHitRate carries the stored hit rate, and it must match one of ddlHitRate's
                // items, because assigning a value that is not among them throws.
                ddlHitRate.SelectedValue = lblHitRate.Text;
            }
        }
        /// <summary>
        /// 初始化下拉列表
        /// </summary>
        private void InitDropdown()
        {
            Proxy.DictionaryProxy proxy = new Proxy.DictionaryProxy();
            Entity.Dictionary dictionary = proxy.Bussiness.GetDictionaryByName("销售阶段");
            // Limits the phase list to children of the dictionary entry found by name; for
            // example, an entry with Id 12 gives the filter parentId=12.
            this.ddlPhase.Filter = "parentId=" + dictionary.Id;

            //商机重要程度
            Entity.Dictionary dictionaryTemp = proxy.Bussiness.GetDictionaryByName("商机重要程度");
            this.ddlImportance.Filter = "parentId=" + dictionaryTemp.Id;
        }

        public void FormartTime()
        {
            Common.Common.Function fun = new Common.Common.Function();
            // The dates are reformatted only when both boxes are non-empty; if either is blank,
            // neither is touched.
            if (txtStartFrom.Text != "" && txtPlanToEnd.Text != "")
            {
                txtStartFrom.Text = fun.FormartDateTimeString(txtStartFrom.Text);
                txtPlanToEnd.Text = fun.FormartDateTimeString(txtPlanToEnd.Text);
            }
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            // Reverses the load step so the label holds the selected hit rate when base.Update
            // runs.
            lblHitRate.Text = ddlHitRate.SelectedValue;
            base.Update();
            // When cstId is present and type is s, the view URL keeps all three values.
            if (Request.QueryString["cstId"] != null && Request.QueryString["type"] == "s")
            {
                PubFunc.RunScript(this, "alert('" + Resourse.Message.UpdateMsg + 
                    "');Redirect('ViewBussinessChance.aspx?id=" + ScriptValue(Request.QueryString["id"]) + "&cstId=" + ScriptValue(Request.QueryString["cstId"]) + 
                    "&type=" + ScriptValue(Request.QueryString["type"]) + "')");
            }
            else if (Request.QueryString["cstId"] != null)
            {
                PubFunc.RunScript(this, "alert('" + Resourse.Message.UpdateMsg +
                    "');Redirect('ViewBussinessChance.aspx?id=" + ScriptValue(Request.QueryString["id"]) + "&cstId=" + ScriptValue(Request.QueryString["cstId"]) +  "')");
            }
            else if (Request.QueryString["type"] != null)
            {
                // With type present but cstId absent, only type=s produces a script; any other
                // type value leaves the page with no alert and no redirect.
                if (Request.QueryString["type"].ToString() == "s")
                {
                    PubFunc.RunScript(this, "alert('" + Resourse.Message.UpdateMsg +
                        "');Redirect('ViewBussinessChance.aspx?id=" + ScriptValue(Request.QueryString["id"]) + "&type=" + ScriptValue(Request.QueryString["type"]) + "')");
                }
            }
            else
            {
                PubFunc.RunScript(this, "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewBussinessChance.aspx?id=" + ScriptValue(Request.QueryString["id"]) + "')");
            }
        }
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["cstId"] != null && Request.QueryString["type"] == "s")
            {
                PubFunc.RunScript(this, "Redirect('ViewBussinessChance.aspx?id=" + ScriptValue(Request.QueryString["id"]) + "&cstId=" + ScriptValue(Request.QueryString["cstId"]) + "&type=" + ScriptValue(Request.QueryString["type"].ToString()) + "')");
            }
            else if (Request.QueryString["cstId"] != null)
            {
                PubFunc.RunScript(this, "Redirect('ViewBussinessChance.aspx?id=" + ScriptValue(Request.QueryString["id"]) + "&cstId=" + ScriptValue(Request.QueryString["cstId"])+ "')");
            }
            else if (Request.QueryString["type"] != null)
            {
                PubFunc.RunScript(this, "Redirect('ViewBussinessChance.aspx?id=" + ScriptValue(Request.QueryString["id"]) + "&type=" + ScriptValue(Request.QueryString["type"].ToString()) + "')");
            }
            else
            {
                PubFunc.RunScript(this, "Redirect('ViewBussinessChance.aspx?id=" + ScriptValue(Request.QueryString["id"])  + "')");
            }
        }

        /// <summary>
        /// Escapes quotes and backslashes so a query value stays inside the single-quoted
        /// JavaScript literal it is placed in.
        /// </summary>
        private static string ScriptValue(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value);
        }
    }
}
