/*
 * Joins two reports into one output. On the first request, a clsCRrptBZ produces the cash recovery
 * abstract and a clsABSCRrptBZ produces the subhead abstract. Both get the same clsReportUtil sub
 * account and period and the same session office. The local reportData collects the first
 * ReportText, a page break from clsReportUtil.PageBreak and the second ReportText, in that order.
 * Only the joined string is then given to the ReportPage1 control, with a combined heading.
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
public class CRReport : System.Web.UI.Page
{
    protected clsCRrptBZ objCRrep;
    protected clsABSCRrptBZ objCRrep1;
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected HtmlForm Form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Starts empty so the first ReportText becomes the start of the joined text.
        string reportData = "";
        try
        {
            if (!Page.IsPostBack)
            {
                objCRrep = new clsCRrptBZ();
                objCRrep.Title = "C A S H  R E C O V E R Y - A B S T R A C T";
                objCRrep.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                objCRrep.GenerateCRReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                // The first report's text is captured before the second object is created; the two
                // objects are not shared.
                reportData = objCRrep.ReportText;

                ReportPage1.ReportFileName = "cr" + clsReportUtil.ReportSANO;
                // This heading is replaced by the combined heading further down, so only the later
                // value reaches the control.
                ReportPage1.ReportHeading = "C A S H  R E C O V E R Y - A B S T R A C T";
                // The page break sits between the two reports, so the subhead abstract starts on a
                // new page.
                reportData = reportData + clsReportUtil.PageBreak();

                objCRrep1 = new clsABSCRrptBZ();
                objCRrep1.Title = "C A S H  R E C O V E R Y  S U B H E A D - A B S T R A C T";
                objCRrep1.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                objCRrep1.GenerateABSCRReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                // reportData is now cash recovery text, then the page break, then the subhead
                // text. For example, texts "A" and "B" give "A" + break + "B".
                reportData = reportData + objCRrep1.ReportText;
              
                ReportPage1.ReportHeading = "C A S H  R E C O V E R Y - A B S T R A C T & S U B H E A D - A B S T R A C T";
                // ReportData is assigned once, after both parts are joined, so the control never
                // holds a partial result from this page.
                ReportPage1.ReportData = reportData;

            }
        }
        catch (Exception ex)
        {
            // A failure in either generator leaves the control unassigned; the exception message
            // is written instead.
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
