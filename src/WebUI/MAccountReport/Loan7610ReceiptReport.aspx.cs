/*
 * Builds the loan-receipts report when the page is first requested and shows it through
 * ReportPage1. A new clsLoanRecrptBZ gets its headings, then generates text for the shared report
 * dates and the session's TOCode, and that text and a file name go to the report control.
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
	/// Summary description for Loan7610ReceiptReport.
	/// </summary>
	public class Loan7610ReceiptReport : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsLoanRecrptBZ objloan;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try{
				// Postbacks skip the whole build, leaving ReportPage1 as the framework restores
				// it.
				if(!Page.IsPostBack){
					objloan=new clsLoanRecrptBZ();
					objloan.Head = "             A P P E N D I X - A";
					objloan.ReportHead = "                ( R E C E I P T S )";
					objloan.Title = "                        7610 LOANS AND ADVANCES(Receipts)";					
					// The positions 3–4, 0–1 and 6–9 put the second field first: "aa/bb/cccc"
					// prints as "bb/aa/cccc". A date under 10 characters or a null TOCode throws
					// here.
					objloan.SubTitle = "For the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    objloan.GenerateLoanRecReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    // ReportText is read only after the generate call above.
                    ReportPage1.ReportData = objloan.ReportText;	
					ReportPage1.ReportFileName = "Loan7610Receipts";				
				}
			}
			catch(Exception ex){
				// The exception text goes into the response body, and the page goes on rendering.
				Response.Write(ex.Message);
			}
		}

		#region Web Form Designer generated code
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
