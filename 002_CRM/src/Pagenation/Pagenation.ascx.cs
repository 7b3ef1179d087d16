/*
 * Pages a DataTable into a GridView found by id and draws first/previous links, five numbered
 * links and next/last links. InitPageControl stores the grid, its id, the table and a bind flag,
 * then binds page 1. On later requests the grid is found again by searching the page for the
 * stored id. The current page is kept as a curPage attribute on the grid; the page count and
 * settings are kept in view state. Every page change goes through BindingPageControl, which
 * recomputes the page count and rebinds, then SetControlDisplay, which slides the five-link
 * window, underlines the current page and shows or hides navigation. OnPreRender runs
 * SetControlDisplay again on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Proxy;

namespace CRM.Pagenation
{
    public partial class Pagenation : System.Web.UI.UserControl
    {
        #region 属性
        /// <summary>
        /// The whole result table is kept in view state and round-trips with each postback. When it
        /// is null, binding and display both do nothing.
        /// </summary>
        public DataTable DataSource
        {
            get { return ViewState["gridDataSource"] as DataTable; }
            set { ViewState["gridDataSource"] = value; }
        }
        private int FirstPage
        {
            get
            {
                // Read straight from view state with no default, so reading it before a value is
                // stored throws.
                return int.Parse(ViewState["FirstPage"].ToString());
            }
            set
            {
                ViewState["FirstPage"] = value;
            }

        }
        private int MaxPageNumer
        {
            get
            {
                // Written by BindingPageControl and reBingPage from PagedDataSource.PageCount.
                // SetControlDisplay reads it only after checking that DataSource is not null, the
                // same condition under which BindingPageControl writes it.
                return int.Parse(ViewState["MaxPageNumber"].ToString());
            }
            set
            {
                ViewState["MaxPageNumber"] = value;
            }
        }
        #region 强制 clone webControlSource
        /// <summary>
        /// This field is not kept across requests; after a postback it starts null and the grid is
        /// found again through GridViewId.
        /// </summary>
        private GridView _boundControl;

        private GridView BoundControl
        {
            get
            {
                // The search starts at the page root. If no control matches the id, the field
                // stays null and callers such as CurrentPage throw.
                if (_boundControl == null)
                {
                    FindGridViewControl(this.Page);
                }
                return _boundControl;
            }
            set { _boundControl = value; }
        }

        public string GridViewId
        {
            get
            {
                // Needs InitPageControl to have stored the id, in this request or an earlier one;
                // otherwise ToString on the missing entry throws.
                return ViewState["GridViewId"].ToString();
            }
            set
            {

                ViewState["GridViewId"] = value;
            }
        }

        private void FindGridViewControl(Control container)
        {
            if (container.HasControls())
            {
                // FindControl searches only the current naming container. When it misses, each
                // child is searched recursively so that a grid inside a nested naming container is
                // still reached.
                if (container.FindControl(GridViewId) != null)
                {
                    BoundControl = container.FindControl(GridViewId) as GridView;
                }
                else
                {
                    foreach (Control C in container.Controls)
                    {
                        FindGridViewControl(C);
                    }
                }
            }
        }

        #endregion

        private bool BindingDataBoundControl
        {
            get
            {
                // When false, binding still computes the page count but leaves the grid's own data
                // binding untouched.
                return bool.Parse(ViewState["BindingDataBoundControl"].ToString()); ;
            }
            set
            {
                ViewState["BindingDataBoundControl"] = value;
            }
        }
        public int CurrentPage
        {
            get
            {
                // The current page is stored as a string attribute on the grid, so it follows the
                // grid rather than this control. A missing attribute starts at page 1.
                if (BoundControl.Attributes["curPage"] == null)
                {
                    BoundControl.Attributes["curPage"] = "1";
                }

                return int.Parse(BoundControl.Attributes["curPage"]);

            }
            set
            {
                BoundControl.Attributes["curPage"] = value.ToString();
            }
        }
        #endregion

        protected void ClickNum(object sender, EventArgs e)
        {
            // Each numbered link's text is its page number, so the clicked page is parsed straight
            // from the link text.
            int selectedPage = int.Parse((sender as LinkButton).Text.Trim());
            CurrentPage = selectedPage;
            BindingPageControl();
            SetControlDisplay();
        }

        /// <summary>
        /// 初始化页码控件
        /// </summary>
        /// <param name="BoundControl">页码控件需要绑定的控件</param>
        /// <param name="DataSource">绑定数据源</param>
        /// <param name="BindingDataBoundControl">是否绑定到</param>
        public void InitPageControl(GridView BoundControl, DataTable DataSource, bool BindingDataBoundControl)
        {
            // Resets to the starting layout: the numbered links are visible and all
            // first/previous/next/last controls are hidden. SetControlDisplay later shows
            // whichever of these apply.
            InitPageButtons();
            //界面初始化
            this.BoundControl = BoundControl;//绑定控件
            // The id is stored so that later postbacks, where the grid field is null again, can
            // locate the same grid.
            this.GridViewId = BoundControl.ID;
            this.BindingDataBoundControl = BindingDataBoundControl;
            // The full table is stored; BindingPageControl slices it into pages later.
            this.DataSource = DataSource;//查询出来的所以记录数
            //开始初始化页码控件：新绑定的数据从第一页显示
            CurrentPage = 1;
            BindingPageControl();

        }

        protected void InitPageButtons()
        {
            lbFirst.Visible = false;
            lblFirst.Visible = false;
            lbPre.Visible = false;
            lblPre.Visible = false;
            PageNumberContainer.Visible = true;
            lb_1.Visible = true;
            lb_2.Visible = true;
            lb_3.Visible = true;
            lb_4.Visible = true;
            lb_5.Visible = true;
            lblNext.Visible = false;
            lbNext.Visible = false;
            lblLast.Visible = false;
            lbLast.Visible = false;

        }
        //设置控件显示样式
        private void SetControlDisplay()
        {
            // Visibility rules, traced for 10 pages. Page 1 hides first and previous; page 2 shows
            // previous only; page 3 and later show both. Page 10 hides next and last; pages 8 and
            // 9 show next only; pages up to 7 show both. With five pages or fewer, only the
            // underline changes.
            if (DataSource == null)
            {
                return;
            }
            //首先判断一共有几页
            if (MaxPageNumer == 1)//只有一页数据的时候
            {
                //把其它控件全部设为禁用
                for (int i = 1; i <= 5; i++)
                {
                    // A single page needs no pager, so every navigation control and the number
                    // container are hidden.
                    lbFirst.Visible = false;
                    lblFirst.Visible = false;
                    lbPre.Visible = false;
                    lblPre.Visible = false;
                    PageNumberContainer.Visible = false;
                    lblNext.Visible = false;
                    lbNext.Visible = false;
                    lblLast.Visible = false;
                    lbLast.Visible = false;
                }
            }
            else
            {
                PageNumberContainer.Visible = true;
                //设置页码上下一页样式

                if (CurrentPage == 1)
                {
                    // Displaying page 1 resets the numbered links to 1 through 5. The window logic
                    // below relies on these link texts.
                    FirstPage = CurrentPage;
                    (PageNumberContainer.FindControl("lb_1") as LinkButton).Style.Add("TEXT-DECORATION", "underline");
                    //清空页码栏内容
                    for (int i = 1; i <= 5; i++)
                    {
                        // Links beyond the page count are hidden rather than renumbered; with 3
                        // pages, lb_4 and lb_5 are hidden.
                        if (MaxPageNumer >= i)
                        {
                            (PageNumberContainer.FindControl("lb_" + i) as LinkButton).Text = i.ToString();
                        }
                        else
                        {
                            (PageNumberContainer.FindControl("lb_" + i) as LinkButton).Visible = false;
                        }
                    }
                }
                // More than five pages need a sliding window. With five or fewer, the links
                // already read 1 to Max and only the underline is updated.
                if (MaxPageNumer > 5)
                {
                    if (CurrentPage == 1)
                    {
                        lbPre.Visible = false;
                        lblPre.Visible = false;
                        lbFirst.Visible = false;
                        lblFirst.Visible = false;
                    }
                    if (CurrentPage == 2)
                    {
                        lbPre.Visible = true;
                        lblPre.Visible = true;
                        lbFirst.Visible = false;
                        lblFirst.Visible = false;
                    }
                    if (CurrentPage > 2)
                    {
                        lbPre.Visible = true;
                        lblPre.Visible = true;
                        lbFirst.Visible = true;
                        lblFirst.Visible = true;
                    }
                    if (CurrentPage == MaxPageNumer)
                    {
                        lbLast.Visible = false;
                        lblLast.Visible = false;
                        lblNext.Visible = false;
                        lbNext.Visible = false;
                    }
                    // With 10 pages this matches pages 8 and 9: next is shown, last is hidden.
                    if (CurrentPage <= MaxPageNumer - 1 && CurrentPage > MaxPageNumer - 3)
                    {
                        lbLast.Visible = false;
                        lblLast.Visible = false;
                        lblNext.Visible = true;
                        lbNext.Visible = true;
                    }
                    if (CurrentPage <= MaxPageNumer - 3)
                    {
                        lbLast.Visible = true;
                        lblLast.Visible = true;
                        lblNext.Visible = true;
                        lbNext.Visible = true;
                    }
                    // The second and fourth link texts hold the window from the previous display
                    // and decide whether it must move; the window 3,4,5,6,7 gives 4 and 6.
                    int secondLinkPage = int.Parse(lb_2.Text);
                    int fourthLinkPage = int.Parse(lb_4.Text);

                    //==判断当前页码处于什么范围
                    //==当前页不在页码中间，也就是不包括第二页和第四页==
                    if (CurrentPage <= secondLinkPage || CurrentPage >= fourthLinkPage)
                    {
                        //==判断是否是头5页==
                        if (CurrentPage - 2 >= 1)
                        {
                            //分三种情况
                            //针对倒数第一页，倒数第二页
                            if (CurrentPage + 2 >= MaxPageNumer || CurrentPage + 1 >= MaxPageNumer || CurrentPage == MaxPageNumer)
                            {
                                // Near the end the window is pinned to the last five pages. With
                                // 10 pages and current page 9, links 1 to 5 get 6 to 10, FirstPage
                                // becomes 6, and the fourth link is underlined.
                                for (int i = 4, j = 1; i >= 0; i--, j++)
                                {
                                    if (i == 4)
                                    {
                                        FirstPage = MaxPageNumer - 4;//记录可显示页码中的第一个页
                                    }
                                    (PageNumberContainer.FindControl("lb_" + j) as LinkButton).Text =
                                        (MaxPageNumer - i).ToString();

                                    if ((PageNumberContainer.FindControl("lb_" + j) as LinkButton).Text == CurrentPage.ToString())
                                    {
                                        (PageNumberContainer.FindControl("lb_" + j) as LinkButton).Style.Add("TEXT-DECORATION", "underline");
                                    }
                                    else
                                    {
                                        (PageNumberContainer.FindControl("lb_" + j) as LinkButton).Style.Add("TEXT-DECORATION", "none");
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise the window centres on the current page. With 10 pages
                                // and current page 7, the links get 5,6,7,8,9 and the third link
                                // is underlined. This branch is reached only when page+2 is below
                                // the page count, so each link in the window stays visible.
                                for (int i = CurrentPage - 2, j = 1; i <= CurrentPage + 2; i++, j++)
                                {
                                    if (i < MaxPageNumer)
                                    {
                                        if (i == CurrentPage)
                                        {
                                            FirstPage = i;
                                        }

                                        (PageNumberContainer.FindControl("lb_" + j) as LinkButton).Text = i.ToString();
                                    }
                                    else
                                    {
                                        (PageNumberContainer.FindControl("lb_" + j) as LinkButton).Visible = false;
                                    }

                                    if ((PageNumberContainer.FindControl("lb_" + j) as LinkButton).Text == CurrentPage.ToString())
                                    {
                                        (PageNumberContainer.FindControl("lb_" + j) as LinkButton).Style.Add("TEXT-DECORATION", "underline");
                                    }
                                    else
                                    {
                                        (PageNumberContainer.FindControl("lb_" + j) as LinkButton).Style.Add("TEXT-DECORATION", "none");

                                    }
                                }

                            }
                        }
                        else
                        {
                            // Pages 1 and 2 cannot be centred, so the window starts at page 1.
                            FirstPage = 1;
                            for (int i = 1; i <= 5; i++)
                            {
                                if (MaxPageNumer >= i)
                                {
                                    (PageNumberContainer.FindControl("lb_" + i) as LinkButton).Text = i.ToString();
                                }
                                else
                                {
                                    (PageNumberContainer.FindControl("lb_" + i) as LinkButton).Visible = false;
                                }
                                if ((PageNumberContainer.FindControl("lb_" + i) as LinkButton).Text == CurrentPage.ToString())
                                {
                                    (PageNumberContainer.FindControl("lb_" + i) as LinkButton).Style.Add("TEXT-DECORATION", "underline");
                                }
                                else
                                {
                                    (PageNumberContainer.FindControl("lb_" + i) as LinkButton).Style.Add("TEXT-DECORATION", "none");
                                }
                            }
                        }
                    }
                    else
                    {
                        // The current page lies strictly between the second and fourth links, so
                        // it is the third link. The window stays put and only the underline moves:
                        // window 3 to 7 with page 5 keeps its numbers.
                        for (int i = 1; i <= 5; i++)
                        {
                            if ((PageNumberContainer.FindControl("lb_" + i) as LinkButton).Text == CurrentPage.ToString())
                            {
                                (PageNumberContainer.FindControl("lb_" + i) as LinkButton).Style.Add("TEXT-DECORATION", "underline");
                            }
                            else
                            {
                                (PageNumberContainer.FindControl("lb_" + i) as LinkButton).Style.Add("TEXT-DECORATION", "none");
                            }

                        }


                    }
                }
                else
                {
                    // The links were numbered 1 to Max when page 1 was displayed, so only links up
                    // to Max are restyled.
                    for (int i = 1; i <= MaxPageNumer; i++)
                    {
                        if ((PageNumberContainer.FindControl("lb_" + i) as LinkButton).Text == CurrentPage.ToString())
                        {
                            (PageNumberContainer.FindControl("lb_" + i) as LinkButton).Style.Add("TEXT-DECORATION", "underline");
                        }
                        else
                        {
                            (PageNumberContainer.FindControl("lb_" + i) as LinkButton).Style.Add("TEXT-DECORATION", "none");
                        }

                    }
                }
            }


        }

        private void BindingPageControl()
        {
            if (DataSource != null)
            {
                //设置数据源
                PagedDataSource pds = new PagedDataSource();
                // PagedDataSource slices the table's default view. With 23 rows and a grid
                // PageSize of 10, PageCount is 3; page 3 becomes CurrentPageIndex 2, which shows
                // rows 21 to 23.
                pds.DataSource = DataSource.DefaultView;
                pds.AllowPaging = true;
                pds.PageSize = BoundControl.PageSize;
                MaxPageNumer = pds.PageCount;
                // CurrentPage counts from 1 while PagedDataSource counts from 0, hence the minus
                // one.
                pds.CurrentPageIndex = CurrentPage - 1;
                //开始绑定控件
                if (BindingDataBoundControl)
                {
                    // Binding the PagedDataSource rather than the table makes the grid show only
                    // the current page's rows.
                    BoundControl.DataSource = pds;
                    BoundControl.DataBind();
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ///打开页面后就设置初始样式
                try
                {
                    // Before InitPageControl has run, DataSource is null and nothing happens. If a
                    // table is stored but the grid cannot be found, the resulting exception is
                    // ignored.
                    BindingPageControl();
                }
                catch { }
            }
        }
        protected override void OnPreRender(EventArgs e)
        {
            // Runs after all click handlers, so the links always reflect the final CurrentPage,
            // even when a handler already called SetControlDisplay.
            SetControlDisplay();
            base.OnPreRender(e);
        }

        protected void lbFirst_Click(object sender, EventArgs e)
        {
            CurrentPage = 1;
            BindingPageControl();
            SetControlDisplay();
        }

        protected void lbLast_Click(object sender, EventArgs e)
        {
            GoLastPage();
        }

        /// <summary>
        /// 跳转到最后一页
        /// </summary>
        private void GoLastPage()
        {
            // The page count comes from the most recent binding.
            CurrentPage = MaxPageNumer;
            BindingPageControl();
            SetControlDisplay();
        }

        /// <summary>
        /// 重绑页码控件（通常用于删除记录后的重新绑定）
        /// </summary>
        /// <param name="goLastPage">是否删除后仍页于最后一页。True：是；False：否</param>
        public void reBingPage(Boolean goLastPage)
        {
            //重新绑定数据源
            PagedDataSource pds = new PagedDataSource();
            // The page count is recomputed from the table as it is stored now.
            pds.DataSource = DataSource.DefaultView;
            pds.AllowPaging = true;
            pds.PageSize = BoundControl.PageSize;
            MaxPageNumer = pds.PageCount;
            int curPage = CurrentPage;

            // Example: 21 rows, page size 10, viewing page 3. After one row is removed there are
            // 20 rows and PageCount is 2, so the view moves to page 2. Displaying page 1 first
            // resets the link numbers to 1 to 5, so the window logic starts from known link texts.
            if (pds.PageCount < curPage || goLastPage)
            {
                CurrentPage = 1;
                SetControlDisplay();
                if (!goLastPage)
                    CurrentPage = curPage - 1;
                else
                    CurrentPage = MaxPageNumer;
            }

            // Binds the chosen page; when neither condition held, the current page is kept.
            BindingPageControl();
            SetControlDisplay();
        }

        /// <summary>
        /// 跳转到指定页码
        /// </summary>
        public void GoSelectedPage(int selectedPage)
        {
            CurrentPage = selectedPage;
            BindingPageControl();
            SetControlDisplay();
        }

        protected void lbPre_Click(object sender, EventArgs e)
        {
            // Ignored on the first page, so the page number does not drop below 1.
            if (CurrentPage != 1)
            {
                CurrentPage = CurrentPage - 1;
                BindingPageControl();
                SetControlDisplay();
            }
        }

        protected void lbNext_Click(object sender, EventArgs e)
        {
            // Ignored on the last page, as counted by the most recent binding.
            if (CurrentPage != MaxPageNumer)
            {
                CurrentPage = CurrentPage + 1;
                BindingPageControl();
                SetControlDisplay();
            }
        }
    }
}
