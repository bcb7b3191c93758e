/*
 * Shows the DP code master report for the treasury office held in session, inside an iframe loaded
 * from the report server.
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

    public partial class DPCodeMaster : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnView_Click(object sender, EventArgs e)
        {
            string TOCode = Session["TOCode"].ToString();
            // Only the office code is passed, as the lowercase tocode parameter, and the frame
            // stays empty until the button is clicked.
            I1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                   "%2ftreasuryApp%2fDPCodeMaster&rs:Command=Render" + "&tocode=" + TOCode;

        }
    }
}
