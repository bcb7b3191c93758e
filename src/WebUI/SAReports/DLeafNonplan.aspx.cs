/*
 * Builds the Non Plan variant of the D fly leaf. On the first request, a clsDLeafBZ gets a title
 * and the office name as subtitle. GenerateDLeafReport then runs with the "NP" flag for the
 * clsReportUtil sub account and period and the session office. The file name, heading and
 * ReportText are copied to the ReportPage1 control.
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
public class DLeafNonplan : System.Web.UI.Page
{
    protected clsDLeafBZ objdleaf;
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected HtmlForm frmdleaf;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Generation happens only on the first request; a postback skips it.
            if (!Page.IsPostBack)
            {
                objdleaf = new clsDLeafBZ();
                objdleaf.Title = "F L Y L E A F - D NON PLAN";
                objdleaf.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());

                // The only argument that differs from DLeaf's call is "NP". It must run before
                // ReportText is read.
                objdleaf.GenerateDLeafReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "NP", Session["TOCode"].ToString());
                // "dlfn" keeps this output apart from the Plan page's "dlfp". For example, "27D"
                // gives "dlfn27D".
                ReportPage1.ReportFileName = "dlfn" + clsReportUtil.ReportSANO;
                ReportPage1.ReportHeading = "F L Y L E A F - D - NON P L A N";
                ReportPage1.ReportData = objdleaf.ReportText;
            }
        }
        catch (Exception ex)
        {
            // Any failure surfaces only as the exception message.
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
