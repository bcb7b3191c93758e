using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace bravoDor.WebUI.Receipts
{
    /// <summary>
    /// Shell page around the ChangePassword user control. This class only resets the error label.
    /// </summary>
    public class ChangePassword : System.Web.UI.Page 
    {
        #region Controls
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected HtmlForm frmChangePassword;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.ChangePassword ChangePassword2;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        #endregion

        #region Event Handlers
        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden on every request so a message from a previous postback does not stay on
            // screen.
            ErrorLabel1.Visible = false;
        }
        #endregion

        #region PresetMethods

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
 

        }
        #endregion

        #endregion

        

    }
}
