/*
 * Builds the shared header for the bill-processing pages. On first load it reads the user type and
 * other values from Session, then shows, hides and captions the menu links for that type.
 * SetAppDefaults does most of this setup and can redirect to login before Page_Load continues;
 * ChangeLang may then replace captions with resource-file text. The bill-passing, input and
 * pass-order handlers share one gate on Session["tokenno"] and the objection count, then call
 * CommonBZ status checks before redirecting. RedirectUserPage is the common exit that picks a
 * user's home page, and EndUserSession tears the session down.
 */
namespace bravoDor.WebUI.UserControls
{
    using System;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using bravoDor.BusinessRules;
    using bravoDor.Common;
    using bravoDor.WebUI;

    public partial class TopHeader : UserControl
    {
        /// <summary>
        /// Numeric form of Session["userTypeid"], set only on the first load, so it stays zero
        /// during postbacks.
        /// </summary>
        protected int userTypeId;
        /// <summary>
        /// One more than Session["gAuditLevel"]. Page_Load gives the transfer caption to an auditor
        /// whose type number is below it: gAuditLevel 2 makes this 3, so type 2 sees transfer and
        /// type 3 sees passing.
        /// </summary>
        protected int auditLevel;

        protected BillInfo BillInfo1;
        /// <summary>
        /// Business object used for the bill status checks, bill passing and the input-screen
        /// lookup.
        /// </summary>
        CommonBZ common = new CommonBZ();
        protected System.Web.UI.WebControls.LinkButton lnkmainmenu;
        protected System.Web.UI.WebControls.Label lblCurrentDate;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label lblTOCode;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label lblFormMode;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label lblUserID;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label lbtnlevel;
        protected System.Web.UI.WebControls.LinkButton lnkhelp;
        protected System.Web.UI.WebControls.LinkButton lnkPassword;
        protected System.Web.UI.WebControls.LinkButton lbtnLogout;
        protected System.Web.UI.WebControls.Panel pnlAuditorlinks;
        protected System.Web.UI.WebControls.LinkButton lnlbillstatus;
        protected System.Web.UI.WebControls.LinkButton lnkEditTokenNo;
        protected System.Web.UI.WebControls.LinkButton lnkResetBillStatus;
        protected System.Web.UI.WebControls.LinkButton lbtnBillProcess;
        protected System.Web.UI.WebControls.LinkButton lnkInput;
        protected System.Web.UI.WebControls.LinkButton lbtnWages;
        protected System.Web.UI.WebControls.LinkButton lbtnBillPassing;
        protected System.Web.UI.WebControls.LinkButton lbtnModifyBill;
        protected System.Web.UI.WebControls.LinkButton lnkmainmenu1;
        /// <summary>
        /// Script text collected before routing: lbtnBillPassing_Click starts it with an opening
        /// script tag and appends a success alert, and RedirectUserPage puts it ahead of the
        /// auditor window.open call.
        /// </summary>
        protected string strErrmessage = "";
        protected System.Web.UI.WebControls.LinkButton lnkbtnBillRegister;
        protected System.Web.UI.WebControls.LinkButton lnkBillregisterBAS;
        protected System.Web.UI.WebControls.LinkButton lnkUnitRegister;
        protected System.Web.UI.WebControls.LinkButton lbtnOnlineBills;
        protected System.Web.UI.WebControls.LinkButton lnkbtnVolume;
        protected System.Web.UI.WebControls.LinkButton lnkbtnBillReceive;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Audit;
        protected System.Web.UI.WebControls.LinkButton LinkBtnDCRA;
        protected System.Web.UI.WebControls.LinkButton LinkBtnGPF;
        protected System.Web.UI.WebControls.LinkButton LinkMHChange;
        protected System.Web.UI.WebControls.Panel PnlAM;
        protected System.Web.UI.WebControls.LinkButton lnkAMReceipt;
        protected System.Web.UI.WebControls.LinkButton lnkAMCRChallan;
        protected System.Web.UI.WebControls.LinkButton lnkAMFunds;
        protected System.Web.UI.WebControls.LinkButton linkAM;
        /// <summary>
        /// Supplies the per-auditor objection count that gates the bill-passing, input and
        /// pass-order handlers.
        /// </summary>
        CheckListBZ check = new CheckListBZ();
        /// <summary>
        /// Set to "T" only by lbtnBillProcess_Click just before it calls RedirectUserPage. A new
        /// control instance serves each request, so it starts as "F" on every postback.
        /// </summary>
        private string flag = "F";

