/*
 * Builds the pension B List through clsBlistpenBZ.GenerateBpenReport, using the clsReportUtil sub
 * account and period, the "N" flag and the session office. The result goes to the ReportPage1
 * control with a file name and heading. There is no IsPostBack guard, so the report is regenerated
 * on every request, postbacks included.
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
public class BListPen : System.Web.UI.Page
{
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected clsBlistpenBZ objBpen;
    protected HtmlForm frmBpen;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
          
            objBpen = new clsBlistpenBZ();
            objBpen.Title = "B. List for Pension Payments";
            // The leading spaces are part of the subtitle text that is handed to the report
            // object.
            objBpen.SubTitle = "           List of Payments";

            // The "N" flag is passed as given; ReportText is read only after this call.
            objBpen.GenerateBpenReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "N", Session["TOCode"].ToString());
            // For example, sub account "30" gives "bpen30".
            ReportPage1.ReportFileName = "bpen" + clsReportUtil.ReportSANO;
            ReportPage1.ReportHeading = "B List for Pension Payments";
            ReportPage1.ReportData = objBpen.ReportText;
        }
        catch (Exception ex)
        {
            // Errors surface only as the exception message.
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
