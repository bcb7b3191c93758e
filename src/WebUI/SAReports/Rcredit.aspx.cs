/*
 * Builds the receipt credit list on the first request. clsRcreditBZ is titled and generated for
 * the sub account, date range and the session's TOCode, and its ReportText reaches ReportPage1 as
 * file rcdt plus the sub account number.
 */
using System;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.SAReports
{
    public class Rcredit : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected bravoDor.BusinessRules.ReportClass.clsRcreditBZ objRcredit;
        protected System.Web.UI.HtmlControls.HtmlForm frmRcredit;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Here the try sits inside the postback check, so postbacks run no code at all;
                // the effect matches the sibling pages that wrap the check in the try.
                try
                {
                    objRcredit = new bravoDor.BusinessRules.ReportClass.clsRcreditBZ();
                    objRcredit.Title = "Receipt - Credit List";
                    objRcredit.SubTitle = "";
                    objRcredit.GenerateRCreditReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportFileName = "rcdt" + clsReportUtil.ReportSANO;
                    ReportPage1.ReportHeading = "Receipt - Credit List";
                    ReportPage1.ReportData = objRcredit.ReportText;
                }
                catch (Exception ex)
                {
                    // Failures show only their message text.
                    Response.Write(ex.Message);
                }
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
