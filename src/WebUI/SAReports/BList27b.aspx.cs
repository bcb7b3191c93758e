/*
 * Builds the B List 27B pension report for other states and passes it to the ReportPage1 control.
 * On the first request, a clsBlist27bBZ gets a title and subtitle. GenerateBList27bReport and then
 * GenerateBlist27bAbstract run for the clsReportUtil period and the session office. After both
 * calls, ReportText, a file name and a heading are copied to the control.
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
public class BList27b : System.Web.UI.Page
{
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected clsBlist27bBZ objblist;
    protected HtmlForm frmblist27b;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Generation happens only on the first request; a postback assigns nothing here.
            if (!Page.IsPostBack)
            {
                objblist = new clsBlist27bBZ();
                objblist.Title = "B.List for Pension Payments(Other States)";
                objblist.SubTitle = "LIST OF PAYMENTS";
                
                // Neither call takes a sub account; only the period and office code reach the
                // report object. The abstract call follows the list call, and ReportText is read
                // after both.
                objblist.GenerateBList27bReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                objblist.GenerateBlist27bAbstract(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                // For example, ReportSANO "27B" gives "blt27b27B".
                ReportPage1.ReportFileName = "blt27b" + clsReportUtil.ReportSANO;
                ReportPage1.ReportData = objblist.ReportText;
                ReportPage1.ReportHeading = "B - List 27B Pension";
            }
        }
        catch (Exception ex)
        {
            // Failures surface as the exception message alone, written straight to the response.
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
