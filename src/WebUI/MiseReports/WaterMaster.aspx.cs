/*
 * Follows the same pattern for the water master report: View puts a URL built from the session's
 * TOCode into the I1 frame.
 */
using System;
using Microsoft.Win32;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.MiseReports
{
    public partial class WaterMaster : System.Web.UI.Page
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {        
        }
        protected void btnView_Click(object sender, EventArgs e)
        {          
            // A missing TOCode session entry makes ToString throw before any URL is built.
            string TOCode = Session["TOCode"].ToString();
            // Only tocode is passed, in lower case, with no url parameter.
            I1.Attributes["src"] = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fWaterMaster&rs:Command=Render&tocode=" + TOCode;
        }
}
}
