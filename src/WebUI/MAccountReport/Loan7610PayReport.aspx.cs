/*
 * Builds the loan-payments report on the first request and passes it to the ReportPage control.
 * Page_Load sets the heading text on a fresh clsLoanPayrptBz, runs its generator for the shared
 * date range and the session's TOCode, then hands ReportText and a download file name to
 * ReportPage1.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.ReportClass;

namespace bravoDor.WebUI.MAccountReport
{
	/// <summary>
	/// Summary description for Loan7610PayReport.
	/// </summary>
	public class Loan7610PayReport : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsLoanPayrptBz objloan;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try{
				// On postback nothing is rebuilt or reassigned here.
				if(!Page.IsPostBack)
				{
					objloan=new clsLoanPayrptBz();
					objloan.Head = "             A P P E N D I X - A";
					objloan.ReportHead = "                ( C H A R G E S )";
					objloan.Title = "                        7610 LOANS AND ADVANCES(PAYMENTS)";					
					// The dates are cut at fixed positions, so each must be at least 10 characters
					// long; "aa/bb/cccc" is shown as "bb/aa/cccc". A shorter string, or a missing
					// TOCode session value, throws and ends up in the catch.
					objloan.SubTitle = "For the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // The generator gets the unswapped date strings, not the reordered display
                    // form.
                    objloan.GenerateLoanPayReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objloan.ReportText;
					ReportPage1.ReportFileName = "Loan7610Payments";
			
				}
			}
			catch(Exception ex){
				Response.Write(ex.Message);
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit raises Init; it is empty, so it attaches no
		/// handlers.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
