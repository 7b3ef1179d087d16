#pragma warning disable 1591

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

#pragma warning restore 1591
