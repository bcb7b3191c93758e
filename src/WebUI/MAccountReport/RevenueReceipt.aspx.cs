/*
 * Builds the main-account charges report for the period held in clsReportUtil and the treasury in
 * Session["TOCode"]. The generated text goes to the ReportPage control with the file name
 * RevenueReceipt. The work runs only on the first load, and any exception's message is written
 * straight into the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using bravoDor.BusinessRules;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.MAccountReport
{
	public class RevenueReceipt : System.Web.UI.Page
	{
        protected bravoDor.BusinessRules.ReportClass.clsConsolidPayrptBZ objConrep;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.Page.IsPostBack)
                {
                    objConrep = new clsConsolidPayrptBZ();

                    objConrep.Title = " M A I N    A C C O U N T  - ( C H A R G E S)";
                   
                    // Each date is rearranged by character position (3-4, then 0-1, then 6-9), so
                    // a stored "AA/BB/CCCC" prints as "BB/AA/CCCC". Both dates must be at least 10
                    // characters long, or Substring throws.
                    objConrep.SubTitle = "For the period " + clsReportUtil.ReportFromDate.Substring(3,2) 
                                                                  + "/" +  clsReportUtil.ReportFromDate.Substring(0,2) 
                                                                  + "/" +  clsReportUtil.ReportFromDate.Substring(6,4) + " To "
                                                                    + clsReportUtil.ReportToDate.Substring(3,2) + "/" 
                                                                    + clsReportUtil.ReportToDate.Substring(0,2) 
                                                                    + "/" +  clsReportUtil.ReportToDate.Substring(6,4)  + "\n\n\tDistrict/PAO :" 
                                                                    + clsReportUtil.GetOfficeName(Session["TOCode"].ToString()) ;

                    objConrep.GenerateRevenueReciptReport(clsReportUtil.ReportFromDate,
                                                          clsReportUtil.ReportToDate, 
                                                          Session["TOCode"].ToString());
                    // ReportText is read only after GenerateRevenueReciptReport has produced it,
                    // so these two steps must stay in this order.
                    ReportPage1.ReportData = objConrep.ReportText;
                    ReportPage1.ReportFileName = "RevenueReceipt";
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
	}
}
