/*
 * Renders the corpus total report in a frame for a chosen month and year, filtered by the treasury
 * office code held in session.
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
    using DataAccess;

    public partial class CORPUS : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void BtnCheck_Click(object sender, EventArgs e)
        {

            try
            {
                // Both drop-down values are parsed as integers; a non-numeric value throws, and
                // the catch writes its message into the response instead of loading the frame.
                int month = Convert.ToInt32(DDLMonth.SelectedItem.Value);
                int year = Convert.ToInt32(DDLyear.SelectedItem.Value);
                string strTOCode = Session["TOCode"].ToString();
                frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                       "%2ftreasuryApp%2fCorpusTotal&rs:Command=Render&Month=" + month + "&Year=" + year + "&TOCode=" + strTOCode;

            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
    }
}
