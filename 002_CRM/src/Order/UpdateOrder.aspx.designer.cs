namespace CRM.Order
{
    public partial class UpdateOrder
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;

        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::AgileControl.AgileHiddenField hfId;

        protected global::AgileControl.AgileTextBox txtCode;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::AgileControl.AgileTextBox txtCustomerId;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::AgileControl.AgileHiddenField hfCustomerId;

        protected global::AgileControl.AgileDropDownList ddlType;

        protected global::AgileControl.AgileTextBox txtOrderTime;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

        protected global::AgileControl.AgileTextBox txtChanceId;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;

        protected global::AgileControl.AgileHiddenField hfChanceId;

        protected global::AgileControl.AgileTextBox txtSalesman;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;

        protected global::AgileControl.AgileHiddenField hfSalesman;

        protected global::AgileControl.AgileTextBox txtLinkManId;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;

        protected global::AgileControl.AgileHiddenField hfLinkManId;

        protected global::AgileControl.AgileTextBox txtOrderAmount;

        protected global::System.Web.UI.WebControls.HiddenField hfTable;

        protected global::System.Web.UI.WebControls.HiddenField hfContent;

        protected global::AgileControl.AgileTextArea txtAreaProcess;

        protected global::AgileControl.AgileTextArea txtAreaSummary;

        protected global::System.Web.UI.WebControls.Button BtnAddOrder;

        protected global::System.Web.UI.WebControls.HiddenField hfOrder;

        protected global::AgileControl.AgileGridView GridOrderDetail;

        protected global::CRM.Pagenation.Pagenation paging;
    }
}
