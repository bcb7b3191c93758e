/*
 * Loads the ECS and non-ECS bill type details report into a frame for a date range and the
 * treasury office held in session.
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

    public partial class ECSNonECSBillTypeDetails : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnView_Click(object sender, EventArgs e)
        {
            DateTimeFormatInfo info = new DateTimeFormatInfo();
            // The dd/MM/yyyy pattern makes the parse read the day before the month; text that
            // cannot be parsed throws, since nothing in this handler catches it.
            info.ShortDatePattern = "dd/MM/yyyy";
            DateTime FromDate = Convert.ToDateTime(txtFromDate.Text.Trim(), info);

            // Leaving the to date blank sends the from date for both ends, so the report covers
            // one day.
            if (txtToDate.Text.Trim() != "")
            {
                DateTime ToDate = Convert.ToDateTime(txtToDate.Text.Trim(), info);
                
                // The dates go into the query in their default string form, which follows the
                // server's current culture.
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                   "%2ftreasuryApp%2fECSNonECSBillTypeDetails&rs:Command=Render" + "&FromDate=" + FromDate + "&ToDate=" + ToDate + "&TOCode=" + Session["TOCode"].ToString();
            }
            else
            {
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                "%2ftreasuryApp%2fECSNonECSBillTypeDetails&rs:Command=Render" + "&FromDate=" + FromDate + "&ToDate=" + FromDate + "&TOCode=" + Session["TOCode"].ToString();
            }
        }
    }
}
