using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bravoDor.WebUI.PreAudit
{
	/// <summary>
	/// Landing page holding only the shared header, volume, footer and error-label controls. It has
	/// no page logic of its own.
	/// </summary>
	public class MainForm : System.Web.UI.Page
	{
		#region VariableDeclarations

		protected HtmlForm Form1;
		protected UserControls.TopHeader TopHeader1;
		protected UserControls.volume Volume1;
		protected UserControls.Footer Footer1;
		protected UserControls.ErrorLabel ErrorLabel1;

		#endregion

		#region Page_Load
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			// Kept after InitializeComponent, the same order as the other pages.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
