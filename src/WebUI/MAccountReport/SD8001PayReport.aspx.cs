/*
 * Produces the savings-deposit payments report on first load and gives it to ReportPage1.
 * Page_Load fills the head, title and two subtitle lines of a clsSDPayrptBZ, calls its generator
 * with the shared date range and the session's TOCode, then passes the resulting ReportText and a
 * file name to the report control.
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
	/// Summary description for SD8001PayReport.
	/// </summary>
	public class SD8001PayReport : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsSDPayrptBZ objrtpSPF;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try{
				// The report is built only when the request is not a postback.
				if(!Page.IsPostBack){
					objrtpSPF=new clsSDPayrptBZ();
					objrtpSPF.ReportHead = "             A P P E N D I X - A";
					objrtpSPF.Title = "            8031 SAVING DEPOSITS (PAYMENTS)";					
					// Each date string needs at least 10 characters; the pieces at 3–4, 0–1 and
					// 6–9 turn "aa/bb/cccc" into "bb/aa/cccc". Too short a string, or a missing
					// TOCode, throws into the catch.
					objrtpSPF.SubTitle = "For the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    objrtpSPF.SubTitle1 = "Sub-Account No : 27C";
                    // The raw date strings, not the reordered ones, are passed on.
                    objrtpSPF.GenerateSDPayReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objrtpSPF.ReportText;
					ReportPage1.ReportFileName = "8031Payments";
				}
			}
			catch(Exception ex){
				// Any failure above shows only its message text in the page.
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
