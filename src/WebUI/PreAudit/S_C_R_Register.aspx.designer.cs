namespace bravoDor.WebUI.PreAudit
{
    public partial class S_C_R_Register
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm SCRRegister;
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::bravoDor.WebUI.UserControls.volume Volume1;
        protected global::System.Web.UI.WebControls.Label lblTokenNo;
        protected global::System.Web.UI.WebControls.TextBox txtTokenNo;
        protected global::System.Web.UI.WebControls.Label lblBillDate;
        protected global::System.Web.UI.WebControls.TextBox txtBillDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label lblGONO;
        protected global::System.Web.UI.WebControls.TextBox txtGONO;
        protected global::System.Web.UI.WebControls.Label lblGOdate;
        protected global::System.Web.UI.WebControls.TextBox txtGODate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.Label lblSanctionAmount;
        protected global::System.Web.UI.WebControls.TextBox txtSanctionAmount;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator amtvalidator;
        protected global::System.Web.UI.WebControls.Label lblPaidAmount;
        protected global::System.Web.UI.WebControls.TextBox txtPaidAmount;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator amtvalidator2;
        protected global::System.Web.UI.WebControls.Label lblSubject;
        protected global::System.Web.UI.WebControls.TextBox txtSubject;
        protected global::System.Web.UI.WebControls.Button btnAddNew;
        protected global::System.Web.UI.WebControls.Button btnClear;
        protected global::System.Web.UI.WebControls.DataGrid dgrdSCRRegister;
        protected global::System.Web.UI.WebControls.ValidationSummary valid;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
