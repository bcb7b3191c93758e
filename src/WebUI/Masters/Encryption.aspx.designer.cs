namespace bravoDor.WebUI.Masters
{
    public partial class Encryption
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::System.Web.UI.WebControls.Label lblcon;
        protected global::System.Web.UI.WebControls.TextBox txtConnection;
        protected global::System.Web.UI.WebControls.Label lblencrypt;
        protected global::System.Web.UI.WebControls.TextBox txtencrypted;
        protected global::System.Web.UI.WebControls.Button btnEncrypt;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
