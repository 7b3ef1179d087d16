/*
 * Shows one contact person's details read-only and offers buttons to add, edit or delete a contact
 * or go back to the list. On first load with an id, Page_Load fills the labels through the base
 * page's Initial and then rewrites raw stored values as display text. GenderL and IsPrimaryL turn
 * True/False into words, and TransferData turns date text, dictionary ids and a customer id into
 * formatted dates and names. The button handlers pass the optional cstId and type query values on
 * to the next page, so the list the user came from keeps its filter.
 */
namespace CRM.Customer
{
    using AgileBasic;
    using AgileControl;
    using Function = Common.Common.Function;
    using Entity;
    using Proxy;
    using Resourse;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class ViewLinkMan : AgilePage
    {
        protected HtmlForm form1;
        protected ImageButton imgBtnAdd;
        protected ImageButton imgBtnUpdate;
        protected ImageButton imgBtnDelete;
        protected ImageButton imgBtnHome;
        protected AgileLabel lblAddress;
        protected AgileLabel lblBirthday;
        protected AgileLabel lblCapacity;
        protected AgileLabel lblCustomer;
        protected AgileLabel lblEmail;
        protected AgileLabel lblEmergencyTel;
        protected AgileLabel lblFax;
        protected AgileLabel lblFocusOn;
        protected AgileLabel lblGender;
        protected AgileLabel lblImportance;
        protected AgileLabel lblIsPrimary;
        protected AgileLabel lblMobile;
        protected AgileLabel lblMSN;
        protected AgileLabel lblName;
        protected AgileLabel lblPosition;
        protected AgileLabel lblPower;
        protected AgileLabel lblQQ;
        protected AgileLabel lblRelationship;
        protected AgileLabel lblRemark;
        protected AgileLabel lblRequirement;
        protected AgileLabel lblStatus;
        protected AgileLabel lblTelephone;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without an id in the query string the page does no loading or conversion.
            if (!base.IsPostBack && (base.Request.QueryString["id"] != null))
            {
                string strId = base.Request.QueryString["id"];
                // The conversions that follow read the label text set here and expect raw values
                // such as True/False and numeric ids, so they must run after Initial.
                this.Initial(string.Empty, strId);
                this.GenderL(this.lblGender);
                this.IsPrimaryL(this.lblIsPrimary);
                this.TransferData();
            }
        }

        /// <summary>
        /// Maps the stored boolean text to gender: "False" becomes 女 (female) and "True" becomes 男
        /// (male); any other text, including empty text or lower-case "false", is left unchanged.
        /// </summary>
        public void GenderL(Label label)
        {
            if (label.Text == "False")
            {
                label.Text = "女";
            }
            else if (label.Text == "True")
            {
                label.Text = "男";
            }
        }

        /// <summary>
        /// Maps the primary-contact flag the same way: "False" becomes 否 (no) and "True" becomes 是
        /// (yes); other text is left as is.
        /// </summary>
        public void IsPrimaryL(Label label)
        {
            if (label.Text == "False")
            {
                label.Text = "否";
            }
            else if (label.Text == "True")
            {
                label.Text = "是";
            }
        }

