/*
 * Builds the Plan variant of the D fly leaf. On the first request, a clsDLeafBZ gets a title and
 * the office name as subtitle. GenerateDLeafReport then runs with the "P" flag for the
 * clsReportUtil sub account and period and the session office. ReportText and a "dlfp" file name
 * are copied to the ReportPage1 control.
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
public class DLeaf : System.Web.UI.Page
{
    protected clsDLeafBZ objdleaf;
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected HtmlForm frmdleaf;
    protected void Page_Load(object sender, EventArgs e)
    {

        string SubAccNo = Request["sano"];
        try
        {
            // Runs only on the first request; nothing is assigned on a postback.
            if (!Page.IsPostBack)
            {
                objdleaf = new clsDLeafBZ();
                objdleaf.Title = "F L Y L E A F - D - P L A N";
                objdleaf.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                // "P" selects the Plan variant; DLeafNonplan calls the same method with "NP". This
                // call must precede the ReportText read.
                objdleaf.GenerateDLeafReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "P", Session["TOCode"].ToString());
                // For example, sub account "27D" gives "dlfp27D".
                ReportPage1.ReportFileName = "dlfp" + clsReportUtil.ReportSANO;
                ReportPage1.ReportData = objdleaf.ReportText;

            }
        }
        catch (Exception ex)
        {
            // Errors, including a missing TOCode, appear only as the exception message.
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