        /// <summary>
        /// Role setup runs only on the first load, while the online-user check at the end runs on
        /// every request, including postbacks.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.Page.IsPostBack)
                {
                    lbtnBillProcess.Visible = true;

                    // Must run first: it redirects to login when Session["userid"] is missing.
                    // That redirect ends the request before the reads and casts below touch the
                    // session.
                    SetAppDefaults();

                    userTypeId = Convert.ToInt32(Session["userTypeid"]);
                    auditLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;

                    // Reads the same session value as the enum, so the stored object has to unbox
                    // to AppGlobal.USER_TYPE for this cast to succeed.
                    AppGlobal.USER_TYPE userType = (AppGlobal.USER_TYPE)Session["userTypeid"];

                    //Add Help File Default
                    AddHelpFile();

                    if (AppGlobal.USER_TYPE.Auditor2 == userType || AppGlobal.USER_TYPE.Auditor3 == userType || AppGlobal.USER_TYPE.Auditor1 == userType)
                    {
                        Audit.Visible = true;
                        // Example: gAuditLevel 2 makes auditLevel 3, so an auditor whose type
                        // number is 2 takes this branch and one whose number is 3 takes the else
                        // branch.
                        if (userTypeId < auditLevel)
                        {
                            // ChangeLang below assigns lbtnBillPassing.Text again from a resource
                            // key, so the resource entry decides the caption finally shown.
                            lbtnBillPassing.Text = "Bill Transfer";

                            // With no stored language, the captions come from the ENGLISH
                            // resources.
                            if (Session["pgLanguage"] != null)
                                ChangeLang(Session["pgLanguage"].ToString());
                            else
                                ChangeLang("ENGLISH");
                        }
                        else
                        {
                            lbtnBillPassing.Text = "Bill Passing";
                            // Of all auditors, only those at or above auditLevel get LinkMHChange
                            // made visible.
                            LinkMHChange.Visible = true;


                        }
                    }
                    else
                    {
                        Audit.Visible = false;
                    }



                }

