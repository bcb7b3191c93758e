/*
 * Renders the sub-account-wise main-account cash recovery report for the period in
 * clsReportUtil.ReportFromDate to ReportToDate and the office in Session["TOCode"]. On the first
 * request only, it sets the title and subtitle, has clsAllCRrptBZ generate the text, and hands
 * that text and a file name to the ReportPage1 control.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft;
using bravoDor.BusinessRules.ReportClass;

namespace bravoDor.WebUI.MAccountReport
{
	/// <summary>
	/// Summary description for AllCrReport.
	/// </summary>
	public class AllCrReport : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.ReportClass.clsAllCRrptBZ objCRrep;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
	
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
            if (!this.Page.IsPostBack)
            {
                try
                {
                    objCRrep = new clsAllCRrptBZ();
                    objCRrep.Title = "C A S H  R E C O V E R Y - (MAIN ACCOUNT)";
                    // Each date is rebuilt from fixed positions with its first two fields swapped,
                    // so "05/04/2024" prints as "04/05/2024"; a date shorter than ten characters
                    // throws and ends in the catch.
                    objCRrep.SubTitle = "Sub Accountwise Details for the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) +
                        "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // Generation receives the dates unchanged, not the swapped forms built for the
                    // subtitle.
                    objCRrep.GenerateAllCRReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objCRrep.ReportText;
                    ReportPage1.ReportFileName = "AllCrReport";
                }
                catch (Exception ex)
                {
                    // Any failure, including a missing Session["TOCode"], writes only the
                    // exception message to the response and leaves ReportPage1 without data.
                    Response.Write(ex.Message);
                }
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
