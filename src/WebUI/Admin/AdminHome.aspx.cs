using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Admin
{
	public class AdminHome : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm frmAdmin;
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The error label is hidden on every request and shown only when an error is set.
			ErrorLabel1.Visible=false;
			if(!this.Page.IsPostBack)
			{

			}	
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

		#region Button Events

		/// <summary>
		/// Opens the secondary password page in New mode.
		/// </summary>
		protected void lnkGeneratesecpwd_Click(object sender, EventArgs e)
		{
			Response.Redirect("GenerateSecPassword.aspx?Mode=New");
		}

		#endregion

	}

}
