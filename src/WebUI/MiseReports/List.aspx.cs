/*
 * Shows the top list report for a date range and the treasury office held in session by setting
 * the iframe source to the report server.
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
    using System.Globalization;
    using DataAccess;

    public partial class List : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnView_Click(object sender, EventArgs e)
        {
           DateTimeFormatInfo info= new DateTimeFormatInfo();
            info.ShortDatePattern = "dd/MM/yyyy";
            DateTime FromDate = Convert.ToDateTime(txtFromDate.Text.Trim(), info);
           // Both dates are required here; each is read day first and then appended through its
           // default ToString in the server's culture.
           DateTime ToDate = Convert.ToDateTime(txtToDate.Text.Trim(), info); 
           iframe1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                "%2ftreasuryApp%2fTopList&rs:Command=Render" + "&FromDate=" + FromDate + "&ToDate=" + ToDate + "&TOCode=" + Session["TOCode"].ToString();

        }
    }
}
