/*
 * Builds a revenue receipts report over a date range: on Accept it sets the title and office line,
 * has clsRevenueRepBZ generate the report for the converted dates, and hands the text to the
 * ReportPage control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.ReportClass;
using bravoDor.WebUI.UserControls;


namespace bravoDor.WebUI.Reports
{
    public class RevenueRecptRep : System.Web.UI.Page
    {
        public clsRevenueRepBZ objRevenue;

        protected HtmlForm revenue;
        protected TopHeader TopHeader1;
        protected Label lblFormTitle;
        protected Label lblChallanno;
        protected TextBox txtfromdate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label Label1;
        protected TextBox txttodate;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Button btnAccept;
        protected Label lblMessage;
        protected ReportPage ReportPage1;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        protected void btnAccept_Click(object sender, EventArgs e)
        {
            // The office line is a label padded to 20 characters, a colon, then the office name
            // padded to 35.
            string _strParam = string.Format("{0,-20}:{1,-35}", "Office", clsReportUtil.GetOfficeName(Session["TOCode"].ToString()));
            objRevenue = new clsRevenueRepBZ();
            objRevenue.Title = "Revenue Details for the month of " + this.txtfromdate.Text + " - " + this.txttodate.Text;
            objRevenue.SubTitle = _strParam;
            // Both dates are reordered from day/month/year to month/day/year before being passed.
            objRevenue.GenerateRevenueReport(this.FormateGivenDate(this.txtfromdate.Text), this.FormateGivenDate(this.txttodate.Text));
            ReportPage1.ReportData = objRevenue.ReportText;

            ReportPage1.ReportFileName = "Revenue";
            ReportPage1.ReportHeading = "Revenue Reports";
        }


        /// <summary>
        /// Reorders a DD/MM/YYYY string to MM/DD/YYYY by position, taking characters 3-4, then 0-1,
        /// then 6-9. Blank input returns an empty string, and non-blank text shorter than ten
        /// characters throws.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            string _sGivenDate = "";
            if (_strDate.Trim().Length > 0)
            {
                _sGivenDate = _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            return _sGivenDate;
        }

    }
}
