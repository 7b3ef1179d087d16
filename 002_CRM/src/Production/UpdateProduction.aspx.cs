/*
 * Edits an existing product record whose id comes from the query string. The first load stores
 * that id in ViewState, calls Initial, sets up the image uploader, the number and price validators
 * and the type and unit drop-downs, then picks the preview image from txtPhoto. Saving requires a
 * unit, swaps in a newly uploaded file name if there is one, calls Update, and redirects to the
 * product view with the same id and type.
 */
#region Using System
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
#endregion
#region Using AgileControl
using AgileControl;
#endregion
#region Using AgileBasic
using AgileBasic;
#endregion
#region Using Entity
using Entity;
#endregion
#region Using Bussiness
using Bussiness;
using Proxy;
#endregion
#region Using System.Configuration
using System.Configuration;
#endregion
#region using Resourse
using CRM.Resourse;
#endregion
#region using Common
#endregion
namespace CRM.Production
{
	public partial class UpdateProduction : AgilePage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				// int.Parse throws when id is missing or is not a whole number; the parsed value
				// is kept in ViewState so the save and back handlers reuse it on postbacks.
				ViewState["id"] = int.Parse(Request.QueryString["id"].ToString());
				Initial(string.Empty,ViewState["id"]);
				Uploader();
				ValidationInital();
				InitDropdown();

				// An empty or '-' photo name falls back to the placeholder image; any other name
				// is shown from the final upload folder.
				if (txtPhoto.Text == "" || txtPhoto.Text=="-")
				{
					img.ImageUrl = "~/images/nothing.jpg";
				}
				else
				{
					img.ImageUrl = "~\\UploadFiles\\final\\" + txtPhoto.Text;
				}
			}
		}
		private void ValidationInital()
		{
		   // Both validators take shared patterns, and their messages are filled by inserting the
		   // field label into the shared number and currency texts.
		   validationProductionNum.ValidationExpression=RegularExpression.NumExpression;
		   validationProductionNum.ErrorMessage = string.Format(Message.MustNumber, "产品数量");
		   validationPrice.ValidationExpression = RegularExpression.DecimalExpression;
		   validationPrice.ErrorMessage = string.Format(Message.MustCurrency, "产品单价");     
		}
        /******************************
        * 初始化下拉菜单
        * ***************************/
		private void InitDropdown()
		{
			DictionaryProxy proxy = new DictionaryProxy();
			#region 获取填充类型信息

			Dictionary dic = proxy.GetDictionaryByName("产品类型");
			ddlType.Filter = "parentId=" + dic.Id;
			#endregion
			#region 获取单位信息
			Dictionary dic1 = proxy.GetDictionaryByName("计量单位");
			ddlUnit.Filter = "parentId=" + dic1.Id;
			#endregion
		}

        /******************************
        * 初始化图片显示控件
        * ***************************/
		public void Uploader()
		{
			// Binding to img's ClientID lets the uploader show a chosen image in the existing
			// preview control.
			Uploader1.Extension = Common.Common.UploadExtension.Image;
			Uploader1.BindingControlID = img.ClientID;
			Uploader1.ShowImage = true;
		}
		protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
		{
			// SelectedIndex -1 means no unit is chosen, so the save stops before any upload or
			// update happens.
			if (ddlUnit.SelectedIndex == -1)
			{
				PubFunc.RunScript(this, "alert('请选择单位');");
				return;
			}
			string fileName = Uploader1.AcceptUpload();
			// An empty name from AcceptUpload keeps the photo name already in txtPhoto, so Update
			// keeps the old image.
			if (fileName != "")
			{
				txtPhoto.Text = fileName;
			}
			Update();
			if(Request.QueryString["type"]!=null)
				PubFunc.RunScript(this, "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewProduction.aspx?id=" + this.ViewState["id"].ToString()+"&type="+ScriptUrlValue(Request.QueryString["type"].ToString()) + "')");
			else
				PubFunc.RunScript(this, "alert('" + Resourse.Message.UpdateMsg + "');Redirect('ViewProduction.aspx?id=" + this.ViewState["id"].ToString() + "')");             
		}

		protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
		{
			
			if (Request.QueryString["type"] != null)
			{
				Response.Redirect("ViewProduction.aspx?id=" + this.ViewState["id"].ToString() + "&type=" + Request.QueryString["type"].ToString());
			}
			else
			{
				Response.Redirect("ViewProduction.aspx?id=" + this.ViewState["id"].ToString());
			}
		}	

		private static string ScriptUrlValue(string value)
		{
			return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value));
		}
	}
}
