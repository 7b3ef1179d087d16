namespace CRM.Customer
{
    public partial class CustomerList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::AgileControl.AgileDropDownList ddlReputation;
        protected global::AgileControl.AgileDropDownList ddlBelongTo;
        protected global::AgileControl.AgileDropDownList ddlLoyalty;
        protected global::AgileControl.AgileDropDownList ddlEnterpriseNature;
        protected global::AgileControl.AgileDropDownList ddlProvince;
        protected global::AgileControl.AgileDropDownList ddlSource;
        protected global::AgileControl.AgileDropDownList ddlCity;
        protected global::AgileControl.AgileDropDownList ddlRegisteredCapital;
        protected global::AgileControl.AgileDropDownList ddlRegion;
        protected global::AgileControl.AgileDropDownList ddlParentType;
        protected global::AgileControl.AgileDropDownList ddlChildType;
        protected global::System.Web.UI.WebControls.DropDownList ddlKey;
        protected global::System.Web.UI.WebControls.TextBox txtKeyName;
        protected global::AgileControl.AgileDropDownList ddlParentIndustry;
        protected global::AgileControl.AgileDropDownList ddlChildIndustry;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton lbtnAll;
        protected global::System.Web.UI.WebControls.LinkButton lbtnRecent;
        protected global::System.Web.UI.WebControls.LinkButton lbtnNot;
        protected global::System.Web.UI.WebControls.LinkButton lbtnWeek;
        protected global::System.Web.UI.WebControls.LinkButton lbtnMonth;
        protected global::System.Web.UI.WebControls.LinkButton lbtnHalfYear;
        protected global::System.Web.UI.WebControls.LinkButton lbtnYear;
        protected global::System.Web.UI.WebControls.GridView gvCustomer;
        protected global::CRM.Pagenation.Pagenation pageCustomer;
    }
}
