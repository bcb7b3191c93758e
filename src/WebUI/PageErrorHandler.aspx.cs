namespace bravoDor.WebUI
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	/// Summary description for PageErrorHandler.
	/// </summary>
	public  class PageErrorHandler : System.Web.UI.Page
	{
		#region Input fields
		
		
		/// <summary>
		/// Named Login to match the form ID in the markup. Inside this class the name refers to
		/// this field, not the Login page type.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlForm Login;
		protected System.Web.UI.WebControls.Label lblerror;
		
		#endregion
		
		protected bravoDor.WebUI.UserControls.Footer Footer1; 

		//******************************************************************************
		//  Method Name     :   Page_Load()
		//  Description     :   This method is invoked during Page load event.
		//******************************************************************************
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
		}
		
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Runs after InitializeComponent, so anything attached there is in place before the
			// base class raises Init.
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