                //For Online User
                if (Session["billsubmitmode"].ToString().ToLower() == "o")
                {
                    // Runs on postbacks too, which keeps the auditor panel hidden for online
                    // submission mode. Session["billsubmitmode"] must be set, because ToString is
                    // called on it directly.
                    Disablelinks4OnlineUser();
                }
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception err)
            {
                // Redirect aborts are rethrown unchanged above. Any other error is rethrown as an
                // ApplicationException that carries only the original message, not its type or
                // stack.
                throw new ApplicationException(err.Message);
            }
        }

        /// <summary>
        /// Attaches a client-side fnOpenWindow call to the help link by comparing the string form
        /// of Session["userTypeid"] with user-type names. Types not listed get no onclick
        /// attribute.
        /// </summary>
        private void AddHelpFile()
        {
            switch (Session["userTypeid"].ToString())
            {
                case "Auditor1":
                case "Auditor2":
                case "Auditor3":
                    // Returning the function's result from onclick lets the script decide whether
                    // the link's own postback still happens.
                    lnkhelp.Attributes.Add("onclick", "return fnOpenWindow('../Helpfiles/Auditordefault_help.htm');");
                    break;
                case "Input":
                    lnkhelp.Attributes.Add("onclick", "return fnOpenWindow('../Helpfiles/input_help.htm');");
                    break;
            }
        }

        /// <summary>
        /// Online bills received link is hided and displayed based on settings in web.config
        /// </summary>
        private void EnableLinks4OnlineBills()
        {
            // Convert.ToBoolean yields false for a missing setting. It throws FormatException for
            // any text other than true or false, in any letter case.
            if (Convert.ToBoolean(ConfigurationManager.AppSettings["OnlineBillAcceptMode"]))
            {
                lbtnOnlineBills.Visible = true;
            }
            else
            {
                lbtnOnlineBills.Visible = false;
            }
        }

        private void Disablelinks4OnlineUser()
        {
            // Only the panel is hidden; the links inside it keep whatever visibility
            // SetAppDefaults gave them.
            pnlAuditorlinks.Visible = false;
        }

        /// <summary>
        /// Sets the language and resource folder on Common.Globlization, then relabels five buttons
        /// by resource key. This overwrites any caption that SetAppDefaults or Page_Load gave those
        /// buttons.
        /// </summary>
        private void ChangeLang(string strLanguage)
        {

            // These members are reached through type names rather than an instance of this
            // control, so the language setting is shared state rather than held per control.
            Common.Globlization.Language = strLanguage;
            // The resource folder is the application's physical root plus WebUI\resfiles.
            Common.Globlization.ResourceFilePath = Request.PhysicalApplicationPath + "WebUI\\resfiles";


            lbtnBillProcess.Text = Common.Globlization.ConvertString("TNA00001");
            lbtnModifyBill.Text = Common.Globlization.ConvertString("TNA00002");
            lnkInput.Text = Common.Globlization.ConvertString("TNA00003");
            lbtnWages.Text = Common.Globlization.ConvertString("TNA00004");
            lbtnBillPassing.Text = Common.Globlization.ConvertString("TNA00005");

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion
        private void txtdate_TextChanged(object sender, System.EventArgs e)
        {

        }



        /// <summary>
        /// Fills the date, user id, mode and TOCode labels, then shows, hides and captions the
        /// links for the one matching user type. It redirects to login when the session has no user
        /// or when no branch matches the type.
        /// </summary>
        private void SetAppDefaults()
        {
            if (Session["userid"] == null)
            {
                // Response.Redirect ends the request here, so the Session["userid"] dereference
                // below never runs on a null value.
                Response.Redirect("../Admin/login.aspx?msg=Session timedout");
            }

            //Current Date
            lblCurrentDate.Text = "Date : " + System.DateTime.Now.ToString("dd-MMM-yyyy");

            // Copies the tokenfirstpart app setting into session on each first load.
            Session["tokenpart"] = ConfigurationManager.AppSettings["tokenfirstpart"];

            AppGlobal.USER_TYPE userType = (AppGlobal.USER_TYPE)Session["userTypeid"];

            // Session["appmode"] and Session["TOCode"] must also be present, because ToString on a
            // missing key throws.
            lblUserID.Text = Session["userid"].ToString();
            lblFormMode.Text = Session["appmode"].ToString();
            lblTOCode.Text = Session["TOCode"].ToString();

            // Counter users lose all bill links. Captions are still assigned to the now-hidden
            // buttons.
            if (AppGlobal.USER_TYPE.Counter == userType)
            {
                lbtnBillProcess.Visible = false;
                lnlbillstatus.Visible = false;
                lbtnModifyBill.Visible = false;
                lbtnBillPassing.Visible = false;
                lbtnWages.Visible = false;
                lnkInput.Visible = false;
                lnkmainmenu1.Visible = false;

                lbtnBillProcess.Text = "Bill Process";
                lbtnModifyBill.Text = "Modify Entry";
                lbtnBillPassing.Text = "Bill Passing";
                lbtnlevel.Text = "( Counter )";
            }
            else if (AppGlobal.USER_TYPE.Input == userType || AppGlobal.USER_TYPE.Receipt == userType)
            {
                // Input and Receipt users get the main-menu link instead of the bill links, and
                // the form-mode label and its caption are blanked.
                lbtnBillProcess.Visible = false;
                lbtnModifyBill.Visible = false;
                lbtnBillPassing.Visible = false;
                lbtnWages.Visible = false;
                lnkInput.Visible = false;
                lnlbillstatus.Visible = false;
                lnkmainmenu1.Visible = true;
                lbtnOnlineBills.Visible = false;
                lbtnBillProcess.Text = "Entry";
                lbtnModifyBill.Text = "Modify";
                lbtnlevel.Text = "( Input )";
                Label1.Visible = false;
                lblFormMode.Text = "";
            }
            else if (AppGlobal.USER_TYPE.AM == userType)
            {
                // AM users swap the auditor panel for the AM panel, and no captions or language
                // change is applied for them.
                pnlAuditorlinks.Visible = false;
                PnlAM.Visible = true;

            }
            else if (AppGlobal.USER_TYPE.Auditor1 == userType)
            {
                // Auditor level 1 gets bill process, modify, passing, status, token edit and
                // status reset. The online-bills link depends on configuration, and the wages
                // button is enabled but its visibility is left to the markup.
                lbtnBillProcess.Visible = true;
                lbtnModifyBill.Visible = true;
                lbtnBillPassing.Visible = true;

                lnlbillstatus.Visible = true;
                lnkmainmenu1.Visible = false;

                lnkEditTokenNo.Visible = true;
                lnkResetBillStatus.Visible = true;
                lbtnWages.Enabled = true;
                EnableLinks4OnlineBills();
                lbtnBillProcess.Text = "Bill Process";
                lbtnBillPassing.Text = "Bill Passing";
                lbtnlevel.Text = "( Auditor Level 1 )";

                if (Session["pgLanguage"] != null)
                    ChangeLang(Session["pgLanguage"].ToString());
                else
                    ChangeLang("ENGLISH");


            }
            else if (AppGlobal.USER_TYPE.Auditor2 == userType || AppGlobal.USER_TYPE.Auditor3 == userType ||
                (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO" && AppGlobal.USER_TYPE.Auditor4 == userType))
            {
                {
                    // Auditor4 reaches this branch only when Session["gPaoSto"], trimmed and
                    // upper-cased, equals "PAO". Otherwise it falls through the later checks,
                    // matches none, and is redirected to login.
                    lnkEditTokenNo.Visible = true;
                    lnkResetBillStatus.Visible = true;
                }
                lbtnBillPassing.Visible = true;
                lnlbillstatus.Visible = true;
                lbtnBillProcess.Visible = true;
                lbtnModifyBill.Visible = true;
                lbtnBillPassing.Visible = true;
                lbtnWages.Visible = true;
                lnkmainmenu1.Visible = false;
                EnableLinks4OnlineBills();
                lbtnBillProcess.Text = "Bill Process";
                lbtnBillPassing.Text = "Bill Passing";
                // The caption falls back to level 4 because only Auditor2, Auditor3 and the PAO
                // Auditor4 can reach this branch.
                if (AppGlobal.USER_TYPE.Auditor2 == userType)
                    lbtnlevel.Text = "( Auditor Level 2)";
                else if (AppGlobal.USER_TYPE.Auditor3 == userType)
                    lbtnlevel.Text = "( Auditor Level 3)";
                else
                    lbtnlevel.Text = "( Auditor Level 4)";

                if (Session["pgLanguage"] != null)
                    ChangeLang(Session["pgLanguage"].ToString());
                else
                    ChangeLang("ENGLISH");
            }
            else if (AppGlobal.USER_TYPE.Cheque == userType)
            {
                // Unlike Print and Verify, Cheque leaves lbtnBillPassing as the markup set it and
                // shows the main-menu link.
                Label1.Visible = false;
                lnlbillstatus.Visible = false;
                lblFormMode.Text = "";
                lbtnBillProcess.Visible = false;
                lbtnModifyBill.Visible = false;
                lbtnWages.Visible = false;
                lnkInput.Visible = false;
                lbtnlevel.Text = "(Cheque)";
                lnkmainmenu1.Visible = true;
            }
            else if (AppGlobal.USER_TYPE.Print == userType)
            {
                // Print also hides the online-bills link.
                Label1.Visible = false;
                lnlbillstatus.Visible = false;
                lblFormMode.Text = "";
                lbtnBillPassing.Visible = false;
                lbtnBillProcess.Visible = false;
                lbtnModifyBill.Visible = false;
                lbtnWages.Visible = false;
                lnkInput.Visible = false;
                lbtnlevel.Text = "(Printing)";
                lbtnOnlineBills.Visible = false;
            }
            else if (AppGlobal.USER_TYPE.Verify == userType)
            {
                // Verify hides the same bill links as Print but leaves lbtnOnlineBills and the
                // main-menu link as the markup set them.
                Label1.Visible = false;
                lnlbillstatus.Visible = false;
                lblFormMode.Text = "";
                lbtnBillPassing.Visible = false;
                lbtnBillProcess.Visible = false;
                lbtnModifyBill.Visible = false;
                lbtnWages.Visible = false;
                lnkInput.Visible = false;
                lbtnlevel.Text = "(Input-Compile)";
            }
            else if (AppGlobal.USER_TYPE.OnlineUser == userType)
            {
                // Online users only lose the auditor panel here; Page_Load hides it again when
                // Session["billsubmitmode"] is "o".
                Disablelinks4OnlineUser();
            }
            else
            {
                // The enum name is included in the msg query value.
                Response.Redirect("../Admin/login.aspx?msg=Unable to map user type id " + userType.ToString());
            }
        }

        /// <summary>
        /// Chooses where the user goes next. Flag "T" goes to the audit default and a non-empty
        /// Session["AMDate"] goes to the AM main form. Otherwise the user type picks a home page,
        /// and any type not listed ends the session.
        /// </summary>
        private void RedirectUserPage()
        {
            object userTypeID = Session["userTypeid"];

            if (userTypeID == null)
            {
                // Each Response.Redirect ends the request, so later steps run only when no earlier
                // redirect fired.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
            }
            // Flag is "T" only when lbtnBillProcess_Click called this in the same request; it is
            // reset before redirecting.
            if (flag == "T")
            {
                flag = "F";
                Response.Redirect("../Audit/AuditDefault.aspx");
            }

            // Session["passflg"] is set before the AM and per-type routing. Session["AMDate"] must
            // be present, because ToString is called on it.
            Session["passflg"] = "1";
            if (Session["AMDate"].ToString() != "")
            {
                Response.Redirect("../Admin/AMMainForm.aspx");
            }
            else
            {
                // The session value is held as an object, so it must unbox to AppGlobal.USER_TYPE.
                switch ((AppGlobal.USER_TYPE)userTypeID)
                {
                    case AppGlobal.USER_TYPE.Auditor1:
                    case AppGlobal.USER_TYPE.Auditor2:
                    case AppGlobal.USER_TYPE.Auditor3:
                    case AppGlobal.USER_TYPE.Auditor4:
                        LiteralControl mylitarl = new LiteralControl();
                        // Auditors are sent by a script literal rather than a server redirect. Any
                        // alert collected in strErrmessage, such as the transfer message, runs
                        // ahead of the window.open call.
                        mylitarl.Text = strErrmessage + "window.open('../Audit/AuditDefault.aspx','_self');</script>";
                        this.Page.Controls.Add(mylitarl);
                        break;
                    case AppGlobal.USER_TYPE.Receipt:
                        LiteralControl mylitarl1 = new LiteralControl();
                        mylitarl1.Text = strErrmessage + "window.open('../Input/ReceiptMain.aspx','_self');</script>";
                        this.Page.Controls.Add(mylitarl1);
                        Response.Redirect("../Input/ReceiptMain.aspx");
                        break;
                    case AppGlobal.USER_TYPE.Input:
                        LiteralControl mylitarl2 = new LiteralControl();
                        mylitarl2.Text = strErrmessage + "window.open('../Input/InputMain.aspx','_self');</script>";
                        this.Page.Controls.Add(mylitarl2);
                        Response.Redirect("../Input/InputMain.aspx");
                        break;
                    case AppGlobal.USER_TYPE.Cheque:
                        Response.Redirect("../Cheque/chequeentry.aspx");
                        break;
                    default:
                        //End User session
                        EndUserSession();
                        break;
                }
            }

        }


        /// <summary>
        /// Clears the current token and sets flag, so RedirectUserPage goes straight to
        /// AuditDefault.aspx.
        /// </summary>
        protected void lbtnBillProcess_Click(object sender, System.EventArgs e)
        {
            Session["tokenno"] = "";
            flag = "T";
            RedirectUserPage();
        }

        /// <summary>
        /// Switches the session to BILL_UPDATE before routing home, so a later GetInputScreen uses
        /// the edit status check.
        /// </summary>
        protected void lbtnModifyBill_Click(object sender, System.EventArgs e)
        {
            Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
            RedirectUserPage();
        }

        /// <summary>
        /// Passes or transfers the bill in Session["tokenno"]. After the objection gate it requires
        /// input, an input update and a pass order. The final-level auditor is then sent to pass
        /// the bill, and anyone else transfers it through CommonBZ.DoBillPass.
        /// </summary>
        protected void lbtnBillPassing_Click(object sender, System.EventArgs e)
        {
            // An empty token makes the click do nothing.
            if (Session["tokenno"].ToString().Length > 0)
            {
                // When an objection is recorded in session, a zero per-auditor objection count for
                // this token stops the click here without a message.
                if (Session["Objection"] != null && Session["Objection"].ToString() != "")
                {
                    int res = 0;
                    res = check.GetAuditorwiseObjectioncount(Convert.ToInt64(Session["tokenno"].ToString()), Session["UserID"].ToString());
                    if (res == 0)
                    { return; }
                }

                // These session resets and the script prefix are set before any check, so they
                // stay in effect even when a later check stops the click.
                Session["deductionamt"] = "0";
                Session["onlinebillflag"] = "f";
                strErrmessage = "<script>";
                LiteralControl mylitarl = new LiteralControl();
                try
                {
                    short userTypeID = Convert.ToInt16(Session["userTypeid"]);
                    // A non-empty AMDate sends the user to the AM main form through
                    // RedirectUserPage.
                    if (Session["AMDate"].ToString() != "")
                    {
                        Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                        RedirectUserPage();
                    }
                    // These types skip the objection-list requirement by setting billpassflag to
                    // "t". Any other type needs it already "t" in session, or it gets the
                    // objection-list alert. The key must exist, because ToString is called on it.
                    switch ((AppGlobal.USER_TYPE)userTypeID)
                    {
                        case AppGlobal.USER_TYPE.Input:
                        case AppGlobal.USER_TYPE.Administrator:
                        case AppGlobal.USER_TYPE.Cheque:
                        case AppGlobal.USER_TYPE.Bank:
                        case AppGlobal.USER_TYPE.SuperUser:
                        case AppGlobal.USER_TYPE.OnlineUser:
                            Session["billpassflag"] = "t";
                            break;
                    }

                    if (Session["billpassflag"].ToString() == "t")
                    {

                        if (Session["tokenno"].ToString() != "")
                        {
                            // A token of "0" skips the three status checks and goes straight to
                            // passing or transfer.
                            if (Session["tokenno"].ToString() != "0")
                            {
                                // The checks run in order: input present, input updated, pass
                                // order present. The first failure shows its alert and stops.
                                if (!(common.CheckInputStatus(Convert.ToInt64(Session["tokenno"].ToString()))))
                                {
                                    string url = "../Audit/PassOrder.aspx".ToString();
                                    url = "<script>alert('Input is required for - Bill Passing...');";
                                    url = url + "window.open('" + "../Audit/PassOrder.aspx".ToString() + "','_self');</script>";
                                    mylitarl.Text = "<script>alert('Input is required for - Bill Passing...');</script>";
                                    this.Page.Controls.Add(mylitarl);
                                    return;
                                }
                                else
                                {
                                    if (!(common.CheckInputByStatus(Convert.ToInt64(Session["tokenno"].ToString()))))
                                    {
                                        mylitarl.Text = "<script>alert('Input Updation is required for - Bill Passing......');</script>";
                                        this.Page.Controls.Add(mylitarl);
                                        return;
                                    }
                                    else
                                    {

                                        if (!(common.CheckPassOrder(Convert.ToInt64(Session["tokenno"].ToString()))))
                                        {
                                            mylitarl.Text = "<script>alert('Pass Order is required for - Bill Passing...');</script>";
                                            this.Page.Controls.Add(mylitarl);
                                            return;
                                        }
                                    }
                                }
                            }
                            // The flag is cleared once the checks pass, so a later click needs it
                            // set again before it can proceed.
                            Session["billpassflag"] = "f";
                            // The user whose type number equals gAuditLevel + 1 is the passing
                            // level; for example, gAuditLevel 2 lets type 3 pass. Anyone else
                            // transfers.
                            if ((int)userTypeID == (Convert.ToInt32(Session["gAuditLevel"]) + 1))
                            {
                                Session["appmode"] = AppGlobal.APP_MODE.BILL_PASSING;
                                Response.Redirect("../Audit/AuditDefault.aspx");
                            }
                            else
                            {
                                bool transferred = false;
                                AppGlobal.USER_TYPE userTypeid = (AppGlobal.USER_TYPE)Session["userTypeid"];


                                // Session keys are case-insensitive, so Tokenno reads the same
                                // entry as tokenno.
                                if (Session["Tokenno"].ToString().Length > 0)
                                {
                                    // A PAO Auditor4 counts as transferred without a database
                                    // call, and any other Auditor4 stays untransferred. Every
                                    // other type transfers through DoBillPass with its type
                                    // number.
                                    if ((Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO") && (AppGlobal.USER_TYPE.Auditor4 == userTypeid))
                                        transferred = true;
                                    if (AppGlobal.USER_TYPE.Auditor4 != userTypeid)
                                        transferred = common.DoBillPass(Convert.ToInt64(Session["Tokenno"].ToString()), Convert.ToInt16(Session["userTypeid"]));
                                    if (transferred)
                                    {
                                        // On success the token is cleared and the alert is
                                        // appended to strErrmessage, which RedirectUserPage emits
                                        // for auditors before reloading the audit default.
                                        string strphrase = Session["Tokenno"].ToString();
                                        strphrase = "Token No:" + Session["Tokenno"].ToString() + " - Bill Transfered Successfully...";
                                        Session["Tokenno"] = "";
                                        strErrmessage = strErrmessage + "alert('" + strphrase + "');";
                                    }

                                    // The mode returns to BILL_PROCESS whether or not the transfer
                                    // succeeded.
                                    Session["appmode"] = AppGlobal.APP_MODE.BILL_PROCESS;
                                    RedirectUserPage();
                                }
                            }
                        }

                        else
                            RedirectUserPage();
                    }
                    else
                    {
                        mylitarl.Text = "<script>alert('You have to update the Audit Objection list before Bill Transfer');</script>";
                        this.Page.Controls.Add(mylitarl);

                    }
                }

                catch (Exception ex)
                {
                    // Errors are written into the response instead of propagating.
                    Response.Write(ex.Message);
                }

            }
        }

        /// <summary>
        /// Sets PASS_ORDER mode and opens PassOrder.aspx with none of the token or status checks
        /// that lbtnPassOrder_Click applies.
        /// </summary>
        private void lbtnWages_Click(object sender, System.EventArgs e)
        {
            Session["appmode"] = AppGlobal.APP_MODE.PASS_ORDER;
            Response.Redirect("../Audit/PassOrder.aspx");
        }

        protected void lbtnLogout_Click(object sender, System.EventArgs e)
        {
            // The forms authentication ticket is removed before the session teardown, which ends
            // with a redirect to login.
            FormsAuthentication.SignOut();

            EndUserSession();
        }

        private void EndUserSession()
        {
            // The user's Application entry is removed first, and only then is the session dropped.
            Session["InputEditMode"] = "0";
            // The Application entry is keyed by the user id string; without a user id, nothing is
            // removed.
            if (Session["userid"] != null)
            {
                System.Web.HttpContext.Current.Application.Remove(Session["userid"].ToString());
            }
            // The session end is logged against Session["gID"] only when that key exists.
            if (Session["gID"] != null)
            {
                LoginBZ objLogin = new LoginBZ();
                objLogin.doSessionEndLog(Convert.ToInt64(Session["gID"]));
            }
            // RemoveAll empties the values for the rest of this request, and Abandon ends the
            // session itself once the request completes.
            Session.RemoveAll();
            Session.Abandon();
            string url = "../Admin/login.aspx".ToString();
            Response.Redirect(url);
        }

        #region  Common
        /// <summary>
        /// Uses the same token and objection gate as bill passing, then lets GetInputScreen pick
        /// the input page from the database.
        /// </summary>
        protected void lnkInput_Click(object sender, System.EventArgs e)
        {
            if (Session["tokenno"].ToString().Length > 0)
            {
                if (Session["Objection"] != null && Session["Objection"].ToString() != "")
                {
                    int res = 0;
                    res = check.GetAuditorwiseObjectioncount(Convert.ToInt64(Session["tokenno"].ToString()), Session["UserID"].ToString());

                    if (res == 0)
                    { return; }
                }
                GetInputScreen();
            }
        }

        /// <summary>
        /// Asks CommonBZ for the bill nature and input page of the current token. It uses the
        /// process check in BILL_PROCESS mode and the edit check, with the user id, in update,
        /// passing or pass-order mode, then redirects unless the URL is empty or "root".
        /// </summary>
        private void GetInputScreen()
        {
            string redirectUrl = null;
            AppGlobal.APP_MODE appMode;
            long tokenNo;
            short userTypeId = Convert.ToInt16(Session["userTypeid"]);
            string userId = Session["userid"].ToString();

            SqlDataReader drBillStatus = null;

            // Session["appmode"] must unbox to AppGlobal.APP_MODE and be one of the four modes
            // below, because drBillStatus is assigned only in those branches.
            appMode = (AppGlobal.APP_MODE)Session["appmode"];
            tokenNo = Convert.ToInt64(Session["tokenno"]);

            if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
            {
                drBillStatus = common.CheckBillStatus4InputProcess(tokenNo, userTypeId);
            }
            else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING
                        || appMode == AppGlobal.APP_MODE.PASS_ORDER)
            {
                drBillStatus = common.CheckBillStatus4InputEdit(tokenNo, userTypeId, userId);
            }

            // The form-mode label and its caption are hidden before the result is known, so they
            // stay hidden even when no redirect follows.
            lblFormMode.Visible = false;
            Label1.Visible = false;

            // Only the first row is read: column 0 goes to Session["gbillnature"], and column 1,
            // trimmed, is the target URL.
            if (drBillStatus.Read())
            {
                //URL 
                Session["gbillnature"] = drBillStatus.GetValue(0).ToString() ;
                redirectUrl = drBillStatus.GetValue(1).ToString().Trim();
            }

            // The reader is closed before redirecting, because Response.Redirect ends the request
            // and nothing after it would run.
            drBillStatus.Close();
            // With no row, redirectUrl stays null and the page stays as it is; "" and "root" also
            // keep the current page.
            if (redirectUrl != null)
            {
                if (redirectUrl == "")
                {
                    return;
                }
                else if (redirectUrl == "root")
                {
                    return;
                }
                else
                {
                    Response.Redirect(redirectUrl);
                }
            }
        }

        #endregion

        /// <summary>
        /// Opens the pass-order page for the current token after the objection gate and the
        /// input-present and input-updated checks. Unlike bill passing, it requires neither a pass
        /// order nor billpassflag.
        /// </summary>
        protected void lbtnPassOrder_Click(object sender, System.EventArgs e)
        {
            LiteralControl mylitarl = new LiteralControl();
            if (Session["tokenno"].ToString().Length > 0)
            {
                if (Session["Objection"] != null && Session["Objection"].ToString() != "")
                {
                    int res = 0;
                    res = check.GetAuditorwiseObjectioncount(Convert.ToInt64(Session["tokenno"].ToString()), Session["UserID"].ToString());

                    if (res == 0)
                    { return; }
                }

                if (!(common.CheckInputStatus(Convert.ToInt64(Session["tokenno"].ToString()))))
                {
                    mylitarl.Text = "<script>alert('Input is required for - Pass Order');</script>";
                    this.Page.Controls.Add(mylitarl);
                    return;
                }
                else
                {
                    if (!(common.CheckInputByStatus(Convert.ToInt64(Session["tokenno"].ToString()))))
                    {
                        mylitarl.Text = "<script>alert('Input Updation is required for - Bill Passing......');</script>";
                        this.Page.Controls.Add(mylitarl);
                        return;
                    }
                    else
                    {
                        Session["appmode"] = AppGlobal.APP_MODE.PASS_ORDER;
                        Response.Redirect("../Audit/PassOrder.aspx");
                    }
                }
            }

        }

        protected void lbtnOnlineBills_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Audit/OnlineBills.aspx");
        }

        protected void lnkPassword_Click(object sender, System.EventArgs e)
        {
            // Server.MapPath resolves ChangePassword.aspx against the current request's folder.
            // When that file exists the relative link is used; otherwise the copy in the Admin
            // folder under the application root.
            Response.Redirect(System.IO.File.Exists(Server.MapPath("ChangePassword.aspx")) ? "ChangePassword.aspx" : "~/Admin/ChangePassword.aspx");
        }

        protected void lnlbillstatus_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../audit/AudtBillStatus.aspx");
        }

        protected void lnkbtnBillRegister_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../BillRegister/BillRegister.aspx");
        }

        protected void lnkBillregisterBAS_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../BillRegister/BillRegisterBAS.aspx");
        }

        protected void lnkUnitRegister_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../BillRegister/UnitBillRegister.aspx");
        }

        protected void lnkbtnVolume_Click(object sender, System.EventArgs e)
        {
            // A missing "billtype" opens MainForm.aspx. Shorter values are padded to two
            // characters for Substring.
            string strtype = "../PreAudit/MainForm.aspx";
            if (Session["billtype"] != null)
            {
                strtype = Session["billtype"].ToString().PadRight(2);
                // Only the first two characters pick the page. For example, "1005" goes to
                // SPFVolume.aspx, while "5" pads to "5 ", matches no code and goes to
                // MainForm.aspx.
                if (strtype.Substring(0, 2).Equals("10"))
                {
                    strtype = "../PreAudit/SPFVolume.aspx";
                }
                else if (strtype.Substring(0, 2).Equals("08"))
                {
                    strtype = "../PreAudit/FBFVolume.aspx";
                }
               else if (strtype.Substring(0, 2).Equals("05"))
                {
                    strtype = "../PreAudit/GPFVolume.aspx";
                }
                else if (strtype.Substring(0, 2).Equals("06"))
                {
                    strtype = "../PreAudit/MedicalCharges.aspx";
                }
                else if (strtype.Substring(0, 2).Equals("02"))
                {
                    strtype = "../PreAudit/TAVolume.aspx";
                }
                else
                {
                    strtype = "../PreAudit/MainForm.aspx";
                }
            }
            Response.Redirect(strtype);
        }

        protected void lnkbtnBillReceive_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../BillRegister/BillDistribution.aspx");
        }

        /// <summary>
        /// As Main Form Link is in Separate UI, should redirect to correct location
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkmainmenu1_Click(object sender, System.EventArgs e)
        {
            // Uses the shared routing with flag "F". Auditors go through the script literal, and
            // other types get their own redirect or logout.
            RedirectUserPage();      
        }

        #region AM Forms Links

        /// <summary>
        /// Each AM report link redirects to a fixed page under AMReports.
        /// </summary>
        protected void lnkAMReceipt_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../AMReports/Recipt.aspx");
        }

        protected void lnkAMCRChallan_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../AMReports/AMCRChallanInput.aspx");
        }

        protected void lnkAMFunds_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../AMReports/AMFunds.aspx");
        }
        protected void linkAM_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../AMReports/AM.aspx");
        }
        #endregion AM Forms Links

        protected void lnkEditTokenNo_Click(object sender, EventArgs e)
        {
            // Opens the token-edit counter page; SetAppDefaults shows this link for auditors.
            Response.Redirect("../audit/AuditCounter.aspx");
        }
        protected void lnkResetBillStatus_Click(object sender, EventArgs e)
        {
            Response.Redirect("../audit/AuditResetBillStatus.aspx");
        }
        protected void LinkBtnDCRA_Click(object sender, EventArgs e)
        {
            Response.Redirect("../PreAudit/DCRGFinalSettlement.aspx");
        }

        protected void LinkBtnGPF_Click(object sender, EventArgs e)
        {
            Response.Redirect("../PreAudit/GPFFinalSettlement.aspx");
        }
        protected void LinkMHChange_Click(object sender, EventArgs e)
        {
            // The link to this page is made visible in Page_Load only for auditors at or above
            // auditLevel.
            Response.Redirect("../audit/ApproveMHCodeChange.aspx");
        }

    }
}
