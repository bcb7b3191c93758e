/*
 * Builds the plan A leaf (flyleaf) for the sub account held in clsReportUtil and passes its text
 * to the ReportPage1 control. The report is generated only on the first request, not on postbacks.
 */
using System;

namespace bravoDor.WebUI.SAReports
{
	public class ALeaf : System.Web.UI.Page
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
					// This Plan title goes with the "P" argument passed below; the non-plan page
					// pairs "NP" with its own title.
					objAleaf.Title = "F L Y L E A F - A - Plan";
					objAleaf.SubTitle = "District : P.A.O. (SECT)";
					ReportPage1.ReportHeading = "A Leaf for Sub account No :" + bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO;
					// For example, a ReportSANO of "1234" gives the file name "alfp1234".
					ReportPage1.ReportFileName = "alfp" + bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO;
					objAleaf.GenerateALeafReport(bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO, bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportFromDate,
						bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportToDate, "P", Session["TOCode"].ToString());
					ReportPage1.ReportData = objAleaf.ReportText;
				}
			}
			catch (Exception ex)
			{
				// Any failure, such as a missing TOCode session value, is written as plain text
				// into the response instead of propagating.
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
