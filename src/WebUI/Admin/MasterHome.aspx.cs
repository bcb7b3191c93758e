/*
 * Holds only the shared strip header, error label and footer controls, and its Page_Load runs no
 * code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bravoDor.WebUI.Admin
{
	public class MasterHome : System.Web.UI.Page
	{
		protected HtmlForm form1;
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
