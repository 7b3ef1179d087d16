namespace CRM.Pagenation
{
    public partial class Pagenation
    {
        protected global::System.Web.UI.WebControls.LinkButton lbFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbPre;
        protected global::System.Web.UI.WebControls.Label lblFirst;
        protected global::System.Web.UI.WebControls.Label lblPre;
        protected global::System.Web.UI.WebControls.PlaceHolder PageNumberContainer;
        protected global::System.Web.UI.WebControls.LinkButton lb_1;
        protected global::System.Web.UI.WebControls.LinkButton lb_2;
        protected global::System.Web.UI.WebControls.LinkButton lb_3;
        protected global::System.Web.UI.WebControls.LinkButton lb_4;
        protected global::System.Web.UI.WebControls.LinkButton lb_5;
        protected global::System.Web.UI.WebControls.Label lblNext;
        protected global::System.Web.UI.WebControls.Label lblLast;
        protected global::System.Web.UI.WebControls.LinkButton lbNext;
        protected global::System.Web.UI.WebControls.LinkButton lbLast;
    }
}
