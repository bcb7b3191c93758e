namespace bravoDor.WebUI.MiseReports
{
    public partial class ImmediateRelief
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.MiseReportsHeader stripHeader1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTranDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTranDate;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected global::System.Web.UI.WebControls.Button BtnDate;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframe1;
    }
}
