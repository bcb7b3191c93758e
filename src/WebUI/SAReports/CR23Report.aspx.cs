/*
 * Builds the cash recovery abstract for sub account 23. On the first request, a cls23CRrptBZ gets
 * a title and a fixed subtitle. Generate23CRReportRecord runs with only the clsReportUtil period,
 * and ReportText goes to the ReportPage1 control. Neither the session office nor ReportSANO is
 * used, so the file name and heading are fixed.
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
public class CR23Report : System.Web.UI.Page
{
    protected cls23CRrptBZ objCRrep;
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected HtmlForm Form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Built on the first request only; a postback assigns nothing here.
            if (!Page.IsPostBack)
            {
               
                objCRrep = new cls23CRrptBZ();
                objCRrep.Title = "C A S H  R E C O V E R Y - A B S T R A C T";
                objCRrep.SubTitle = "District :P.A.O(SECT)";
                // Only the two dates reach the generator, so two users from different offices get
                // the same report for the same period.
                objCRrep.Generate23CRReportRecord(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate);
                ReportPage1.ReportData = objCRrep.ReportText;
                // The file name is constant, unlike most pages in this folder, which append
                // ReportSANO.
                ReportPage1.ReportFileName = "cr23";
                ReportPage1.ReportHeading = " CR Report for Sub account No :23";

            }
        }
        catch (Exception ex)
        {
            // Errors are shown as the exception message alone.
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
