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
	/// Summary description for CR_ABSReport.
	/// </summary>
	public class CR_ABSReport : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsABSCRrptBZ objCRrep1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
		
		/// <summary>
		/// Builds the cash recovery subhead abstract on the first request only. Unlike the other
		/// report pages, it sets no export file name on the viewer.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try{
				if(!Page.IsPostBack){
					objCRrep1 = new clsABSCRrptBZ();
					objCRrep1.Title = "C A S H  R E C O V E R Y  S U B H E A D - A B S T R A C T";
					// Each field is two characters wide, so "AA/BB/CCCC" becomes "BB/AA/CCCC". A
					// date shorter than 10 characters throws here.
					objCRrep1.SubTitle = "For the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // "23" is passed as in the cash recovery abstract, along with the same period
                    // and the session office code.
                    objCRrep1.GenerateABSCRReport("23", clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objCRrep1.ReportText;
				}
			}
			catch(Exception ex){
				// Any exception, including a missing "TOCode" session entry, ends up here as plain
				// text.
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
