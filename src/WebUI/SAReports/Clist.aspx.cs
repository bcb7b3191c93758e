/*
 * Builds the C list with clsClistBZ.GenerateClistReport, using the clsReportUtil sub account and
 * period and the session office code. The result goes to the ReportPage1 control on the first
 * request. Only the title is set before generation; Cleaf calls the same method after also setting
 * a subtitle and head.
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
public class Clist : System.Web.UI.Page
{
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected clsClistBZ objlistrpt;
    protected HtmlForm frmClist;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Nothing is generated or assigned on a postback.
            if (!Page.IsPostBack)
            {
                objlistrpt = new clsClistBZ();
                objlistrpt.Title = "C -  L I S T";
                objlistrpt.GenerateClistReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                // For example, sub account "5" gives "clt5". Cleaf's "clf" prefix keeps the two
                // files apart.
                ReportPage1.ReportFileName = "clt" + clsReportUtil.ReportSANO;
                ReportPage1.ReportData = objlistrpt.ReportText;
                ReportPage1.ReportHeading = "C. List ";
            }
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
