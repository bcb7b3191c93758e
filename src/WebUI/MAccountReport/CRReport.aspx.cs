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
	/// Summary description for CRReport.
	/// </summary>
	public class CRReport : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsCRrptBZ objCRrep;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
	
		/// <summary>
		/// Builds the cash recovery abstract on the first request only. A postback skips this
		/// block, so the viewer keeps whatever it already holds.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try{
				if(!Page.IsPostBack){
					objCRrep = new clsCRrptBZ();
					objCRrep.Title = "C A S H  R E C O V E R Y - A B S T R A C T";
					// The period swaps the first two fields of each date, so "AA/BB/CCCC" shows as
					// "BB/AA/CCCC". Each date string needs at least 10 characters, or Substring
					// throws.
					objCRrep.SubTitle = "For the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // The office code comes from session. If it is missing, ToString throws, and
                    // the catch below writes only the message.
                    objCRrep.GenerateCRReport("23", clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objCRrep.ReportText;
				    ReportPage1.ReportFileName = "Cr23Report";
				}
			}
			catch(Exception ex){
				// Any failure ends the page with the raw exception text and no report.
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
