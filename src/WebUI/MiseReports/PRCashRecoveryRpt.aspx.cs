/*
 * Turns a from/to date range, typed as day/month/year, into a cash recovery report request on the
 * reporting server and points the page's iframe at it. The View and Print handlers build the same
 * URL from the same inputs. They differ only in that View adds the url parameter when a To date is
 * given. An empty To date makes the From date serve as both ends of the range.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.MiseReports
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        CounterBZ counter = new CounterBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnView_Click(object sender, EventArgs e)
        {
            // DPCode is always sent empty by this page.
            string SUBJECT = "";
            string TOCode = Session["TOCode"].ToString();
            // A fresh DateTimeFormatInfo with a day-first short pattern makes the parse read 05/03
            // as the fifth day of the third month, whatever the server's culture. An empty or
            // unparseable From date makes Convert.ToDateTime throw.
            DateTimeFormatInfo dateformat = new DateTimeFormatInfo();
            dateformat.ShortDatePattern = "dd/MM/yyyy";
            DateTime date = Convert.ToDateTime(this.txtFromDate.Text.Trim(), dateformat);
            // With no To date the report covers the single From day.
            if (txtToDate.Text.Trim() != "")
            {
                DateTime date1 = Convert.ToDateTime(this.txtToDate.Text.Trim(), dateformat);

                // The dates go into the URL in the invariant MM/dd/yyyy form, not in the
                // dd/MM/yyyy input pattern.
                iframe1.Attributes["src"] =
                    bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fPRCashRecoveryRpt&rs:Command=Render&DPCode=" + SUBJECT + "&FromDate=" + date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "&ToDate=" + date1.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "&TOCode=" + TOCode + "&url=" + bravoDor.DataAccess.SqlHelper.GetReportServer;
            }
            else
            {
                // Unlike the branch above, this URL carries no url parameter.
                iframe1.Attributes["src"] =
                    bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fPRCashRecoveryRpt&rs:Command=Render&DPCode=" + SUBJECT + "&FromDate=" + date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "&ToDate=" + date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "&TOCode=" + TOCode;
            }

        }
        /// <summary>
        /// Repeats the View handler's parsing and range rule, but neither branch appends the url
        /// parameter.
        /// </summary>
        protected void btnPrint_Click(object sender, EventArgs e)
        {
            string SUBJECT = "";
            string TOCode = Session["TOCode"].ToString();
            DateTimeFormatInfo dateformat = new DateTimeFormatInfo();
            dateformat.ShortDatePattern = "dd/MM/yyyy";
            DateTime date = Convert.ToDateTime(this.txtFromDate.Text.Trim(), dateformat);
            if (txtToDate.Text.Trim() != "")
            {
                DateTime date1 = Convert.ToDateTime(this.txtToDate.Text.Trim(), dateformat);

                iframe1.Attributes["src"] =
                    bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fPRCashRecoveryRpt&rs:Command=Render&DPCode=" + SUBJECT + "&FromDate=" + date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "&ToDate=" + date1.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "&TOCode=" + TOCode;
            }
            else
            {
                iframe1.Attributes["src"] =
                    bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fPRCashRecoveryRpt&rs:Command=Render&DPCode=" + SUBJECT + "&FromDate=" + date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "&ToDate=" + date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "&TOCode=" + TOCode;
            }
        }
}
}
