/*
 * Builds the disbursements abstract per sub account on every request. LoginBZ loads the control
 * row for the session's TOCode, and Office and PaoSto go into Session. clsAcctBZ generates from
 * them with the sub account, date range and TOCode, and ReportPage1 then gets its ReportText as
 * file plan plus the sub account number.
 */
using System;
using System.Data;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.WebUI.SAReports
{
    public class plannpl : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
        protected bravoDor.BusinessRules.ReportClass.clsAcctBZ objAcct;
        protected System.Web.UI.HtmlControls.HtmlForm frmAcct;
        protected LoginBZ main = new LoginBZ();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Rows[0] assumes at least one control row; with none it throws, and the catch
                // writes the message instead of the report.
                DataTable dt1 = main.GetControlMas(Session["TOCode"].ToString());
                Session["Office"] = dt1.Rows[0]["Office"];
                Session["PaoSto"] = dt1.Rows[0]["PaoSto"];
                objAcct = new bravoDor.BusinessRules.ReportClass.clsAcctBZ();
                objAcct.Title = "DISBURSEMENTS - ABSTRACT";
                objAcct.SubTitle = "";
                objAcct.GenerateAbstractAcctReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["Office"].ToString(), Session["PaoSto"].ToString(), Session["TOCode"].ToString());
                // Sub account 23 ends up in the file plan23.
                ReportPage1.ReportFileName = "plan" + clsReportUtil.ReportSANO;
                ReportPage1.ReportHeading = "Disbursements -  Abstract (Sub Account wise)";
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
