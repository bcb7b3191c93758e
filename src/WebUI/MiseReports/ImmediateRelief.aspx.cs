/*
 * Displays the immediate relief report in an iframe for a from date, a to date and the treasury
 * office held in session.
 */
namespace bravoDor.WebUI.MiseReports
{
    using System;
    using System.Globalization;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using DataAccess;

    public partial class ImmediateRelief : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void BtnDate_Click(object sender, EventArgs e)
        {
            DateTimeFormatInfo info = new DateTimeFormatInfo();
            info.ShortDatePattern = "dd/MM/yyyy";
            DateTime FromDate = Convert.ToDateTime(txtFromDate.Text.Trim(), info);
            String TOCode = Session["TOCode"].ToString();

           // The to date has no fallback, so both boxes must hold dates the dd/MM/yyyy pattern
           // accepts or the parse throws.
           DateTime ToDate = Convert.ToDateTime(txtToDate.Text.Trim(), info);

            // The parameter names here are lowercase fromdate and todate, while TOCode keeps its
            // capitals.
            iframe1.Attributes["src"] = (SqlHelper.GetReportServer  + "/Pages/ReportViewer.aspx?" + "%2ftreasuryApp%2fImmediateRelief&" +
                   "rs:Command=Render&fromdate=" + FromDate + "&todate=" + ToDate +"&TOCode="+ TOCode);
        }

    }
}
