#pragma warning disable 1591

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

#pragma warning restore 1591
