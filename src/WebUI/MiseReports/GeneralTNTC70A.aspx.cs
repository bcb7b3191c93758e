/*
 * Shows the GeneralTNTC70A report in the page's frame1 element for a date range entered as
 * day/month/year text. On submit, btnSbmit_Click swaps each date to month/day/year with
 * FormateGivenDate and adds the office code from Session["TOCode"]. It then writes the report
 * viewer address to the frame's src attribute, and any exception is written HTML-encoded to the
 * response instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.DataAccess;

namespace bravoDor.WebUI.MiseReports
{
    public class GeneralTNTC70A : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm TNTC70A;
        protected bravoDor.WebUI.UserControls.MiseReportsHeader MiseReportsHeader1;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator revTranDate;
        protected System.Web.UI.WebControls.TextBox txtTODate;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected System.Web.UI.WebControls.Button btnSbmit;
        protected System.Web.UI.HtmlControls.HtmlGenericControl frame1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        /// <summary>
        /// Swaps day and month by fixed positions, with characters 0-1 as the day, 3-4 as the month
        /// and 6-9 as the year, so 07/04/yyyy becomes 04/07/yyyy. Blank or whitespace input returns
        /// an empty string, and non-blank text shorter than ten characters throws
        /// ArgumentOutOfRangeException. Positions are counted on the untrimmed text, so leading
        /// spaces shift them.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            string _strReturnDate = "";
            if (_strDate.Trim().Length > 0)
            {
                _strReturnDate = _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            return _strReturnDate;
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        protected void btnSbmit_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A missing Session["TOCode"] throws here, before any date is read, and the catch
                // below reports it.
                string strVillageCode = Session["TOCode"].ToString();
                string strFromDate = FormateGivenDate(txtFromDate.Text);
                string strToDate = FormateGivenDate(txtTODate.Text);
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fGeneralTNTC70A&rs:Command=Render&FromDate=" + strFromDate + "&TODate=" + strToDate + "&TOCode=" + strVillageCode;
            }
            catch (Exception ex)
            {
                Response.Write(Server.HtmlEncode(ex.Message));
            }
        }
    }
}
