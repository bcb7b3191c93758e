/*
 * Follows the same flow as the corpus page but for the CPS total report, placing the month, year
 * and session TOCode in the report server query string of a frame.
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

    public partial class CPS : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void BtnCheck_Click(object sender, EventArgs e)
        {

            // A parse failure or a missing session value ends up in the catch below, and its
            // message is written straight into the response output.
            try{
            int month = Convert.ToInt32(DDLMonth.SelectedItem.Value);
            int year = Convert.ToInt32(DDLyear.SelectedItem.Value);
            string strTOCode = Session["TOCode"].ToString();
            frame1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?" +
                   "%2ftreasuryApp%2fCPSTotal&rs:Command=Render&Month=" + month + "&Year=" + year + "&TOCode=" + strTOCode;
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);

            }
        }
    }
}
