/*
 * Builds the C fly leaf by running clsClistBZ.GenerateClistReport, the same method the Clist page
 * uses. This page also sets a padded office subtitle and a sub-account head. Inputs are the
 * clsReportUtil sub account and period and the session office code. On the first request,
 * ReportText goes to the ReportPage1 control with a "clf" file name.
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
public class Cleaf : System.Web.UI.Page
{
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected clsClistBZ objlistrpt;
    protected HtmlForm frmClist;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!Page.IsPostBack)
            {
                objlistrpt = new clsClistBZ();
                objlistrpt.Title = "C  -  F L Y  L E A F";

                // The office name is left-aligned in 35 characters, followed by an empty field
                // padded to 20 and another to 30. For "PAO" that is "PAO", 32 spaces, then 50 more
                // spaces, 85 characters in all. A name longer than 35 characters is not cut and
                // pushes the total past 85.
                string hd = string.Format("{0,-35}{1,20}{2,-30}", clsReportUtil.GetOfficeName(Session["TOCode"].ToString()), "", "");
                objlistrpt.SubTitle = hd;
                objlistrpt.ReportHead = "Sub. Acc. No:" + clsReportUtil.ReportSANO;
                // The same call as in Clist. This page differs only in the header fields set above
                // and in the file name and heading.
                objlistrpt.GenerateClistReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                ReportPage1.ReportFileName = "clf" + clsReportUtil.ReportSANO;
                ReportPage1.ReportData = objlistrpt.ReportText;
                ReportPage1.ReportHeading = "F L Y L E A F - C";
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
