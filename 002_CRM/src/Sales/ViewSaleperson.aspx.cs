/*
 * Shows one salesperson's details with a photo and offers add, edit, password change, delete and
 * back buttons. On first load the id from the query string is stored in ViewState, and the labels
 * and hidden fields are filled through the base page's Initial. Date and gender text is then
 * reformatted. The edit and password buttons later read that ViewState id, while delete uses the
 * hidden field hfId instead. The optional type query value is forwarded on every navigation.
 */
namespace CRM.Sales
{
    using AgileBasic;
    using AgileControl;
    using Function = Common.Common.Function;
    using Entity;
    using Proxy;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class ViewSaleperson : AgilePage
    {
        protected AgileLabel lblAddress;
        protected AgileLabel lblBirthday;
        protected AgileLabel lblCapacity;
        protected AgileLabel lblCity;
        protected AgileLabel lblCode;
        protected AgileLabel lblDistrict;
        protected AgileLabel lblEmail;
        protected AgileLabel lblEmergencyTel;
        protected AgileLabel lblGender;
        protected AgileLabel lblJoinDate;
        protected AgileLabel lblMobile;
        protected AgileLabel lblMSN;
        protected AgileLabel lblName;
        protected AgileLabel lblProvince;
        protected AgileLabel lblQQ;
        protected AgileLabel lblRegion;
        protected AgileLabel lblRole;
        protected AgileLabel lblStatus;
        protected AgileLabel lblSupervisor;
        protected AgileLabel lblTelephone;
        protected AgileLabel lblUserName;
        protected AgileHiddenField hfId;
        protected AgileHiddenField hfPhoto;
        protected Image img;
        protected ImageButton imgBtnAdd;
        protected ImageButton imgBtnDelete;
        protected ImageButton imgBtnHome;
        protected ImageButton imgBtnUpdate;
        protected ImageButton ImgBtnUpdatePassword;
        protected HtmlForm form1;

        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            if (base.Request.QueryString["type"] != null)
            {
                base.Response.Redirect("AddSalePerson.aspx?type=" + base.Request.QueryString["type"].ToString());
            }
            else
            {
                base.Response.Redirect("AddSalePerson.aspx");
            }
        }

        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            SysUserProxy proxy = new SysUserProxy();
            // The hidden id is parsed before the usage check, so a non-numeric hfId throws
            // FormatException and neither the check nor the delete runs.
            SysUser ent = new SysUser {
                Id = int.Parse(this.hfId.Value)
            };
            if (proxy.CanDelSysUser(this.hfId.Value))
            {
                ent.Delete();
                if (base.Request.QueryString["type"] != null)
                {
                    // On success the message and navigation run as client script, with type passed
                    // through JavaScriptStringEncode so it stays inside the single-quoted literal.
                    PubFunc.RunScript(this, "alert('" + Resourse.Message.DeleteMsg + "');Redirect('SalePersonList.aspx?type=" + HttpUtility.JavaScriptStringEncode(base.Request.QueryString["type"].ToString()) + "');");
                }
                else
                {
                    PubFunc.RunScript(this, "alert('" + Resourse.Message.DeleteMsg + "');Redirect('SalePersonList.aspx');");
                }
            }
            else
            {
                // Shown when CanDelSysUser refuses; the text says the salesperson is already in
                // use and may not be deleted, and no navigation follows.
                PubFunc.RunScript(this, "alert('该销售已被使用,不允许删除!');", 1);
            }
        }

        protected void imgBtnHome_Click(object sender, ImageClickEventArgs e)
        {
            if (base.Request.QueryString["type"] != null)
            {
                base.Response.Redirect("SalePersonList.aspx?type=" + base.Request.QueryString["type"].ToString());
            }
            else
            {
                base.Response.Redirect("SalePersonList.aspx");
            }
        }

        protected void imgBtnUpdate_Click(object sender, ImageClickEventArgs e)
        {
            if (base.Request.QueryString["type"] != null)
            {
                // The id comes from the ViewState entry set in Page_Load, so it is still there on
                // postbacks; the target page receives it under the parameter name ID.
                base.Response.Redirect("UpdateSalePerson.aspx?ID=" + this.ViewState["id"] + "&type=" + base.Request.QueryString["type"].ToString());
            }
            else
            {
                base.Response.Redirect("UpdateSalePerson.aspx?ID=" + this.ViewState["id"]);
            }
        }

        protected void ImgBtnUpdatePassword_Click(object sender, ImageClickEventArgs e)
        {
            if (base.Request.QueryString["type"] != null)
            {
                base.Response.Redirect("UpdatePasswordSalePerson.aspx?ID=" + this.ViewState["id"] + "&type=" + base.Request.QueryString["type"].ToString());
            }
            else
            {
                base.Response.Redirect("UpdatePasswordSalePerson.aspx?ID=" + this.ViewState["id"]);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // The id query value is required here: if it is missing, calling ToString on null
                // throws, and a non-numeric value makes int.Parse throw.
                int id = int.Parse(base.Request.QueryString["id"].ToString());
                this.ViewState["id"] = id;
                this.Initial(string.Empty, id);
                this.FormartDateTime();
                this.FormartGender(this.lblGender);
                // An empty photo value or "-" shows the placeholder image; otherwise the value is
                // used as a file name under ~/UploadFiles/final/.
                if ((this.hfPhoto.Value == "") || (this.hfPhoto.Value == "-"))
                {
                    this.img.ImageUrl = "~/images/nothing.jpg";
                }
                else
                {
                    this.img.ImageUrl = "~/UploadFiles/final/" + this.hfPhoto.Value;
                }
            }
        }

        public void FormartDateTime()
        {
            // The dates are formatted only when both labels have text; if either is empty, neither
            // is touched. Exceptions from the formatting are not caught here.
            if ((this.lblBirthday.Text != "") && (this.lblJoinDate.Text != ""))
            {
                Function f = new Function();
                this.lblJoinDate.Text = f.FormartDateTimeString(this.lblJoinDate.Text);
                this.lblBirthday.Text = f.FormartDateTimeString(this.lblBirthday.Text);
            }
        }

        /// <summary>
        /// "False" becomes 女 (female) and "True" becomes 男 (male); any other text stays unchanged.
        /// </summary>
        public void FormartGender(Label label)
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
    }
}
