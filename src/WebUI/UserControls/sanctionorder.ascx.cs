namespace bravoDor.WebUI.UserControls
{
    using System;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Holds sanction order number and date inputs; the validator checks the date text, and any
    /// reading of the values is done by the page that hosts it.
    /// </summary>
    public class sanctionorder : System.Web.UI.UserControl
    {
        protected Label lblSanctionOrder;
        protected TextBox txtSanctionOrder;
        protected Label lblSanctionDate;
        protected TextBox txtSanctionDate;
        protected RegularExpressionValidator RegularExpressionValidator1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
        }

        #region Web Form Designer generated code
        protected override void OnInit(System.EventArgs e)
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
