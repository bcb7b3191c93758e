/*
 * Builds the link to the GPF final settlement report from a from date, an optional to date and the
 * session office code, with Status fixed to GPF.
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
    using System.Globalization;
    using DataAccess;

    public partial class GPF : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnView_Click(object sender, EventArgs e)
        {
                    DateTimeFormatInfo info = new DateTimeFormatInfo();
            // With this pattern Convert.ToDateTime reads the typed text day first; an unreadable
            // date throws, because the handler has no catch.
            info.ShortDatePattern = "dd/MM/yyyy";
            DateTime FromDate = Convert.ToDateTime(txtFromDate.Text.Trim(), info);

            // A blank to date makes the range a single day by sending the from date twice.
            if (txtToDate.Text.Trim() != "")
            {
                DateTime ToDate = Convert.ToDateTime(txtToDate.Text.Trim(), info);


                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                  "%2ftreasuryApp%2fGPF_Final_Settlement&rs:Command=Render" + "&FromDate=" + FromDate + "&TODate=" + ToDate + "&Status=" + "GPF" + "&TOCode=" + Session["TOCode"].ToString();
            }
            else
            {
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                "%2ftreasuryApp%2fGPF_Final_Settlement&rs:Command=Render" + "&FromDate=" + FromDate + "&TODate=" + FromDate + "&Status=" + "GPF" + "&TOCode=" + Session["TOCode"].ToString();
            }
        }
    }
}
