/*
 * Builds the non plan flyleaf for sub account 23 on the first request only. clsFLeaf23rptBZ gets a
 * title and a District subtitle from the office name, generates for the clsReportUtil date range
 * and the session's TOCode, and ReportPage1 receives its ReportText.
 */
using System;
using bravoDor.BusinessRules.ReportClass;

namespace bravoDor.WebUI.SAReports
{
    public class FLeaf23Report : System.Web.UI.Page
    {
        protected bravoDor.BusinessRules.ReportClass.clsFLeaf23rptBZ objFLeaf;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.Page.IsPostBack)
                {
                    objFLeaf = new bravoDor.BusinessRules.ReportClass.clsFLeaf23rptBZ();
                    objFLeaf.Title = "F L Y L E A F - Non Plan  ";
                    objFLeaf.SubTitle = "District :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // No sub account number is passed here; the generator takes only the dates and
                    // TOCode.
                    objFLeaf.GenerateFLeaf23Report(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objFLeaf.ReportText;
                    // Unlike the sibling pages, the file name is fixed and does not follow
                    // clsReportUtil.ReportSANO.
                    ReportPage1.ReportFileName = "lfn23";
                    ReportPage1.ReportHeading = "FLeaf Non Plan for sub account No -23";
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
