using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bravoDor.WebUI.PreAudit
{
	/// <summary>
	/// Summary description for PersonalDetails.
	/// </summary>
	public class PersonalDetails : System.Web.UI.Page
	{
        protected HtmlForm frmPersonalDetails;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.volume Volume1;
        /// <summary>
        /// This page only declares its user controls and runs no code of its own; Page_Load and
        /// InitializeComponent are empty.
        /// </summary>
        protected bravoDor.WebUI.UserControls.PersonalDetails PersonalDetails2;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
	
		#region Web Form Designer generated code
		/// <summary>
		/// With no handlers to wire, OnInit only passes through to the base page.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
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

        protected void Page_Load(object sender, EventArgs e)
        {
        }
	}
}
