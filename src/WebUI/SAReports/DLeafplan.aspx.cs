/*
 * Builds the D flyleaf plan report on the first request. clsDLeafBZ gets a title and the office
 * name for the session's TOCode, then generates from the sub account and date range held in
 * clsReportUtil. Its ReportText goes to ReportPage1 with a file name and heading, and any
 * exception is written to the response as text.
 */
using System;
using bravoDor.BusinessRules.ReportClass;
namespace WebUI.SAReports
{
    public class DLeafplan : System.Web.UI.Page
    {
        protected bravoDor.BusinessRules.ReportClass.clsDLeafBZ objdleaf;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected System.Web.UI.HtmlControls.HtmlForm frmdleaf;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.Page.IsPostBack)
                {
                    objdleaf = new bravoDor.BusinessRules.ReportClass.clsDLeafBZ();
                    objdleaf.Title = "F L Y L E A F - D ";
                    objdleaf.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    objdleaf.GenerateDLeafReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "P", Session["TOCode"].ToString());
                    // The file name is the prefix plus the sub account number, so sub account 23
                    // gives dlfp23.
                    ReportPage1.ReportFileName = "dlfp" + clsReportUtil.ReportSANO;
                    ReportPage1.ReportHeading = "F L Y L E A F - D - P L A N";
                    ReportPage1.ReportData = objdleaf.ReportText;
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
