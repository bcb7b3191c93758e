/*
 * Builds a cheque realisation report address and loads it into the page's frame1 element when the
 * date button is clicked. BtnDate_Click parses the day-first from and to dates and takes the
 * office code from Session["TOCode"]. It joins these onto the report server base from
 * SqlHelper.GetReportServer and writes the result to the frame's src attribute. Page_Load does
 * nothing, so the frame keeps its markup state until the first click.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.DataAccess;
using System.Data.SqlClient;
using System.Globalization;


namespace bravoDor.WebUI.MiseReports
{
    public class ChequeRealisationReport : System.Web.UI.Page
    {
        #region VARIABLES DECLARED
           
        
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected bravoDor.WebUI.UserControls.MiseReportsHeader StripHeader1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvTranDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator revTranDate;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtToDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected System.Web.UI.WebControls.Button BtnDate;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl frame1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        #endregion

        #region PAGE LOAD HANDLER
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region CHEQUE REALISATION DATE BUTTON
        protected void BtnDate_Click(object sender, System.EventArgs e)
        {
            DateTimeFormatInfo dformat = new DateTimeFormatInfo();
            // Setting the short date pattern makes Convert.ToDateTime read the text day first, so
            // 05/03/yyyy means the fifth of March, not the third of May. Text that does not fit
            // throws FormatException, and nothing in this handler catches it.
            dformat.ShortDatePattern = "dd/MM/yyyy";
            DateTime fromDate = Convert.ToDateTime(txtFromDate.Text.Trim(), dformat);
            // A blank to date takes the else branch, which passes the from date as both bounds, so
            // the report covers that one day.
            if (txtToDate.Text.Trim() != "")
            {
                DateTime ToDate = Convert.ToDateTime(txtToDate.Text.Trim(), dformat);
                // Both DateTime values are appended through their default ToString, so the query
                // text follows the server's current culture format and carries a time part.
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fChequeRealisationMain&rs:Command=Render&TOCode=" + Session["TOCode"].ToString() + "&FromDate=" + fromDate + "&ToDate=" +ToDate;
            }
            else
            {
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fChequeRealisationMain&rs:Command=Render&TOCode=" + Session["TOCode"].ToString() + "&FromDate=" + fromDate + "&ToDate=" + fromDate;
            }
        }
        #endregion
    }
}
