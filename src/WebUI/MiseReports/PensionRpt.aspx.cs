/*
 * Requests a pension abstract report for one consolidated head, month and year, and shows it in
 * the page's iframe.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.WebUI.UserControls;
namespace bravoDor.WebUI.MiseReports
{
    public partial class PensionRpt : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        
        }
        protected void btnView_Click(object sender, EventArgs e)
        {
            string SUBJECT = "";
            string TOCode = Session["TOCode"].ToString();
            // As on the other monthly pages, the month value is raised by one, so 0 becomes
            // Month=1.
            int Month = Convert.ToInt32(this.DrpDPCode0.SelectedItem.Value);
            int Month1 = Month + 1;
            string Month2 = Month1.ToString();
            string yearcombo = this.YearCombo1.SelectedItem.Text;
            // ConsolidateHead comes from DrpHead.SelectedValue, which is an empty string when
            // nothing is selected. SUBJECT is always sent empty.
            iframe1.Attributes["src"] = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fPensionAbstract&rs:Command=Render&SUBJECT=" + SUBJECT + "&ConsolidateHead=" + DrpHead.SelectedValue + "&TOCode=" + TOCode + "&Month=" + Month2 + "&Year=" + yearcombo + "&url=" + bravoDor.DataAccess.SqlHelper.GetReportServer;
        }
}
}
