/*
 * Encrypts a value entered by the user with Security.EncryptionHelper and shows the result. This
 * is the same helper whose Decrypt reads the "connectionstring" app setting on the challan
 * deletion page. Input that fails PreventSqlInjection is rejected before it is encrypted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Masters
{
    public partial class Encryption : System.Web.UI.Page
    {
        Security objsec = new Security();
  
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnEncrypt_Click(object sender, EventArgs e)
        {
            // When the check fails, the earlier encrypted output is left as it was and only the
            // error shows.
            if (!objsec.PreventSqlInjection(txtConnection.Text))
            {
               ErrorLabel1.Visible = true;
               ErrorLabel1.ErrorText  = "Enter valid Input";
                return;
            }
            txtencrypted.Text = Security.EncryptionHelper.Encrypt(txtConnection.Text);
        }
    }
}
