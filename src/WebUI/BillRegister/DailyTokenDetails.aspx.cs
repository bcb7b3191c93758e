/*
 * Builds the daily token status report on first load for the date held in Session["date"] and
 * passes its text to ReportPage1. The raw session date appears in the subtitle, while the
 * reordered form from FormatGivenDate goes to GenerateTokenDetails. Any exception is written to
 * the response as its message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;
using bravoDor.BusinessRules.PreAuditReportBZ;


namespace bravoDor.WebUI.BillRegister
{
    public partial class DailyTokenDetails : System.Web.UI.Page
    {
        /// <summary>
        /// Created only on first load and null on postbacks, because each request gets a new page
        /// instance.
        /// </summary>
        protected DailyTokenDetailsBZ _objReports;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!this.Page.IsPostBack == true)
                {
                    _objReports = new DailyTokenDetailsBZ();
                    _objReports.GetOffice();

                    // A missing "date" key makes ToString throw, and the catch below reports it.
                    string dt = Session["date"].ToString();
                    _objReports.Title = "\t\t ";
                    _objReports.SubTitle = "\t\t\tD A I L Y    T O K E N   S T A T U S  O N " + dt;
                    _objReports.ReportHead = "District :P.A.O(SECT)";
                    // The subtitle shows dt unchanged, but the query gets the swapped form.
                    _objReports.GenerateTokenDetails(FormatGivenDate(dt));

                    ReportPage1.ReportData = _objReports.ReportText;
                    ReportPage1.ReportFileName = "TokenDetails";
                }
            }
            catch (Exception Ex)
            {
                Response.Write(Ex.Message);
            }
        }
        /// <summary>
        /// Same field swap as in the bill register page: "aa-bb-cccc" becomes "bb/aa/cccc", blank
        /// input gives "", and non-blank input under 10 characters throws.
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

    }
}
