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

namespace CRM.Care {
    
    
    public partial class AddInquery {
        
        /// <summary>
        /// form1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// ScriptManager1 控件。
        /// </summary>
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        /// <summary>
        /// UpdatePanel1 控件。
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// imgBtnSave 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;
        
        /// <summary>
        /// imgBtnBack 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        
        /// <summary>
        /// rblType 控件。
        /// </summary>
        protected global::AgileControl.AgileRadioButtonList rblType;
        
        /// <summary>
        /// txtTitle 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtTitle;
        
        /// <summary>
        /// RequiredFieldValidator3 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        
        /// <summary>
        /// txtCustomerId 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtCustomerId;
        
        /// <summary>
        /// RequiredFieldValidator1 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        
        /// <summary>
        /// hfCustomerId 控件。
        /// </summary>
        protected global::AgileControl.AgileHiddenField hfCustomerId;
        
        /// <summary>
        /// txtLinkManId 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtLinkManId;
        
        /// <summary>
        /// RequiredFieldValidator4 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        
        /// <summary>
        /// hfLinkManId 控件。
        /// </summary>
        protected global::AgileControl.AgileHiddenField hfLinkManId;
        
        /// <summary>
        /// txtContactWay 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtContactWay;
        
        /// <summary>
        /// ddlInqueryWay 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlInqueryWay;
        
        /// <summary>
        /// txtInqueryTime 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtInqueryTime;
        
        /// <summary>
        /// RequiredFieldValidator2 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        
        /// <summary>
        /// ddlStatus 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlStatus;
        
        /// <summary>
        /// txtAreaSummary 控件。
        /// </summary>
        protected global::AgileControl.AgileTextArea txtAreaSummary;
        
        /// <summary>
        /// hfCustomer 控件。
        /// </summary>
        protected global::AgileControl.AgileHiddenField hfCustomer;
        
        /// <summary>
        /// hfCstName 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hfCstName;
    }
}

namespace CRM.CarePlan {
    
    
    public partial class UpdateCarePlan {
        
        /// <summary>
        /// Head1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        /// <summary>
        /// form1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// ScriptManager1 控件。
        /// </summary>
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        /// <summary>
        /// UpdatePanel1 控件。
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// imgBtnSave 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;
        
        /// <summary>
        /// imgBtnBack 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
        
        /// <summary>
        /// txtTopic 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtTopic;
        
        /// <summary>
        /// RequiredFieldValidator2 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        
        /// <summary>
        /// txtChargePerson 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtChargePerson;
        
        /// <summary>
        /// RequiredFieldValidator4 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        
        /// <summary>
        /// txtCustomerId 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtCustomerId;
        
        /// <summary>
        /// hfCustomerId 控件。
        /// </summary>
        protected global::AgileControl.AgileHiddenField hfCustomerId;
        
        /// <summary>
        /// txtLinkManId 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtLinkManId;
        
        /// <summary>
        /// RequiredFieldValidator3 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        
        /// <summary>
        /// hfLinkManId 控件。
        /// </summary>
        protected global::AgileControl.AgileHiddenField hfLinkManId;
        
        /// <summary>
        /// ddlLinkway 控件。
        /// </summary>
        protected global::AgileControl.AgileDropDownList ddlLinkway;
        
        /// <summary>
        /// txtPlanStart 控件。
        /// </summary>
        protected global::AgileControl.AgileTextBox txtPlanStart;
        
        /// <summary>
        /// RequiredFieldValidator1 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        
        /// <summary>
        /// hfCstName 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hfCstName;
        
        /// <summary>
        /// hfChargePerson 控件。
        /// </summary>
        protected global::AgileControl.AgileHiddenField hfChargePerson;
        
        /// <summary>
        /// hfChargePersonName 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hfChargePersonName;
    }
}

namespace CRM.ActionRecord {
    
    
    public partial class ViewActionRecord {
        
        /// <summary>
        /// form1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// imgBtnAdd 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        
        /// <summary>
        /// imgBtnUpdate 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton imgBtnUpdate;
        
        /// <summary>
        /// imgBtnDelete 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
        
        /// <summary>
        /// imgBtnHome 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton imgBtnHome;
        
        /// <summary>
        /// lblName 控件。
        /// </summary>
        protected global::AgileControl.AgileLabel lblName;
        
        /// <summary>
        /// lblCustomerId 控件。
        /// </summary>
        protected global::AgileControl.AgileLabel lblCustomerId;
        
        /// <summary>
        /// lblChanceId 控件。
        /// </summary>
        protected global::AgileControl.AgileLabel lblChanceId;
        
        /// <summary>
        /// lblContactWith 控件。
        /// </summary>
        protected global::AgileControl.AgileLabel lblContactWith;
        
        /// <summary>
        /// lblActionTime 控件。
        /// </summary>
        protected global::AgileControl.AgileLabel lblActionTime;
        
        /// <summary>
        /// lblActionType 控件。
        /// </summary>
        protected global::AgileControl.AgileLabel lblActionType;
        
        /// <summary>
        /// lblActionWay 控件。
        /// </summary>
        protected global::AgileControl.AgileLabel lblActionWay;
        
        /// <summary>
        /// lblResult 控件。
        /// </summary>
        protected global::AgileControl.AgileLabel lblResult;
        
        /// <summary>
        /// lblChargePerson 控件。
        /// </summary>
        protected global::AgileControl.AgileLabel lblChargePerson;
        
        /// <summary>
        /// lblSummary 控件。
        /// </summary>
        protected global::AgileControl.AgileLabel lblSummary;
    }
}
#pragma warning restore 1591
