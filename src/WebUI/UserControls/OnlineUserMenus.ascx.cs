/*
 * Renders the menu strip for an online user: date, user id and mode labels on first load, plus
 * links that redirect to the bill status, bill acceptance and password pages. Page_Load calls
 * SetAppDefaults, which sends a user with no Session userid back to the login page. Logout signs
 * out of forms authentication, removes the user's Application entry, logs the session end, empties
 * and abandons the Session, then redirects to the user login page.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using bravoDor.BusinessRules;
namespace bravoDor.WebUI.UserControls
{
    public class OnlineUserMenus : System.Web.UI.UserControl
    {
        protected int userTypeId;
        protected int auditLevel;
        protected Label lblCurrentDate;
        protected Label Label1;
        protected Label lblFormMode;
        protected Label Label2;
        protected Label lblUserID;
        protected Label Label3;
        protected Label lbtnlevel;
        protected LinkButton lnkhelp;
        protected LinkButton lnkPassword;
        protected LinkButton lbtnLogout;
        protected LinkButton lnkBillAccept;
        protected LinkButton lnkBillStatus;
        protected LinkButton lnkChangePassword;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!Page.IsPostBack)
                {
                

                    // SetAppDefaults may redirect; Response.Redirect ends the request by throwing
                    // ThreadAbortException, which the first catch below passes on unchanged.
                    SetAppDefaults();
                    userTypeId = Convert.ToInt32(Session["userTypeid"]);
                    // Stored one above the session's audit level; a missing value converts to 0,
                    // giving 1.
                    auditLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
                    AppGlobal.USER_TYPE MYUSER = (AppGlobal.USER_TYPE)(Session["userTypeid"]);
                    // The value returned by fnOpenWindow decides whether the link's own postback
                    // still runs.
                    lnkhelp.Attributes.Add("onclick", "return fnOpenWindow('../Helpfiles/Billaccept_help.htm');");
                    return;
                }

            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception err) { throw new ApplicationException(err.Message); }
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lnkChangePassword.Click += new System.EventHandler(this.lnkChangePassword_Click);

        }

        // =====================================  Other methods   ================
        protected void lnkBillStatus_Click(object sender, EventArgs e)
        {
            Response.Redirect("../OnlineUser/OnBillStatus.aspx");
        }

        protected void lnkBillAccept_Click(object sender, EventArgs e)
        {
            Response.Redirect("../OnlineUser/OnlineMain.aspx");
        }


   
      

        /// <summary>
        /// Order matters: the Session values are read before Session.RemoveAll, and Redirect comes
        /// last because it ends the request.
        /// </summary>
        private void EndUserSession()
        {
            if (Session["userid"] != null)
            {
                // The Application entry is keyed by the user id.
                Application.Remove(Session["userid"].ToString());
            }

            // Log End of Session
            if (Session["gID"] != null)
            {
                LoginBZ loginBz = new LoginBZ();
                loginBz.doSessionEndLog(Convert.ToInt64(Session["gID"]));
            }


            Session.RemoveAll();
            Session.Abandon();
            //Login as user should go to Userlogin.aspx page
            string UrlTgt = "../Admin/Userlogin.aspx".ToString();
            Response.Redirect(UrlTgt);
        }

        protected void lbtnLogout_Click(object sender, EventArgs e)
        {
            // Removes the forms authentication ticket before the Session is torn down.
            FormsAuthentication.SignOut();
            EndUserSession();
        }

        private void SetAppDefaults()
        {

            if (Session["userid"] == null)
            {
                // Redirect ends the request here, so the labels below are set only when a user id
                // is in Session.
                Response.Redirect("../Admin/login.aspx?msg=Session timedout");
            }

            // The format gives the day, the abbreviated month name and the four-digit year,
            // separated by hyphens, taken from the server clock.
            lblCurrentDate.Text = "Date : " + String.Format("{0:dd-MMM-yyyy}", DateTime.Now);
            // token part is read from config
            Session["tokenpart"] = System.Configuration.ConfigurationManager.AppSettings["tokenfirstpart"];

            lblUserID.Text = Session["userid"].ToString();
            // Shows the raw Session appmode value as text.
            lblFormMode.Text = Session["appmode"].ToString();
        }

        protected void lnkChangePassword_Click(object sender, EventArgs e)
        {
            Response.Redirect("../OnlineUser/Changepassword.aspx");
        }

        protected void lnkPassword_Click(object sender, EventArgs e)
        {
            Response.Redirect("../OnlineUser/Changepassword.aspx");
        }
       
    }
}
