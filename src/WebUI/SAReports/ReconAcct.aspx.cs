/*
 * Builds, on every request, the memorandum that reconciles the list of payments with the payments
 * entered. The control row for the session's TOCode is loaded through LoginBZ and its Office and
 * PaoSto are stored in Session. clsReconcAcctBZ generates from them plus the sub account, date
 * range and TOCode, and then ReportPage1 receives its ReportText.
 */
using System;
using System.Data;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.SAReports
{
    public class ReconAcct : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected bravoDor.BusinessRules.ReportClass.clsReconcAcctBZ objAcct;
        protected System.Web.UI.HtmlControls.HtmlForm frmReconcAcct;
        protected LoginBZ main = new LoginBZ();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {

                // Only the first row is used; an empty table makes Rows[0] throw, so nothing is
                // generated and the message is written instead.
                DataTable dt1 = main.GetControlMas(Session["TOCode"].ToString());
                Session["Office"] = dt1.Rows[0]["Office"];
                Session["PaoSto"] = dt1.Rows[0]["PaoSto"];
                objAcct = new bravoDor.BusinessRules.ReportClass.clsReconcAcctBZ();
                objAcct.Title = "MEMORANDUM RECONCILING THE TOTAL OF THE LIST OF PAYMENTS";
                objAcct.SubTitle = "WITH THE TOTAL PAYMENTS ENTERED";
                // Office and PaoSto reach the generator from Session as just stored.
                objAcct.GenerateReconcAcctReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["Office"].ToString(), Session["PaoSto"].ToString(), Session["TOCode"].ToString());
                ReportPage1.ReportFileName = "recon" + clsReportUtil.ReportSANO;
                ReportPage1.ReportHeading = "Reconcillation Accounts (Sub Account wise)";
                ReportPage1.ReportData = objAcct.ReportText;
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
