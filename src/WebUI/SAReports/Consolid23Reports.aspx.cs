/*
 * Builds the consolidated disbursement report for sub account 23 with
 * clscon23rptBZ.GenerateAll23Report, which receives only the clsReportUtil period. The title,
 * subtitle and head are fixed strings set on the first request. The resulting ReportText goes to
 * the ReportPage1 control under the constant file name "lfn23". No session office code or
 * ReportSANO is used, so output depends only on the dates.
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
public class Consolid23Reports : System.Web.UI.Page
{
    protected clscon23rptBZ objFLeaf;
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected HtmlForm Form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        
        try
        {
                    // Built only on the first request; a postback leaves the control unassigned by
                    // this page.
                    if (!Page.IsPostBack)
            {
                objFLeaf = new clscon23rptBZ();
                // The run of spaces is part of the title string passed to the report object,
                // placed before "DISBURSEMENTS ".
                objFLeaf.Title = "                                    " + "DISBURSEMENTS ";
                objFLeaf.SubTitle = "District : P.A.O. (SECT)";
                objFLeaf.ReportHead = "Sub Account No : 23";
              
                // Only the dates are passed, so every office gets the same report for a given
                // period.
                objFLeaf.GenerateAll23Report(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate);
                ReportPage1.ReportData = objFLeaf.ReportText;
                ReportPage1.ReportHeading = "Consolidated Report For sub account No : 23";
                ReportPage1.ReportFileName = "lfn23";
            }
        }
        catch (Exception ex)
        {
            // Errors are reported as the exception message alone.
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
