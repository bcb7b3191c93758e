/*
 * Builds the Receipt II abstract on the first request. A two-line subtitle with the office name,
 * sub account and date range is composed first. Then clsReceipt2AbstractBZ gets a title, that
 * subtitle and a sub account heading, generates for the sub account, dates and TOCode, and
 * ReportPage1 receives its ReportText.
 */
using System;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.SAReports
{
    public class Receipt2Abstract : System.Web.UI.Page
    {
        protected bravoDor.BusinessRules.ReportClass.clsReceipt2AbstractBZ objrptabstract;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected System.Web.UI.HtmlControls.HtmlForm frmrptAbstract;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            string subHead = "";
            try
            {
                if (!this.Page.IsPostBack)
                {
                    // Each line starts with CRLF and three spaces from the empty {0,3}; the office
                    // name is padded to 50 characters and is not cut if longer.
                    subHead = string.Format("\r\n{0,3}{1,-50}", "", clsReportUtil.GetOfficeName(Session["TOCode"].ToString()));
                    // Dates are read by position and must have ten or more characters, or
                    // Substring throws into the catch. AA/BB/CCCC comes out as BB/AA/CCCC, with
                    // the sub account text padded to 25 and the range right aligned in 45.
                    subHead += string.Format("\r\n{0,3}{1,-25}{2,45}", "", "Sub. Acc. No: " +
                       clsReportUtil.ReportSANO, "From : " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4)
                       + "  To : " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4));
                    objrptabstract = new bravoDor.BusinessRules.ReportClass.clsReceipt2AbstractBZ();
                    objrptabstract.Title = "R E C E I P T  II - A B S T R A C T";
                    objrptabstract.SubTitle = subHead;
                    objrptabstract.ReportHead = "Sub. Acc. No: " + clsReportUtil.ReportSANO;
                    objrptabstract.GenerateReceipts2AbstractReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportFileName = "rpt2" + clsReportUtil.ReportSANO;
                    ReportPage1.ReportData = objrptabstract.ReportText;
                    ReportPage1.ReportHeading = "R E C E I P T II - A B S T R A C T";
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }

        protected override void OnInit(System.EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
