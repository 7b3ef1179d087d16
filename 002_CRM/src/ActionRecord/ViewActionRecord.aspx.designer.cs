#pragma warning disable 1591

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
