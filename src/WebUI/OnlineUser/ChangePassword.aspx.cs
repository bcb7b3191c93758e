/*
 * Lets a signed-in user change their password. Page_Load fills the user name box from
 * Session["userid"] on every request. btnSubmit_Click checks all four text boxes together, hashes
 * the new and old passwords with Security.hashMD5, and passes the user name and both hashes to
 * LoginBZ.ChangeUserPassword. The secondary password box takes part only in the input check.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using bravoDor.WebUI.UserControls;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.OnlineUser
{
	public class ChangePassword : System.Web.UI.Page
    {
     

        #region Global Defined Variables
		
        CommonBZ common = new CommonBZ();
        protected LoginBZ login = new LoginBZ();

        Security sec = new Security();

        #endregion

        protected System.Web.UI.HtmlControls.HtmlForm frmChangePassword;

        protected  OnlineUserMenus OnlineUserMenus1;

        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblUserName;
        protected System.Web.UI.WebControls.TextBox txtUserName;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtoldPassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected System.Web.UI.WebControls.Label lblPassword;
        protected System.Web.UI.WebControls.TextBox txtPassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator redpassword;
        protected System.Web.UI.WebControls.Label lblSecpassword;
        protected System.Web.UI.WebControls.TextBox txtSecondarypassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqsecpassword;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Button btnClear;

       

        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        
		#region Form Events

        protected void Page_Load(object sender, System.EventArgs e)
        {
            
            
            
            // Hidden first on every request so an earlier error does not carry over.
            ErrorLabel1.Visible = false;
            // Without a userid the page shows a session-expired message and leaves the user name
            // box as posted; a button's click handler still runs later in the same request.
            if (Session["userid"] == null)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Session expired, please log in again";
                return;
            }
            // Runs before click handlers, so the posted user name is replaced by the session value
            // before btnSubmit_Click reads it.
            txtUserName.Text = Session["userid"].ToString();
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion

		


      



      
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // One check covers all four boxes joined together; a rejection stops before any
            // hashing or database call.
            if (!sec.PreventSqlInjection(txtoldPassword.Text + txtPassword.Text + txtSecondarypassword.Text + txtUserName.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }


            try
            {
                // key1 is the hash of the new password and key2 the hash of the old one;
                // ChangeUserPassword takes the new hash before the old.
                string key1 = bravoDor.SystemFrameworks.Security.hashMD5(txtPassword.Text);
                string key2 = bravoDor.SystemFrameworks.Security.hashMD5(txtoldPassword.Text);
                
                login.ChangeUserPassword(txtUserName.Text, key1, key2);
                // Success is reported whenever ChangeUserPassword returns without throwing;
                // exceptions go to the error label below.
                lblMessage.Text = "Password is Changed Successfully...";
            }
            catch(Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }


        }

        /// <summary>
        /// Empties only the new-password box.
        /// </summary>
        protected void btnClear_Click(object sender, System.EventArgs e)
        {
            txtPassword.Text = "";
        }
    }
}
