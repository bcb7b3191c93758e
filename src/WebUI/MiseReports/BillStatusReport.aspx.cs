/*
 * Builds a report-server URL for the bill status report from a date range and the session's
 * TOCode, and loads it into the frame1 element by setting its src attribute. Page_Load does
 * nothing. All the work happens in BtnDate_Click, which parses the dates day first and uses the
 * From date as the To date when the To box is blank.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

using bravoDor.WebUI.UserControls;
using bravoDor.DataAccess;

namespace bravoDor.WebUI.MiseReports
{
	public class BillStatusReport : System.Web.UI.Page
	{
        protected System.Web.UI.HtmlControls.HtmlForm form1;


        protected MiseReportsHeader StripHeader1;
    

  

        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvTranDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator revTranDate;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtToDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected System.Web.UI.WebControls.Button BtnDate;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl frame1;

    

       

        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;


		#region Form Events

        protected void Page_Load(object sender, System.EventArgs e)
        {

        }
		#endregion



        protected void BtnDate_Click(object sender, EventArgs e)
        {

            // A new DateTimeFormatInfo carries culture-independent settings, and setting
            // ShortDatePattern makes parsing read the day first whatever the server culture. Blank
            // or unparsable text throws FormatException, which this handler does not catch.
            System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo();
            dtfi.ShortDatePattern = "dd/MM/yyyy";
            DateTime dateFrom = Convert.ToDateTime(txtFromDate.Text.Trim(),dtfi);

            if (txtToDate.Text.Trim() != "")
            {
                DateTime dateTo = Convert.ToDateTime(txtToDate.Text.Trim(), dtfi);

                // The DateTime values are turned into text with the server's current culture, time
                // included, not with the dd/MM/yyyy pattern used to parse them.
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fBillStatusMain&rs:Command=Render&FromDate=" + dateFrom + "&ToDate=" + dateTo + "&TOCode=" + Session["TOCode"].ToString() + "";
            }
            else
            {
                // With a blank To date, From is sent as both ends, giving a one-day range.
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fBillStatusMain&rs:Command=Render&FromDate=" + dateFrom + "&ToDate=" + dateFrom + "&TOCode=" + Session["TOCode"].ToString() + "";
            }



           


        }



    
	}
}
