/*
 * Lists customers in a paged grid and narrows the list either through the search panel or through
 * a row of quick-filter links. Every listing funnels into BindGridView and from there into a
 * single CustomerProxy.GetCustomerByCondition call. Page_Load stores the logged-in user's id in
 * view state, and the handlers read it back on postbacks. The dictionary-backed drop-downs are
 * pointed at their parent entries by name, and the industry, type and province/city/region lists
 * cascade on selection. Per-row image buttons carry the customer id in CommandArgument and either
 * add a favourite or, after a role permission check, hand the customer to a client script for
 * assignment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Bussiness;
using Proxy;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Configuration;

namespace CRM.Customer
{
    /// <summary>
    /// 客户列表页
    /// </summary>
    public partial class AllCustomerList : AgileControl.AgilePage
    {
        #region [ Load ]

        /// <summary>
        /// 页面打开时执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The session key under which the current SysUser is stored comes from
                // AppSettings; if no user is stored there, loginuser is null and the next line
                // throws.
                string sessionName = System.Configuration.ConfigurationManager.AppSettings["LoginSessionName"].ToString();
                SysUser loginuser = System.Web.HttpContext.Current.Session[sessionName] as SysUser;

                // Keeping the id in view state lets later postback handlers use it without going
                // back to the session.
                this.ViewState["UserId"] = loginuser.Id;

                //获得下拉框信息
                InitDropdown();

                //根据账户获得数据
                BindGridView(5, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            }
        }

        #endregion

        /// <summary>
        /// Exposed as a static page method so client script can ask about one customer without a
        /// full postback. Any exception, such as one from a non-numeric id, answers false, and so
        /// does a customer whose IsPrivated is null.
        /// </summary>
        [WebMethod]
        public static bool GetIsPrivate(string customerId)
        {
            try
            {
                int intCustomer = int.Parse(customerId);
                Entity.Customer customer = new Entity.Customer();
                if (customer.GetEntity(intCustomer).IsPrivated == null)
                {
                    return false;
                }
                return customer.GetEntity(intCustomer).IsPrivated.Value;
            }
            catch
            {
                return false;
            }
        }

        #region 方法
        /// <summary>
        /// 初始化下拉框
        /// </summary>
        private void InitDropdown()
        {
            DictionaryProxy dictProxy = new DictionaryProxy();

            //企业类型
            Dictionary parentType = dictProxy.Bussiness.GetDictionaryByName("企业类型");
            // Each filter restricts a drop-down to the children of the named dictionary entry. For
            // example, if the entry named 企业类型 had id 8, ddlParentType would get the filter
            // parentId=8. GetDictionaryByName has to find every one of these names, or the Id
            // access throws.
            ddlParentType.Filter = "parentId=" + parentType.Id;

            //客户来源
            Dictionary source = dictProxy.Bussiness.GetDictionaryByName("客户来源");
            ddlSource.Filter = "parentId=" + source.Id;

            //注册资金类型
            Dictionary registeredCapital = dictProxy.Bussiness.GetDictionaryByName("注册资金类型");
            ddlRegisteredCapital.Filter = "parentId=" + registeredCapital.Id;

            //忠诚度类型
            Dictionary loyalty = dictProxy.Bussiness.GetDictionaryByName("忠诚度类型");
            ddlLoyalty.Filter = "parentId=" + loyalty.Id;

            //企业性质
            Dictionary enterpriseNature = dictProxy.Bussiness.GetDictionaryByName("企业性质");
            ddlEnterpriseNature.Filter = "parentId=" + enterpriseNature.Id;

            //隶属关系
            Dictionary belongTo = dictProxy.Bussiness.GetDictionaryByName("隶属关系");
            ddlBelongTo.Filter = "parentId=" + belongTo.Id;

            //信誉度类型
            Dictionary reputation = dictProxy.Bussiness.GetDictionaryByName("信誉度类型");
            ddlReputation.Filter = "parentId=" + reputation.Id;

            //行业类型
            Dictionary parentIndustry = dictProxy.Bussiness.GetDictionaryByName("行业类型");
            ddlParentIndustry.Filter = "parentId=" + parentIndustry.Id;

            //初始化关键字下拉框数据
            SysTableProxy systableproxy = new SysTableProxy();
            // The search keys offered are the nvarchar columns of the Customer table as listed in
            // the system table metadata; each item shows the column's Description and posts back
            // its column name.
            DataTable tblfeild = systableproxy.GetSysTableByAdditon("Customer", "nvarchar");
            // The creation time and the three address columns are left out, since the address has
            // its own drop-downs. CopyToDataTable throws if this filter leaves no rows.
            DataTable dt2 = tblfeild.Select("CName<>'CreatedTime' and CName<>'Province' and CName<>'City' and CName<>'Region'").CopyToDataTable();
            ddlKey.DataSource = dt2;
            ddlKey.DataTextField = "Description";
            ddlKey.DataValueField = "CName";
            ddlKey.DataBind();
            // Name is preselected, so the metadata must include a Name column; otherwise
            // FindByValue returns null and this line throws.
            ddlKey.Items.FindByValue("Name").Selected = true;
        }

        #endregion

        #region 客户标准条件查找
        /// <summary>
        /// 父级行业下拉框改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlParentIndustry_SelectedIndexChanged(object sender, EventArgs e)
        {
            //加载子级行业下拉框
            ddlChildIndustry.Filter = "ParentId=" + ddlParentIndustry.SelectedValue;
            // Binding reloads the child list with the new filter, so the child choices belong to
            // the parent now selected.
            ddlChildIndustry.Binding(ddlChildIndustry.Filter);
        }

        /// <summary>
        /// 父级类型下拉框改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlParentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //加载子级类型下拉框
            ddlChildType.Filter = "ParentId=" + ddlParentType.SelectedValue;
            ddlChildType.Binding(ddlChildType.Filter);
        }

        /// <summary>
        /// 省市区三级联动下拉框数据改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddlCity.Filter = "cityUpId=" + ddlProvince.SelectedValue;
            ddlCity.Binding(ddlCity.Filter);
            // The region list is emptied and rebound with an empty filter, because the regions on
            // show belonged to the previously chosen city.
            ddlRegion.Items.Clear();
            ddlRegion.Binding("");
        }

        protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Regions are filtered by the chosen city, which completes the province, city and
            // region chain.
            ddlRegion.Filter = "districtUpId=" + ddlCity.SelectedValue;
            ddlRegion.Binding(ddlRegion.Filter);
        }

        /// <summary>
        /// 初始化列表
        /// </summary>
        protected void BindGridView(
            int intIdea,
            string strReputation,
            string strBelongTo,
            string strLoyalty,
            string strEnterpriseNature,
            string strProvince,
            string strCity,
            string strRegion,
            string strSource,
            string strRegisteredCapital,
            string strParentType,
            string strChildType,
            string strParentIndustry,
            string strChildIndustry,
            string strBegin,
            string strEnd,
            string strColName,
            string strColContent,
            string strSales,
            string strDays,
            object objActionTime,
            string strIsAll
            )
        {
            // All 22 arguments pass unchanged to GetCustomerByCondition. The only value this
            // method adds is the last argument: "" when the URL has no type parameter, and "s"
            // when it has one with any value, so both ?type=s and ?type=x pass "s".
            CustomerProxy customerproxy = new CustomerProxy();
            DataTable dt = new DataTable();
            if (Request.QueryString["type"] == null)
            {
                dt = customerproxy.GetCustomerByCondition(
                intIdea,
                strReputation,
                strBelongTo,
                strLoyalty,
                strEnterpriseNature,
                strProvince,
                strCity,
                strRegion,
                strSource,
                strRegisteredCapital,
                strParentType,
                strChildType,
                strParentIndustry,
                strChildIndustry,
                strBegin,
                strEnd,
                strColName,
                strColContent,
                strSales,
                strDays,
                objActionTime,
                strIsAll, ""
                );
            }
            else
            {
                dt = customerproxy.GetCustomerByCondition(
                intIdea,
                strReputation,
                strBelongTo,
                strLoyalty,
                strEnterpriseNature,
                strProvince,
                strCity,
                strRegion,
                strSource,
                strRegisteredCapital,
                strParentType,
                strChildType,
                strParentIndustry,
                strChildIndustry,
                strBegin,
                strEnd,
                strColName,
                strColContent,
                strSales,
                strDays,
                objActionTime,
                strIsAll, "s"
                );
            }

            // The full result table and the grid are handed to the pager control together.
            pageCustomer.InitPageControl(
                this.gvCustomer,
                dt,
                true);
        }

        /// <summary>
        /// 标准条件查找客户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //信誉度
            string strReputation = ddlReputation.SelectedValue;
            //隶属关系
            string strBelongTo = ddlBelongTo.SelectedValue;
            //忠诚度
            string strLoyalty = ddlLoyalty.SelectedValue;
            //企业性质
            string strEnterpriseNature = ddlEnterpriseNature.SelectedValue;
            //省市区三级联动
            string strProvince = ddlProvince.SelectedValue;
            string strCity = ddlCity.SelectedValue;
            string strRegion = ddlRegion.SelectedValue;
            //客户来源
            string strSource = ddlSource.SelectedValue;
            //注册资金类型
            string strRegisteredCapital = ddlRegisteredCapital.SelectedValue;
            //企业类型
            string strParentType = ddlParentType.SelectedValue;
            string strChildType = ddlChildType.SelectedValue;
            //行业类型
            string strParentIndustry = ddlParentIndustry.SelectedValue;
            string strChildIndustry = ddlChildIndustry.SelectedValue;

            //关键字 关键字内容
            string strKeyName = ddlKey.SelectedValue;
            string strKeyContent = txtKeyName.Text.Trim();

            // The standard search is the only listing that passes the user id, in the strSales
            // position, together with the key column and its text. The dates, day count, action
            // time and all flag stay empty, and the first argument is 5 as in Page_Load, while
            // every link button passes 6.
            string userId = ViewState["UserId"].ToString();

            BindGridView(5, strReputation, strBelongTo, strLoyalty, strEnterpriseNature, strProvince,
            strCity, strRegion, strSource, strRegisteredCapital, strParentType, strChildType, strParentIndustry,
            strChildIndustry, "", "", strKeyName, strKeyContent, userId, "", "", "");
        }

        #endregion

        #region 列表连接方式

        /// <summary>
        /// 列出所有客户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnAll_Click(object sender, EventArgs e)
        {
            string userId = ViewState["UserId"].ToString();
            // Every criterion is empty here, including the action time, which is "" rather than
            // the null that lbtnNot passes.
            BindGridView(6, "", "", "", "", "", "",
                "",
                "",
                "",
                "",
                "",
                "",
                "", "", "", "", "", "", "", "", "");
        }

        /// <summary>
        /// 未成交客户列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnNot_Click(object sender, EventArgs e)
        {
            string userId = ViewState["UserId"].ToString();
            // This call differs from lbtnAll only in a null action time and strIsAll "1".
            BindGridView(6, "", "", "", "", "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "", "", "", "", "", "", "", null, "1");
        }

        /// <summary>
        /// 一周内未跟踪
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnWeek_Click(object sender, EventArgs e)
        {
            string userId = ViewState["UserId"].ToString();
            // The day count "7" goes in the strDays position, with action time 1 and strIsAll "1".
            // The month, half-year and year links make the same call with "30", "180" and "360".
            BindGridView(6, "", "", "", "", "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "", "", "", "", "", "", "7", 1,"1");
        }

        /// <summary>
        /// 一月内未跟踪
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnMonth_Click(object sender, EventArgs e)
        {
            string userId = ViewState["UserId"].ToString();
            BindGridView(6, "", "", "", "", "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "", "", "", "", "", "", "30", 1,"1");
        }

        /// <summary>
        /// 半年内未跟踪
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnHalfYear_Click(object sender, EventArgs e)
        {
            string userId = ViewState["UserId"].ToString();
            BindGridView(6, "", "", "", "", "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "", "", "", "", "", "", "180", 1, "1");
        }

        /// <summary>
        /// 一年内未跟踪
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnYear_Click(object sender, EventArgs e)
        {
            string userId = ViewState["UserId"].ToString();
            BindGridView(6, "", "", "", "", "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "", "", "", "", "", "", "360", 1, "1");
        }
        #endregion

        #region 数值按钮操作

        #region 第一个列改变事件

        /// <summary>
        /// 收藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnCollection_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // The clicked button's CommandArgument holds the customer id; a non-numeric value
                // lands in the catch and shows the failure alert.
                int intCustomerId = Convert.ToInt32(((ImageButton)sender).CommandArgument);
                Entity.Customer customer = new Entity.Customer();
                Favourite favourite = new Favourite();

                // All favourites are fetched and filtered in memory for this customer and this
                // user, so a customer can be a favourite of several users but of each user only
                // once.
                List<Favourite> favouriteList = favourite.GetAll().Where(t => t.CustomerId == intCustomerId && t.UserId == Convert.ToInt32(this.ViewState["UserId"].ToString())).ToList<Favourite>();
                if (favouriteList.Count > 0)
                {
                    PubFunc.RunScript(this, "alert('此客户已收藏过,不可以再次收藏！');", 2);
                }
                else
                {
                    favourite.CustomerId = intCustomerId;
                    favourite.UserId = Convert.ToInt32(this.ViewState["UserId"].ToString());
                    // Insert runs only when no favourite with this customer and user was found.
                    favourite.Insert();
                    PubFunc.RunScript(this, "alert('收藏成功！');", 2);
                }
            }
            catch
            {
                PubFunc.RunScript(this, "alert('操作失败！');", 2);
            }
        }

        /// <summary>
        /// 新增客户信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgBtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            if (Request.QueryString["type"] == null)
            {
                // Any type value is passed on as type=s, matching the "s" that BindGridView sends
                // to the proxy in that case.
                Response.Redirect("AddCustomer.aspx");
            }
            else
            {
                Response.Redirect("AddCustomer.aspx?type=s");
            }
        }

        protected void gvCustomer_RowDataBound(object sender, GridViewRowEventArgs e)
        {

        }

        protected void lbtnRecent_Click(object sender, EventArgs e)
        {
            string userId = ViewState["UserId"].ToString();
            // This is the same call as the week link, with a day count of "1".
            BindGridView(6, "", "", "", "", "",
               "",
               "",
               "",
               "",
               "",
               "",
               "",
               "", "", "", "", "", "", "1", 1, "1");
        }

        protected void imgDis_Click(object sender, ImageClickEventArgs e)
        {
            PowerListProxy plp = new PowerListProxy();
            RelationshipRolePowerProxy roleBuutonProxy = new RelationshipRolePowerProxy();
            PowerList pList = new PowerList();
            string sessionName = System.Configuration.ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            SysUser loginuser = System.Web.HttpContext.Current.Session[sessionName] as SysUser;

            string strRole = loginuser.Role.ToString();
            // The assign permission is found by its power entry name and checked against the
            // user's role; any row in the result grants it, and an empty result denies it.
            pList = plp.GetPowerListByName("分配客户");
            string strPList = pList.Id.ToString();
            DataTable dtBtnPermisson = roleBuutonProxy.GetDtButtonRoleDt(strPList, strRole);
            if (dtBtnPermisson.Rows.Count > 0)
            {
                int intCid = Convert.ToInt32(((ImageButton)sender).CommandArgument);
                Entity.Customer c = new Entity.Customer();
                // Convert.ToBoolean turns a null IsPrivated into false, so a customer with no
                // private flag can be assigned.
                bool IsPrivated = Convert.ToBoolean(c.GetEntity(intCid).IsPrivated);

                if (IsPrivated)
                {
                    PubFunc.RunScript(this, "alert('此客户为私有客户不可以被分配!');", 2);
                }
                else
                {
                    // The client-side DisCus function, called with the customer id, carries the
                    // assignment on from here.
                    PubFunc.RunScript(this, "DisCus(" + intCid + ")", 2);
                }
            }
            else
            {
                PubFunc.RunScript(this, "alert('对不起您没有分配客户的权限!');", 2);
                return;
            }
        }

        #endregion

        #endregion
    }
}
