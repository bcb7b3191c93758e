/*
 * Produces the loan list. clsLoanlBZ is titled with an empty subtitle and generated for
 * clsReportUtil's sub account and date range and the session's TOCode, and ReportPage1 gets its
 * ReportText under file name loanl plus the sub account number. With no IsPostBack check, every
 * request, postbacks included, regenerates the report.
 */
using System;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.SAReports
{
    public class Loanl : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected bravoDor.BusinessRules.ReportClass.clsLoanlBZ objLoanl;
        protected System.Web.UI.HtmlControls.HtmlForm frmLoanl;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                objLoanl = new bravoDor.BusinessRules.ReportClass.clsLoanlBZ();
                objLoanl.Title = "Loan List ";
                objLoanl.SubTitle = "";
                objLoanl.GenerateLoanListReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                ReportPage1.ReportFileName = "loanl" + clsReportUtil.ReportSANO;
                ReportPage1.ReportHeading = "Loan List";
                ReportPage1.ReportData = objLoanl.ReportText;
            }
            catch (Exception ex)
            {
                // Errors, such as a missing TOCode session entry, are reported only as their
                // message text.
                Response.Write(ex.Message);
            }
        }

        protected override void OnInit(System.EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
