using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bravoDor.WebUI.Admin
{
	/// <summary>
	/// Landing page with header, footer and error label only; Page_Load hides the error label on
	/// every request, including postbacks.
	/// </summary>
	public class BudgetHome : System.Web.UI.Page
	{
		#region Controls
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected System.Web.UI.HtmlControls.HtmlForm frmBudget;
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		#endregion

		protected bravoDor.WebUI.UserControls.Footer Footer1;

		#region Page events
		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible = false;
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: The call to the WebForms UI Designer is contained in the InitializeComponent function. Do not modify it using the code editor
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
