/*
 * Builds the total-refund report when the page is first loaded and hands it to ReportPage1. A new
 * clsTotalRefrptBZ receives head, title and subtitle, generates its text for the shared report
 * dates and the session's TOCode, and that text and a file name are assigned to the report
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
	/// Summary description for TotalRefund.
	/// </summary>
	public class TotalRefund : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsTotalRefrptBZ objRefrep;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try{
				// The build runs only outside postbacks.
				if(!Page.IsPostBack)
				{
					objRefrep=new clsTotalRefrptBZ();
					objRefrep.Head = "             A P P E N D I X - E";
					objRefrep.Title = "                          T O T A L  R E F U N D ";					
					// Fixed offsets need date strings of length 10 or more, so "aa/bb/cccc" is
					// shown as "bb/aa/cccc". Short input or an absent TOCode throws and is handled
					// below.
					objRefrep.SubTitle = "Sub Accountwise Details for the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // The generator is given the raw date strings.
                    objRefrep.GenerateTotalRefund(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objRefrep.ReportText;
					ReportPage1.ReportFileName = "MainAccRefund";
				}
			}
			catch(Exception ex){
				// Only the exception's message reaches the response.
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
