namespace bravoDor.WebUI.Admin
{
    public partial class MHCodeChange
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected global::System.Web.UI.WebControls.Label lblTokenNo;
        protected global::System.Web.UI.WebControls.DropDownList CboTokenYear;
        protected global::System.Web.UI.WebControls.DropDownList DrpStocode;
        protected global::System.Web.UI.WebControls.TextBox txtTokenNo;
        protected global::System.Web.UI.WebControls.ImageButton ibtnTokenGo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
        protected global::System.Web.UI.WebControls.Label lblDOCode;
        protected global::System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
        protected global::System.Web.UI.WebControls.Label lblTransType;
        protected global::System.Web.UI.WebControls.DropDownList cboPaymentType;
        protected global::System.Web.UI.WebControls.Label lblBillType;
        protected global::System.Web.UI.WebControls.DropDownList cboBillType;
        protected global::System.Web.UI.WebControls.Label lblDPCode;
        protected global::System.Web.UI.WebControls.TextBox txtDPCode;
        protected global::System.Web.UI.WebControls.DropDownList cbodpcode;
        protected global::System.Web.UI.WebControls.DropDownList drpsubdpcode;
        protected global::System.Web.UI.WebControls.Label lblDOType;
        protected global::System.Web.UI.WebControls.DropDownList cboDOType;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtNSD;
        protected global::System.Web.UI.WebControls.Label lblPart;
        protected global::System.Web.UI.WebControls.DropDownList cboAccountPart;
        protected global::System.Web.UI.WebControls.Label lblChequeNo;
        protected global::System.Web.UI.WebControls.TextBox txtChequNo;
        protected global::System.Web.UI.WebControls.Label lblSANo;
        protected global::System.Web.UI.WebControls.TextBox txtSANo;
        protected global::System.Web.UI.WebControls.Label SANO;
        protected global::System.Web.UI.WebControls.Label lblEcs;
        protected global::System.Web.UI.WebControls.DropDownList CboEcs;
        protected global::System.Web.UI.WebControls.Label lblBillAmount;
        protected global::System.Web.UI.WebControls.TextBox txtBillAmount;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Panel pnlControls;
        protected global::bravoDor.WebUI.UserControls.PayBreakup PayBreakup1;
        protected global::bravoDor.WebUI.UserControls.PayDeductions PayDeductions1;
        protected global::bravoDor.WebUI.UserControls.PayCR_OR PayCR_OR1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::bravoDor.WebUI.UserControls.TotalDeduLabel TotalDeduLabel1;
        protected global::System.Web.UI.WebControls.Label lblTotal;
        protected global::System.Web.UI.WebControls.Label lblMessage0;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::bravoDor.WebUI.UserControls.PensionBreakup PensionBreakup1;
        protected global::bravoDor.WebUI.UserControls.PensionDeductions PensionDeductions1;
        protected global::bravoDor.WebUI.UserControls.PayCR_OR PayCR_OR3;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::bravoDor.WebUI.UserControls.TotalDeduLabel TotalDeduLabel2;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Button btnPensionSave;
        protected global::System.Web.UI.WebControls.Button btnClear;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
