/*
 * Generates the loan list on every request, postbacks included. clsLoanlBZ is given a title and an
 * empty subtitle and built from the sub account, date range and TOCode, and its ReportText is
 * passed to ReportPage1. Its code matches Loanl line for line, so both pages write the same file
 * name for the same sub account.
 */
using System;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.SAReports
{
    public class Loanlist : System.Web.UI.Page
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
                // Sub account 23 gives the file name loanl23.
                ReportPage1.ReportFileName = "loanl" + clsReportUtil.ReportSANO;
                ReportPage1.ReportHeading = "Loan List";
                ReportPage1.ReportData = objLoanl.ReportText;
            }
            catch (Exception ex)
            {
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
