/*
 * Builds the B List for self-drawing officers and passes it to the ReportPage1 control. On the
 * first request, a clsBlistBZ gets a title and subtitle. A single GenerateBListReport call then
 * runs for the clsReportUtil sub account and period and the session office code. Its ReportText, a
 * "bltg" file name and a heading are copied to the control.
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
public class BListG : System.Web.UI.Page
{
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected clsBlistBZ objblist;
    protected HtmlForm frmBlist;
    protected void Page_Load(object sender, EventArgs e)
    {
        string SubAccNo = Request["sano"];
        try
        {
            // The report is built only on the first request; a postback leaves this block unrun.
            if (!Page.IsPostBack)
            {
                objblist = new clsBlistBZ();
                objblist.Title = "B.List for Self Drawing Officers";
                objblist.SubTitle = "List of Payments";

                // This one call produces all of the report text, so it must come before ReportText
                // is read.
                objblist.GenerateBListReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                // For example, ReportSANO "12" gives "bltg12". BList27E uses the same prefix.
                ReportPage1.ReportFileName = "bltg" + clsReportUtil.ReportSANO;
                ReportPage1.ReportData = objblist.ReportText;
                ReportPage1.ReportHeading = "B - List Gazetted Officers";
            }
        }
        catch (Exception ex)
        {
            // Errors, including a missing TOCode session value, appear only as the exception
            // message.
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
