/*
 * Opens the loan and advance abstract report for a chosen consolidated head, month and year and
 * the treasury office held in session.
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
    using DataAccess;
    

    public partial class LoanAndAdvanceRpt : System.Web.UI.Page
    {
        CounterBZ counter= new CounterBZ ();
        
        protected void Page_Load(object sender, EventArgs e)
        {

        }
       
        protected void btnView_Click(object sender, EventArgs e)
        {
            string SUBJECT = "";

            String TOCode = Session["TOCode"].ToString();
            int MonthV = Convert.ToInt32(DrpDPCode0.SelectedItem.Value);
            String Month, Year;
            // The month value is raised by one, so a selected value of 11 is sent as Month=12; the
            // year comes from the item's display text.
            Month = (MonthV + 1).ToString();
            Year = YearCombo1.SelectedItem.Text;


            // SUBJECT goes out without a value, and the report server base address is sent again
            // as the url parameter.
            iframe1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                       "%2ftreasuryApp%2fLoanAdvanceAbstract&rs:Command=Render&SUBJECT=" + SUBJECT + "&TOCode=" + TOCode + "&Month=" + Month + "&Year=" + Year + "&ConsolidateHead=" + DrpHead.SelectedValue+"&url=" + SqlHelper.GetReportServer;

        }
    }
}
