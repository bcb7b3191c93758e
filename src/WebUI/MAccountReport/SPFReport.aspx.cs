/*
 * Builds the provident-fund receipts report on first load and gives it to ReportPage1. A fresh
 * clsSPFrptBZ receives head, report head, title and subtitle text, produces its text for the
 * shared report dates and the session's TOCode, and that text and a download name go to the report
 * control.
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
	/// Summary description for SPFReport.
	/// </summary>
	public class SPFReport : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsSPFrptBZ objrtpSPF;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try{
				// Only a first request, not a postback, runs the build.
				if(!Page.IsPostBack){
					objrtpSPF = new clsSPFrptBZ();
					objrtpSPF.Head = "             A P P E N D I X - A";
					objrtpSPF.ReportHead = "              (R E C E I P T S)";
					objrtpSPF.Title = "                        8009 STATE PROVIDENT FUND ";					
					// Fixed positions require dates of 10 or more characters; "aa/bb/cccc" reads
					// "bb/aa/cccc" in the subtitle. A shorter value or missing TOCode throws into
					// the catch.
					objrtpSPF.SubTitle = "For the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // The unreordered date strings are what the generator gets.
                    objrtpSPF.GenerateSPFReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objrtpSPF.ReportText;
					ReportPage1.ReportFileName = "8009Receipts";
				}
			}
			catch(Exception ex){
				// The page writes just the error message and keeps rendering.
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
