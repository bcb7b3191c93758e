namespace bravoDor.WebUI.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    public partial class TotalDeduLabel : System.Web.UI.UserControl
	{
        protected System.Web.UI.WebControls.Label lblDeduction;
		/// <summary>
		/// Clears the label on every request, postbacks included, so any Deduction value must be
		/// set after this load runs.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            lblDeduction.Text = "";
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
        /// Passes straight through to the label text. Nothing stores it in ViewState, so callers
        /// must set it again on each request.
        /// </summary>
        public string Deduction
        {
          get
          {
              return lblDeduction.Text;
          }
          set
          {
              lblDeduction.Text = value;

          }
        }       



	}
}
