/*
 * Produces the D list of payments for non self drawing officers. clsDlistBZ is titled and
 * generated for clsReportUtil's sub account and date range and the session's TOCode, and its
 * ReportText, file name and heading go to ReportPage1. There is no IsPostBack check, so the report
 * is rebuilt on every request, postbacks included.
 */
using System;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.SAReports
{
    public class DListnew : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected bravoDor.BusinessRules.ReportClass.clsDlistBZ objDlist;
        protected System.Web.UI.HtmlControls.HtmlForm frmdlist;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                objDlist = new bravoDor.BusinessRules.ReportClass.clsDlistBZ();
                objDlist.Title = "D. List for  Non Self Drawing Officer";
                objDlist.SubTitle = "List of Payments";
                objDlist.GenerateDListReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                ReportPage1.ReportFileName = "dlt" + clsReportUtil.ReportSANO;
                ReportPage1.ReportData = objDlist.ReportText;
                ReportPage1.ReportHeading = "D. List for   Non Self Drawing Officer";
            }
            catch (Exception ex)
            {
                // A missing TOCode session entry throws on ToString and lands here along with any
                // generation error; only the message is written.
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
