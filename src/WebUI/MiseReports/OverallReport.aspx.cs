/*
 * Builds a reporting-server URL for the monthly posting register abstract total and loads it into
 * the page's iframe when View is clicked. The URL is made from the session's TOCode and the chosen
 * month and year.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.MiseReports
{
    public partial class OverallReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        
        }
        protected void btnView_Click(object sender, EventArgs e)
        {
            string TOCode = Session["TOCode"].ToString();
            // The month list value is raised by one before it is sent, so 0 goes out as Month=1
            // and 11 as Month=12. A non-numeric value makes Convert.ToInt32 throw.
            int Month = Convert.ToInt32(DrpDPCode0.SelectedItem.Value);
            int Month1 = Month + 1;
            string Month2 = Month1.ToString();
            string yearcombo = this.YearCombo1.SelectedItem.Text;
            // DPCode, SUBJECT and ConsolidateHead are sent empty, and the url parameter repeats
            // the report server base.
            iframe1.Attributes["src"] = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fPostingRegisterAbstractTotal&rs:Command=Render&TOCode=" + TOCode + "&Month=" + Month2 + "&Year=" + yearcombo + "&DPCode=&SUBJECT=&ConsolidateHead=&url=" + bravoDor.DataAccess.SqlHelper.GetReportServer;
        }
}
}
