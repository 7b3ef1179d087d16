/*
 * Builds the form for adding a business opportunity. On first load it fills the phase and
 * importance drop-downs from dictionary entries, fixes the customer when a cstId query value is
 * given, and defaults the salesman to the logged-in session user. Saving checks the code through
 * BussinessChanceProxy, calls Insert, then sends the browser back to the list page by script,
 * carrying cstId and type forward. A code that is already taken instead restores the customer text
 * and shows an alert. The back button builds the same list URLs, and ScriptUrlValue encodes each
 * query value placed into those scripts.
 */
#region Using  System
using System;
using System.Web;
using System.Web.UI;
#endregion
#region Using  AgileControl
using AgileControl;
#endregion
#region using Entity
using Entity;
#endregion
#region using Proxy
using Proxy;
#endregion
#region using System.Configuration
using System.Configuration;
#endregion
#region using Bussiness
using Bussiness;
#endregion
#region using Common
#endregion 
namespace CRM.BussinessChance
{
	public partial class AddBuessinessChance : AgilePage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			// Runs only on the first request so postbacks keep the user's edits. The session user
			// is cast with as, so a session without a logged-in user leaves user null and the
			// IsDeleted check throws.
			if (!IsPostBack)
			{
				InitDropdown();
				InitCustomer();
				string sessionName = ConfigurationSettings.AppSettings["LoginSessionName"].ToString();
				SysUser user = Session[sessionName] as SysUser;

				// The salesman box and its hidden id are prefilled only when IsDeleted holds no
				// value; otherwise both stay empty for the user to fill.
				if (user.IsDeleted == null)
				{
					txtSalesman.Text = user.Name;
					hfSalesman.Value = user.Id.ToString();
				}

				
			}
		}
		/// <summary>
		/// 给客户选择框选初值
		/// </summary>
		protected void InitCustomer()
		{
			// With a cstId in the query the customer is fixed: the id goes into hfCustomer, the
			// box becomes read-only, and it shows the name that GetEntity loads for that id.
			if (Request.QueryString["cstId"] != null)
			{

				hfCustomer.Value = Request.QueryString["cstId"].ToString();
				Entity.Customer customer = new Entity.Customer();
				txtCustomer.ReadOnly = true;
				txtCustomer.Text = customer.GetEntity(hfCustomer.Value).Name;
			}
		}

        /// <summary>
        /// 初始化下拉菜单控件
        /// </summary>
		private void InitDropdown()
		{
            DictionaryProxy proxy = new DictionaryProxy();
            #region 获取销售阶段信息
            Dictionary dic = proxy.Bussiness.GetDictionaryByName("销售阶段");
            // The drop-down lists only children of the looked-up dictionary entry; for an entry
            // with Id 12 the filter is parentId=12.
            ddlPhase.Filter = "parentId=" + dic.Id;
            #endregion
            #region 获取商机重要程度

			Dictionary dic1 = proxy.Bussiness.GetDictionaryByName("商机重要程度");
			ddlImportance.Filter = "parentId=" + dic1.Id;
			#endregion
		}

        /// <summary>
        /// 商机信息保存事件
        /// </summary>
		protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
		{
			// Both customer texts are kept in ViewState before anything else, so the
			// duplicate-code branch below can put the shown name back into txtCustomer.
			this.ViewState["hfCustomerName"] = hfCustomerName.Value;
			this.ViewState["Name"] = txtCustomer.Text;
            BussinessChanceProxy proxy = new BussinessChanceProxy();
            hfHitRate.Value = ddlHitRate.SelectedValue;
			if (Request.QueryString["cstId"] != null)//判断是否缺少参数
			{
				hfCustomer.Value = Request.QueryString["cstId"].ToString();
			}
			// A true result from CheckCode leads to the code-exists alert, so a new record is
			// inserted only when it returns false.
			if (!proxy.CheckCode(2,null,null,null,null,null,null,null,txtCode.Text))
			{

				Insert();

				#region 回页面
				// Each redirect keeps cstId and type when they are present, so the list opens in
				// the same context; the save message alert runs just before it.
				if (Request.QueryString["type"] != null)//判断此页面是从哪一个页面中转来的
				{
					string strRedirect = "";
					if (Request.QueryString["cstId"] == null)
						strRedirect = "Redirect('BuessinessChanceList.aspx?type=" + ScriptUrlValue(Request.QueryString["type"].ToString()) + "')";
					else
						strRedirect = "Redirect('BuessinessChanceList.aspx?cstId=" + ScriptUrlValue(Request.QueryString["cstId"].ToString()) + "&type=" + ScriptUrlValue(Request.QueryString["type"].ToString()) + "')";
					PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');" + strRedirect);
				}
				else
				{
					string strRedirect = "";
					if (Request.QueryString["cstId"] == null)
						strRedirect = "Redirect('BuessinessChanceList.aspx')";
					else
						strRedirect = "Redirect('BuessinessChanceList.aspx?cstId=" + ScriptUrlValue(Request.QueryString["cstId"].ToString()) + "')";
					PubFunc.RunScript(this, "alert('" + Resourse.Message.SaveMsg + "');" + strRedirect);
				}
				#endregion
			}
			else
			{
				txtProduction.Text = hfProductionName.Value;
				if (hfCustomerName.Value != "")
				{
					txtCustomer.Text = this.ViewState["hfCustomerName"].ToString();
				}
				else
				{
					txtCustomer.Text = this.ViewState["Name"].ToString();
				}
                PubFunc.RunScript(this, "alert('此编号产品已存在！');", 1);
			}

		}

        /// <summary>
        /// 返回按钮触发事件
        /// </summary>
		protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
		{
			// Only type 's' redirects; any other type value leaves the page where it is, while no
			// type at all returns to the plain or customer-filtered list.
			if (Request.QueryString["type"] != null)
			{
				if (Request.QueryString["type"].ToString() == "s")
				{
					string strRedirect="";
					if (Request.QueryString["cstId"] == null)
						strRedirect="Redirect('BuessinessChanceList.aspx?type=" + ScriptUrlValue(Request.QueryString["type"].ToString()) + "')";
					else
						strRedirect="Redirect('BuessinessChanceList.aspx?cstId=" + ScriptUrlValue(Request.QueryString["cstId"].ToString()) + "&type=" + ScriptUrlValue(Request.QueryString["type"].ToString()) + "')";
					PubFunc.RunScript(this,strRedirect);
				}
			}
			else
			{
				string strRedirect = "";
				if (Request.QueryString["cstId"] == null)
					strRedirect = "Redirect('BuessinessChanceList.aspx')";
				else
					strRedirect = "Redirect('BuessinessChanceList.aspx?cstId=" + ScriptUrlValue(Request.QueryString["cstId"].ToString()) + "')";
				PubFunc.RunScript(this, strRedirect);
			}
		}

		/// <summary>
		/// URL-encodes first so the value fits the query string, then escapes the result for a
		/// single-quoted script literal; for example a b&amp;c becomes a+b%26c.
		/// </summary>
		private static string ScriptUrlValue(string value)
		{
			return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value));
		}
	}
}
