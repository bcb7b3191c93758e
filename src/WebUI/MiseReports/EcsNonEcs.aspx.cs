/*
 * Points the frame1 element at the report server's ECS/non-ECS report for a date range and the
 * session's TOCode. Only BtnDate_Click does work: it parses the dates day first, builds the URL
 * and sets frame1's src attribute. A blank To date makes the report run from the From date to
 * itself.
 */
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using bravoDor.WebUI.UserControls;
using bravoDor.DataAccess;

namespace bravoDor.WebUI.MiseReports
{
    public class EcsNonEcs : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        protected MiseReportsHeader StripHeader1;
        protected Label Label1;
        protected TextBox txtFromDate;
        protected RequiredFieldValidator rfvTranDate;
        protected RegularExpressionValidator revTranDate;
        protected Label Label2;
        protected TextBox txtToDate;
        protected RegularExpressionValidator Regularexpressionvalidator1;
        protected Button BtnDate;
        protected Label lblMessage;
        protected HtmlGenericControl frame1;


        protected void Page_Load(object sender, System.EventArgs e)
        {
        }



        protected void BtnDate_Click(object sender, EventArgs e)
        {


            // Parsing reads the day before the month regardless of server culture; blank or
            // invalid From text throws FormatException, which is not caught here.
            System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo();
            dtfi.ShortDatePattern = "dd/MM/yyyy";
            DateTime dateFrom = Convert.ToDateTime(txtFromDate.Text.Trim(), dtfi);

            if (txtToDate.Text.Trim() != "")
            {
                DateTime dateTo = Convert.ToDateTime(txtToDate.Text.Trim(), dtfi);

                // Both dates are written into the URL with the server culture's default DateTime
                // text, time part included.
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fEcsnonecsMain&rs:Command=Render&FromDate=" + dateFrom + "&ToDate=" + dateTo + "&TOCode=" + Session["TOCode"].ToString() + "";
            }
            else
            {
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fEcsnonecsMain&rs:Command=Render&FromDate=" + dateFrom + "&ToDate=" + dateFrom + "&TOCode=" + Session["TOCode"].ToString() + "";
            }

        }




    }
}
