using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace bravoDor.WebUI.UserControls
{
	/// <summary>
	///		Summary description for LoginFooter.
	/// </summary>
	public class LoginFooter : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblFooter;
	
		/// <summary>
		/// This footer has no runtime logic, and the label text comes from the markup.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
		
	}
}
