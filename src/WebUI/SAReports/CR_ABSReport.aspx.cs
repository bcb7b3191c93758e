/*
 * Builds only the cash recovery subhead abstract and passes it to the ReportPage1 control. This is
 * the second half of what CRReport joins. On the first request, a clsABSCRrptBZ gets a title and
 * the office name as subtitle. GenerateABSCRReport runs for the clsReportUtil sub account and
 * period and the session office. ReportText, a "cra" file name and a heading are then copied to
 * the control.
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
public class CR_ABSReport : System.Web.UI.Page
{
   
    protected clsABSCRrptBZ objCRrep1;
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected HtmlForm Form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Generation runs only on the first request; a postback assigns nothing here.
            if (!Page.IsPostBack)
            {
                   objCRrep1 = new clsABSCRrptBZ();
                objCRrep1.Title = "C A S H  R E C O V E R Y  S U B H E A D - A B S T R A C T";
                objCRrep1.SubTitle =  clsReportUtil.GetOfficeName(Session["TOCode"].ToString());               
                // These are the same arguments CRReport passes for its second part, so this page's
                // text matches that half for the same inputs.
                objCRrep1.GenerateABSCRReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                ReportPage1.ReportData = objCRrep1.ReportText;
                // For example, sub account "8" gives "cra8", distinct from CRReport's "cr8".
                ReportPage1.ReportFileName = "cra" + clsReportUtil.ReportSANO;
                ReportPage1.ReportHeading = "C A S H  R E C O V E R Y  S U B H E A D - A B S T R A C T";

            }
        }
        catch (Exception ex)
        {
            // Errors appear only as the exception message.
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
