/*
 * Shows users in a paged grid and assigns the customer named by the customerId query string to the
 * user whose row button is clicked. The first request loads the grid with empty name and role, and
 * a search reloads it by the trimmed name. Assigning loads the customer, sets its salesman and
 * private flag, saves it, then closes the window by script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bussiness;
using CRM.Resourse;
using Entity;

namespace CRM.Customer
{
    public partial class DistributionCustomer : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.Bind("","");
            }
        }
        public void Bind(string strRealName,string strRole)
        {
            SysUserBC sysUserBC = new SysUserBC();
            this.Pagenation2.InitPageControl(this.gvUser, sysUserBC.GetUserByRoleAndName(strRealName,strRole), true);
        }
       

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.Bind(this.txtName.Text.Trim(), "");
        }

        protected void lbtnCollection_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                // Any exception from here on, such as a non-numeric argument or a failing update,
                // falls to the catch and shows the failure alert instead.
                int userId = Convert.ToInt32(((ImageButton)sender).CommandArgument);
                // If customerId is missing, Convert.ToInt32 gets null and returns 0 instead of
                // throwing.
                int customerId = Convert.ToInt32(Request.QueryString["customerId"]);
                Entity.Customer customer = new Entity.Customer();
                customer = customer.GetEntity(customerId);
                customer.Id = customerId;
                customer.SalesMan = userId;
                customer.IsPrivated = true;
                 customer.Update();
                 PubFunc.RunScript(this, "alert('分配成功！');window.close();", 1);
            }
            catch { PubFunc.RunScript(this, "alert('操作失败！');", 1); }
            
        }
    }
}
