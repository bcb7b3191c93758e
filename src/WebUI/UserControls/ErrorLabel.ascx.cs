namespace bravoDor.WebUI.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for ErrorLabel.
	/// </summary>
	public class ErrorLabel : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label errmsg;
		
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

		/// <summary>
		/// Passes straight through to the inner label, so the text is rendered as given and is not
		/// encoded here.
		/// </summary>
		public string ErrorText
		{
			get
			{
				return errmsg.Text;
			}
			set
			{
				errmsg.Text = value;
			}

		}
	}
}
