/*
 * Serves the page that adds a link man. On first load it limits five dictionary drop-downs by a
 * parent entry looked up by name, reformats any birthday text and, when a cstId query value is
 * given, prefills the customer. Saving calls the inherited Insert and then registers a client
 * script that shows the save message and sends the browser to LinkManList.aspx. The back and save
 * handlers both carry the cstId and type query values forward. Query values that go into script
 * text pass through ScriptQueryValue first.
 */
namespace CRM.Customer
{
    using AgileBasic;
    using AgileControl;
    using Common;
    using Entity;
    using Proxy;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class AddLinkMan : AgilePage
    {
        protected AgileDropDownList ddlCapacity;
        protected AgileDropDownList ddlImportance;
        protected AgileDropDownList ddlPower;
        protected AgileDropDownList ddlRelationship;
        protected AgileDropDownList ddlStatus;
        protected HtmlForm form1;
        /// <summary>
        /// Receives the customer Id when autoSetCustomer prefills the customer; txtCustomer beside
        /// it only shows the name.
        /// </summary>
        protected AgileHiddenField hfCustomer;
        protected AgileHiddenField hfFocusOn;
        protected AgileHiddenField hfRequirement;
        protected ImageButton imgBtnBack;
        protected ImageButton imgBtnSave;
        protected AgileRadioButton rbtnGender;
        protected RadioButton rbtnGirl;
        protected AgileRadioButton rbtnIsPrimary;
        protected RadioButton rbtnNO;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected AgileTextBox txtAddress;
        protected AgileTextArea txtAreaRemark;
        protected AgileTextBox txtBirthday;
        protected TextBox txtCustomer;
        protected AgileTextBox txtEmail;
        protected AgileTextBox txtEmergencyTel;
        protected AgileTextBox txtFax;
        protected TextBox txtFocusOn;
        protected AgileTextBox txtMobile;
        protected AgileTextBox txtMSN;
        protected AgileTextBox txtName;
        protected AgileTextBox txtPosition;
        protected AgileTextBox txtQQ;
        protected TextBox txtRequirement;
        protected AgileTextBox txtTelephone;

        private void autoSetCustomer()
        {
            if (base.Request.QueryString["cstId"] != null)
            {
                // Non-numeric text such as "abc" makes int.Parse throw FormatException. A customer
                // lookup that returns null makes the Id read below throw NullReferenceException.
                // Neither exception is caught here.
                int id = int.Parse(base.Request.QueryString["cstId"].ToString());
                Customer customer = new Customer();
                customer = customer.GetEntity(id);
                this.hfCustomer.Value = customer.Id.ToString();
                this.txtCustomer.Text = customer.Name;
            }
        }

        /// <summary>
        /// Looks the entry up through DictionaryProxy itself, not through its Bussiness member as
        /// InitDropdown does. A null lookup result makes reading Id throw.
        /// </summary>
        public int GetFoucuonId()
        {
            DictionaryProxy proxy = new DictionaryProxy();
            Dictionary dic = proxy.GetDictionaryByName("客户关心重点");
            return dic.Id;
        }

        /// <summary>
        /// Same lookup as GetFoucuonId, for a different entry name.
        /// </summary>
        public int GetRequirementId()
        {
            DictionaryProxy proxy = new DictionaryProxy();
            Dictionary dic = proxy.GetDictionaryByName("客户利益诉求");
            return dic.Id;
        }

        public void bind()
        {
            global::Common.Common.Function function = new global::Common.Common.Function();
            // Empty text is skipped, so FormartDateTimeString is only handed a value to format.
            if (this.txtBirthday.Text != "")
            {
                this.txtBirthday.Text = function.FormartDateTimeString(this.txtBirthday.Text);
            }
        }

        /// <summary>
        /// Each drop-down gets a filter built from its parent entry's Id; for example, an Id of 12
        /// gives "parentId=12". A null result for any name throws at once, and the remaining
        /// filters stay unset.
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
        /// Picks one of four LinkManList.aspx URLs by which of cstId and type are present; for
        /// example, cstId=5 alone gives LinkManList.aspx?cstId=5. The values are appended as
        /// received.
        /// </summary>
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
            if (base.Request.QueryString["cstId"] != null)
            {
                if (base.Request.QueryString["type"] != null)
                {
                    base.Response.Redirect("LinkManList.aspx?cstId=" + base.Request.QueryString["cstId"].ToString() + "&type=" + base.Request.QueryString["type"]);
                }
                else
                {
                    base.Response.Redirect("LinkManList.aspx?cstId=" + base.Request.QueryString["cstId"].ToString());
                }
            }
            else if (base.Request.QueryString["type"] != null)
            {
                base.Response.Redirect("LinkManList.aspx?type=" + base.Request.QueryString["type"]);
            }
            else
            {
                base.Response.Redirect("LinkManList.aspx");
            }
        }

        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
            // Insert runs before any script is registered, so the message and redirect are queued
            // only if Insert returns without throwing.
            base.Insert();
            if (base.Request.QueryString["cstId"] != null)
            {
                if (base.Request.QueryString["type"] != null)
                {
                    // The message and URL sit inside single-quoted script strings. Query values go
                    // through ScriptQueryValue so that quotes or backslashes in them cannot end
                    // those strings early.
                    PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('LinkManList.aspx?cstId=" + ScriptQueryValue("cstId") + "&type=" + ScriptQueryValue("type") + "');");
                }
                else
                {
                    PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('LinkManList.aspx?cstId=" + ScriptQueryValue("cstId") + "');");
                }
            }
            else if (base.Request.QueryString["type"] != null)
            {
                PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('LinkManList.aspx?type=" + ScriptQueryValue("type") + "');");
            }
            else
            {
                PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');Redirect('LinkManList.aspx');");
            }
        }

        private string ScriptQueryValue(string name)
        {
            // JavaScriptStringEncode escapes characters such as quotes and backslashes so the
            // value can sit inside a script string literal.
            return HttpUtility.JavaScriptStringEncode(base.Request.QueryString[name]);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The drop-down setup, birthday formatting and customer prefill happen only on the
            // first request; postbacks keep the posted control values.
            if (!this.IsPostBack)
            {
                InitDropdown();
                bind();
                autoSetCustomer();
            }
        }
    }
}
