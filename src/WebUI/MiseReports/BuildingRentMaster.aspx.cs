/*
 * Shows the building rent master report for the current treasury office by pointing an iframe at
 * the report server.
 */
namespace bravoDor.WebUI.MiseReports
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using bravoDor.SystemFrameworks;
    using bravoDor.BusinessRules;
    using Microsoft.Reporting.WebForms;
    using System.Web.UI.HtmlControls;
    using bravoDor.DataAccess;

    public partial class BuildingRentMaster : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnView_Click(object sender, EventArgs e)
        {
            string TOCode = Session["TOCode"].ToString();
           // The office code from session is appended as the lowercase tocode parameter, and
           // nothing loads until the button is clicked.
           iframe1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                  "%2ftreasuryApp%2fBuildingRentMaster&rs:Command=Render" + "&tocode=" + TOCode;

        }
    }
}
