/*
 * Builds the monthly receipts posting register abstract request from the session's TOCode, month
 * and year, and loads it into the iframe when View is clicked.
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
    public partial class PostingRegisterReceiptsRpt : System.Web.UI.Page
    {
        CounterBZ counter = new CounterBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnView_Click(object sender, EventArgs e)
        {
            string SUBJECT = "";
            // Session["TOCode"] must already be set in the session. If it is absent, calling
            // ToString on null throws before any URL is built.
            string TOCode = Session["TOCode"].ToString();
            // A list value of 0 goes out as Month=1, and DPCode is sent empty.
            int Month = Convert.ToInt32(this.DrpDPCode0.SelectedItem.Value);
            int Month1 = Month + 1;
            string Month2 = Month1.ToString();
            string yearcombo = this.YearCombo1.SelectedItem.Text;
            iframe1.Attributes["src"] = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fPostingRegisterReceiptAbstract&rs:Command=Render&TOCode=" + TOCode + "&DPCode=" + SUBJECT + "&Month=" + Month2 + "&Year=" + yearcombo + "&url=" + bravoDor.DataAccess.SqlHelper.GetReportServer;
        }
}

}
