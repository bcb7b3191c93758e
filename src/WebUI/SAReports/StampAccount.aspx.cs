/*
 * Builds the stamp discount report on the first request. clsStampAccBZ is titled with an empty
 * subtitle and generated for clsReportUtil's sub account and date range and the session's TOCode,
 * and its ReportText goes to ReportPage1 as file stamp plus the sub account number. Any exception,
 * such as a missing TOCode session entry, is written to the response as its message.
 */
using System;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.SAReports
{
    public class StampAccount : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected bravoDor.BusinessRules.ReportClass.clsStampAccBZ objStamp;
        protected System.Web.UI.HtmlControls.HtmlForm frmstamp;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Postbacks skip generation.
                if (!this.Page.IsPostBack)
                {
                    objStamp = new bravoDor.BusinessRules.ReportClass.clsStampAccBZ();
                    objStamp.Title = "S T A M P D I S C O U N T S";
                    objStamp.SubTitle = "";
                    objStamp.GenerateStampAccountReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportFileName = "stamp" + clsReportUtil.ReportSANO;
                    ReportPage1.ReportData = objStamp.ReportText;
                    ReportPage1.ReportHeading = "Stamp Discount";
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
