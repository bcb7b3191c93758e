/*
 * Renders the main-account charges report for the period in clsReportUtil.ReportFromDate to
 * ReportToDate and the office in Session["TOCode"]. On the first request only, it sets the title
 * and subtitle, has clsConsolidPayrptBZ generate the text, and hands it to ReportPage1 under the
 * file name "Consolidpay".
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
	/// Summary description for ConsolidPayReport.
	/// </summary>
    public class ConsolidPayReport : System.Web.UI.Page
    {
        protected bravoDor.BusinessRules.ReportClass.clsConsolidPayrptBZ objConrep;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;

      
       
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                try
                {
                    objConrep = new clsConsolidPayrptBZ();
                    objConrep.Title = " M A I N    A C C O U N T  - ( C H A R G E S)";
                    // Each date is rebuilt with its first two fields swapped, so "05/04/2024"
                    // reads "04/05/2024"; a date shorter than ten characters throws and ends in
                    // the catch.
                    objConrep.SubTitle = "For the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) +
                        "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // Generation receives the unchanged date strings, not the swapped forms shown
                    // in the subtitle.
                    objConrep.GenerateConPayReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objConrep.ReportText;
                    ReportPage1.ReportFileName = "Consolidpay";
                }
                catch (Exception ex)
                {
                    // Any failure, including a missing Session["TOCode"], writes only the
                    // exception message to the response, and no report data is set.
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
