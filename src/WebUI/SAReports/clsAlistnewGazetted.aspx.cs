/*
 * Builds the A list of payments for gazetted officers and shows it through ReportPage1. Like the
 * non-gazetted page, it regenerates on every request, postbacks included.
 */
using System;

namespace bravoDor.WebUI.SAReports
{
	public class AListnewGazetted : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsAlistBZ objAlist;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
		protected System.Web.UI.HtmlControls.HtmlForm frmalist;

		protected void Page_Load(object sender, EventArgs e)
		{
			try
			{
				objAlist = new bravoDor.BusinessRules.ReportClass.clsAlistBZ();
				objAlist.Title = "A. List for Gazetted Officers";
				objAlist.SubTitle = "List of Payments";
				// "G" is the gazetted flag, paired with the Gazetted title set above.
				objAlist.GenerateAListReport(bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO,
					bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportFromDate,
					bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportToDate, "G", Session["TOCode"].ToString());
				// The "altg" prefix keeps this file name apart from the non-gazetted "altng" one.
				ReportPage1.ReportFileName = "altg" + bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO;
				ReportPage1.ReportHeading = "A List for Gazetted Officers";
				ReportPage1.ReportData = objAlist.ReportText;
			}
			catch (Exception ex)
			{
				// A failure in generation or in the session lookup is reported as response text.
				Response.Write(ex.Message);
			}
		}

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}
	}
}
