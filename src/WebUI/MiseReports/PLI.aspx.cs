/*
 * Loads the PLITotal report into frame1 for a month and year picked from two drop-down lists.
 * BtnCheck_Click converts both selected values to integers and adds the office code from
 * Session["TOCode"]. It sets the frame's src to the report viewer address built from them, and
 * parse or session failures are caught and written HTML-encoded to the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace bravoDor.WebUI.MiseReports
{
    public class PLI : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.MiseReportsHeader MiseReportsHeader1;
        protected System.Web.UI.WebControls.Label lblMonth;
        protected System.Web.UI.WebControls.DropDownList DDLMonth;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvmonth;
        protected System.Web.UI.WebControls.Label lblYear;
        protected System.Web.UI.WebControls.DropDownList DDLyear;
        protected System.Web.UI.WebControls.RequiredFieldValidator RefYear;
        protected System.Web.UI.WebControls.Button BtnCheck;
        protected System.Web.UI.HtmlControls.HtmlGenericControl frame1;
       
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
       
        }

        protected void BtnCheck_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Convert.ToInt32 needs each selected Value to be numeric text, and an empty or
                // non-numeric Value throws FormatException, which the catch below reports. The
                // integers go back into the query in plain decimal form.
                int iMonth = Convert.ToInt32(DDLMonth.SelectedItem.Value);
                int iYear = Convert.ToInt32(DDLyear.SelectedItem.Value);
                string strVillagecode = Session["TOCode"].ToString();
                frame1.Attributes["src"] = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fPLITotal&rs:Command=Render&Month=" + iMonth + "&Year=" + iYear + "&TOCode=" + strVillagecode + "";
            }
            catch (Exception ex)
            {
                Response.Write(Server.HtmlEncode(ex.Message));
            }
        }
    }
}
