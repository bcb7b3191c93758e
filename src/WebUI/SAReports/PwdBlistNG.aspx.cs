/*
 * Builds, on every load, the B. List report for PWD/FOREST/HIGHWAYS payments. It uses the SA
 * number and date range held in clsReportUtil and the session TOCode, then passes the report text,
 * a file name and the heading to ReportPage1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.ReportClass;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.SAReports
{
    public class PwdBlistNG : System.Web.UI.Page
    {
        protected clsBListNGBZ objBlist;
        protected HtmlForm frmPwdBlistng;
        protected ReportPage ReportPage1;

        protected void Page_Load(object sender, EventArgs e)
        {
            objBlist = new clsBListNGBZ();
            objBlist.Title = "B. List for PWD/FOREST/HIGHWAYS Department Payments";
            objBlist.GenerateBListNGPWDReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate,Session["TOCode"].ToString() );
            // The file name is bltngpwd followed by the SA number.
            ReportPage1.ReportFileName = "bltngpwd" + clsReportUtil.ReportSANO;
            ReportPage1.ReportHeading = "B. List for PWD/FOREST/HIGHWAYS Department Payments";
            ReportPage1.ReportData = objBlist.ReportText;
        }
    }
}
