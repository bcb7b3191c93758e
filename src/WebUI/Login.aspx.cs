/*
 * Authenticates a user by captcha, user id, password and secondary password, then sets up the
 * session and redirects to a start page chosen by user type. Page_Load resets a set of session
 * flags on every request, and this happens before cmdLogin_Click runs. cmdLogin_Click checks the
 * captcha and screens the input. It verifies credentials either through ObjSec for rows of type 31
 * or through login.LoginUser, and refuses a user whose recorded session id differs from the
 * current one. It then issues a forms-authentication ticket carrying the role and calls
 * InitApplicationVars to load office settings and the application mode into the session. The
 * language drop-down relabels the form through ChangeLang.
 */
namespace bravoDor.WebUI
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using bravoDor.SystemFrameworks;
    using bravoDor.BusinessRules;
    using bravoDor.Common;
    public  class Login : System.Web.UI.Page  {
        /// <summary>
        /// Business object used for credential checks, session-start logging, control data, role
        /// lookup and the logged-in-users record.
        /// </summary>
        protected bravoDor.BusinessRules.LoginBZ login = new LoginBZ();
		#region Input fields
		
		protected System.Web.UI.WebControls.Label lblUserName;
		protected System.Web.UI.WebControls.TextBox txtUserID;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvUserID;
		protected System.Web.UI.WebControls.Label lblPassword;
		protected System.Web.UI.WebControls.TextBox txtPassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvPassword;
        protected System.Web.UI.WebControls.Label lblSecPassword;
        protected System.Web.UI.WebControls.TextBox txtSecondaryPwd;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvSecondaryPwd;
		protected System.Web.UI.WebControls.Label lblcaptcha;
		protected MSCaptcha.CaptchaControl CaptchaControl1;
		protected System.Web.UI.WebControls.TextBox txtimgcode;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvCaptcha;
		protected System.Web.UI.WebControls.ValidationSummary errsummary;
		protected System.Web.UI.WebControls.ImageButton cmdLogin;
		
		#endregion
		
        /// <summary>
        /// Used for the input screening in cmdLogin_Click and for checking the stored passwords of
        /// type-31 users.
        /// </summary>
        bravoDor.SystemFrameworks.Security ObjSec = new Security();

        protected System.Web.UI.HtmlControls.HtmlForm frmLogin;

        //******************************************************************************
        //  Method Name     :   Page_Load()
        //  Description     :   This method gets invoked during load event of the page.
        //******************************************************************************

        private void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                string msg = Request.QueryString["msg"];
                ErrorLabel1.Visible = false;

                //--- Initialize the variables
                Session["passflg"] = "0";
                Session["deductionamt"] = "0";
                Session["errorAlert"] = "";
                Session["budgetflag"] = "0";
                Session["appmode"] = null;
                Session["billsubmitmode"] = "C";
                Session["onlinebillflag"] = "f";
                Session["billpassflag"] = "f";
                Session["InputEditMode"] = "0";
                Session["AMDate"] = "";
                Session["AMSign"] = "";
                Session["sBillTypecode"] = "0";
                //--------------------
                SetFocus(txtUserID.ClientID);

                // The version labels are filled only on first load.
                if (!Page.IsPostBack)
                {
                    SetApplicationVersion();
                }
                txtUserID.Focus();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void SetApplicationVersion()
        {
            try
            {
                // Reads versiondetails from appSettings; if the key is missing, ToString throws
                // and the catch below shows the message.
                lblAppversion.Text = System.Configuration.ConfigurationManager.AppSettings["versiondetails"].ToString();
                DataTable dtVersion = new DataTable();
                dtVersion = comm.ftpinform();
                // Only the first row of ftpinform is used; with no rows, Label2 and lblLocation
                // are left unchanged.
                if (dtVersion.Rows.Count >= 1)
                {
                    Label2.Text = dtVersion.Rows[0]["AppVersion"].ToString();
                    lblLocation.Text = dtVersion.Rows[0]["location"].ToString();
                    // Slashes in LastModified become dashes, e.g. a/b/c is shown as a-b-c,
                    // appended after the location text.
                    lblLocation.Text = lblLocation.Text + "     (Last Updation On : " + dtVersion.Rows[0]["LastModified"].ToString().Replace("/", "-") + " )";
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        //******************************************************************************
        //  Method Name     :   CheckMultiLogins()
        //  Description     :   This method is used to check if the user is logged in.
        //                      (This method not used now.)
        //******************************************************************************

        private bool CheckMultiLogins()
        {
            // Reads the application-wide entry that InitApplicationVars adds under the user id;
            // any non-null value counts as already logged in.
            object userKey = Application.Get(txtUserID.Text.ToString());
            if (userKey == null)
                return false;

            return true;
        }

        //******************************************************************************
        //  Method Name     :   InitApplicationVars()
        //  Description     :   This method is used to assign values to session variables
        //                      which are required for identifying the user mode.
        //******************************************************************************

		private void InitApplicationVars(AppGlobal.USER_TYPE userTypeId)
		{
			string hostname = Request.ServerVariables["HTTP_HOST"];
			string vUserid  = txtUserID.Text;
				
			
			
			// Logs the session start with the user id and with the host name plus client address;
			// the returned id is kept in the session as gID.
			long LoginID = login.doSessionStartLog(txtUserID.Text, hostname + " " + Request.UserHostAddress);
			// Stores the host name under the user id in application state, which is shared by all
			// sessions and read by CheckMultiLogins.
			Application.Add(vUserid , hostname );
			Session["gID"] = LoginID;
			Session["userid"] = vUserid;

			Session["userTypeid"] = userTypeId;
            // Needs Session["TOCode"] to have been set by cmdLogin_Click and at least one control
            // row for it. Only row 0 is read, and an empty table makes the next line throw.
            DataTable dtControl = login.GetControlMas(Session["TOCode"].ToString());
            Session["gOffice"] = dtControl.Rows[0]["Office"];
            // gOfficeloc takes the same Office value as gOffice.
            Session["gOfficeloc"] = dtControl.Rows[0]["Office"];
            Session["gFin_Year"] = dtControl.Rows[0]["Fin_Year"];
            Session["gOfficer1"] = dtControl.Rows[0]["Officer1"];
            Session["gOfficer2"] = dtControl.Rows[0]["Officer2"];
            Session["gPaoSto"] = dtControl.Rows[0]["PaoSto"];
            Session["gStoCode"] = dtControl.Rows[0]["StoCode"];
            Session["gAuditLevel"] = dtControl.Rows[0]["Audit_Level"];
            Session["gPassOrderSign1"] = dtControl.Rows[0]["PassOrderSign1"];
            Session["gPassOrderSign2"] = dtControl.Rows[0]["PassOrderSign2"];
            Session["gHillStation"] = dtControl.Rows[0]["HillStation"];
            Session["gBudgetCheckflg"] = dtControl.Rows[0]["bpbudget"];
            Session["tokenno"] = "";

			// Session["appmode"] may end up holding an APP_MODE value, a USER_TYPE value for
			// SuperUser, or a plain string for Cheque, Verify and Budget. Types matched by no
			// branch keep the null set in Page_Load.
			if ( (userTypeId == AppGlobal.USER_TYPE.Auditor1))
				Session["appmode"] = AppGlobal.APP_MODE.BILL_PROCESS;
            else if ((userTypeId == AppGlobal.USER_TYPE.Auditor2) || (userTypeId == AppGlobal.USER_TYPE.Auditor3))

                Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
            else if ((userTypeId == AppGlobal.USER_TYPE.Receipt) || (userTypeId == AppGlobal.USER_TYPE.Input) || (userTypeId == AppGlobal.USER_TYPE.Counter) || (userTypeId == AppGlobal.USER_TYPE.OnLineCounter) || (userTypeId == AppGlobal.USER_TYPE.AM))
                Session["appmode"] = AppGlobal.APP_MODE.BILL_PROCESS;
            else if (userTypeId == AppGlobal.USER_TYPE.Cheque)
                Session["appmode"] = "Cheques";
            else if (userTypeId == AppGlobal.USER_TYPE.Print)
                Session["appmode"] = AppGlobal.APP_MODE.PASS_ORDER;
            else if (userTypeId == AppGlobal.USER_TYPE.SuperUser)
                Session["appmode"] = AppGlobal.USER_TYPE.SuperUser;
            else if (userTypeId == AppGlobal.USER_TYPE.OnlineUser)
                Session["appmode"] = AppGlobal.APP_MODE.ONLINE_BILL_SUBMISSION;
            else if (userTypeId == AppGlobal.USER_TYPE.Verify)
                    Session["appmode"] = "INPUT_COMPILE";
            else if (userTypeId == AppGlobal.USER_TYPE.Budget)
                    Session["appmode"] = "Budget";
            // This check runs after the chain so that an Auditor4 in a PAO office gets
            // BILL_UPDATE. It relies on gPaoSto having been set above.
            if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                if (userTypeId == AppGlobal.USER_TYPE.Auditor4)
                {
                    Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                   
                }
            }
		}

        private void Test()
        {
            // Display all server variables of the request.
            int i, j;
            System.Collections.Specialized.NameValueCollection col = Request.ServerVariables;

            // Get names of all requests into a string array.
            String[] arr1 = col.AllKeys;

            // Writes every server variable name, followed by each of its values, directly into the
            // response as HTML lines.
            for (i = 0; i < arr1.Length; i++)
            {
                Response.Write("Key: " + arr1[i] + "<br>");
                String[] arr2 = col.GetValues(arr1[i]);
                for (j = 0; j < arr2.Length; j++)
                {
                    Response.Write("Value " + j + ": " + arr2[j] + "<br>");
                }
            }
        }

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			// InitializeComponent attaches the handlers, including Load, before base.OnInit, so
			// they are in place before the page's later events fire.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.drplanguage.SelectedIndexChanged += new System.EventHandler(this.drplanguage_SelectedIndexChanged);
			
			this.cmdLogin.Click += new System.Web.UI.ImageClickEventHandler(this.cmdLogin_Click);
            this.Button1.Click += new EventHandler(Button1_Click);
            
			this.ID = "Login";
			this.Load += new System.EventHandler(this.Page_Load);

		}

        /// <summary>
        /// Used by SetApplicationVersion to read the version and location row.
        /// </summary>
        CommonBZ comm = new CommonBZ();
        #endregion

		#region properties

		protected System.Web.UI.WebControls.Label lblAppversion;
		
		protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DropDownList drplanguage;
		
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		#endregion

        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblLocation;

        private void Button1_Click(object sender, EventArgs e)
        {
        }

        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot end the JavaScript string
            // literal early, e.g. don't becomes don"t.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            // The script is registered under the fixed key click, so only the first alert
            // registered in a request is emitted.
            ClientScript.RegisterStartupScript(this.GetType(), "click", sb.ToString());
        }
   

		#region Event Handlers

		//******************************************************************************
        //  Method Name     :   cmdLogin_Click()
        //  Description     :   This method is used to validate if provided inputs by user is valid.
        //******************************************************************************
		private void cmdLogin_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{

            // Validate the Captcha Control.
            CaptchaControl1.ErrorInputTooFast = string.Empty;
            CaptchaControl1.ErrorInputTooSlow = string.Empty;
			CaptchaControl1.ValidateCaptcha(txtimgcode.Text);

			if (!CaptchaControl1.UserValidated)
			{
                // Validation failures are told apart only by whether the message contains does not
                // match; every other failure is reported as a time-out.
                if (CaptchaControl1.CustomValidatorErrorMessage.Contains("does not match"))
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Captcha Text Not Valid";
                    return;
                }
                else
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Captcha Time Out";
                    return;
                }
			}
            
			// The three inputs are screened as one concatenated string before any database call,
			// so a rejection does not say which field caused it.
			if (!ObjSec.PreventSqlInjection(txtUserID.Text + txtPassword.Text + txtSecondaryPwd.Text))
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}

			int[] iResult = new int[2];
            AppGlobal.USER_TYPE iUserType = new AppGlobal.USER_TYPE();

			string vRegEntryPage = null;
            string strRole = "";

			
            try
			{

                // The hashed password goes to LoginUser; the type-31 path instead passes the plain
                // text to DecryptStringForCta.
                string sPasswd = bravoDor.SystemFrameworks.Security.hashMD5(txtPassword.Text);

                string strSecPwd = txtSecondaryPwd.Text;

                Session["pgLanguage"] = drplanguage.SelectedItem.Value;
                // This lookup by user id alone decides the path. No row means type 0 and failure,
                // a UserTypeID of 31 is checked here through ObjSec, and any other type is checked
                // by LoginUser.
                DataTable dt1 = login.LoginCtaUser(txtUserID.Text);
               
                if (dt1.Rows.Count > 0)
                {
                    if (dt1.Rows[0]["UserTypeID"].ToString() == "31")
                    {
                        // Both stored values must match: the password is checked with mode 1 and
                        // the secondary password with mode 2. A mismatch in either shows the same
                        // generic failure text.
                        if (ObjSec.DecryptStringForCta(dt1.Rows[0]["OriginalPassword"].ToString(), 1, txtPassword.Text))
                        {
                            if (ObjSec.DecryptStringForCta(dt1.Rows[0]["SecondaryPassword"].ToString(), 2, txtSecondaryPwd.Text))
                            {
                                // In both paths, Session["UserID"] holds the user type enum, not
                                // the entered id.
                                iUserType = (AppGlobal.USER_TYPE)System.Convert.ToInt16(dt1.Rows[0]["UserTypeID"]);
                                Session["Usertype"] = dt1.Rows[0]["UserTypeID"].ToString();
                                Session["UserID"] = iUserType;
                                Session["TOCode"] = dt1.Rows[0]["TOCode"].ToString();
                            }
                            else
                            {
                                ErrorLabel1.Visible = true;
                                ErrorAlert("Login Failed (Invalid UserId/Password)");
                                ErrorLabel1.ErrorText = "Login Failed (Invalid UserId/Password)";
                                return;

                            }
                        }
                        else
                        {
                            ErrorLabel1.Visible = true;
                            ErrorAlert("Login Failed (Invalid UserId/Password)");
                            ErrorLabel1.ErrorText = "Login Failed (Invalid UserId/Password)";
                            return;


                        }

                    }
                    else
                    {
                        // LoginUser returns the user type in element 0, where 0 or less fails
                        // below, and the TOCode in element 1.
                        iResult = login.LoginUser(txtUserID.Text, sPasswd, strSecPwd);

                        iUserType = (AppGlobal.USER_TYPE)iResult[0];
                        Session["Usertype"] = iResult[0];
                        Session["UserID"] = iUserType;
                        Session["TOCode"] = iResult[1].ToString();
                    }
                }
                else
                {
                    // With no row, Session["TOCode"] is not set in this request and keeps whatever
                    // it held before; an unset value becomes 0000 below.
                    iUserType = 0;
                }
                // TOCode is left-padded with zeros to four characters, e.g. 12 becomes 0012;
                // longer codes are left unchanged.
                if (Convert.ToString(Session["TOCode"]).Length < 4)
                {
                    Session["TOCode"] = Convert.ToString(Session["TOCode"]).PadLeft(4, '0');
                }
                if ((int)iUserType > 0)
                {
                    // Exactly one row whose SessionId differs from the current session stops the
                    // login. Zero rows, more than one row, or a matching id let it continue.
                    DataTable dtBillProcessingQtr = login.CheckUsersAvailable(txtUserID.Text.Trim());
                    if (dtBillProcessingQtr.Rows.Count == 1)
                    {
                        if (dtBillProcessingQtr.Rows[0]["SessionId"].ToString() != Session.SessionID.ToString())
                        {
                            lblMessage.Text = "User already logged in to application.";
                            ErrorAlert("User already logged in to application.");
                            return;
                        }
                    }
                }
               
				// Type 0 from a missing row, or a non-positive result from LoginUser, ends the
				// attempt here.
				if ((int)iUserType <= 0)
				{
					ErrorLabel1.Visible = true;
					ErrorAlert("Login Failed (Invalid UserId/Password)");
					ErrorLabel1.ErrorText = "Login Failed (Invalid UserId/Password)" ;
					return ;
				}
                // Auditor4 is allowed only where the office is a PAO. InitApplicationVars is
                // called first because gPaoSto comes from the control row it loads.
                if (iUserType == AppGlobal.USER_TYPE.Auditor4)
                {
                    InitApplicationVars(iUserType);
                    if (Session["gPaoSto"].ToString().ToUpper().Trim() != "PAO")
                    {
                        ErrorLabel1.Visible = true;
                        ErrorAlert("You don't have permission to access this page...");
                        ErrorLabel1.ErrorText = "You don't have permission to access this page...";
                        return;
                    }
                }
				/*
				 * Format the Cookie and adding it to the cookie.
				 * */
                strRole = login.GetUserRole(Convert.ToInt64(iUserType).ToString());
                // An empty role means no ticket and no redirect, only the permission message in
                // the else branch.
                if (strRole.Length > 0)
                {
                    System.Web.Security.FormsAuthenticationTicket tkt;
                    string cookiestr;
                    HttpCookie ck;

                    // A version-1 ticket for the entered user id, valid for 40 minutes from now,
                    // persistent, with the role as user data and the configured forms cookie path.
                    tkt = new System.Web.Security.FormsAuthenticationTicket(1, txtUserID.Text, DateTime.Now, DateTime.Now.AddMinutes(40),
                       true, strRole, System.Web.Security.FormsAuthentication.FormsCookiePath);
                    cookiestr = System.Web.Security.FormsAuthentication.Encrypt(tkt);
                    ck = new HttpCookie(System.Web.Security.FormsAuthentication.FormsCookieName, cookiestr);
                    // Because the ticket is persistent, the cookie is given the ticket's expiry,
                    // so it outlives the browser session for up to 40 minutes.
                    if (tkt.IsPersistent) ck.Expires = tkt.Expiration;
                    Response.Cookies.Add(ck);

                    // Each listed type runs InitApplicationVars and then picks its start page; G1,
                    // dep and MiseReport share the same page.
                    switch (iUserType)
                    {
						case AppGlobal.USER_TYPE.Counter:
							InitApplicationVars(iUserType);						
							vRegEntryPage = @"../Counter/EcsNewCounterMain.aspx".ToString();
							break;

						case AppGlobal.USER_TYPE.Auditor1:
						case AppGlobal.USER_TYPE.Auditor2:
						case AppGlobal.USER_TYPE.Auditor3:
						case AppGlobal.USER_TYPE.Auditor4:
							InitApplicationVars(iUserType);	
							vRegEntryPage = @"../Audit/AuditDefault.aspx".ToString();
							break;


						case AppGlobal.USER_TYPE.Cheque:
                            InitApplicationVars(iUserType);	
							vRegEntryPage = @"../Cheque/chequeentry.aspx";
							break;
							

						case AppGlobal.USER_TYPE.Input:
                            InitApplicationVars(iUserType);	
                            vRegEntryPage = @"../Input/InputMain.aspx".ToString();
							break;

						case AppGlobal.USER_TYPE.Receipt:
						
                            InitApplicationVars(iUserType);	
                            vRegEntryPage = @"../Input/ReceiptMain.aspx".ToString();
							break;

						case AppGlobal.USER_TYPE.Super:							
                            InitApplicationVars(iUserType);	
							vRegEntryPage = @"../Super/MainMenu.aspx".ToString(); 
							break;

                        case AppGlobal.USER_TYPE.AM:

                            InitApplicationVars(iUserType);
                            vRegEntryPage = @"../AMReports/Recipt.aspx".ToString();
                            break;

                        case AppGlobal.USER_TYPE.G1:

                            InitApplicationVars(iUserType);
                            vRegEntryPage = @"../MiseReports/Main.aspx".ToString();
                            break;

						case AppGlobal.USER_TYPE.dep:

                            InitApplicationVars(iUserType);
							vRegEntryPage = @"../MiseReports/Main.aspx".ToString();
							break;

                        case AppGlobal.USER_TYPE.Master:
                            InitApplicationVars(iUserType);
                            vRegEntryPage = @"../Admin/DDOLogin.aspx".ToString();
                            break;


						case AppGlobal.USER_TYPE.OnLineCounter :
							InitApplicationVars(iUserType);	
							vRegEntryPage = @"../Counter/OnlineBillCounter.aspx".ToString();
							break;
						
						case AppGlobal.USER_TYPE.MHChange:
							InitApplicationVars(iUserType);
							vRegEntryPage=@"../Admin/MHCodeChange.aspx".ToString();
							break;
							
						case AppGlobal.USER_TYPE.MiseReport:
							InitApplicationVars(iUserType);	
							vRegEntryPage = @"../MiseReports/Main.aspx";
							break;
							
						case AppGlobal.USER_TYPE.Administrator :
							InitApplicationVars(iUserType);
							vRegEntryPage = @"../Admin/AdminHome.aspx".ToString();
							break;

						case AppGlobal.USER_TYPE.Print :
							InitApplicationVars(iUserType);	
							vRegEntryPage = @"../Admin/PrintDefault.aspx".ToString();
							break;
						
						case AppGlobal.USER_TYPE.Query:
							InitApplicationVars(iUserType);
							vRegEntryPage = @"../Query/QueryDefault.aspx".ToString();
							break;
						
						case AppGlobal.USER_TYPE.Bank:
							InitApplicationVars(iUserType);
							vRegEntryPage = @"../Bank/BankChallanAccept.aspx".ToString();
							break;

						case AppGlobal.USER_TYPE.ScrollUpload:
							InitApplicationVars(iUserType);	
							vRegEntryPage = @"../ScrollUpload/ScrollHome.aspx".ToString();
							break;
						
						case AppGlobal.USER_TYPE.Report :
							InitApplicationVars(iUserType);
							Session["Fdt"]="";
							Session["Tdt"]="";
							vRegEntryPage = @"../Reports/AGReportMenus.aspx" ;
							break ;
						    
						case AppGlobal.USER_TYPE.SuperUser:
							InitApplicationVars(iUserType);
							vRegEntryPage = @"../SuperUser/SPDefault.aspx".ToString();
							break;

                        case AppGlobal.USER_TYPE.OnlineUser:
                            InitApplicationVars(iUserType);
                            // Replaces the C set in Page_Load with O for users of the online type.
                            Session["billsubmitmode"] = "O";
							vRegEntryPage = @"../OnlineUser/OnlineMain.aspx".ToString();
							break;
						
						case AppGlobal.USER_TYPE.Ecs:
							InitApplicationVars(iUserType);	
							vRegEntryPage = @"../Admin/EcsHome.aspx".ToString();
							break;
							
						case AppGlobal.USER_TYPE.Budget:
							InitApplicationVars(iUserType);	
							vRegEntryPage = @"../Admin/BudgetHome.aspx".ToString();
							break;

						case AppGlobal.USER_TYPE.Verify:
							InitApplicationVars(iUserType);
							vRegEntryPage = @"../Input/ChequeInput.aspx".ToString();
							break;
						
						case AppGlobal.USER_TYPE.upload:
							InitApplicationVars(iUserType);
							vRegEntryPage=@"../Reports/uploadMenus.aspx".ToString();
							break;
						case AppGlobal.USER_TYPE.CTA:
							InitApplicationVars(iUserType);
							vRegEntryPage = @"../Admin/RevertEcsBatch.aspx".ToString();
							break;

						// An unlisted type only sets lblMessage, and vRegEntryPage stays null for
						// the redirect below.
						default:
							lblMessage.Text = "Unable to resolve user type " + iUserType.ToString();
                            break ;
					}
				
			        Session["Querytxt"] = "";
			        Session["DOCode"]="0";
                    Session["Queryids"]="";
			        ViewState["gTotal"] = "0";
                    iUserType = (AppGlobal.USER_TYPE)0;
                    // Records the upper-cased user id together with the session id, client
                    // address, server machine name and TOCode before leaving the page.
                    login.UsersAvailableIns(txtUserID.Text.Trim().ToUpper(), Session.SessionID.ToString(), HttpContext.Current.Request.UserHostAddress, System.Environment.MachineName, Session["TOCode"].ToString());
					Response.Redirect(vRegEntryPage);
				}
				else
				{
					ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "You don't have permission to access this page..";
				}
            }
			catch(Exception ex)
			{
				// Errors from any step, including data lookups and session reads, are shown as
				// their raw message.
				ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
				return ;
			}
		}

		private void drplanguage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["pgLanguage"] = "";
			// Stores the chosen language in the session, then relabels the form in that language.
			Session["pgLanguage"] = drplanguage.SelectedItem.Value;
			ChangeLang(Session["pgLanguage"].ToString());
		}
		
		/// <summary>
		/// Function for changing the language specific
		/// to the culture selected.
		/// </summary>
		/// <param name="strLanguage"></param>
		private void ChangeLang(string strLanguage)
		{
			// The language and the resource folder under the application's physical path are set
			// before the lookups, since ConvertString is called right after them for the three
			// labels.
			Globlization.Language = strLanguage;
			Globlization.ResourceFilePath = Request.PhysicalApplicationPath + "\\WebUI\\resfiles";

			lblUserName.Text = Globlization.ConvertString("TN00001");
			lblPassword.Text = Globlization.ConvertString("TN00002");
            lblSecPassword.Text = Globlization.ConvertString("TN00003");
		}


		#endregion


        protected void Button1_Click1(object sender, EventArgs e)
        {
            // Clears lblMessage, where cmdLogin_Click puts the already-logged-in and
            // unresolved-type messages.
            lblMessage.Text = string.Empty;
        }
		
}
}
