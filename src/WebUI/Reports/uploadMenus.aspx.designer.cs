namespace bravoDor.WebUI.Reports
{
    public partial class uploadMenus
    {
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::System.Web.UI.HtmlControls.HtmlForm frmAGReportMenus;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected global::System.Web.UI.WebControls.LinkButton lnkuploadtoCTA;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
