using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.Reports
{
    /// <summary>
    /// Page that hosts the password-change user control. The control itself does the work.
    /// </summary>
    public class ChangePassword : System.Web.UI.Page
    {
        protected ErrorLabel ErrorLabel1;
        protected HtmlForm frmChangePassword;
        protected TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.ChangePassword ChangePassword2;
        protected Footer Footer1;

        #region PageLoad

        protected void Page_Load(object sender, EventArgs e)
        {
            // The error label is hidden on every load, including postbacks, so only a message set
            // later in the same request is displayed.
            ErrorLabel1.Visible = false;
        }

        #endregion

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

    }
}
