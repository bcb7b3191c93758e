/*
 * Routes the B List request by sub account. Codes 27B, 27C and 27E are redirected to their own
 * pages. Any other code gets a clsBListNGBZ report for other-than-cheque payments, which goes to
 * the ReportPage1 control. The sub account, period and office come from clsReportUtil and the
 * session. There is no postback check, so routing and generation run on every request.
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
public class BListNG : System.Web.UI.Page
{
    
    protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
    protected clsBListNGBZ objBlist;
    protected HtmlForm frmBlistng;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            // The code is upper-cased before each comparison, so "27b" matches as well as "27B". A
            // null ReportSANO makes ToUpper throw, and the catch below handles it.
            string SubAccNo = "";
            SubAccNo = clsReportUtil.ReportSANO;
            if (SubAccNo.ToUpper() == "27B")
            {
                // The return stops the generic report from being built once a redirect has been
                // issued.
                Response.Redirect("BList27b.aspx");
                return;
            }
            if (SubAccNo.ToUpper() == "27C")
            {
                Response.Redirect("BList27C.aspx");
                return;
            }
            // The three special codes are checked before any report object is created, so
            // redirected requests do no generation work here.
            if (SubAccNo.ToUpper() == "27E")
            {
                Response.Redirect("BList27E.aspx");
                return;
            }


            // Every other code, for example "27D" or "10", reaches this generic report.
            objBlist = new clsBListNGBZ();
            objBlist.Title = "B. List for Other than Cheque Payments";
            objBlist.GenerateBListNGReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());

            // For example, "10" gives "bltng10". BListNG27D produces the same name for the same
            // code.
            ReportPage1.ReportFileName = "bltng" + clsReportUtil.ReportSANO;
            ReportPage1.ReportHeading = "B List for  - Other than Cheque Payments";
            ReportPage1.ReportData = objBlist.ReportText;
        }
        catch (Exception ex)
        {
            // Any error on this path, including a missing TOCode, is shown only as the exception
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
