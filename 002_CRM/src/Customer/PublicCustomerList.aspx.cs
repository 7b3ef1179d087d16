/*
 * Lists customers in a paged grid that the user can narrow with an advanced search, quick
 * time-based filters, and cascading dropdowns for region, company type and industry. On the first
 * request Page_Load stores the logged-in user's id in view state, sets the dropdown filters and
 * the keyword-column list, and binds the grid with every condition empty. Every later search or
 * filter click goes through BindGridView, which passes its 22 values to the customer proxy and
 * hands the result to the pager control. Rows can be added to the current user's favourites, and a
 * per-row permission check decides whether the distribution button shows.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Bussiness;
using Entity;
using AgileControl;
using Proxy;
using CRM.Resourse;
using System.Web.Services;
namespace CRM.Customer
{
    public class PublicCustomerList : AgileControl.AgilePage
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected AgileDropDownList ddlReputation;
        protected AgileDropDownList ddlBelongTo;
        protected AgileDropDownList ddlLoyalty;
        protected AgileDropDownList ddlEnterpriseNature;
        protected AgileDropDownList ddlProvince;
        protected AgileDropDownList ddlSource;
        protected AgileDropDownList ddlCity;
        protected AgileDropDownList ddlRegisteredCapital;
        protected AgileDropDownList ddlRegion;
        protected AgileDropDownList ddlParentType;
        protected AgileDropDownList ddlChildType;
        protected DropDownList ddlKey;
        protected TextBox txtKeyName;
        protected AgileDropDownList ddlParentIndustry;
        protected AgileDropDownList ddlChildIndustry;
        protected Button btnSearch;
        protected LinkButton lbtnAll;
        protected LinkButton lbtnRecent;
        protected LinkButton lbtnNot;
        protected LinkButton lbtnWeek;
        protected LinkButton lbtnMonth;
        protected LinkButton lbtnHalfYear;
        protected LinkButton lbtnYear;
        protected GridView gvCustomer;
        protected CRM.Pagenation.Pagenation pageCustomer;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // The session key for the logged-in SysUser comes from the LoginSessionName app
                // setting. If no user is stored there, dealer is null and the next line throws, so
                // the page needs an active login.
                string sLoginSessionName = System.Configuration.ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                SysUser dealer = System.Web.HttpContext.Current.Session[sLoginSessionName] as SysUser;
                // Kept in view state so lbtnCollection_Click can read the user id on postbacks
                // without going back to the session.
                ViewState["UserId"] = dealer.Id;
                InitDropdown();
                InitGridView();
                // The initial load uses mode 3 with every filter empty, and the search button also
                // uses 3. The quick-filter link buttons use 4, and GetCustomerByCondition decides
                // what each mode selects.
                BindGridView(3, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            }
        }

        /// <summary>
        /// Page method callable from client script that reports whether a customer is marked
        /// private. It returns false when the flag is null or when anything throws, for example
        /// when a non-numeric id such as "abc" fails Int32.Parse.
        /// </summary>
        [WebMethod]
        public static bool GetIsPrivate(string customerId)
        {
            try
            {
                int intCustomerId = Int32.Parse(customerId);
                Entity.Customer customer = new Entity.Customer();
                if (customer.GetEntity(intCustomerId).IsPrivated.HasValue)
                {
                    return customer.GetEntity(intCustomerId).IsPrivated.Value;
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
        /// 初始化GridView
        /// </summary>
        private void InitGridView()
        {
            if (Request.QueryString["type"] == null)
            {
                // Column 7 is shown only when a type query parameter is present, which is the same
                // condition BindGridView uses to choose its last argument.
                gvCustomer.Columns[7].Visible = false;
            }
        }

        /// <summary>
        /// 初始化DropDownList控件数据源
        /// </summary>
        private void InitDropdown()
        {
            DictionaryProxy dictionaryProxy = new DictionaryProxy();
            // Each lookup finds a root dictionary entry by name and limits its dropdown to that
            // entry's children through a parentId filter. Here only the parent industry and parent
            // type lists get a filter; the child lists get theirs when a parent is chosen.
            Entity.Dictionary dictType = dictionaryProxy.Bussiness.GetDictionaryByName("企业类型");
            this.ddlParentType.Filter = "parentId=" + dictType.Id;

            Entity.Dictionary dictSource = dictionaryProxy.Bussiness.GetDictionaryByName("客户来源");
            this.ddlSource.Filter = "parentId=" + dictSource.Id;

            Entity.Dictionary dictRegisteredCapital = dictionaryProxy.Bussiness.GetDictionaryByName("注册资金类型");
            this.ddlRegisteredCapital.Filter = "parentId=" + dictRegisteredCapital.Id;

            Entity.Dictionary dictLoyaltyType = dictionaryProxy.Bussiness.GetDictionaryByName("忠诚度类型");
            this.ddlLoyalty.Filter = "parentId=" + dictLoyaltyType.Id;

            Entity.Dictionary dictEnterpriseNature = dictionaryProxy.Bussiness.GetDictionaryByName("企业性质");
            this.ddlEnterpriseNature.Filter = "parentId=" + dictEnterpriseNature.Id;

            Entity.Dictionary dictBelongTo = dictionaryProxy.Bussiness.GetDictionaryByName("隶属关系");
            this.ddlBelongTo.Filter = "parentId=" + dictBelongTo.Id;

            Entity.Dictionary dictReputation = dictionaryProxy.Bussiness.GetDictionaryByName("信誉度类型");
            this.ddlReputation.Filter = "parentId=" + dictReputation.Id;

            Entity.Dictionary dictIndustry = dictionaryProxy.Bussiness.GetDictionaryByName("行业类型");
            this.ddlParentIndustry.Filter = "parentId=" + dictIndustry.Id;

            SysTableProxy sysTableProxy = new SysTableProxy();
            // Columns of the Customer table with type nvarchar become the choices for the keyword
            // column. CreatedTime, Province, City and Region are left out, and CopyToDataTable
            // throws InvalidOperationException if no rows remain.
            DataTable dtCustomer = sysTableProxy.GetSysTableByAdditon("Customer", "nvarchar");
            this.ddlKey.DataSource = dtCustomer.Select("CName<>'CreatedTime' and CName<>'Province' and CName<>'City' and CName<>'Region'").CopyToDataTable();
            this.ddlKey.DataTextField = "Description";
            this.ddlKey.DataValueField = "CName";
            this.ddlKey.DataBind();
            // Preselects the Name column. FindByValue returns null when no such item exists, so
            // without a Name entry in the list this line throws.
            this.ddlKey.Items.FindByValue("Name").Selected = true;
        }

        /// <summary>
        /// 父行业类型下拉列表选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlParentIndustry_SelectedIndexChanged(object sender, EventArgs e)
        {
            //行业类型子类型
            this.ddlChildIndustry.Filter = "ParentId=" + this.ddlParentIndustry.SelectedValue;
            // Rebinds the child industry list to the children of the chosen parent; for example,
            // selecting value 12 gives the filter ParentId=12.
            this.ddlChildIndustry.Binding(this.ddlChildIndustry.Filter);
        }

        /// <summary>
        /// 父企业类型下拉列表选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlParentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 企业类型子类型
            this.ddlChildType.Filter = "ParentId=" + this.ddlParentType.SelectedValue;
            // Same cascade as the industry lists: the child type list shows only the children of
            // the selected parent type.
            this.ddlChildType.Binding(this.ddlChildType.Filter);
        }

        /// <summary>
        /// 省级地区下拉列表选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ddlCity.Filter = "cityUpId=" + this.ddlProvince.SelectedValue;
            this.ddlCity.Binding(this.ddlCity.Filter);
            // Region is cleared and rebound with an empty filter so districts of the previously
            // chosen city do not stay listed after the province changes.
            // ddlCity_SelectedIndexChanged fills it again once a city is picked.
            this.ddlRegion.Items.Clear();
            this.ddlRegion.Binding("");
        }

        /// <summary>
        /// 市级地区下拉列表选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Districts are filtered by the selected city's value through districtUpId.
            this.ddlRegion.Filter = "districtUpId=" + this.ddlCity.SelectedValue;
            this.ddlRegion.Binding(this.ddlRegion.Filter);
        }

        /// <summary>
        /// Single path for every grid refresh. The parameters go to GetCustomerByCondition in the
        /// same order, and the resulting table is handed to the pager, which binds gvCustomer.
        /// </summary>
        protected void BindGridView(int intIdea, string strReputation, string strBelongTo,
             string strLoyalty, string strEnterpriseNature, string strProvince, string strCity,
             string strRegion, string strSource, string strRegisteredCapital, string strParentType,
             string strChildType, string strParentIndustry, string strChildIndustry, string strBegin,
             string strEnd, string strColName, string strColContent, string strSales, string strDays,
             object objActionTime, string strIsAll)
        {
            DataTable dtCustomer = new DataTable();
            CustomerProxy customerProxy = new CustomerProxy();

            //type=administrator,add客户管理员收藏功能,收藏页面不能查看共公客户列表
            if (Request.QueryString["type"] == null)
            {
                // Without a type parameter the extra trailing argument is empty. With one, "s" is
                // passed, so the same query serves both the public list and the variant opened
                // with type.
                dtCustomer = customerProxy.GetCustomerByCondition(intIdea, strReputation, strBelongTo,
                    strLoyalty, strEnterpriseNature, strProvince, strCity, strRegion, strSource,
                    strRegisteredCapital, strParentType, strChildType, strParentIndustry, strChildIndustry,
                    strBegin, strEnd, strColName, strColContent, strSales, strDays, objActionTime, strIsAll,"");
            }
            else
            {
                dtCustomer = customerProxy.GetCustomerByCondition(intIdea, strReputation, strBelongTo,
                    strLoyalty, strEnterpriseNature, strProvince, strCity, strRegion, strSource,
                    strRegisteredCapital, strParentType, strChildType, strParentIndustry, strChildIndustry,
                    strBegin, strEnd, strColName, strColContent, strSales, strDays, objActionTime, strIsAll,"s");
            }
            //显示分页控件
            pageCustomer.InitPageControl(gvCustomer, dtCustomer, true);
        }

        /// <summary>
        /// 搜索按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Collects the current value of each condition control. The trimmed keyword is paired
            // with the column chosen in ddlKey.
            string strReputation = ddlReputation.SelectedValue;
            string strBelongTo = ddlBelongTo.SelectedValue;
            string strLoyalty = ddlLoyalty.SelectedValue;
            string strEnterpriseNature = ddlEnterpriseNature.SelectedValue;
            string strProvince = ddlProvince.SelectedValue;
            string strCity = ddlCity.SelectedValue;
            string strRegion = ddlRegion.SelectedValue;
            string strSource = ddlSource.SelectedValue;
            string strRegisteredCapital = ddlRegisteredCapital.SelectedValue;
            string strParentType = ddlParentType.SelectedValue;
            string strChildType = ddlChildType.SelectedValue;
            string strParentIndustry = ddlParentIndustry.SelectedValue;
            string strChildIndustry = ddlChildIndustry.SelectedValue;
            string strColName = ddlKey.SelectedValue;
            string strColContent = txtKeyName.Text.Trim();

            // Begin, end, sales, days, action time and the last flag are sent as empty strings.
            // This means the advanced search never sets the values that the quick-filter links
            // use.
            BindGridView(3, strReputation, strBelongTo, strLoyalty, strEnterpriseNature, strProvince, strCity,
                   strRegion, strSource, strRegisteredCapital, strParentType, strChildType, strParentIndustry,
                   strChildIndustry, "", "", strColName, strColContent,"","","","");
        }

        /// <summary>
        /// 撤销高级搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnAll_Click(object sender, EventArgs e)
        {
            // Mode 4 with every condition empty. The dropdown selections stay on screen but are
            // not applied to the grid.
            BindGridView(4, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
        }

        /// <summary>
        /// 未分配基础搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnNot_Click(object sender, EventArgs e)
        {
            // Differs from lbtnAll only by passing null as the action time and "1" as the last
            // flag.
            BindGridView(4, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", null, "1");
        }

        /// <summary>
        /// 一周内创建基础搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnWeek_Click(object sender, EventArgs e)
        {
            // The quick filters share this shape. strDays carries the window: 7 here, 30, 180 and
            // 360 for the other links, and 1 for recent. objActionTime is 1 and the last flag is
            // "1".
            BindGridView(4, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "7", 1, "1");
        }

        /// <summary>
        /// 一月内创建基础搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnMonth_Click(object sender, EventArgs e)
        {
            // Same as the week filter with strDays "30".
            BindGridView(4, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "30", 1, "1");
        }

        /// <summary>
        /// 半年内创建基础搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnHalfYear_Click(object sender, EventArgs e)
        {
            // Same as the week filter with strDays "180".
            BindGridView(4, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "180", 1, "1");
        }

        /// <summary>
        /// 一年内创建基础搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnYear_Click(object sender, EventArgs e)
        {
            // Same as the week filter with strDays "360".
            BindGridView(4, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "360", 1, "1");
        }

        /// <summary>
        /// 收藏按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnCollection_Click(object sender, ImageClickEventArgs e)
        {
            // Reads the customer id from the clicked ImageButton's CommandArgument. It then adds a
            // favourite for the current user unless one already exists for that customer and user.
            try
            {
                Entity.Customer customer = new Entity.Customer();
                int intCustomerId = Convert.ToInt32((sender as ImageButton).CommandArgument);

                Favourite favourite = new Favourite();
                // All favourites are loaded and filtered in memory. The user id comes from the
                // view state set in Page_Load.
                List<Favourite> favouriteList = (from f in favourite.GetAll()
                                                 where f.CustomerId == intCustomerId && f.UserId == Convert.ToInt32(ViewState["UserId"].ToString())
                                                 select f).ToList<Favourite>();

                // A duplicate only triggers an alert and inserts nothing, so through this handler
                // each user holds at most one favourite per customer.
                if (favouriteList.Count > 0)
                {
                    PubFunc.RunScript(this, "alert('此客户已收藏过,不可以再次收藏！');", 2);
                }
                else
                {
                    favourite.CustomerId = intCustomerId;
                    favourite.UserId = Convert.ToInt32(ViewState["UserId"].ToString());
                    favourite.Insert();
                    PubFunc.RunScript(this, "alert('收藏成功！');", 2);
                }
            }
            catch
            {
                // Any failure, such as a non-numeric CommandArgument or missing view state, ends
                // in a generic failure alert.
                PubFunc.RunScript(this, "alert('操作失败！');", 2);
            }
        }

        /// <summary>
        ///添加按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            // Opens the add-customer page in the same folder.
            Response.Redirect("AddCustomer.aspx");
        }

        protected void gvCustomer_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Any exception, for example when no user is in the session, is swallowed, and the row
            // keeps the button's default visibility.
            try
            {
                // RowIndex is -1 for header and footer rows, so only data rows look for the
                // distribution button.
                if (e.Row.RowIndex != -1)
                {
                    ImageButton imgDistribution = e.Row.FindControl("imgDistribution") as ImageButton;
                    PowerListProxy powerListProxy = new PowerListProxy();
                    RelationshipRolePowerProxy relationshipRolePowerProxy = new RelationshipRolePowerProxy();
                    PowerList powerList = new PowerList();
                    string sLoginSessionName = System.Configuration.ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                    SysUser dealer = System.Web.HttpContext.Current.Session[sLoginSessionName] as SysUser;
                    string sRactor = dealer.Role.ToString();
                    // Permission is checked against the session user's role and the power named
                    // 分配客户. If any matching role-power row is returned, the button shows.
                    powerList = powerListProxy.GetPowerListByName("分配客户");
                    string sId = powerList.Id.ToString();
                    // The same lookup repeats for every data row, so all rows end up with the same
                    // visibility.
                    DataTable dt = relationshipRolePowerProxy.GetDtButtonRoleDt(sId, sRactor);
                    if (dt.Rows.Count > 0)
                    {
                        imgDistribution.Visible = true;
                    }
                    else
                    {
                        imgDistribution.Visible = false;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 最近浏览搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnRecent_Click(object sender, EventArgs e)
        {
            // Quick filter with a one-day window, using the same action time and flag as the other
            // time filters.
            BindGridView(4, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "1", 1, "1");
        }
    }
}
