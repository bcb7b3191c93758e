/*
 * Renders the cheque section's header and menu. On the first request it fills the date, user and
 * mode labels from the session and wires the help link. Each menu link button redirects to a
 * cheque page. Logout signs out of forms authentication, removes the application entry keyed by
 * the user id, logs the session end through LoginBZ and abandons the session before returning to
 * the login page.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.UserControls {
    public partial class PaoChequeMenus : System.Web.UI.UserControl {
        protected System.Web.UI.WebControls.Label lblCurrentDate;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label lblFormMode;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label lblUserID;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label lbtnlevel;
        protected System.Web.UI.WebControls.LinkButton lnkhelp;
        protected System.Web.UI.WebControls.LinkButton lnkPassword;
        protected System.Web.UI.WebControls.LinkButton lbtnLogout;
        protected System.Web.UI.WebControls.Image imgchqentry;
        protected System.Web.UI.WebControls.LinkButton lbtnChequeEntry;
        protected System.Web.UI.WebControls.Image imgchqpre;
        protected System.Web.UI.WebControls.LinkButton lbtnChequePrepare;
        protected System.Web.UI.WebControls.Image imgchqprinting;
        protected System.Web.UI.WebControls.LinkButton lnkChequeprt;
        protected System.Web.UI.WebControls.Image imgchqcancel;
        protected System.Web.UI.WebControls.LinkButton lbtnChequeCancel;

        protected void Page_Load(object sender, System.EventArgs e) {
            // Runs only on the first request, so postbacks from the menu buttons do not repeat the
            // session checks or rewire the help link.
            if (!this.Page.IsPostBack) {
                this.SetAppDefaults();
                // The onclick returns the script's result, so a false result cancels the link's
                // own postback.
                lnkhelp.Attributes.Add("onclick", "return fnOpenWindow('../Helpfiles/Cheque_help.htm');");
            }
        }

        protected override void OnInit(EventArgs e) {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
        }

        protected void lbtnChequeEntry_Click(object sender, System.EventArgs e) {
            Response.Redirect("../cheque/chequeentry.aspx");
        }

        protected void lbtnChequePrepare_Click(object sender, System.EventArgs e) {
            Response.Redirect("../cheque/ChequeDataGenerate.aspx");
        }

        protected void lnkChequeprt_Click(object sender, System.EventArgs e) {
            Response.Redirect("../cheque/Paochequeprinting.aspx");
        }

        protected void lbtnChequeCancel_Click(object sender, System.EventArgs e) {
            Response.Redirect("../cheque/chequecancellation.aspx");
        }

        protected void lbtnLogout_Click(object sender, System.EventArgs e) {
            // Drops the forms authentication ticket first; the session clean-up follows.
            System.Web.Security.FormsAuthentication.SignOut();
            this.EndUserSession();
        }

        private void EndUserSession() {
            // These session reads must run before RemoveAll below, which empties the values they
            // use.
            if (Session["userid"] != null)
                Application.Remove(Session["userid"].ToString());

            if (Session["gID"] != null) {
                LoginBZ lg = new LoginBZ();
                // The session end is logged only when a gID was stored for this session.
                lg.doSessionEndLog(Convert.ToInt64(Session["gID"]));
            }

            Session.RemoveAll();
            Session.Abandon();
            string url = "../Admin/login.aspx".ToString();
            Response.Redirect(url);
        }

        /// <summary>
        /// Response.Redirect ends the response when no user id is in session, so the label code
        /// below only runs for a signed-in user.
        /// </summary>
        private void SetAppDefaults() {
            if (Session["userid"] == null)
                Response.Redirect("../Admin/login.aspx?msg=Session timedout");

            lblCurrentDate.Text = "Date : " + System.DateTime.Now.ToString("dd-MMM-yyyy");
            // Copies the tokenfirstpart app setting into the session on every first load of the
            // control.
            Session["tokenpart"] = System.Configuration.ConfigurationManager.AppSettings["tokenfirstpart"];
            AppGlobal.USER_TYPE uT = (AppGlobal.USER_TYPE)Session["userTypeid"];
            lblUserID.Text = Session["userid"].ToString();
            // Session["appmode"] is read without a null check, so it must be set whenever userid
            // is.
            lblFormMode.Text = Session["appmode"].ToString();
            lbtnlevel.Text = "(Cheque)";
        }

        protected void lnkPassword_Click(object sender, System.EventArgs e) {
            Response.Redirect("ChangePassword.aspx");
        }
    }
}
