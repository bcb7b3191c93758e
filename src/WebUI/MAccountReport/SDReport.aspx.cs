/*
 * Creates the sub-accountwise receipts report once per first visit and hands it to ReportPage1. A
 * new clsSDrptBZ is given head, title and subtitle text, generates its output for the shared date
 * range and the session's TOCode, and its ReportText plus a file name are assigned to the report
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
	/// Summary description for SDReport.
	/// </summary>
	public class SDReport : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsSDrptBZ objrptSDrep;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try{
				// No report work happens on postback.
				if(!Page.IsPostBack){
					objrptSDrep = new clsSDrptBZ();
					objrptSDrep.ReportHead = "             A P P E N D I X - A";
					objrptSDrep.Title = "            (8031) SUB ACCOUNTWISE RECEIPT DETAILS";					
					// Fixed substring offsets need dates of length 10 or more; "aa/bb/cccc" is
					// displayed as "bb/aa/cccc". Shorter input or an absent TOCode session entry
					// throws and is caught below.
					objrptSDrep.SubTitle = "For the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // The original date strings go to the generator unchanged.
                    objrptSDrep.GenerateSDReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objrptSDrep.ReportText;
					ReportPage1.ReportFileName = "8001Receipts";
				}
			}
			catch(Exception ex){
				// Only the exception's message is written into the response.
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
