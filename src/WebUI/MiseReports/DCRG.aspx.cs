/*
 * Builds a report server link for the DCRG final settlement report from a from date, an optional
 * to date and the session office code, with Status fixed to DCRG.
 */
namespace bravoDor.WebUI.MiseReports
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using bravoDor.SystemFrameworks;
    using bravoDor.BusinessRules;
    using System.Globalization;
    using DataAccess;

    public partial class DCRG : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnView_Click(object sender, EventArgs e)
        {
            DateTimeFormatInfo info = new DateTimeFormatInfo();
            // Setting the short date pattern makes Convert.ToDateTime read the entered text with
            // the day before the month.
            info.ShortDatePattern = "dd/MM/yyyy";
            DateTime FromDate = Convert.ToDateTime(txtFromDate.Text.Trim(), info);

            // An empty to date reuses the from date, which gives a one-day range.
            if (txtToDate.Text.Trim() != "")
            {
                DateTime ToDate = Convert.ToDateTime(txtToDate.Text.Trim(), info);


                // The DateTime values are appended through their default ToString, so the text
                // sent follows the server's current culture rather than the pattern the user
                // typed.
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                  "%2ftreasuryApp%2fDCRG_Final_Settlement&rs:Command=Render" + "&FromDate=" + FromDate + "&TODate=" + ToDate + "&Status=" + "DCRG" + "&TOCode=" + Session["TOCode"].ToString();
            }
            else
            {
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                "%2ftreasuryApp%2fDCRG_Final_Settlement&rs:Command=Render" + "&FromDate=" + FromDate + "&TODate=" + FromDate + "&Status=" + "DCRG" + "&TOCode=" + Session["TOCode"].ToString();
            }

        }
    }
}
