namespace bravoDor.WebUI.Cheque
{
    public partial class ChequeRevalidation
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm chequecancellation;
        protected global::bravoDor.WebUI.UserControls.ChequeMenus ChequeMenus1;
        protected global::System.Web.UI.WebControls.Label frmtitle;
        protected global::System.Web.UI.WebControls.Label lblCheque;
        protected global::System.Web.UI.WebControls.TextBox txtChequeNo;
        protected global::System.Web.UI.WebControls.Label lblchequeto;
        protected global::System.Web.UI.WebControls.DropDownList drpChequeYear;
        protected global::System.Web.UI.WebControls.Button btnViewDetails;
        protected global::System.Web.UI.WebControls.Panel pnlChequeDetails;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList drpTokenNo;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtToWhom;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txtDOCode;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtChequeAmount;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtChequeDate;
        protected global::System.Web.UI.WebControls.Label lblReason;
        protected global::System.Web.UI.WebControls.TextBox txtReason;
        protected global::System.Web.UI.WebControls.Button btnChequeRevalidate;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.HiddenField hdfConfirm;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
