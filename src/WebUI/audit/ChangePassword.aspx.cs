using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace bravoDor.WebUI.audit
{
	/// <summary>
	/// Page shell around the ChangePassword user control; the password logic is not in this class.
	/// </summary>
	public class ChangePassword : System.Web.UI.Page
	{
		protected HtmlForm frmChangePassword;
		protected UserControls.TopHeader TopHeader1;
		protected UserControls.ChangePassword ChangePassword2;
		protected UserControls.ErrorLabel ErrorLabel1;
		protected UserControls.Footer Footer1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Hidden on every request; only the controls on the page can make it visible again.
			ErrorLabel1.Visible=(false);
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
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
