/*
 * Runs a two-step login page. On first load it fills the treasury list, and picking a treasury
 * fills the office list for the chosen treasury code kept in session. The login button fetches the
 * stored password for the chosen office and compares it with the typed one. When the typed
 * password equals both the office code and the stored password, a new-password box appears, and
 * the next click sends the update before redirecting. Session keys carry the choices between
 * postbacks, and each handler shows exceptions in lblMessage instead of throwing them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.DataAccess;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Data.SqlClient;
using System.Text;


namespace bravoDor.WebUI.Admin
{
    public partial class DDOLogin : System.Web.UI.Page
    {
        
        protected LoginBZ login = new LoginBZ();
        
        Security ObjSec = new Security();
        private static string tocode;
        private static string docode;
        /// <summary>
        /// Scratch array for one request, because the page object is rebuilt on every postback:
        /// either the split office value or the pair [office code, stored password].
        /// </summary>
        private string[] strArray;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    // Binding only on the first load keeps the user's selection, which view state
                    // restores on later postbacks.
                    BindTOCode(ddlTOCode, "--Select--");
                    txtNewPassword.Visible = false;
                    lblNewPassword.Visible = false;
                }
                catch (Exception ex)
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = ex.Message.ToString();
                }
            }
        }

        /// <summary>
        /// Binds ddlTOCode whatever list is passed, and then puts the placeholder into ddlList. The
        /// insert comes after DataBind because DataBind replaces any items already in the list.
        /// Insert(0, string) gives the placeholder the same text and value.
        /// </summary>
        public void BindTOCode(DropDownList ddlList, string StartingText)
        {
            try
            {
                ListItem lst = new ListItem("--Select--", "");
                DataSet ds = login.DDOLoginTreasuryCodeGet();
                ddlTOCode.DataSource = ds;
                ddlTOCode.DataValueField = "StoCode";
                ddlTOCode.DataTextField = "StoName";
                ddlTOCode.DataBind();
                ddlList.Items.Insert(0, StartingText);
                ddlList.Items[0].Selected = true;
            }
            catch (Exception ex)
            {
                lblMessage.Visible = true;
                lblMessage.Text = ex.Message;
            }
        }
        /// <summary>
        /// The office query reads Session["TOCode"] rather than the TOCode argument, so the session
        /// value must be set before the call.
        /// </summary>
        public void BindDOCode(DropDownList ddlList, string StartingText, string TOCode)
        {
            try
            {
                ListItem lst = new ListItem("--Select--", "");
                DataSet ds = login.DDOLoginDDOCodeGet(Session["TOCode"].ToString());
                ddlDOCode.DataSource = ds;
                ddlDOCode.DataValueField = "DOCODE";
                ddlDOCode.DataTextField = "DODESC";
                ddlDOCode.DataBind();
                ddlList.Items.Insert(0, StartingText);
                ddlList.Items[0].Selected = true;
                // Changes the placeholder's value from its text to "-1".
                ddlList.SelectedItem.Value = "-1";
            }
            catch (Exception ex)
            {
                lblMessage.Visible = true;
                lblMessage.Text = ex.Message;
            }
        }
        protected void ddlTOCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Stored first because BindDOCode reads the treasury code from session. Choosing
                // the placeholder stores "--Select--".
                Session["TOCode"] = ddlTOCode.SelectedItem.Value.ToString();
                BindDOCode(ddlDOCode, "--Select--", Session["TOCode"].ToString());
            }
            catch (Exception ex)
            {
                lblMessage.Visible = true;
                lblMessage.Text = ex.Message;
            }
        }
        protected void txtPassword_TextChanged(object sender, EventArgs e)
        {
           
        }
        
        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot close the JavaScript string
            // literal it is placed in.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            // Registered under the key "click", so a second alert with the same type and key in
            // one request is not added.
            ClientScript.RegisterStartupScript(GetType(), "click", sb.ToString());
        }
        protected void ddlDOCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the text before the first dash. For example, "1234-A" stores "1234". Login
                // itself uses the unsplit value.
                strArray = ddlDOCode.SelectedValue.ToString().Split('-');
                Session["DOCode"] = strArray[0].ToString();
            }
            catch (Exception ex)
            {
                lblMessage.Visible = true;
                lblMessage.Text = ex.Message;
            }
        }
        protected void cmdLogin_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // Takes DDOPassword from the first row. With no rows, the indexer throws, and the
                // catch below shows the message.
                strArray = new string[] { ddlDOCode.SelectedValue.ToString(), login.DDOLoginGetPassword(ddlDOCode.SelectedValue.ToString()).Tables[0].Rows[0]["DDOPassword"].ToString() };
                Session["Usertype"] = "25";
                Session["userid"] = strArray[0].ToString();


                // Trace: with office "1234" and stored "1234", typing "1234" reveals the
                // new-password box. With stored "abcd", typing "1234" gives the invalid-password
                // alert.
                if (txtPassword.Text == (strArray[0].ToString()) && txtNewPassword.Visible == false)
                {
                    if (txtPassword.Text != strArray[1].ToString())
                    {
                        ErrorAlert("Enter Valid Password...");
                        return;
                    }
                    else
                    {
                        txtNewPassword.Visible = true;
                        lblNewPassword.Visible = true;
                        ErrorAlert("Create A New Password...");
                        return;
                    }
                }
                else if (txtPassword.Text == strArray[1].ToString() && txtNewPassword.Visible == false)
                {
                    Response.Redirect("../Admin/MasterHome.aspx");

                }
                else if (txtNewPassword.Visible == true)
                {
                    Session["TOCode"] = ddlTOCode.SelectedValue.ToString();
                    Session["Usertype"] = "25";
                    Session["userid"] = strArray[0].ToString();
                    string oldpassword = txtPassword.Text;
                    string newpassword = txtNewPassword.Text;

                    // Passing false to Redirect lets the request finish normally. If the update
                    // returns false, the page stays as it is with no message.
                    if (login.UpdateDDOUserPassword(oldpassword, Session["TOCode"].ToString(), newpassword))
                    {
                        Response.Redirect("../Admin/MasterHome.aspx", false);
                    }
                
                }
            }
            catch (Exception ex)
            {
                lblMessage.Visible = true;
                lblMessage.Text = ex.Message;
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Only the text is cleared. Whether the new-password box is visible does not change.
            txtPassword.Text = string.Empty;
            txtNewPassword.Text = string.Empty;
        }
    }
}
