namespace bravoDor.WebUI.MiseReports
{
    public partial class Electricity
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.MiseReportsHeader MiseReportsHeader1;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl I1;
    }
}
