/*
 * Opens the cash recovery abstract report in an iframe for a selected month and year and the
 * treasury office held in session.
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
    using bravoDor.DataAccess;

    public partial class CashRecoveryAbstract : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnView_Click(object sender, EventArgs e)
        {
            string TOCode = Session["TOCode"].ToString();
            int MonthV = Convert.ToInt32(DrpDPCode0.SelectedItem.Value);
            String Month, Year;
            // The month drop-down value is raised by one before sending, so a value of 0 goes out
            // as Month=1; the year uses the item's display text, not its value.
            Month = (MonthV + 1).ToString();
            Year = YearCombo1.SelectedItem.Text;
          
            // The report server base address is also passed, as the url parameter.
            iframe1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                       "%2ftreasuryApp%2fCashRecoveryAbstract&rs:Command=Render" + "&TOCode=" + TOCode + "&Month=" + Month + "&Year=" + Year + "&url=" + SqlHelper.GetReportServer;
        }
    }
}
