/*
 * Menu page for counter reports: it loads nothing itself, and each link button redirects to a
 * report page under MiseReports.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.Counter
{
    public class CounterReport : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.CounterMenus CounterMenus1;
        protected System.Web.UI.WebControls.LinkButton lnkGeneral;
        protected System.Web.UI.WebControls.LinkButton lnkTNTC;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        protected void lnkGeneral_Click(object sender, System.EventArgs e)
        {
            // Both redirect targets are resolved relative to this page's folder, one level up.
            Response.Redirect("../MiseReports/GeneralTNTC70A.aspx");
        }

        protected void lnkTNTC_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../MiseReports/TNTC70A.aspx");
        }
    }
}
