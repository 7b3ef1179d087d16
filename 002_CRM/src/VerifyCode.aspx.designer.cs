namespace CRM
{
    public partial class VerifyCode
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
