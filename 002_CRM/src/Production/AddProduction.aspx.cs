/*
 * Collects a new product's fields and an optional image, then saves it and returns to the product
 * list. The first request sets the dropdown filters, the validator patterns and the uploader.
 * Saving first rejects a duplicate product code, then a missing unit, and only after both checks
 * stores the upload name and calls Insert. A "type" query value is carried back to the list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Common;
using CRM.Resourse;
using Proxy;
using AgileControl;
using Entity;

namespace CRM.Production
{
    public partial class AddProduction : AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitDropdown();
                ValidationInital();
                this.Uploader();
            }
        }

        /// <summary>
        /// Both validators take shared patterns, and their messages are built by putting the field
        /// name into the shared templates.
        /// </summary>
        private void ValidationInital()
        {
            this.validationProductionNum.ValidationExpression = RegularExpression.NumExpression;
            this.validationProductionNum.ErrorMessage = string.Format(Message.MustNumber, "产品数量");
            this.validationPrice.ValidationExpression = RegularExpression.DecimalExpression;
            this.validationPrice.ErrorMessage = string.Format(Message.MustCurrency, "产品单价");
        }

        /// <summary>
        /// Each dropdown is limited to the children of a named dictionary entry. For example, an
        /// entry with Id 7 gives the filter "parentId=7".
        /// </summary>
        private void InitDropdown()
        {
            DictionaryProxy dictionaryProxy = new DictionaryProxy();
            Entity.Dictionary dictionary=dictionaryProxy.GetDictionaryByName("产品类型");
            this.ddlType.Filter = "parentId="+dictionary.Id;
            Entity.Dictionary dictionary2 = dictionaryProxy.GetDictionaryByName("计量单位");
            this.ddlUnit.Filter = "parentId=" + dictionary2.Id;
            // The image control starts with a placeholder picture until an upload replaces it.
            this.img.Src = "~/images/nothing.jpg";
        }

        public void Uploader()
        {
            // Limits uploads to image extensions and ties the uploader to the image control's
            // client id so that it can show a preview there.
            this.Uploader1.Extension = Common.Common.UploadExtension.Image;
            this.Uploader1.BindingControlID = this.img.ClientID;
            this.Uploader1.ShowImage = true;
        }

        protected void imgBtnSave_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            ProductionProxy productionProxy = new ProductionProxy();
            if (productionProxy.ReProduction(this.txtCode.Text))
            {
                PubFunc.RunScript(this, "alert('此编号产品已存在！');");
            }
            else
            {
                // SelectedIndex is -1 when the unit dropdown has no selected item, so the save
                // stops there with an alert.
                if (this.ddlUnit.SelectedIndex == -1)
                {
                    PubFunc.RunScript(this, "alert('请选择单位');");
                }
                else
                {
                    string fileName = this.Uploader1.AcceptUpload();
                    // An empty name from AcceptUpload leaves txtPhoto as it was.
                    if (fileName != string.Empty)
                    {
                        this.txtPhoto.Text = fileName;
                    }
                    this.Insert();
                    if (Request.QueryString["type"] != null)
                    {
                        // The type value goes inside a JavaScript string literal, so it is encoded
                        // to keep quotes from breaking the script.
                        PubFunc.RunScript(this, "alert('" + Message.SaveMsg + "');Redirect('ProductionList.aspx?type=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["type"].ToString()) + "');");
                    }
                    else
                    {
                        PubFunc.RunScript(this, "alert('" + Message.SaveMsg + "');Redirect('ProductionList.aspx');");
                    }
                }
            }
        }

        protected void imgBtnBack_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (Request.QueryString["type"] != null)
            {
                // Only the value "s" is kept on the return link. Any other value goes back to the
                // plain list, while a save keeps any type value.
                if (Request.QueryString["type"].ToString() == "s")
                {
                    this.Response.Redirect("ProductionList.aspx?type=" + Request.QueryString["type"].ToString());
                }
                else
                {
                    this.Response.Redirect("ProductionList.aspx");
                }
            }
            else
            {
                this.Response.Redirect("ProductionList.aspx");
            }           
        }
    }
}
