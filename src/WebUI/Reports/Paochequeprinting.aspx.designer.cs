namespace bravoDor.WebUI.Reports
{
    public partial class Paochequeprinting
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm chequeprinting;
        protected global::bravoDor.WebUI.UserControls.ChequeMenus ChequeMenus1;
        protected global::System.Web.UI.WebControls.Label frmtitle;
        protected global::System.Web.UI.WebControls.Button btnGenerate;
        protected global::System.Web.UI.WebControls.Panel pnlPrintPass;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton Button1;
        protected global::System.Web.UI.WebControls.TextBox txtChequetext;
        protected global::System.Web.UI.WebControls.Label lblChequetext;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
