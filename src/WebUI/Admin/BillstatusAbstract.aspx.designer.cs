namespace bravoDor.WebUI.Admin
{
    public partial class BillstatusAbstract
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblfrom;

        protected global::System.Web.UI.WebControls.TextBox txtFrom;

        protected global::System.Web.UI.WebControls.Label lblTO;

        protected global::System.Web.UI.WebControls.TextBox txtTO;

        protected global::System.Web.UI.WebControls.Button btnsubmit;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Divdetail;
    }
}
