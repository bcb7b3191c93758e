namespace bravoDor.WebUI.Admin
{
    public partial class EcsHome
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmAdmin;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected global::bravoDor.WebUI.UserControls.EcsMenus EcsMenus1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtbatch;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Button btnRBI;
        protected global::System.Web.UI.WebControls.Button btnDownload;
        protected global::System.Web.UI.WebControls.Label lbldt;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtmaxamt;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtnsd1;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txttotal;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txtnsd2;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label lblTotEmp;
        protected global::System.Web.UI.WebControls.Panel PanelUpload;
        protected global::System.Web.UI.WebControls.HyperLink lnkRBIReport;
        protected global::System.Web.UI.WebControls.HyperLink lnkECSCheckRegister;
        protected global::System.Web.UI.WebControls.HyperLink lnkPaymentRegister;
        protected global::System.Web.UI.WebControls.HyperLink lnkECSUploadFile1;
        protected global::System.Web.UI.WebControls.HyperLink lnkECSUploadFile2;
        protected global::System.Web.UI.WebControls.HyperLink lnkBankWiseReport;
        protected global::System.Web.UI.WebControls.HyperLink lnkBankWiseAbsReport;
        protected global::System.Web.UI.WebControls.HyperLink lnkDOWiseReport;
        protected global::System.Web.UI.WebControls.HyperLink lnkEmployeeReport;
        protected global::System.Web.UI.WebControls.HyperLink lnkAccountNoDetails;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;
    }
}
