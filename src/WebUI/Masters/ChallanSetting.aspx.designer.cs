namespace bravoDor.WebUI.Masters
{
    public partial class ChallanSetting
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::System.Web.UI.WebControls.Label lblECSSal;
        protected global::System.Web.UI.WebControls.TextBox txtChallanYear;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtTOCode;
        protected global::System.Web.UI.WebControls.Label lblAccount;
        protected global::System.Web.UI.WebControls.TextBox txtChallanNo;
        protected global::System.Web.UI.WebControls.Label lblAccount0;
        protected global::System.Web.UI.WebControls.TextBox txtTokenNo;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblMessage1;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnClear;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
