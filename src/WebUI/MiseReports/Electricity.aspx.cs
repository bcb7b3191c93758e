/*
 * Shows the electricity report for the treasury office held in session by setting the iframe
 * source to the report server.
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

    public partial class Electricity : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnView_Click(object sender, EventArgs e)
        {
            string TOCode = Session["TOCode"].ToString();
            // The office code is the only parameter, sent as tocode, and the report loads only
            // after the button click.
            I1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                   "%2ftreasuryApp%2fElectricity&rs:Command=Render" + "&tocode=" + TOCode;

        }
    }
}
