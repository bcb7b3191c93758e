/*
 * Builds the major head abstract on the first request. clsMHAbstBZ is titled and generated for
 * clsReportUtil's sub account and date range and the session's TOCode, and its ReportText goes to
 * ReportPage1 as file mabst plus the sub account number under the heading MH Abstract. Postbacks
 * skip the build, and any exception is written to the response as its message.
 */
using System;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.SAReports
{
    public class MhAbst : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected bravoDor.BusinessRules.ReportClass.clsMHAbstBZ objMhAbst;
        protected System.Web.UI.HtmlControls.HtmlForm frmMhAbst;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Generation runs once per page visit; postbacks leave ReportPage1 unset by this
                // handler.
                if (!this.Page.IsPostBack)
                {
                    objMhAbst = new bravoDor.BusinessRules.ReportClass.clsMHAbstBZ();
                    objMhAbst.Title = "MAJOR HEAD ABSTRACT REPORT FOR SUB ACCOUNT No.: ";
                    objMhAbst.SubTitle = "";
                    objMhAbst.GenerateMHAbst(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                    ReportPage1.ReportFileName = "mabst" + clsReportUtil.ReportSANO;
                    ReportPage1.ReportData = objMhAbst.ReportText;
                    ReportPage1.ReportHeading = "MH Abstract";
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
