namespace bravoDor.WebUI.Admin
{
    public partial class UploadtoXML
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmSAReportHome;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected global::System.Web.UI.WebControls.Label lbldate;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTranDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label lbltodate;
        protected global::System.Web.UI.WebControls.TextBox txtTodate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txttocode;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
