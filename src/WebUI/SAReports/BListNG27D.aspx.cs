/*
 * Builds the other-than-cheque B List through clsBListNGBZ.GenerateBListNGReport, using the
 * clsReportUtil sub account and period and the session office. The result goes to the ReportPage1
 * control. It runs the same generation as BListNG's generic path, but with no redirect checks and
 * a different heading. There is no postback check, so the report is rebuilt on every request.
 */
#region Namespace Declaration

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.ReportClass;

using System.Data.SqlClient;
#endregion
namespace bravoDor.WebUI.SAReports
{
public class BListNG27D : System.Web.UI.Page
{
    
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected clsBListNGBZ objBlist;
    protected HtmlForm frmBlistng27D;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

                    // No IsPostBack guard, so every request creates and fills a fresh report
                    // object.
                    objBlist = new clsBListNGBZ();
            objBlist.Title = "B. List for Other than Cheque Payments";
            objBlist.GenerateBListNGReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());

            // The file name prefix matches BListNG, so the same sub account gives the same name on
            // both pages.
            ReportPage1.ReportFileName = "bltng" + clsReportUtil.ReportSANO;
            // Only the heading differs from BListNG's output setup.
            ReportPage1.ReportHeading = "B List for Non Gazetted Officers";
            ReportPage1.ReportData = objBlist.ReportText;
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
