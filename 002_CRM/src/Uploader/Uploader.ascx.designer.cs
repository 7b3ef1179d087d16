namespace CRM.Uploader
{
    public partial class Uploader
    {
        protected global::System.Web.UI.WebControls.HiddenField hfFiles;
    }
}
