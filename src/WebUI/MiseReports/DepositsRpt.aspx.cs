/*
 * Opens the abstract deposits report for a chosen consolidated head, month and year and the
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
    using DataAccess;

    public partial class DepositsRpt : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnView_Click(object sender, EventArgs e)
        {
            // SUBJECT is always sent with no value.
            string SUBJECT=  "";

            String TOCode = Session["TOCode"].ToString();
            int MonthV = Convert.ToInt32(DrpDPCode0.SelectedItem.Value);
            String Month, Year;
            // The month value is shifted up by one before sending, so a selected value of 4 goes
            // out as Month=5; the year comes from the item's text.
            Month = (MonthV + 1).ToString();
            Year = YearCombo1.SelectedItem.Text;


            iframe1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                       "%2ftreasuryApp%2fAbstractDepositsRpt&rs:Command=Render&SUBJECT=" + SUBJECT + "&ConsolidateHead=" + DrpHead.SelectedValue + "&TOCode=" + TOCode + "&Month=" + Month + "&Year=" + Year + "&url=" + SqlHelper.GetReportServer;


        }
    }
}
