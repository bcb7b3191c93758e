/*
 * Builds the B List 27E pension report and passes it to the ReportPage1 control. On the first
 * request, a clsBList27eBZ gets a title and subtitle. GenerateBlist27eReport and then
 * GenerateBlist27eAbstract run for the clsReportUtil period and the session office. After both,
 * the object's ReportText goes to the control with a file name and heading.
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
public class BList27E : System.Web.UI.Page
{
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected clsBList27eBZ objblist;
    protected HtmlForm frmBList27e;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!Page.IsPostBack)
            {
                objblist = new clsBList27eBZ();
                objblist.Title = "B.List for Pension Payments";
                objblist.SubTitle = "List of Payments";
                // The payment list is generated first and the abstract second. ReportText is read
                // only after the second call.
                objblist.GenerateBlist27eReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                objblist.GenerateBlist27eAbstract(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                
                // The "bltg" prefix is the same one BListG uses, so with the same ReportSANO both
                // pages produce the same file name.
                ReportPage1.ReportFileName = "bltg" + clsReportUtil.ReportSANO;
                ReportPage1.ReportData = objblist.ReportText;
                ReportPage1.ReportHeading = "B - List 27E Pension";
            }
        }
        catch (Exception ex)
        {
            // A missing TOCode session value or any generation error is reported only as the
            // exception message.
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
