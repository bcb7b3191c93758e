/*
 * Holds five HyperLink fields and an empty Page_Load; hyperlinks navigate in the browser on their
 * own, so the control has no server-side click handling.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace bravoDor.WebUI.UserControls
{
    public class EcsMenus : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.HyperLink lnkBatchAssigning;
        protected System.Web.UI.WebControls.HyperLink lnkEcsCredit;
        protected System.Web.UI.WebControls.HyperLink lnkEcsReports;
        protected System.Web.UI.WebControls.HyperLink lnkECSHistory;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;

        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
    }
}
