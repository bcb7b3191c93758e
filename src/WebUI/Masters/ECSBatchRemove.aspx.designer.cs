namespace bravoDor.WebUI.Masters
{
    public partial class ECSBatchRemove
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected global::bravoDor.WebUI.UserControls.EcsMenus EcsMenus1;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::System.Web.UI.WebControls.GridView gvecsbatch;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
