/*
 * Lets a signed-in user change their password from a web user control. Page_Load fills the
 * read-out user name from the session and, for user type "CTA", shows a note. Submit first
 * validates the new password, then branches on the session user type. For CTA users the typed old
 * password is checked against the stored value, and the new password is encrypted two ways and
 * saved. For other users the old and new passwords are MD5-hashed and handed to ChangeUserPassword
 * to check and update.
 */
#region

using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

#endregion

namespace bravoDor.WebUI.UserControls
{
    public class ChangePassword : UserControl
    {
        protected Label lblFormTitle;
        protected Label lblUserName;
        protected TextBox txtUserName;
        protected Label Label1;
        protected TextBox txtoldPassword;
        protected RequiredFieldValidator Requiredfieldvalidator1;
        protected Label lblPassword;
        protected TextBox txtPassword;
        protected RequiredFieldValidator redpassword;
        protected Label lblSecpassword;
        protected TextBox txtConfirmpassword;
        protected RequiredFieldValidator reqsecpassword;
        protected CompareValidator passwordcompare;
        protected Button btnSubmit;
        protected Button btnClear;
        protected Label lblInformation;
        protected Label lblMessage;

        /// <summary>
        /// Business-layer helpers, created anew with each control instance, so each request gets
        /// its own.
        /// </summary>
        protected LoginBZ login = new LoginBZ();
        Security sec = new Security();
        RevertEcsBZ revertEcs = new RevertEcsBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
           
                string usertype;
                // Assumes the session holds "userTypeid". If the key is missing, ToString throws
                // here, outside any try block.
                usertype = Session["userTypeid"].ToString();
                if (!Page.IsPostBack)
                {
                    // Filled only on first load, so a postback keeps whatever the box already
                    // holds.
                    txtUserName.Text = Session["userid"].ToString().Trim();
                    lblMessage.Text = "";
                    // Only the exact string "CTA" selects the two-password path; Submit uses the
                    // same test.
                    if (usertype == "CTA")
                    {
                        lblInformation.Text = "Note: This will change both Password and Secondary Password";
                    }
                }

          
            
        }


        protected override void OnInit(EventArgs e)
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

        #region btnClear_Click Event
        /// <summary>
        /// when user clicks the Cancel button,this code gets fired
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnClear_Click(object sender, EventArgs e)
        {

            // Clears only the new and confirm boxes and the message; the old password and user
            // name are kept.
            txtPassword.Text = "";
            txtConfirmpassword.Text = "";
            lblMessage.Text = "";
        }
        #endregion
        #region btnSubmit_Click Event
        /// <summary>
        /// when user clicks the Submit button,this code gets fired
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                //password is validated
                bool result = true;
                string ValidationError = string.Empty;
                // Only the new password is validated. On failure the error is prefixed with
                // "Primary" and the handler returns before any lookup or update.
                result = revertEcs.ValidatePassword(txtPassword.Text, out ValidationError);
                if (!result)
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = "Primary " + ValidationError;
                    lblMessage.CssClass = "validatemessage";
                    return;
                }

                string usertype;
                usertype = Session["userTypeid"].ToString();
                string passwordMd5 = string.Empty;
                string oldpassMd5 = string.Empty;
                // A user type read again from the session, so it must still match what Page_Load
                // saw.
                if (usertype == "CTA")
                {
                    DataTable userdetails;
                    // Rows[0] assumes the lookup returns at least one row. An empty table throws,
                    // and the catch below shows that exception's message.
                    userdetails = login.LoginCtaUser(txtUserName.Text);
                    // The stored OriginalPassword, variant 1 and the typed old password go to the
                    // decryptor; true means the typed text matches.
                    if (sec.DecryptStringForCta(userdetails.Rows[0]["OriginalPassword"].ToString(), 1, txtoldPassword.Text))
                    {
                        string PasswordCta1;
                        string passWordCta2;
                        // The same new password is encrypted with variants 1 and 2 and both are
                        // saved, which is why the note says both passwords change.
                        PasswordCta1 = sec.EncryptSringForCta(txtPassword.Text, 1);
                        passWordCta2 = sec.EncryptSringForCta(txtPassword.Text, 2);
                        if (login.ChangeCTAUserPassword(txtUserName.Text, PasswordCta1,  passWordCta2))
                        {
                            lblMessage.CssClass = "mandatory";
                            lblMessage.Text = "Password is Changed Successfully...";
                        }
                        else
                        {
                            lblMessage.CssClass = "validatemessage";
                            // This branch is reached only after the old password matched, so a
                            // false result here means the update itself failed.
                            lblMessage.Text = "Password Updation Failed...";
                        }
                    }
                    else
                    {
                        lblMessage.CssClass = "validatemessage";
                        lblMessage.Text = "Old Password is Not Correct...";
                    }
                }
                else
                {
                    // Nothing is checked locally here; ChangeUserPassword gets both hashes, and
                    // any false result is reported as a wrong old password.
                    passwordMd5 = SystemFrameworks.Security.hashMD5(txtPassword.Text);
                    oldpassMd5 = SystemFrameworks.Security.hashMD5(txtoldPassword.Text);
                    if (login.ChangeUserPassword(txtUserName.Text, passwordMd5, oldpassMd5))
                    {
                        lblMessage.CssClass = "mandatory";
                        lblMessage.Text = "Password is Changed Successfully...";
                    }
                    else
                    {
                        lblMessage.CssClass = "validatemessage";
                        lblMessage.Text = "Old Password is Not Correct...";
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any exception from validation, lookup, encryption or update ends up here, and
                // its raw message is shown to the user.
                lblMessage.CssClass = "errtext";
                lblMessage.Text = Ex.Message;
            }
        }
        #endregion
    }
}
