/*
 * Produces the receipts side of the Appendix-A contributory provident fund report for the period
 * in clsReportUtil.ReportFromDate to ReportToDate and the office in Session["TOCode"]. On the
 * first request only, it sets four heading strings, has clsCPF8011RecrptBZ build the report text,
 * and passes that text to ReportPage1 under the file name "8011Receipt".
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
	/// Summary description for CPF8011RecReport.
	/// </summary>
    public class CPF8011RecReport : System.Web.UI.Page
    {
        protected bravoDor.BusinessRules.ReportClass.clsCPF8011RecrptBZ objrtpSPF;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;

       

       


        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                try
                {
                    objrtpSPF = new clsCPF8011RecrptBZ();
                    objrtpSPF.Head = "             A P P E N D I X - A";
                    objrtpSPF.ReportHead = "                ( R E C E I P T S )";
                    objrtpSPF.Title = "                       8342 CONTRIBUTORY PROVIDENT FUND";
                    // The subtitle swaps the first two fields of each date by fixed positions, so
                    // "05/04/2024" prints as "04/05/2024"; a date shorter than ten characters
                    // throws and is caught below.
                    objrtpSPF.SubTitle = "For the period " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4) + " To " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4) +
                       "\n\n\tDistrict/PAO :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                    // The original date strings go to the generator; only the subtitle uses the
                    // swapped forms.
                    objrtpSPF.GenerateCPFRecReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportData = objrtpSPF.ReportText;
                    ReportPage1.ReportFileName = "8011Receipt";
                }
                catch (Exception ex)
                {
                    // Any failure, including a missing Session["TOCode"], writes only the
                    // exception message to the response, leaving ReportPage1 empty.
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
