namespace bravoDor.WebUI.Bank
{
    public partial class BankChallanAccept
    {
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected global::System.Web.UI.WebControls.Label lblChallanno;
        protected global::System.Web.UI.WebControls.DropDownList CboChallanYear;
        protected global::System.Web.UI.WebControls.TextBox txtChallanno;
        protected global::System.Web.UI.WebControls.ImageButton ibtnTokenGo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
        protected global::System.Web.UI.WebControls.TextBox txtTransDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTranDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTranDate;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Panel pnlBankChallan;
        protected global::System.Web.UI.WebControls.Label clblChallanNo;
        protected global::System.Web.UI.WebControls.Label clblDOCode;
        protected global::System.Web.UI.WebControls.Label clblRemittername;
        protected global::System.Web.UI.WebControls.Label clbldpcode;
        protected global::System.Web.UI.WebControls.Label clblAmount;
        protected global::System.Web.UI.WebControls.Label clbldate;
        protected global::System.Web.UI.WebControls.Label clblRemarks;
        protected global::System.Web.UI.WebControls.RadioButtonList radPaymentMode;
        protected global::System.Web.UI.WebControls.Button btnAccept;
        protected global::System.Web.UI.WebControls.Button btnIgnore;
        protected global::System.Web.UI.WebControls.Button btnClear;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
