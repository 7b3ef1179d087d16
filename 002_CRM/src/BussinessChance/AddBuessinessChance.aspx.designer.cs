namespace CRM.BussinessChance
{
	public partial class AddBuessinessChance
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;
		protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;
		protected global::System.Web.UI.ScriptManager ScriptManager1;
		protected global::AgileControl.AgileTextBox txtName;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected global::System.Web.UI.WebControls.TextBox txtCustomer;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected global::AgileControl.AgileHiddenField hfCustomer;
		protected global::System.Web.UI.WebControls.HiddenField hfCustomerName;
		protected global::AgileControl.AgileTextBox txtCode;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected global::AgileControl.AgileDropDownList ddlImportance;
		protected global::AgileControl.AgileTextBox txtSaleAmount;
		protected global::AgileControl.AgileDropDownList ddlPhase;
		protected global::System.Web.UI.WebControls.TextBox txtProduction;
		protected global::AgileControl.AgileHiddenField hfProduction;
		protected global::System.Web.UI.WebControls.HiddenField hfProductionName;
		protected global::System.Web.UI.WebControls.DropDownList ddlHitRate;
		protected global::AgileControl.AgileHiddenField hfHitRate;
		protected global::AgileControl.AgileTextBox txtStartFrom;
		protected global::AgileControl.AgileTextBox txtPlanToEnd;
		protected global::System.Web.UI.WebControls.TextBox txtSalesman;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected global::AgileControl.AgileHiddenField hfSalesman;
		protected global::AgileControl.AgileTextArea txtAreaSummary;
		protected global::AgileControl.AgileTextArea txtAreaAnalysis;
	}
}
