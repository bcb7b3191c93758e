/*
 * Requests the monthly posting register abstract for the session's TOCode and loads it into the
 * iframe. The View and Print handlers ask for the same report with the same month-plus-one rule,
 * and only View appends the url parameter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.MiseReports
{
    public partial class PosRegisterReport : System.Web.UI.Page
    {
       CounterBZ counter = new CounterBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
        }
protected void btnView_Click(object sender, EventArgs e)
        {
            string SUBJECT="";
            string TOCode=Session["TOCode"].ToString();
            // The dropdown value is raised by one before sending, so a value of 6 is sent as
            // Month=7.
            int Month = Convert.ToInt32(this.DrpDPCode0.SelectedItem.Value);
            int Month1 = Month + 1;
            string Month2 = Month1.ToString();
            string yearcombo = this.YearCombo1.SelectedItem.Text;
            // DPCode goes out empty, since SUBJECT is never given a value.
            iframe1.Attributes["src"] = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fPostingRegisterAbstract&rs:Command=Render&TOCode=" + TOCode + "&DPCode=" + SUBJECT + "&Month=" + Month2 + "&Year=" + yearcombo + "&url=" + bravoDor.DataAccess.SqlHelper.GetReportServer;

        }

        protected void btnPrint_Click(object sender, EventArgs e)
        {
            string SUBJECT = "";
            
            string TOCode=Session["TOCode"].ToString();
            int Month = Convert.ToInt32(this.DrpDPCode0.SelectedItem.Value);
            int Month1 = Month + 1;
            string Month2 = Month1.ToString();
            string yearcombo = this.YearCombo1.SelectedItem.Text;
            // Same as View's URL, except that the trailing url parameter is left off.
            iframe1.Attributes["src"] = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fPostingRegisterAbstract&rs:Command=Render&TOCode=" + TOCode + "&DPCode=" + SUBJECT + "&Month=" + Month2 + "&Year=" + yearcombo;

        }
}
}
