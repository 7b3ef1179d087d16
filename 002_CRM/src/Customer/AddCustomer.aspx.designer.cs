#pragma warning disable 1591

namespace CRM.Customer {
    
    
    public partial class AddCustomer {
        
        /// <summary>
        /// form1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// imgBtnSave 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;
        
        /// <summary>
        /// imgBtnBack 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        
        /// <summary>
        /// ScriptManager1 控件。
        /// </summary>
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        /// <summary>
        /// UpdatePanel1 控件。
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// txtCode 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtCode;
        
        /// <summary>
        /// RequiredFieldValidator2 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        
        /// <summary>
        /// txtName 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtName;
        
        /// <summary>
        /// RequiredFieldValidator1 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        
        /// <summary>
        /// chkIsPrivated 控件。
        /// </summary>
        protected global::AgileControl.AgileCheckBox chkIsPrivated;
        
        /// <summary>
        /// txtAbbreviatedName 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtAbbreviatedName;
        
        /// <summary>
        /// lblSalesMan 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSalesMan;
        
        /// <summary>
        /// hfSalesMan 控件。
        /// </summary>
        protected global::AgileControl.AgileHiddenField hfSalesMan;
        
        /// <summary>
        /// txtEnglishName 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtEnglishName;
        
        /// <summary>
        /// ddlBelongTo 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlBelongTo;
        
        /// <summary>
        /// txtParentCompany 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtParentCompany;
        
        /// <summary>
        /// ddlEnterpriseNature 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlEnterpriseNature;
        
        /// <summary>
        /// ddlReputation 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlReputation;
        
        /// <summary>
        /// ddlSource 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlSource;
        
        /// <summary>
        /// ddlLoyalty 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlLoyalty;
        
        /// <summary>
        /// ddlRegisteredCapital 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlRegisteredCapital;
        
        /// <summary>
        /// txtTelephone 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtTelephone;
        
        /// <summary>
        /// txtFax 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtFax;
        
        /// <summary>
        /// txtMobile 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtMobile;
        
        /// <summary>
        /// txtEmail 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtEmail;
        
        /// <summary>
        /// ddlProvince 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlProvince;
        
        /// <summary>
        /// txtURL 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtURL;
        
        /// <summary>
        /// ddlCity 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlCity;
        
        /// <summary>
        /// txtPostCode 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtPostCode;
        
        /// <summary>
        /// ddlRegion 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlRegion;
        
        /// <summary>
        /// txtAddress 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtAddress;
        
        /// <summary>
        /// ddlParentType 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlParentType;
        
        /// <summary>
        /// ddlChildType 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlChildType;
        
        /// <summary>
        /// ddlParentIndustry 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlParentIndustry;
        
        /// <summary>
        /// ddlChildIndustry 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlChildIndustry;
        
        /// <summary>
        /// txtAreaDescription 控件。
        /// </summary>
        protected global::AgileControl.AgileTextArea txtAreaDescription;
    }
}

#pragma warning restore 1591
