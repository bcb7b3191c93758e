namespace bravoDor.WebUI.Reports
{
    public partial class Input1
    {
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected global::bravoDor.WebUI.UserControls.ReportMenuItems ReportMenuItems1;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtdatTr;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtDatTr;
        protected global::System.Web.UI.WebControls.Button btnPrint;
        protected global::System.Web.UI.WebControls.Button cmdImport;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
