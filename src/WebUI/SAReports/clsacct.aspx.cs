/*
 * Builds the disbursements report (details and abstract) for one sub account and shows it through
 * ReportPage1. Before building, it loads the office and PaoSto values for the session's TOCode
 * into session. It passes the current month and year where the combined report page passes the
 * version setting.
 */
using System;
using System.Configuration;
using System.Data;

namespace bravoDor.WebUI.SAReports
{
	public class clsAcct : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.LoginBZ main = new bravoDor.BusinessRules.LoginBZ();
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
		protected bravoDor.BusinessRules.ReportClass.clsAcctBZ objAcct;
		protected System.Web.UI.HtmlControls.HtmlForm frmAcct;

		protected void Page_Load(object sender, EventArgs e)
		{
			try
			{
				Session["version"] = ConfigurationManager.AppSettings["versiondetails"].ToString();

				// Office and PaoSto come from the first row; an empty table raises an exception
				// that the catch turns into response text.
				DataTable dt = main.GetControlMas(Session["TOCode"].ToString());

				Session["Office"] = dt.Rows[0]["Office"];
				Session["PaoSto"] = dt.Rows[0]["PaoSto"];
				objAcct = new bravoDor.BusinessRules.ReportClass.clsAcctBZ();
				objAcct.Title = "DISBURSEMENTS";
				objAcct.SubTitle = "";
				// The month name is formatted with the server's current culture, followed by two
				// spaces and the four-digit year. It comes from the clock, not from the report's
				// date range.
				string stlmonth = DateTime.Now.ToString("MMMM") + "  " + DateTime.Now.Year.ToString();

				objAcct.GenerateAcctReport(bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO, bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportFromDate,
					bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportToDate, stlmonth, Session["Office"].ToString(),
					Session["PaoSto"].ToString(), Session["TOCode"].ToString());
				// For example, a sub account "1234" gives "acct1234", the same base name that the
				// combined report page uses for its file.
				ReportPage1.ReportFileName = "acct" + bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO;
				ReportPage1.ReportHeading = "Disbursements - Details and Abstract (Sub Account wise)";
				ReportPage1.ReportData = objAcct.ReportText;
			}
			catch (Exception ex)
			{
				// Whatever step fails, only the exception message is written to the response.
				Response.Write(ex.Message);
			}
		}

		/// <summary>
		/// InitializeComponent is empty, so Init only passes through to the base page.
		/// </summary>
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
