/*
 * Serves the page that edits the link man named by the id query value. On first load it calls the
 * inherited Initial with that id and sets the five drop-down filters. TransferData then turns the
 * values in the text boxes into readable text: a formatted birthday, the customer name in place of
 * its id, and names in place of semicolon-separated dictionary ids. Saving calls the inherited
 * Update and registers a script that shows the update message and opens ViewLinkMan.aspx for the
 * same id. Going back reaches that page without saving, keeping cstId and type when present.
 */
namespace CRM.Customer
{
    using AgileBasic;
    using AgileControl;
    using Common;
    using Entity;
    using Proxy;
    using System;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class UpdateLinkMan : AgilePage
    {
        protected AgileRadioButtonList AgileRadioButtonList1;
        protected AgileDropDownList ddlCapacity;
        protected AgileDropDownList ddlImportance;
        protected AgileDropDownList ddlPower;
        protected AgileDropDownList ddlRelationship;
        protected AgileDropDownList ddlStatus;
        protected HtmlForm form1;
        protected AgileHiddenField hfCustomer;
        protected AgileHiddenField hfFocusOn;
        protected AgileHiddenField hfId;
        protected AgileHiddenField hfRequirement;
        protected HtmlHead Head1;
        protected ImageButton imgBtnBack;
        protected ImageButton imgBtnSave;
        protected AgileRadioButton rbtnIsPrimary;
        protected RadioButton rbtnNO;
        protected AgileTextBox txtAddress;
        protected AgileTextArea txtAreaRemark;
        protected AgileTextBox txtBirthday;
        protected AgileTextBox txtCustomer;
        protected AgileTextBox txtEmail;
        protected AgileTextBox txtEmergencyTel;
        protected AgileTextBox txtFax;
        protected AgileTextBox txtFocusOn;
        protected AgileTextBox txtMobile;
        protected AgileTextBox txtMSN;
        protected AgileTextBox txtName;
        protected AgileTextBox txtPosition;
        protected AgileTextBox txtQQ;
        protected AgileTextBox txtRequirement;
        protected AgileTextBox txtTelephone;

        /// <summary>
        /// Looks the entry up through DictionaryProxy itself rather than its Bussiness member. A
        /// null result makes the Id read throw.
        /// </summary>
        public int GetFoucuonId()
        {
            DictionaryProxy proxy = new DictionaryProxy();
            Dictionary dic = proxy.GetDictionaryByName("客户关心重点");
            return dic.Id;
        }

        public int GetRequirementId()
        {
            DictionaryProxy proxy = new DictionaryProxy();
            Dictionary dic = proxy.GetDictionaryByName("客户利益诉求");
            return dic.Id;
        }

        /// <summary>
        /// Builds filters such as "parentId=12" from each parent entry's Id. The first name that
        /// finds no entry throws, leaving the later drop-downs unfiltered.
        /// </summary>
        private void InitDropdown()
        {
            DictionaryProxy proxy = new DictionaryProxy();
            Dictionary userStatus = proxy.Bussiness.GetDictionaryByName("用户状态");
            this.ddlStatus.Filter = "parentId=" + userStatus.Id;
            Dictionary capacity = proxy.Bussiness.GetDictionaryByName("综合能力");
            this.ddlCapacity.Filter = "parentId=" + capacity.Id;
            Dictionary power = proxy.Bussiness.GetDictionaryByName("权限权力");
            this.ddlPower.Filter = "parentId=" + power.Id;
            Dictionary relationship = proxy.Bussiness.GetDictionaryByName("关系类型");
            this.ddlRelationship.Filter = "parentId=" + relationship.Id;
            Dictionary importance = proxy.Bussiness.GetDictionaryByName("重要程度");
            this.ddlImportance.Filter = "parentId=" + importance.Id;
        }

        /// <summary>
        /// Has the same four branches as the add page's back handler but targets ViewLinkMan.aspx
        /// and always leads with id; for example, id=8 and type=2 without cstId gives
        /// ViewLinkMan.aspx?id=8&amp;type=2.
        /// </summary>
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (base.Request.QueryString["cstId"] != null)
            {
                if (base.Request.QueryString["type"] != null)
                {
                    base.Response.Redirect("ViewLinkMan.aspx?id=" + base.Request.QueryString["id"] + "&cstId=" + base.Request.QueryString["cstId"] + "&type=" + base.Request.QueryString["type"]);
                }
                else
                {
                    base.Response.Redirect("ViewLinkMan.aspx?id=" + base.Request.QueryString["id"] + "&cstId=" + base.Request.QueryString["cstId"]);
                }
            }
            else if (base.Request.QueryString["type"] != null)
            {
                base.Response.Redirect("ViewLinkMan.aspx?id=" + base.Request.QueryString["id"] + "&type=" + base.Request.QueryString["type"]);
            }
            else
            {
                base.Response.Redirect("ViewLinkMan.aspx?id=" + base.Request.QueryString["id"]);
            }
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            // Update runs first, and the script below is registered only if it returns without
            // throwing.
            base.Update();
            if (base.Request.QueryString["cstId"] != null)
            {
                if (base.Request.QueryString["type"] != null)
                {
                    // Every branch registers under the key "a" with script tags added by the
                    // framework. Only one branch runs per click, so one alert-and-redirect script
                    // reaches the browser. Each query value is encoded before being placed in the
                    // quoted strings.
                    ScriptManager.RegisterStartupScript(base.Page, base.GetType(), "a", "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewLinkMan.aspx?id=" + ScriptQueryValue("id") + "&cstId=" + ScriptQueryValue("cstId") + "&type=" + ScriptQueryValue("type") + "');", true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(base.Page, base.GetType(), "a", "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewLinkMan.aspx?id=" + ScriptQueryValue("id") + "&cstId=" + ScriptQueryValue("cstId") + "');", true);
                }
            }
            else if (base.Request.QueryString["type"] != null)
            {
                ScriptManager.RegisterStartupScript(base.Page, base.GetType(), "a", "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewLinkMan.aspx?id=" + ScriptQueryValue("id") + "&type=" + ScriptQueryValue("type") + "');", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(base.Page, base.GetType(), "a", "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewLinkMan.aspx?id=" + ScriptQueryValue("id") + "');", true);
            }
        }

        private string ScriptQueryValue(string name)
        {
            return HttpUtility.JavaScriptStringEncode(base.Request.QueryString[name]);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // Without an id nothing is loaded, and even the drop-down filters stay unset.
                if (base.Request.QueryString["id"] != null)
                {
                    string id = base.Request.QueryString["id"];
                    // TransferData parses the text boxes as stored ids and raw dates, so it runs
                    // after Initial. Run first, it would convert whatever text the boxes held
                    // before.
                    Initial(string.Empty, id);
                    InitDropdown();
                    TransferData();
                }
            }
        }

        /// <summary>
        /// Each conversion has its own try/catch, so a failure blanks only that text box and the
        /// others still convert.
        /// </summary>
        private void TransferData()
        {
            global::Common.Common.Function function;
            try
            {
                function = new global::Common.Common.Function();
                // Any exception from FormartDateTimeString leaves the birthday empty instead of
                // showing the raw value.
                txtBirthday.Text = function.FormartDateTimeString(txtBirthday.Text.Trim());
            }
            catch
            {
                txtBirthday.Text = string.Empty;
            }
            try
            {
                // The box must hold a numeric customer id; for example, "15" becomes that
                // customer's name. Non-numeric text throws FormatException, and a null entity
                // makes the Name read throw; both end in an empty box.
                int customerId = int.Parse(txtCustomer.Text.Trim());
                Customer customer = new Customer();
                customer = customer.GetEntity(customerId);
                txtCustomer.Text = customer.Name;
            }
            catch
            {
                txtCustomer.Text = string.Empty;
            }
            try
            {
                string fobId = txtFocusOn.Text.Trim();
                // Expects a list ending in ';'. For example, "3;7;" is cut to "3;7", split into
                // "3" and "7", and rebuilt as the two entry names, each followed by ';'. Empty
                // text gives Length - 1 = -1, so Substring throws and the box is cleared. One id
                // that fails to parse or load clears the whole list.
                fobId = fobId.Substring(0, fobId.Length - 1);
                string fob = string.Empty;
                // Text that was only ";" becomes empty after the cut and is skipped, so the box
                // ends up empty.
                if (fobId.Trim() != string.Empty)
                {
                    string[] sFobId = fobId.Split(new char[] { ';' });
                    foreach (string foucusId in sFobId)
                    {
                        Dictionary dicModel = new Dictionary();
                        dicModel = dicModel.GetEntity(int.Parse(foucusId));
                        fob = fob + dicModel.Name + ";";
                    }
                }
                txtFocusOn.Text = fob;
            }
            catch
            {
                txtFocusOn.Text = string.Empty;
            }
            try
            {
                string requirement = txtRequirement.Text.Trim();
                // Uses the same trailing-';' parsing as the focus-on list, applied to the
                // requirement ids.
                requirement = requirement.Substring(0, requirement.Length - 1);
                string requirements = string.Empty;
                if (requirement.Trim() != string.Empty)
                {
                    string[] sRequirement = requirement.Split(new char[] { ';' });
                    foreach (string requirementId in sRequirement)
                    {
                        Dictionary dicModel = new Dictionary();
                        dicModel = dicModel.GetEntity(int.Parse(requirementId));
                        requirements = requirements + dicModel.Name + ";";
                    }
                }
                txtRequirement.Text = requirements;
            }
            catch
            {
                txtRequirement.Text = string.Empty;
            }
        }
    }
}
