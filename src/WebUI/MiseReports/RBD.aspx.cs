/*
 * Requests the monthly RBD posting register total for the session's TOCode. It shows the report in
 * the iframe and also sets a print hyperlink to the same URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.MiseReports
{
    public partial class RBD : System.Web.UI.Page
    {
        CounterBZ counter = new CounterBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
        
        }
        protected void btnView_Click(object sender, EventArgs e)
        {
            string TOCode = Session["TOCode"].ToString();
            // The month value is raised by one, so 11 is sent as 12.
            int Month = Convert.ToInt32(this.DrpDPCode0.SelectedItem.Value);
            int Month1 = Month + 1;
            string Month2 = Month1.ToString();
            string yearcombo = this.YearCombo1.SelectedItem.Text;
            // This report takes its parameters in upper case as MONTH and YEAR, unlike the Month
            // and Year used by the other monthly pages.
            iframe1.Attributes["src"] = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fRBDPostingRegisterTotal&rs:Command=Render&TOCode=" + TOCode + "&MONTH=" + Month2 + "&YEAR=" + yearcombo + "&url=" + bravoDor.DataAccess.SqlHelper.GetReportServer;
            // The print link points at the same report and parameters as the frame, so a later change
            // to one URL must be repeated in the other.
            lnkPrint.NavigateUrl = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fRBDPostingRegisterTotal&rs:Command=Render&TOCode=" + TOCode + "&MONTH=" + Month2 + "&YEAR=" + yearcombo + "&url=" + bravoDor.DataAccess.SqlHelper.GetReportServer;
        }
}
}
