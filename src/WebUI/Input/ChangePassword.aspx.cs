using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace bravoDor.WebUI.Input
{
    /// <summary>
    /// Summary description for ChangePassword.
    /// </summary>
    public class ChangePassword : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmChangePassword;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.ChangePassword ChangePassword2;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        /// <summary>
        /// The error label starts hidden on each request and is shown only when something sets it.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion
    }
}
