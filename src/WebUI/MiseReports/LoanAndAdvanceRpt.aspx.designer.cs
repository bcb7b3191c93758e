namespace bravoDor.WebUI.MiseReports
{
    public partial class LoanAndAdvanceRpt
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.MiseReportsHeader MiseReportsHeader1;
        protected global::System.Web.UI.WebControls.Label lblHead;
        protected global::System.Web.UI.WebControls.DropDownList DrpHead;
        protected global::System.Web.UI.WebControls.Label lblFromDate;
        protected global::System.Web.UI.WebControls.DropDownList DrpDPCode0;
        protected global::System.Web.UI.WebControls.Label lblToDate;
        protected global::System.Web.UI.WebControls.DropDownList YearCombo1;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iframe1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
