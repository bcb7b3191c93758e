using System;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.SAReports
{
    public class ReceiptAbstract : System.Web.UI.Page
    {
        protected bravoDor.BusinessRules.ReportClass.clsReceiptsAbstractBZ objrptabstract;
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected System.Web.UI.HtmlControls.HtmlForm frmrptAbstract;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                string subHead = "";
                if (!this.Page.IsPostBack)
                {
                    objrptabstract = new bravoDor.BusinessRules.ReportClass.clsReceiptsAbstractBZ();
                    objrptabstract.Title = "R E C E I P T - I - A B S T R A C T";
                    // The empty first argument padded to 3 indents each CRLF-led line by three
                    // spaces; the office name fills at least 50 characters, left aligned.
                    subHead = string.Format("\r\n{0,3}{1,-50}", "", clsReportUtil.GetOfficeName(Session["TOCode"].ToString()));
                    // Each date is rearranged by character position, so AA/BB/CCCC becomes
                    // BB/AA/CCCC. A value under ten characters makes Substring throw, and the
                    // catch writes that message.
                    subHead += string.Format("\r\n{0,3}{1,-25}{2,45}", "", "Sub. Acc. No: " +
                       clsReportUtil.ReportSANO, "From : " + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" + clsReportUtil.ReportFromDate.Substring(0, 2) + "/" + clsReportUtil.ReportFromDate.Substring(6, 4)
                       + "  To : " + clsReportUtil.ReportToDate.Substring(3, 2) + "/" + clsReportUtil.ReportToDate.Substring(0, 2) + "/" + clsReportUtil.ReportToDate.Substring(6, 4));
                    objrptabstract.SubTitle = subHead;
                    objrptabstract.ReportHead = "Sub. Acc. No: " + clsReportUtil.ReportSANO;
                    objrptabstract.GenerateReceiptsAbstractReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportFileName = "rpt1" + clsReportUtil.ReportSANO;
                    ReportPage1.ReportData = objrptabstract.ReportText;
                    ReportPage1.ReportHeading = "R E C E I P T  - A B S T R A C T";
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
