namespace CRM
{
    public partial class Upfile
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AgileControl.AgileTextArea txtAreaName;
        protected global::AgileControl.AgileTextBox txtUploadTime;
        protected global::AgileControl.AgileTextArea txtAreaPath;
        protected global::AgileControl.AgileTextBox txtUploadUser;
        protected global::AgileControl.AgileLabel lblCustomerId;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div_Up;
        protected global::System.Web.UI.WebControls.FileUpload File_Up;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txt_Description;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Button Btn_Up;
        protected global::System.Web.UI.WebControls.GridView Grid_File;
    }
}
