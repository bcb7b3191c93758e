/*
 * Builds the list of payments for pension and retirement benefits on the first request.
 * clsLOP23rptBZ is titled and generated from the clsReportUtil date range and the session's
 * TOCode, and its ReportText, file name and heading go to ReportPage1. Exceptions are written to
 * the response as text.
 */
using System;
using bravoDor.BusinessRules.ReportClass;

namespace bravoDor.WebUI.SAReports
{
    public class LOP23Report : System.Web.UI.Page
    {
        protected bravoDor.BusinessRules.ReportClass.clsLOP23rptBZ obj23Leaf;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.Page.IsPostBack)
                {
                    obj23Leaf = new bravoDor.BusinessRules.ReportClass.clsLOP23rptBZ();
                    obj23Leaf.Title = "List of Payments  ";
                    obj23Leaf.SubTitle = "2071 PENSION AND OTHER RETIREMENT BENEFITS";
                    obj23Leaf.GenerateLOP23Report(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    // The file name takes the current ReportSANO even though the generate call
                    // does not, so it reads lop23 only when that value is 23.
                    ReportPage1.ReportFileName = "lop" + clsReportUtil.ReportSANO;
                    ReportPage1.ReportHeading = "List of Payments for Sub account No : 23";
                    ReportPage1.ReportData = obj23Leaf.ReportText;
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
