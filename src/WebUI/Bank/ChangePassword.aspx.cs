#region using directives

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using bravoDor.WebUI.UserControls;

#endregion

namespace bravoDor.WebUI.Bank
{
    /// <summary>
    /// Summary description for ChangePassword.
    /// </summary>
    public class ChangePassword : System.Web.UI.Page
    {
        protected HtmlForm frmChangePassword;
        protected StripHeader StripHeader1;
        /// <summary>
        /// Password changing itself is done by the ChangePassword user control. This page only
        /// hosts it.
        /// </summary>
        protected bravoDor.WebUI.UserControls.ChangePassword ChangePassword2;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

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

        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden on every request so no stale error stays visible.
            ErrorLabel1.Visible = false;
           
        }
    }
}
