namespace CRM.CarePlan
{
    public partial class AddCarePlan
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.ImageButton imgBtnSave;

        protected global::System.Web.UI.WebControls.ImageButton imgBtnBack;

        protected global::AgileControl.AgileTextBox txtTopic;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::AgileControl.AgileTextBox txtChargePerson;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

        protected global::System.Web.UI.WebControls.LinkButton lblSelectCharPerson;

        protected global::System.Web.UI.WebControls.TextBox txtCustomerId;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;

        protected global::AgileControl.AgileHiddenField hfCustomerId;

        protected global::System.Web.UI.WebControls.TextBox txtLinkManId;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::AgileControl.AgileHiddenField hfLinkManId;

        protected global::AgileControl.AgileDropDownList ddlLinkway;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;

        protected global::AgileControl.AgileTextBox txtPlanStart;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;

        protected global::System.Web.UI.WebControls.HiddenField hfCstName;

        protected global::AgileControl.AgileHiddenField hfChargePerson;

        protected global::System.Web.UI.WebControls.HiddenField hfChargePersonName;

        protected global::System.Web.UI.WebControls.HiddenField hfLMName;
    }
}
