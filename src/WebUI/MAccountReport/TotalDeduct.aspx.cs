/*
 * Produces the total-deductions report on the first request and passes it to ReportPage1.
 * Page_Load gives a new clsTotalDedrptBZ its head, title and subtitle, runs its generator over the
 * shared date range for the session's TOCode, then copies its ReportText and a file name into the
 * report control.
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
	/// Summary description for TotalDeduct.
	/// </summary>
	public class TotalDeduct : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsTotalDedrptBZ objCRrep;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try{
				
					// A postback leaves the report untouched.
					if(!Page.IsPostBack)
					{
					objCRrep=new clsTotalDedrptBZ();
					objCRrep.Head = "             A P P E N D I X - D";
					objCRrep.Title = "                   T O T A L D E D U C T I O N S ";					
					// The date substrings need at least 10 characters each; "aa/bb/cccc" appears
					// as "bb/aa/cccc". A shorter date or a null TOCode makes this line throw.
					objCRrep.SubTitle = "Sub Accountwise Details for the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) + "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // The dates are passed in their raw stored form.
                    objCRrep.GenerateTotDeductReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objCRrep.ReportText;
					ReportPage1.ReportFileName = "MainAccDeduct";
				}
			}
				catch(Exception ex){
					// The exception message is written into the page output.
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
