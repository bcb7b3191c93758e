/*
 * Handles the login page of the web admin area. On each request, Page_Load resets a set of
 * per-session flags. On a post, cmdLogin_Click screens the typed input and refuses a user ID that
 * already has an entry in application state. It then hashes the password, asks the LoginBZ object
 * for a user type and a role, and issues a forms-authentication cookie. For the online user type
 * it loads office settings into the session through InitApplicationVars and redirects to the
 * online main page. The language drop-down rewrites the two field labels from resource files.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace bravoDor.WebUI.Admin.UserLogin
{
    public partial class UserLogin : System.Web.UI.Page
    {
        /// <summary>
        /// Business-rules object behind every login step: credential check, role lookup, session
        /// start log and control data.
        /// </summary>
        protected bravoDor.BusinessRules.LoginBZ login = new bravoDor.BusinessRules.LoginBZ();
        /// <summary>
        /// Used only to screen the combined user ID and password text before any login work is
        /// done.
        /// </summary>
        private SystemFrameworks.Security ObjSec = new SystemFrameworks.Security();

        /// <summary>
        /// Runs on every request, postbacks included, so the session flags below are reset even
        /// during a login post; cmdLogin_Click later overrides billsubmitmode for online users.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                string msg = Request.QueryString["msg"];
                ErrorLabel1.Visible = false;
                Session["passflg"] = "0";
                Session["deductionamt"] = "0";
                Session["errorAlert"] = ""; 
                Session["budgetflag"] = "0";
                Session["appmode"] = null;
                Session["billsubmitmode"] = "C";
                Session["onlinebillflag"] = "f";  //Via Cash Counter

                // Focus is set by client ID here and again through txtUserID.Focus() below.
                SetFocus(txtUserID.ClientID);
                if (!this.Page.IsPostBack)
                {
                    SetApplicationVersion();
                }
                txtUserID.Focus();
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }

        private void SetApplicationVersion()
        {
            try
            {
                // If the "versiondetails" setting is absent, the indexer returns null and ToString
                // throws; the catch below then shows that message in the error label.
                lblAppversion.Text = ConfigurationManager.AppSettings["versiondetails"].ToString();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the page ID is already set when the
            // base init events fire.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ID = "UserLogin";
        }
        #endregion
        /// <summary>
        /// Looks for an application-state entry keyed by the typed user ID. InitApplicationVars
        /// adds that entry, so once a user has logged in, a later attempt with the same ID returns
        /// true.
        /// </summary>
        private bool CheckMultiLogins()
        {
            object serverInstance = Application.Get(txtUserID.Text);
            if (serverInstance == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Needs Session["TOCode"] set first, because the control data is fetched with it. The
        /// login switch stores it just before calling here.
        /// </summary>
        private void InitApplicationVars(AppGlobal.USER_TYPE userTypeId)
        {
            string strServer = Request.ServerVariables["HTTP_HOST"];
            string uid = txtUserID.Text;
            long lgID;
            // The returned log ID is kept in Session["gID"]. The logged location is the HTTP_HOST
            // header, a space, and the client address.
            lgID = login.doSessionStartLog(txtUserID.Text, strServer + " " + Request.UserHostAddress);
            // Marks this user ID as logged in across all sessions; CheckMultiLogins reads this
            // entry.
            Application.Add(uid, strServer);
            Session["gID"] = lgID;
            Session["userid"] = uid;
            Session["userTypeid"] = userTypeId;
            DataTable dt;
            // Only the first row is read; if the table is empty, Rows[0] throws and
            // cmdLogin_Click's catch shows the message.
            dt = login.GetControlMas(Session["TOCode"].ToString());
            Session["gOffice"] = dt.Rows[0]["Office"];
            Session["gOfficeloc"] = dt.Rows[0]["Office"];
            Session["gFin_Year"] = dt.Rows[0]["Fin_Year"];
            Session["gOfficer1"] = dt.Rows[0]["Officer1"];
            Session["gOfficer2"] = dt.Rows[0]["Officer2"];
            Session["gPaoSto"] = dt.Rows[0]["PaoSto"];
            Session["gStoCode"] = dt.Rows[0]["StoCode"];
            Session["gAuditLevel"] = dt.Rows[0]["Audit_Level"];
            Session["gPassOrderSign1"] = dt.Rows[0]["PassOrderSign1"];
            Session["gPassOrderSign2"] = dt.Rows[0]["PassOrderSign2"];
            Session["gHillStation"] = dt.Rows[0]["HillStation"];
            Session["gBudgetCheckflg"] = dt.Rows[0]["bpbudget"];
            Session["tokenno"] = "";

            // Maps user type to session mode. Auditor1, Input and Counter get BILL_PROCESS, and
            // Auditor2 and Auditor3 get BILL_UPDATE. Cheque stores the string "Cheques" and
            // SuperUser stores the USER_TYPE value itself, so the stored object's type depends on
            // the branch. Any other type keeps the null set in Page_Load.
            if (userTypeId == AppGlobal.USER_TYPE.Auditor1)
            {
                Session["appmode"] = AppGlobal.APP_MODE.BILL_PROCESS;
            }
            else if (userTypeId == AppGlobal.USER_TYPE.Auditor2 || userTypeId == AppGlobal.USER_TYPE.Auditor3)
            {
                Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
            }
            else if (userTypeId == AppGlobal.USER_TYPE.Input || userTypeId == AppGlobal.USER_TYPE.Counter)
            {
                Session["appmode"] = AppGlobal.APP_MODE.BILL_PROCESS;
            }
            else if (userTypeId == AppGlobal.USER_TYPE.Cheque)
            {
                Session["appmode"] = "Cheques";
            }
            else if (userTypeId == AppGlobal.USER_TYPE.Print)
            {
                Session["appmode"] = AppGlobal.APP_MODE.PASS_ORDER;
            }
            else if (userTypeId == AppGlobal.USER_TYPE.SuperUser)
            {
                Session["appmode"] = AppGlobal.USER_TYPE.SuperUser;
            }
            else if (userTypeId == AppGlobal.USER_TYPE.OnlineUser)
            {
                Session["appmode"] = AppGlobal.APP_MODE.ONLINE_BILL_SUBMISSION;
            }
        }

        /// <summary>
        /// Writes every server variable name and each of its values to the response as HTML lines.
        /// </summary>
        private void Test()
        {
            NameValueCollection nvcServer = Request.ServerVariables;
            string[] keys = nvcServer.AllKeys;
            for (int i = 0; i < keys.Length; i++)
            {
                Response.Write("Key: " + keys[i] + "<br>");
                string[] values = nvcServer.GetValues(keys[i]);
                for (int j = 0; j < values.Length; j++)
                {
                    Response.Write("Value " + j + ": " + values[j] + "<br>");
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Single quotes become double quotes so the message cannot close the JavaScript string
        /// literal early. Registration uses the key "click", so only one alert with that key is
        /// emitted per response.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder jsBuilder = new StringBuilder();
            jsBuilder.Append("<script language='JavaScript'>\n");
            jsBuilder.Append("alert('");
            jsBuilder.Append(errMessage);
            jsBuilder.Append("');");
            jsBuilder.Append("\n </script>");

            ClientScript.RegisterStartupScript(this.GetType(), "click", jsBuilder.ToString());
        }
        protected void cmdLogin_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The user ID and password are checked as one concatenated string; a false result
            // stops the login before any lookup.
            if (!(ObjSec.PreventSqlInjection((txtUserID.Text + txtPassword.Text))))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }

            AppGlobal.USER_TYPE userTypeId;
            string strURL = null;

            string userrole = "";

            if (CheckMultiLogins() == true)
            {
                lblMessage.Text = "User already logged in to application. Please loggout & try again.";
                ErrorAlert("User already logged in to application. Please loggout & try again...");
                return;
            }

            try
            {
                string passMD5 = bravoDor.SystemFrameworks.Security.hashMD5(txtPassword.Text);
                Session["pgLanguage"] = drplanguage.SelectedItem.Value;

                // The return value is cast to USER_TYPE; zero or a negative value means the
                // credentials were rejected.
                userTypeId = (AppGlobal.USER_TYPE)login.OnlineLoginUser(txtUserID.Text, passMD5);
                if (userTypeId <= 0)
                {
                    ErrorLabel1.Visible = true;
                    ErrorAlert("Login Failed (Invalid UserId/Password)");
                    ErrorLabel1.ErrorText = "Login Failed (Invalid UserId/Password)";
                    return;
                }
                else
                {
                    // The role is looked up by the numeric value of the user type, for example a
                    // type with value 7 is passed as "7". An empty role leads to the permission
                    // message below.
                    userrole = login.GetUserRole(Convert.ToInt64(userTypeId).ToString());

                    if (userrole.Length > 0)
                    {
                        //CREATING AUTHENTICATION COOKIIS STARTS HERE
                        FormsAuthenticationTicket tck = new FormsAuthenticationTicket(1, txtUserID.Text, DateTime.Now, DateTime.Now.AddMinutes(40), true, userrole, FormsAuthentication.FormsCookiePath);
                        string hashCokkies = FormsAuthentication.Encrypt(tck);
                        HttpCookie cookie1 = new HttpCookie(FormsAuthentication.FormsCookieName, hashCokkies);
                        // The ticket is created persistent, so the cookie gets the same expiry and
                        // survives browser restarts until then.
                        if (tck.IsPersistent == true)
                        {
                            cookie1.Expires = tck.Expiration;
                        }
                        Response.Cookies.Add(cookie1);

                        // Only the online user type gets a target URL. Any other type just sets a
                        // message, leaving strURL null when the redirect runs.
                        switch (userTypeId)
                        {
                            case AppGlobal.USER_TYPE.OnlineUser:
                                // TOCode comes from the first row of the user's record and must be
                                // in the session before InitApplicationVars reads it.
                                Session["TOCode"] = login.LoginCtaUser(txtUserID.Text).Rows[0]["TOCode"].ToString();
                                InitApplicationVars(userTypeId);
                                Session["billsubmitmode"] = "O"; //Via Online(Mobile App)
                                strURL = "../OnlineUser/OnlineMain.aspx".ToString();
                                break;
                            default:
                                lblMessage.Text = "Unable to resolve user type " + userTypeId.ToString();
                                break;
                        }

                        Session["Querytxt"] = "";
                        Session["DOCode"] = "0";
                        Session["Queryids"] = "";
                        ViewState["gTotal"] = "0";
                        userTypeId = 0;
                        // Response.Redirect ends the request, so the message set by the default
                        // case is not shown to the user.
                        Response.Redirect(strURL);
                    }
                    else
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = "You don't have permission to access this page..";
                    }
                }

            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }

        /// <summary>
        /// Stores the chosen language in the session, where cmdLogin_Click also writes it, and
        /// relabels the form at once.
        /// </summary>
        protected void drplanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session["pgLanguage"] = "";
            Session["pgLanguage"] = drplanguage.SelectedItem.Value;
            ChangeLang(Session["pgLanguage"].ToString());
        }

        private void ChangeLang(string strLanguage)
        {
            Common.Globlization.Language = strLanguage;
            // Resource files are read from the "resfiles" folder under the application's physical
            // root.
            Common.Globlization.ResourceFilePath = Request.PhysicalApplicationPath + @"resfiles";
            // Both labels are looked up by resource key in the language set above.
            lblUserName.Text = Common.Globlization.ConvertString("TN00001");
            lblPassword.Text = Common.Globlization.ConvertString("TN00002");
        }

    }


}
