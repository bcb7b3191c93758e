/*
 * Shows the abstract master report inside an iframe, filtered by both the treasury office code and
 * the DOCode kept in session.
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

    public partial class MasterupdateAbstract : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnView_Click(object sender, EventArgs e)
        {
            string TOCode = Session["TOCode"].ToString();
            string DOCode = Session["DOCode"].ToString();
           // Both session values must exist, or ToString throws before the frame source is set;
           // they are sent as lowercase tocode and docode.
           iframe1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                  "%2ftreasuryApp%2fAbstractMasterReport&rs:Command=Render" + "&tocode=" + TOCode + "&docode=" + DOCode;

        }
    }
}
