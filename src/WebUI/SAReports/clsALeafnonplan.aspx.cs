/*
 * Builds the non-plan A leaf for the sub account in clsReportUtil and passes its text to
 * ReportPage1. It is generated only on the first request, and unlike the plan page it sets no
 * subtitle.
 */
using System;

namespace bravoDor.WebUI.SAReports
{
	public class ALeafnonplan : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsAleafrptBZ objAleaf;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, EventArgs e)
		{
			try
			{
				if (!Page.IsPostBack)
				{
					objAleaf = new bravoDor.BusinessRules.ReportClass.clsAleafrptBZ();
					// "NP" in the call below is the non-plan counterpart of the plan page's "P".
					objAleaf.Title = "F L Y L E A F - A - Non Plan";
					ReportPage1.ReportHeading = "A Leaf for Sub account No :" + bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO;
					// The "alfn" prefix plus the sub account number, for example "alfn1234", names
					// the file.
					ReportPage1.ReportFileName = "alfn" + bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO;
					objAleaf.GenerateALeafReport(bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO, bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportFromDate,
						bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportToDate, "NP", Session["TOCode"].ToString());
					ReportPage1.ReportData = objAleaf.ReportText;
				}
			}
			catch (Exception ex)
			{
				// Errors end the load with their message written into the response.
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
