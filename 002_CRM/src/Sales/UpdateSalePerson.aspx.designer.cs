namespace CRM.Sales
{
    public partial class UpdateSalePerson
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::AgileControl.AgileHiddenField hfId;
        protected global::System.Web.UI.WebControls.Image img;
        protected global::CRM.Uploader.Uploader Uploader1;
        protected global::AgileControl.AgileLabel lblPhoto;
        protected global::AgileControl.AgileTextBox txtTelephone;
        protected global::AgileControl.AgileTextBox txtMobile;
        protected global::AgileControl.AgileTextBox txtEmergencyTel;
        protected global::AgileControl.AgileTextBox txtEmail;
        protected global::AgileControl.AgileTextBox txtQQ;
        protected global::AgileControl.AgileTextBox txtMSN;
        protected global::AgileControl.AgileTextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::AgileControl.AgileTextBox txtUserName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::AgileControl.AgileRadioButton rbtnGender;
        protected global::System.Web.UI.WebControls.RadioButton rbtnGenderGirl;
        protected global::AgileControl.AgileTextBox txtBirthday;
        protected global::AgileControl.AgileTextBox txtCode;
        protected global::AgileControl.AgileDropDownList ddlRole;
        protected global::AgileControl.AgileTextBox txtJoinDate;
        protected global::AgileControl.AgileDropDownList ddlCapacity;
        protected global::AgileControl.AgileDropDownList ddlStatus;
        protected global::AgileControl.AgileTextBox txtSupervisor;
        protected global::AgileControl.AgileHiddenField hfSalesman;
        protected global::AgileControl.AgileDropDownList ddlRegion;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::AgileControl.AgileDropDownList ddlProvince;
        protected global::AgileControl.AgileDropDownList ddlCity;
        protected global::AgileControl.AgileDropDownList ddlDistrict;
        protected global::AgileControl.AgileHiddenField hfProvince;
        protected global::AgileControl.AgileHiddenField hfCity;
        protected global::AgileControl.AgileHiddenField hfDistrict;
        protected global::AgileControl.AgileTextBox txtPassword;
        protected global::AgileControl.AgileTextBox txtAreaAddress;
    }
}
