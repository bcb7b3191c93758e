/*
 * Generates the provident-fund charges report on the initial request and passes it to the
 * ReportPage control. Page_Load sets four heading strings on a new clsSPFPayrptBZ, runs its
 * generator over the shared date range for the session's TOCode, then copies ReportText and a file
 * name into ReportPage1.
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
	/// Summary description for SPF8009PayReport.
	/// </summary>
	public class SPF8009PayReport : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsSPFPayrptBZ objrtpSPF;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try{
				// Skipped on postback, so the report is not regenerated.
				if(!Page.IsPostBack){
					objrtpSPF = new clsSPFPayrptBZ();
					objrtpSPF.Head = "             A P P E N D I X - A";
					objrtpSPF.ReportHead = "                ( C H A R G E S )";
					objrtpSPF.Title = "                       8009 STATE PROVIDENT FUND  (CHARGES)";					
					// Dates must be at least 10 characters for these substrings; "aa/bb/cccc"
					// becomes "bb/aa/cccc". A short date or a null TOCode raises an exception
					// handled by the catch.
					objrtpSPF.SubTitle = "For the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // The generator receives the dates in their stored order, not the display
                    // order.
                    objrtpSPF.GenerateSPFPayReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objrtpSPF.ReportText;
					ReportPage1.ReportFileName = "8009Payment";
				}
			}
			catch(Exception ex){
				Response.Write(ex.Message);
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Init is raised by base.OnInit after the empty InitializeComponent has run.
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
