namespace bravoDor.WebUI.Counter
{
    public partial class ChangePassword
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmChangePassword;
        protected global::bravoDor.WebUI.UserControls.CounterMenus CounterMenus1;
        protected global::bravoDor.WebUI.UserControls.ChangePassword ChangePassword2;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
