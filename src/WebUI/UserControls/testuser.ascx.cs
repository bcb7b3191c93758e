/*
 * Empty user control whose load handler does nothing.
 */
namespace bravoDor.WebUI.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for testuser.
	/// </summary>
	public class testuser : System.Web.UI.UserControl
	{
		

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

	}
}
