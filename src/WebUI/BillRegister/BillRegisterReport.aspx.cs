/*
 * Builds a bill or unit register report on first load and hands the generated text to ReportPage1
 * for display. The date range and office code come from session, and the "flag" session value
 * picks the subtitle and the report file name. Every branch calls GenerateBillRegister with the
 * same arguments and passes the flag through, so the business object tells the variants apart.
 * Session dates are reordered by FormatGivenDate before use. Any exception is written to the
 * response as its message, and the exit button redirects to BillRegister.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.PreAuditReportBZ;
using bravoDor.DataAccess;
namespace bravoDor.WebUI.BillRegister
{
    public partial class BillRegisterReport : System.Web.UI.Page
    {

        /// <summary>
        /// Set only inside the first-load branch; each request gets a new page instance, so on a
        /// postback this stays null.
        /// </summary>
        protected BillRegisterReportBZ _objReports;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Report generation runs only on the first GET, and a postback such as the imgExit
                // click skips it.
                if (!this.Page.IsPostBack == true)
                {
                    _objReports = new BillRegisterReportBZ();
                    _objReports.GetOffice();
                  
                    _objReports.Title = "\t\t\t ";
                    _objReports.ReportHead = "District :P.A.O(SECT)";
                    // FromDate and ToDate must be in session; a missing key makes ToString throw,
                    // and the catch below writes out the message.
                    string FromDate = FormatGivenDate(Session["FromDate"].ToString());
                    string ToDate = FormatGivenDate(Session["ToDate"].ToString());
                    // Convert.ToInt32 returns 0 for a null session value, so a missing flag
                    // selects this F.D branch. Flags 2 to 5 are matched as strings, and any other
                    // value matches no branch, which leaves ReportPage1 without data.
                    if (Convert.ToInt32(Session["flag"]) == 0)
                    {
                        _objReports.SubTitle = "\t\t\t  B I L L    R E I S T E R   D E T A I L S  ( F. D )";
                        _objReports.GenerateBillRegister(FromDate, ToDate, Convert.ToInt32(Session["flag"]), Session["TOCode"].ToString());
                        // ReportText is read only after GenerateBillRegister has filled it.
                        ReportPage1.ReportData = _objReports.ReportText;
                        ReportPage1.ReportFileName = "BillRegister";
                    }
                    else if (Convert.ToInt32(Session["flag"]) == 1)
                    {
                        _objReports.SubTitle = "\t\t\t  B I L L    R E I S T E R   D E T A I L S  ( N . F . D )";
                        _objReports.GenerateBillRegister(FromDate, ToDate, Convert.ToInt32(Session["flag"]), Session["TOCode"].ToString());
                        ReportPage1.ReportData = _objReports.ReportText;
                        ReportPage1.ReportFileName = "BillRegister";
                    }
                    else if (Session["flag"].ToString() == "2")
                    {
                        _objReports.SubTitle = "\t\t\t  B I L L    R E I S T E R   D E T A I L S  ( F . D BASWISE)";
                        _objReports.GenerateBillRegister(FromDate, ToDate, Convert.ToInt32(Session["flag"]), Session["TOCode"].ToString());
                        ReportPage1.ReportData = _objReports.ReportText;
                        // Flags 2 and 3 share the "BillRegisterBAS" file name, and flags 0 and 1
                        // share "BillRegister".
                        ReportPage1.ReportFileName = "BillRegisterBAS";
                    }
                    else if (Session["flag"].ToString() == "3")
                    {
                        _objReports.SubTitle = "\t\t\t  B I L L    R E I S T E R   D E T A I L S  ( N . F . D BASWise)";
                        _objReports.GenerateBillRegister(FromDate, ToDate, Convert.ToInt32(Session["flag"]), Session["TOCode"].ToString());
                        ReportPage1.ReportData = _objReports.ReportText;
                        ReportPage1.ReportFileName = "BillRegisterBAS";
                    }

                    else if (Session["flag"].ToString() == "4")
                    {
                        _objReports.SubTitle = "\t\t\t U N I T   R E I S T E R   D E T A I L S  ( F . D BASWISE)";
                        _objReports.GenerateBillRegister(FromDate, ToDate, Convert.ToInt32(Session["flag"]), Session["TOCode"].ToString());
                        ReportPage1.ReportData = _objReports.ReportText;
                        // Flags 4 and 5 share "UnitRegisterBAS", and only their subtitles differ.
                        ReportPage1.ReportFileName = "UnitRegisterBAS";
                    }
                    else if (Session["flag"].ToString() == "5")
                    {
                        _objReports.SubTitle = "\t\t\t  U N I T     R E I S T E R   D E T A I L S  ( N . F . D BASWise)";
                        _objReports.GenerateBillRegister(FromDate, ToDate, Convert.ToInt32(Session["flag"]), Session["TOCode"].ToString());
                        ReportPage1.ReportData = _objReports.ReportText;
                        ReportPage1.ReportFileName = "UnitRegisterBAS";
                    }

                }
            }
            catch (Exception Ex)
            {
                // Only the exception message reaches the page, with no other error display.
                Response.Write(Ex.Message);
            }
        }
        /// <summary>
        /// Swaps the first two 2-character fields and keeps the 4-character third, so "aa-bb-cccc"
        /// becomes "bb/aa/cccc". The characters at positions 2 and 5 are dropped and '/' is put in
        /// their place. Blank or whitespace input returns "", while non-blank input shorter than 10
        /// characters throws ArgumentOutOfRangeException.
        /// </summary>
        private string FormatGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }

        #region Web Form Designer generated code

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion

        protected void imgExit_Click(object sender, ImageClickEventArgs e)
        {
            // Response.Redirect(url) ends the current response, so no code after it runs in this
            // request.
            Response.Redirect("../BillRegister/BillRegister.aspx");
        }
    }
}
