/*
 * Serves a customer list page whose grid is filled from CustomerProxy.GetCustomerByCondition
 * through the pageCustomer pager. On the first request Page_Load stores the logged-in user's Id in
 * ViewState["UserId"], sets up the filter dropdowns and grid columns, and binds an unfiltered
 * list. Every later handler reads that Id back and passes it as the salesperson argument. The
 * search button and the time-range link buttons all funnel into BindGridView with different
 * argument sets. A "type" query-string value changes the visible column, the last argument sent to
 * the proxy and the add-customer target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Proxy;
using Entity;
using AgileBasic;
using AgileControl;
using System.Configuration;
namespace CRM.Customer
{
    public partial class CustomerList : AgileControl.AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The session key name comes from the LoginSessionName app setting, and a SysUser
                // must be stored under it: with none, "user" is null and reading Id throws.
                string loginName = ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                SysUser user = HttpContext.Current.Session[loginName] as SysUser;
                // Kept in ViewState so postback handlers can filter by this user without reading
                // the session again.
                this.ViewState["UserId"] = user.Id;

                // Dropdown filters are set before the first bind. The initial list uses mode 1
                // with every filter empty and only the salesperson filled; objActionTime is an
                // empty string rather than null.
                this.InitDropdown();
                this.InitGridView();
                this.BindGridView(1, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", this.ViewState["UserId"].ToString(), "", "", "");
            }
        }
        /// <summary>
        /// Page method callable from client script. It returns the customer's IsPrivated flag, or
        /// false when the flag is unset. It also returns false when the id is not numeric or any
        /// step throws, because the catch swallows every exception.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool GetIsPrivate(string customerId)
        {
            try
            {
                int i = int.Parse(customerId);
                Entity.Customer cus = new Entity.Customer();
                if (cus.GetEntity(i).IsPrivated.HasValue)
                {
                    return cus.GetEntity(i).IsPrivated.Value;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Columns 6 and 7 are alternatives. Without a "type" query value column 7 is hidden, and
        /// with any value column 6 is hidden, so exactly one of the two shows.
        /// </summary>
        private void InitGridView()
        {
            if (Request.QueryString["type"] == null)
            {
                this.gvCustomer.Columns[7].Visible = false;
            }
            else
            {
                this.gvCustomer.Columns[6].Visible = false;
            }
        }

        /// <summary>
        /// 初始化下拉列表
        /// </summary>
        private void InitDropdown()
        {
            DictionaryProxy dicProxy = new DictionaryProxy();

            // Each filter dropdown is limited to the children of one dictionary entry found by
            // name, using a "parentId=<id>" filter. The child type and child industry lists are
            // only filled later, when their parent selection changes.
            Dictionary dic = dicProxy.Bussiness.GetDictionaryByName("企业类型");
            this.ddlParentType.Filter = "parentId=" + dic.Id.ToString();

            Dictionary dic1 = dicProxy.Bussiness.GetDictionaryByName("客户来源");
            this.ddlSource.Filter = "parentId=" + dic1.Id.ToString();

            Dictionary dic2 = dicProxy.Bussiness.GetDictionaryByName("注册资金类型");
            this.ddlRegisteredCapital.Filter = "parentId=" + dic2.Id.ToString();

            Dictionary dic3 = dicProxy.Bussiness.GetDictionaryByName("忠诚度类型");
            this.ddlLoyalty.Filter = "parentId=" + dic3.Id.ToString();

            Dictionary dic4 = dicProxy.Bussiness.GetDictionaryByName("企业性质");
            this.ddlEnterpriseNature.Filter = "parentId=" + dic4.Id.ToString();

            Dictionary dic5 = dicProxy.Bussiness.GetDictionaryByName("隶属关系");
            this.ddlBelongTo.Filter = "parentId=" + dic5.Id.ToString();

            Dictionary dic6 = dicProxy.Bussiness.GetDictionaryByName("信誉度类型");
            this.ddlReputation.Filter = "parentId=" + dic6.Id.ToString();

            Dictionary dic7 = dicProxy.Bussiness.GetDictionaryByName("行业类型");
            this.ddlParentIndustry.Filter = "parentId=" + dic7.Id.ToString();

            SysTableProxy proxy = new SysTableProxy();
            // Loads column metadata for the Customer table, passing "nvarchar", to build the
            // keyword-column picker. Select removes four columns from the choices, and
            // CopyToDataTable throws if no rows are left.
            System.Data.DataTable dt = proxy.GetSysTableByAdditon("Customer", "nvarchar");
            this.ddlKey.DataSource = dt.Select("CName<>'CreatedTime' and CName<>'Province' and CName<>'City' and CName<>'Region'").CopyToDataTable();
            // Users see the Description text, while the CName value is what btnSearch_Click passes
            // on as strColName.
            this.ddlKey.DataTextField = "Description";
            this.ddlKey.DataValueField = "CName";
            this.ddlKey.DataBind();

            // Preselects the Name column. FindByValue returns null when no such item exists, so
            // the metadata must contain a Name row.
            this.ddlKey.Items.FindByValue("Name").Selected = true;
            
        }

        protected void ddlParentIndustry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cascading filter: the child industry list is rebound to the entries whose ParentId
            // is the selected parent industry.
            this.ddlChildIndustry.Filter = "ParentId=" + this.ddlParentIndustry.SelectedValue;
            this.ddlChildIndustry.Binding(this.ddlChildIndustry.Filter);
        }

        protected void ddlParentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ddlChildType.Filter = "ParentId=" + this.ddlParentType.SelectedValue;
            this.ddlChildType.Binding(this.ddlChildType.Filter);
        }

        protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the province rebinds the cities under it and empties the region list,
            // because its old items belonged to a city of the previous province.
            this.ddlCity.Filter = "cityUpId=" + this.ddlProvince.SelectedValue;
            this.ddlCity.Binding(this.ddlCity.Filter);
            this.ddlRegion.Items.Clear();
            this.ddlRegion.Binding("");
        }

        protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Region entries are filtered by districtUpId against the selected city.
            this.ddlRegion.Filter = "districtUpId=" + this.ddlCity.SelectedValue;
            this.ddlRegion.Binding(this.ddlRegion.Filter);
        }
        /// <summary>
        /// 绑定列表
        /// </summary>
        /// <param name="intIdea">1为查询，2为全部</param>
        /// <param name="strReputation">信誉度</param>
        /// <param name="strBelongTo">隶属关系</param>
        /// <param name="strLoyalty">忠诚度</param>
        /// <param name="strEnterpriseNature">企业性质</param>
        /// <param name="strProvince">省</param>
        /// <param name="strCity">市</param>
        /// <param name="strRegion">区</param>
        /// <param name="strSource">客户来源</param>
        /// <param name="strRegisteredCapital">注册资金</param>
        /// <param name="strParentType">父级企业类型</param>
        /// <param name="strChildType">子级企业类型</param>
        /// <param name="strParentIndustry">父级行业</param>
        /// <param name="strChildIndustry">子级行业</param>
        /// <param name="strBegin">开始日期</param>
        /// <param name="strEnd">结束日期</param>
        /// <param name="strColName">筛选框的下拉选择列名</param>
        /// <param name="strColContent">筛选框中的内容</param>
        /// <param name="strSales">业务员</param>
        /// <param name="strDays">时间范围（供全部筛选使用）</param>
        /// <param name="objActionTime">是否查找跟进时间(跟进时间：1；创建时间：null)</param>
        /// <param name="strIsAll">是否查询没有跟进的客户</param>
        protected void BindGridView(int intIdea, string strReputation, string strBelongTo, string strLoyalty, string strEnterpriseNature, string strProvince, string strCity, string strRegion, string strSource,string strRegisteredCapital, string strParentType, string strChildType,string strParentIndustry, string strChildIndustry,string strBegin,string strEnd, string strColName, string strColContent,string strSales,string strDays,object objActionTime, string strIsAll)
        {
            // Forwards all arguments unchanged to the proxy and adds a final flag: "" in the
            // default mode, or "s" when the page has a "type" query value. The pager then binds
            // gvCustomer from the returned table, so every listing on this page takes this path.
            CustomerProxy proxy = new CustomerProxy();
            DataTable dt = new DataTable();
            if (Request.QueryString["type"] == null)
            {
                dt = proxy.GetCustomerByCondition(intIdea, strReputation, strBelongTo, strLoyalty, strEnterpriseNature,strProvince,strCity,strRegion,strSource,strRegisteredCapital, strParentType, strChildType, strParentIndustry, strChildIndustry, strBegin, strEnd, strColName, strColContent,strSales,strDays,objActionTime, strIsAll,"");
            }
            else
            {
                dt = proxy.GetCustomerByCondition(intIdea, strReputation, strBelongTo, strLoyalty, strEnterpriseNature, strProvince, strCity, strRegion, strSource, strRegisteredCapital, strParentType, strChildType, strParentIndustry, strChildIndustry, strBegin, strEnd, strColName, strColContent, strSales, strDays, objActionTime, strIsAll, "s");
            }
            pageCustomer.InitPageControl(gvCustomer, dt, true);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Search uses every filter dropdown plus the keyword column and the trimmed keyword
            // text. The date range and day count stay empty, and objActionTime is "" rather than
            // null.
            string strReputation = this.ddlReputation.SelectedValue;//信誉度
            string strBelongTo = this.ddlBelongTo.SelectedValue;//隶属关系
            string strLoyalty = this.ddlLoyalty.SelectedValue;//忠诚度
            string strEnterpriseNature = this.ddlEnterpriseNature.SelectedValue;//企业性质
            string strProvince = this.ddlProvince.SelectedValue;//省
            string strCity = this.ddlCity.SelectedValue;//市
            string strRegion = this.ddlRegion.SelectedValue;//区
            string strSource = this.ddlSource.SelectedValue;//客户来源
            string strRegisteredCapital = this.ddlRegisteredCapital.SelectedValue;//注册资金
            string strParentType = this.ddlParentType.SelectedValue;//父企业类型
            string strChildType = this.ddlChildType.SelectedValue;//子企业类型
            string strParentIndustry = this.ddlParentIndustry.SelectedValue;//父行业类型
            string strChildIndustry = this.ddlChildIndustry.SelectedValue;//子行业类型
            string colName = this.ddlKey.SelectedValue;
            string colContent = this.txtKeyName.Text.Trim();
            string userId = this.ViewState["UserId"].ToString();
            this.BindGridView(1, strReputation, strBelongTo, strLoyalty, strEnterpriseNature,strProvince,strCity,strRegion,strSource,strRegisteredCapital, strParentType, strChildType, strParentIndustry, strChildIndustry, "", "",colName ,colContent ,userId,"","","");
        }
        /// <summary>
        /// 全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnAll_Click(object sender, EventArgs e)
        {
            // Mode 2 with no filters at all, only the current user.
            string userId = this.ViewState["UserId"].ToString();
            this.BindGridView(2, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "",userId,"","","");
        }
        /// <summary>
        /// 没有跟进记录客户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnNot_Click(object sender, EventArgs e)
        {
            // Passes null for objActionTime and "1" for strIsAll with no day count, asking for
            // customers that have no follow-up record.
            string userId = this.ViewState["UserId"].ToString();
            this.BindGridView(2, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", userId, "", null, "1");
        }
        /// <summary>
        /// 周
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnWeek_Click(object sender, EventArgs e)
        {
            string userId = this.ViewState["UserId"].ToString();
            // The time-range links differ only in strDays: "1" for recent, "7" week, "30" month,
            // "180" half-year and "360" year. Each passes 1 for objActionTime, so the range
            // applies to follow-up time, and "1" for strIsAll.
            this.BindGridView(2, "", "", "", "", "", "", "", "","", "", "", "", "", "", "", "", "", userId, "7", 1, "1");
        }
        /// <summary>
        /// 月
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnMonth_Click(object sender, EventArgs e)
        {
            string userId = this.ViewState["UserId"].ToString();
            this.BindGridView(2, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", userId, "30", 1, "1");
        }
        /// <summary>
        /// 半年
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnHalfYear_Click(object sender, EventArgs e)
        {
            string userId = this.ViewState["UserId"].ToString();
            this.BindGridView(2, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", userId, "180", 1, "1");
        }
        /// <summary>
        /// 年
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnYear_Click(object sender, EventArgs e)
        {
            string userId = this.ViewState["UserId"].ToString();
            this.BindGridView(2, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", userId, "360", 1, "1");
        }
        #region 收藏
        /// <summary>
        /// Adds the clicked row's customer to the current user's favourites and refuses a second
        /// entry for the same customer and user.
        /// </summary>
        protected void lbtnCollection_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                ImageButton imgBtnCollectoon =(ImageButton) sender;
                Entity.Customer customer = new Entity.Customer();
                // The customer id travels in the image button's CommandArgument. A non-numeric
                // value throws and ends in the failure alert.
                int intCustomerId = Convert.ToInt32(imgBtnCollectoon.CommandArgument);
                Favourite favorite = new Entity.Favourite();

                // Loads every favourite record and filters them in memory by customer and user.
                List<Favourite> listFavorite = favorite.GetAll().Where(favourite => favourite.CustomerId == intCustomerId 
                                                && favourite.UserId == Convert.ToInt32(this.ViewState["UserId"].ToString())).ToList();
                                           
                // Any existing match means this customer and user pair is already saved, so
                // nothing is inserted.
                if (listFavorite.Count > 0)
                {
                    PubFunc.RunScript(this, "alert('此客户已收藏过,不可以再次收藏！');", 2);
                }
                else
                {
                    favorite.CustomerId = intCustomerId;
                    favorite.UserId = Convert.ToInt32(this.ViewState["UserId"].ToString());
                    favorite.Insert();
                    PubFunc.RunScript(this, "alert('收藏成功！');", 2);
                }
                
            }
            catch
            {
                // Every exception in this handler, whether from parsing or data access, produces
                // the same generic failure alert.
                PubFunc.RunScript(this, "alert('操作失败！');", 2);
            }
        }
        #endregion

        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            // Carries the "type=s" mode over to the add page when this page is in that mode.
            if (Request.QueryString["type"] == null)
            {
                Response.Redirect("AddCustomer.aspx");
            }
            else
            {
                Response.Redirect("AddCustomer.aspx?type=s");
            }
        }

        protected void gvCustomer_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1 and no DataKeys entry, so only data rows are
            // checked.
            if (e.Row.RowIndex != -1)
            {
                // A non-empty sharedId key swaps the buttons, showing imgRss and hiding imgShare.
                // A DBNull key converts to an empty string and leaves the defaults. This requires
                // sharedId to be among the grid's DataKeyNames.
                if (this.gvCustomer.DataKeys[e.Row.RowIndex]["sharedId"].ToString() != string.Empty)
                {
                    ImageButton btnShare = e.Row.FindControl("imgRss") as ImageButton;
                    btnShare.Visible = true;
                    ImageButton btnShared = e.Row.FindControl("imgShare") as ImageButton;
                    btnShared.Visible = false;
                }
            }
        }

        /// <summary>
        /// Same as the other range links but with a one-day range; see lbtnWeek_Click.
        /// </summary>
        protected void lbtnRecent_Click(object sender, EventArgs e)
        {
            string userId = this.ViewState["UserId"].ToString();
            this.BindGridView(2, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", userId, "1", 1, "1");
        }
    }
}
