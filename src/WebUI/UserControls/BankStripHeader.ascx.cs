/*
 * Renders the header strip for bank users: the current date, the logged-in user ID, a help link
 * and navigation buttons. Every load requires Session["userid"] and otherwise sends the user to
 * the login page with a timeout message. Logout clears this user's application-level entry and
 * logs the session end before ending the session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.UserControls
{
    public class BankStripHeader : System.Web.UI.UserControl
    {
        protected Label lblCurrentDate;
        protected Label Label2;
        protected Label lblUserID;
        protected LinkButton lbtnAdminMain;
        protected LinkButton lnkhelp;
        protected LinkButton lnkPassword;
        protected LinkButton lbtnLogout;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["userid"] == null)
            {
                // Response.Redirect ends the request here, so the lines below only run when a
                // session user ID exists.
                Response.Redirect("../Admin/login.aspx?msg=Session timedout");
            }
            lblCurrentDate.Text = "Date : " + DateTime.Now.ToString("dd-MMM-yyyy");
            lblUserID.Text = Session["userid"].ToString();
            // The admin link's visibility depends on the session's user type.
            lbtnAdminMain.Visible = (Session["userTypeid"].ToString().Trim().ToLower() == "bank") ? false : true;
            lbtnAdminMain.Visible = (Session["userTypeid"].ToString().Trim().ToLower() == "report") ? false : true;
            // The onclick script runs in the browser before the LinkButton posts back, and its
            // return value decides whether the postback goes ahead.
            lnkhelp.Attributes.Add("onclick", "return fnOpenWindow('../Helpfiles/bank_help.htm');");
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

        protected void lbtnLogout_Click(object sender, EventArgs e)
        {
            EndUserSession();
        }
        private void EndUserSession()
        {
            // This runs before the session is cleared because it needs Session["userid"] as the
            // key of the application-wide entry.
            if (Session["userid"] != null)
            {
                Application.Remove(Session["userid"].ToString());
            }
            if (Session["gID"] != null)
            {
                LoginBZ objBZ = new LoginBZ();
                // Records the end of the session logged under the ID stored in Session["gID"].
                objBZ.doSessionEndLog(Convert.ToInt64(Session["gID"]));
            }
            // RemoveAll clears the values immediately, and Abandon ends the session itself once
            // the request completes.
            Session.RemoveAll();
            Session.Abandon();
            Response.Redirect("../Admin/login.aspx");
        }
        protected void lbtnAdminMain_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.ApplicationPath + "/Admin/Login.aspx");
        }

        protected void lnkPassword_Click(object sender, EventArgs e)
        {
            Response.Redirect("ChangePassword.aspx");
        }
    }
}
