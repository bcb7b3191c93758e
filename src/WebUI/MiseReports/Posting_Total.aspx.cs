/*
 * Requests the monthly posting register total for the session's TOCode and loads it into the
 * iframe when View is clicked.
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
        public partial class Posting_Total : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnView_Click(object sender, EventArgs e)
        {
            string TOCode = Session["TOCode"].ToString();
            // Adding one turns a list value of 2 into Month=3.
            int Month = Convert.ToInt32(this.DrpDPCode0.SelectedItem.Value);
            int Month1 = Month + 1;
            string Month2 = Month1.ToString();
            string yearcombo = this.YearCombo1.SelectedItem.Text;
            // No DPCode parameter is sent here, unlike on the abstract report pages.
            iframe1.Attributes["src"] = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fPostingRegisterTotal&rs:Command=Render&TOCode=" + TOCode + "&Month=" + Month2 + "&Year=" + yearcombo + "&url=" + bravoDor.DataAccess.SqlHelper.GetReportServer;
        }
    }
}
