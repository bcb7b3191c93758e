/*
 * Loads one of two TweentyFourG reports into frame1 for a date range, a pattern, a gazette choice
 * and the office code. BtnDate_Click swaps both day/month/year dates to month/day/year with
 * FormateGivenDate and reads the two drop-down lists. The gazette value decides which report
 * address is written to the frame's src. Any exception is written HTML-encoded to the response
 * instead of reaching the page.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace bravoDor.WebUI.MiseReports
{
    public class tweentyFourG : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected bravoDor.WebUI.UserControls.MiseReportsHeader MiseReportsHeader1;
        protected System.Web.UI.WebControls.Label lblFromDate;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvTranDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator revTranDate;
        protected System.Web.UI.WebControls.Label lblToDate;
        protected System.Web.UI.WebControls.TextBox txtToDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected System.Web.UI.WebControls.Button BtnDate;
        protected System.Web.UI.WebControls.Label lblPatteren;
        protected System.Web.UI.WebControls.DropDownList DDLpattern;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDDLpattern;
        protected System.Web.UI.WebControls.Label lblGazzate;
        protected System.Web.UI.WebControls.DropDownList DDLgazzate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvgazzate;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl frame1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        /// <summary>
        /// Rearranges text by fixed positions, with the day at characters 0-1, the month at 3-4 and
        /// the year at 6-9, so 07/04/yyyy gives 04/07/yyyy. Blank input returns an empty string,
        /// and shorter non-blank text throws ArgumentOutOfRangeException.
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

        protected void BtnDate_Click(object sender, System.EventArgs e)
        {
            try
            {
                DateTimeFormatInfo dformat = new DateTimeFormatInfo();
                dformat.ShortDatePattern = "dd/MM/yyyy";

                string strFromDate = FormateGivenDate(txtFromDate.Text);
                string strToDate = FormateGivenDate(txtToDate.Text);
                // The pattern parameter takes the item's display Text, while the gazette parameter
                // takes its Value.
                string strPatteren = DDLpattern.SelectedItem.Text;
                string strVillageCode = Session["TOCode"].ToString();
                string strGazzatte = DDLgazzate.SelectedItem.Value;

                // N loads TweentyFourGSalary and G loads TweentyFourGNonSalary, both with the same
                // parameter set. The two checks are independent, so any other value sets neither,
                // and frame1 keeps whatever src it already had.
                if (DDLgazzate.SelectedItem.Value == "N")
                {
                    frame1.Attributes["src"] = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fTweentyFourGSalary&rs:Command=Render&FromDate=" + strFromDate + "&ToDate=" + strToDate + "&Patteren=" + strPatteren + "&TOCode=" + strVillageCode + "&Gazzatte=" + strGazzatte + "";
                }
                if (DDLgazzate.SelectedItem.Value == "G")
                {
                    frame1.Attributes["src"] = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fTweentyFourGNonSalary&rs:Command=Render&FromDate=" + strFromDate + "&ToDate=" + strToDate + "&Patteren=" + strPatteren + "&TOCode=" + strVillageCode + "&Gazzatte=" + strGazzatte + "";
                }
            }
            catch (Exception ex)
            {
                // Too-short date text, a missing Session["TOCode"] or a list with no selected item
                // ends here, with the message HTML-encoded before it is written.
                Response.Write(Server.HtmlEncode(ex.Message));
            }
        }
    }
}
