namespace bravoDor.WebUI.PreAudit
{
    public partial class ServiceDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Servicedetails;
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::bravoDor.WebUI.UserControls.volume Volume1;
        protected global::bravoDor.WebUI.UserControls.PersonalDetails PersonalDetails1;
        protected global::System.Web.UI.WebControls.Label lblEmpIdNo;
        protected global::System.Web.UI.WebControls.TextBox txtEmpIdNo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
        protected global::System.Web.UI.WebControls.Label lblSuffix;
        protected global::System.Web.UI.WebControls.TextBox txtEMPSuffix;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RfdSuffix2;
        protected global::System.Web.UI.WebControls.Label lblPostNo;
        protected global::System.Web.UI.WebControls.TextBox txtPostNo;
        protected global::System.Web.UI.WebControls.Label lblPostName;
        protected global::System.Web.UI.WebControls.TextBox txtPostName;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator postnamevalidator;
        protected global::System.Web.UI.WebControls.Label lblOrderNo;
        protected global::System.Web.UI.WebControls.TextBox txtOrderNo;
        protected global::System.Web.UI.WebControls.Label lblOrderDate;
        protected global::System.Web.UI.WebControls.TextBox txtOrderDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidatorDate;
        protected global::System.Web.UI.WebControls.Label lblFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.DropDownList ddlFromSession;
        protected global::System.Web.UI.WebControls.Label lblTodate;
        protected global::System.Web.UI.WebControls.TextBox txtTodate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.DropDownList ddlToSession;
        protected global::System.Web.UI.WebControls.Label lblBasicPay;
        protected global::System.Web.UI.WebControls.TextBox txtBasicPay;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidatorNo;
        protected global::System.Web.UI.WebControls.Label lblPlace;
        protected global::System.Web.UI.WebControls.TextBox txtPlace;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator placevalidator;
        protected global::System.Web.UI.WebControls.Label lblSubstance;
        protected global::System.Web.UI.WebControls.TextBox txtSubstance;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCance;
        protected global::System.Web.UI.WebControls.DataGrid dgrdService;
        protected global::System.Web.UI.WebControls.ValidationSummary valid;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
