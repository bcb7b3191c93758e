/*
 * Builds the credit list on the first request. clsReceiptDeductionBZ gets a fixed title, the
 * office name for the session's TOCode as subtitle and a From/To range as report head. It then
 * generates for the sub account, dates and TOCode, and ReportPage1 shows its ReportText as file
 * rptdet plus the sub account number. Exceptions are written to the response as their message.
 */
using System;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.SAReports
{
    public class ReceiptDeduction : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected bravoDor.BusinessRules.ReportClass.clsReceiptDeductionBZ objrptdet;
        protected System.Web.UI.HtmlControls.HtmlForm frmReceiptDeduction;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {

                if (!this.Page.IsPostBack)
                {

                    objrptdet = new bravoDor.BusinessRules.ReportClass.clsReceiptDeductionBZ();
                    objrptdet.Title = "Credit List For ";
                    objrptdet.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // Unlike the abstract pages, this range has no padding. AA/BB/CCCC is shown as
                    // BB/AA/CCCC, and a date under ten characters throws into the catch before
                    // generation starts.
                    objrptdet.ReportHead = "From :" + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4)
                       + "  To : " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4);
                    objrptdet.GenerateReceiptDeductionReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportFileName = "rptdet" + clsReportUtil.ReportSANO;
                    ReportPage1.ReportData = objrptdet.ReportText;
                    ReportPage1.ReportHeading = "Credit List";
                }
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
