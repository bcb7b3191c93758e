/*
 * Copies the url query-string parameter into a hidden input each time the page loads, so the
 * rendered page carries that value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.Reports
{
	/// <summary>
	/// Summary description for ReportView.
	/// </summary>
	public partial class ReportView : System.Web.UI.Page
	{
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // There is no postback check, so every request, postbacks included, overwrites the
            // hidden field.
            string inputURL = Request.QueryString["url"];
            hidUrl.Value = inputURL;
        }
	}
}
