/*
 * Builds the Non Plan variant of the B fly leaf report and passes its text to the ReportPage1
 * control. On the first request, Page_Load sets up a clsBLeafBZ with a title, an office subtitle
 * and a sub-account head. It calls GenerateBLeafReport with the "NP" flag for the clsReportUtil
 * sub account and period and the session office. Then it copies ReportText, file name and heading
 * to the control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.ReportClass;

namespace bravoDor.WebUI.SAReports
{
public class BLeafNonPlan : System.Web.UI.Page
{
    protected clsBLeafBZ objbleaf;
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected HtmlForm frmBLeaf;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!Page.IsPostBack)
            {
                objbleaf = new clsBLeafBZ();
                objbleaf.Title = "F L Y L E A F - B - Non Plan";
                // Unlike the Plan page, the office name is prefixed with "P.A.O/District :".
                objbleaf.SubTitle = "P.A.O/District :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                objbleaf.ReportHead = "Sub. Acc. No:" + clsReportUtil.ReportSANO;
                // "NP" is the only difference in arguments from BLeaf's call. It has to precede
                // the ReportText read.
                objbleaf.GenerateBLeafReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "NP", Session["TOCode"].ToString());
                
                // "blfn" keeps this file apart from the Plan page's "blfp". For example, sub
                // account "27D" gives "blfn27D".
                ReportPage1.ReportFileName = "blfn" + clsReportUtil.ReportSANO;
                ReportPage1.ReportData = objbleaf.ReportText;
                ReportPage1.ReportHeading = "F L Y L E A F - B - Non Plan";
            }
        }
        catch (Exception ex)
        {
            // Errors, such as a missing TOCode in the session, are written to the response as the
            // exception message alone.
            Response.Write(ex.Message);
        }
    }

    protected override void OnInit(EventArgs e)
    {
        InitializeComponent();
        base.OnInit(e);
    }

    private void InitializeComponent()
    {
    }
}
}
