/*
 * Builds the Plan variant of the B fly leaf report and passes its text to the ReportPage1 control.
 * On the first request only, Page_Load fills in the title, subtitle and head of a clsBLeafBZ. It
 * then calls GenerateBLeafReport with the sub account and period from clsReportUtil, the office
 * code from the session and the "P" flag. Finally it copies ReportText, a file name and a heading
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
public class BLeaf : System.Web.UI.Page
{
    protected clsBLeafBZ objbleaf;
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected HtmlForm frmBLeaf;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // A postback skips generation entirely, so nothing is assigned to the control on later
            // requests from this page.
            if (!Page.IsPostBack)
            {
                objbleaf = new clsBLeafBZ();
                objbleaf.Title = "F L Y L E A F - B - Plan";
                objbleaf.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                objbleaf.ReportHead = "Sub. Acc. No:" + clsReportUtil.ReportSANO;
                // "P" picks the Plan variant; BLeafNonPlan calls the same method with "NP". This
                // call must run before ReportText is read below.
                objbleaf.GenerateBLeafReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "P", Session["TOCode"].ToString());
                
                // With ReportSANO "27D" the file name becomes "blfp27D".
                ReportPage1.ReportFileName = "blfp" + clsReportUtil.ReportSANO;
                ReportPage1.ReportData = objbleaf.ReportText;
                ReportPage1.ReportHeading = "F L Y L E A F - B - Plan";
            }
        }
        catch (Exception ex)
        {
            // Any failure, including a session with no TOCode (ToString on null throws), reaches
            // the browser only as the bare exception message.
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