        /// <summary>
        /// Picks one of four target URLs so that cstId and type are forwarded only when present;
        /// for example, ?cstId=5 alone gives AddLinkMan.aspx?cstId=5. Values are appended as read
        /// from the current query string.
        /// </summary>
        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            if (base.Request.QueryString["cstId"] != null)
            {
                if (base.Request.QueryString["type"] != null)
                {
                    base.Response.Redirect("AddLinkMan.aspx?cstId=" + base.Request.QueryString["cstId"] + "&type=" + base.Request.QueryString["type"]);
                }
                else
                {
                    base.Response.Redirect("AddLinkMan.aspx?cstId=" + base.Request.QueryString["cstId"]);
                }
            }
            else if (base.Request.QueryString["type"] != null)
            {
                base.Response.Redirect("AddLinkMan.aspx?type=" + base.Request.QueryString["type"]);
            }
            else
            {
                base.Response.Redirect("AddLinkMan.aspx");
            }
        }

        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            if (base.Request.QueryString["id"] != null)
            {
                string strID = base.Request.QueryString["id"];
                LinkManProxy proxy = new LinkManProxy();
                // The usage check runs on the raw id string before parsing; once it passes,
                // int.Parse throws FormatException for a non-numeric id before any delete happens.
                if (proxy.CanDel(strID))
                {
                    new LinkMan { Id = int.Parse(strID) }.Delete();
                    if (base.Request.QueryString["cstId"] != null)
                    {
                        if (base.Request.QueryString["type"] != null)
                        {
                            // After the delete, the success message and the list navigation run as
                            // client script. Each query value goes through JavaScriptStringEncode
                            // so that quotes or backslashes cannot end the single-quoted script
                            // literal. The cstId branches register the script with ScriptManager
                            // under key "a", and the others use PubFunc.RunScript.
                            ScriptManager.RegisterStartupScript(this, base.GetType(), "a", "alert('" + Message.DeleteMsg + "');Redirect('LinkManList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(base.Request.QueryString["cstId"]) + "&type=" + HttpUtility.JavaScriptStringEncode(base.Request.QueryString["type"]) + "');", true);
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, base.GetType(), "a", "alert('" + Message.DeleteMsg + "');Redirect('LinkManList.aspx?cstId=" + HttpUtility.JavaScriptStringEncode(base.Request.QueryString["cstId"]) + "');", true);
                        }
                    }
                    else if (base.Request.QueryString["type"] != null)
                    {
                        PubFunc.RunScript(this, "alert('" + Message.DeleteMsg + "');Redirect('LinkManList.aspx?type=" + HttpUtility.JavaScriptStringEncode(base.Request.QueryString["type"]) + "');");
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('" + Message.DeleteMsg + "');Redirect('LinkManList.aspx');");
                    }
                }
                else
                {
                    // Reached when CanDel reports the contact as in use; the alert says the
                    // contact has already been used and cannot be deleted, and no navigation
                    // follows.
                    ScriptManager.RegisterStartupScript(base.Page, base.GetType(), "a", "alert('该联系人信息已经被使用过，无法删除。');", true);
                }
            }
        }

        protected void imgBtnHome_Click(object sender, ImageClickEventArgs e)
        {
            // Returns to the contact list with the same optional cstId and type combinations as
            // imgBtnAdd_Click.
            if (base.Request.QueryString["cstId"] != null)
            {
                if (base.Request.QueryString["type"] != null)
                {
                    base.Response.Redirect("LinkManList.aspx?cstId=" + base.Request.QueryString["cstId"] + "&type=" + base.Request.QueryString["type"]);
                }
                else
                {
                    base.Response.Redirect("LinkManList.aspx?cstId=" + base.Request.QueryString["cstId"]);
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

        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            // Redirects only when an id is present, forwarding the id first and then cstId and
            // type where they exist; without an id the click does nothing.
            if (base.Request.QueryString["id"] != null)
            {
                if (base.Request.QueryString["cstId"] != null)
                {
                    if (base.Request.QueryString["type"] != null)
                    {
                        base.Response.Redirect("UpdateLinkMan.aspx?id=" + base.Request.QueryString["id"] + "&cstId=" + base.Request.QueryString["cstId"] + "&type=" + base.Request.QueryString["type"]);
                    }
                    else
                    {
                        base.Response.Redirect("UpdateLinkMan.aspx?id=" + base.Request.QueryString["id"] + "&cstId=" + base.Request.QueryString["cstId"]);
                    }
                }
                else if (base.Request.QueryString["type"] != null)
                {
                    base.Response.Redirect("UpdateLinkMan.aspx?id=" + base.Request.QueryString["id"] + "&type=" + base.Request.QueryString["type"]);
                }
                else
                {
                    base.Response.Redirect("UpdateLinkMan.aspx?id=" + base.Request.QueryString["id"]);
                }
            }
        }

        /// <summary>
        /// Each field is converted inside its own try block, so a failure on one label empties only
        /// that label and the others still convert.
        /// </summary>
        private void TransferData()
        {
            try
            {
                Function f = new Function();
                // Any exception from the date formatting leaves the birthday blank rather than
                // showing the raw text.
                this.lblBirthday.Text = f.FormartDateTimeString(this.lblBirthday.Text.Trim());
            }
            catch
            {
                this.lblBirthday.Text = string.Empty;
            }
            try
            {
                // The label holds a dictionary id. A non-numeric value or a lookup that throws
                // blanks the status, and a null result would throw on Name and be caught the same
                // way.
                int intStatus = int.Parse(this.lblStatus.Text.Trim());
                Dictionary entStatus = new Dictionary();
                entStatus = entStatus.GetEntity(intStatus);
                this.lblStatus.Text = entStatus.Name;
            }
            catch
            {
                this.lblStatus.Text = string.Empty;
            }
            try
            {
                // Same pattern for the owning customer: the numeric id is replaced by the
                // customer's name, or by empty text on any failure.
                int intCustomer = int.Parse(this.lblCustomer.Text.Trim());
                Entity.Customer entCustomer = new Entity.Customer();
                entCustomer = entCustomer.GetEntity(intCustomer);
                this.lblCustomer.Text = entCustomer.Name;
            }
            catch
            {
                this.lblCustomer.Text = string.Empty;
            }
            try
            {
                // The stored value is a list of dictionary ids, each followed by ';'. The last
                // character is cut off before splitting: "3;7;" becomes "3;7", splits into 3 and
                // 7, and yields "Name3;Name7;" with the trailing ';' restored.
                string focusOn = this.lblFocusOn.Text.Trim();
                // For an empty label, Length - 1 is -1, so Substring throws and the catch blanks
                // the label.
                focusOn = focusOn.Substring(0, focusOn.Length - 1);
                string strtemp = string.Empty;
                if (focusOn.Trim() != string.Empty)
                {
                    string[] spFO = focusOn.Split(new char[] { ';' });
                    foreach (string tempFO in spFO)
                    {
                        Dictionary entTemp = new Dictionary();
                        // One id that fails to parse or look up blanks the whole list, not just
                        // that entry.
                        entTemp = entTemp.GetEntity(int.Parse(tempFO));
                        strtemp = strtemp + entTemp.Name + ";";
                    }
                }
                this.lblFocusOn.Text = strtemp;
            }
            catch
            {
                this.lblFocusOn.Text = string.Empty;
            }
            try
            {
                // Requirements use the same semicolon-terminated id list and the same conversion
                // as FocusOn above, with the same blanking on any failure.
                string strRequirement = this.lblRequirement.Text.Trim();
                strRequirement = strRequirement.Substring(0, strRequirement.Length - 1);
                string strReqs = string.Empty;
                if (strRequirement.Trim() != string.Empty)
                {
                    string[] spReqs = strRequirement.Split(new char[] { ';' });
                    foreach (string tempReqs in spReqs)
                    {
                        Dictionary entTemp = new Dictionary();
                        entTemp = entTemp.GetEntity(int.Parse(tempReqs));
                        strReqs = strReqs + entTemp.Name + ";";
                    }
                }
                this.lblRequirement.Text = strReqs;
            }
            catch
            {
                this.lblRequirement.Text = string.Empty;
            }
        }
    }
}
