/*
 * Builds the 27D cheque-payment B List. It calls clsBListNGBZ.GenerateReport27D1 with only the
 * clsReportUtil period and the session office code, and passes ReportText to the ReportPage1
 * control. There is no postback check, so generation runs on every request.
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
public class BListNG27D1 : System.Web.UI.Page
{
    
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected clsBListNGBZ objBlist;
    protected HtmlForm frmBlistng27D;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            objBlist = new clsBListNGBZ();
            objBlist.Title = "B. List for  Cheque Payments";

            // No sub account is passed here. The report depends only on the period and the office.
            objBlist.GenerateReport27D1(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
            // The file name is fixed and does not include ReportSANO, so every run gets "bchq27D".
            ReportPage1.ReportFileName = "bchq27D";
            ReportPage1.ReportHeading = "B List for Non Gazetted Officers - 27D Cheque Payments ";
            ReportPage1.ReportData = objBlist.ReportText;
        }
        catch (Exception ex)
        {
            // Any failure, including a missing TOCode, appears only as the exception message.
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
