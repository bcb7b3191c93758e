/*
 * Header and navigation menu for counter users. On the first load, SetAppDefaults checks the
 * session and accepts only the Counter and OnLineCounter user types; any other user is sent to
 * login with the type in the message. The user type and audit level are then read into fields.
 * Click handlers redirect to counter pages. Logout signs out, empties the application cache, marks
 * the response as not cacheable and ends the session.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using bravoDor;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.UserControls
{
    public class CounterMenus : System.Web.UI.UserControl
    {
        protected int userTypeId;
        protected int auditLevel;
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
        protected System.Web.UI.WebControls.LinkButton EditTokenEntry;
        protected System.Web.UI.WebControls.LinkButton LinkButton2;
        protected System.Web.UI.WebControls.LinkButton lnkBillAcceptNew;
        protected System.Web.UI.WebControls.LinkButton LnkBillAcceptOnline;
        protected System.Web.UI.WebControls.LinkButton lnkBillReturn;
        protected System.Web.UI.WebControls.LinkButton lnkBillStatus;
        protected System.Web.UI.WebControls.LinkButton lnkChequeissue;

        public MasterBZ masBZ = new MasterBZ();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {

                if (!Page.IsPostBack)
                {
                    SetAppDefaults();
                    userTypeId = Convert.ToInt32(Session["userTypeid"]);
                    // One above the stored level; a missing gAuditLevel converts to 0, which gives
                    // 1.
                    auditLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
                    AppGlobal.USER_TYPE loggedUserType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    lnkhelp.Attributes.Add("onclick", "return fnOpenWindow('../Helpfiles/Billaccept_help.htm');");
                    lblTOCode.Text = Session["TOCode"].ToString();
                }
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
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

        protected void lnkBillStatus_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Counter/BillStatus.aspx");
        }

        protected void lnkChequeissue_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/ChequeIssue.aspx");
        }

        protected void lnkBillAccept_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Counter/NewCounterMain.aspx");
        }

        protected void lnkBillReturn_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Counter/BillReturn.aspx");
        }

        /// <summary>
        /// Reads the user id and gID before RemoveAll clears them; the final redirect ends the
        /// request.
        /// </summary>
        private void EndUserSession()
        {
            if (Session["userid"] != null)

                Application.Remove(Session["userid"].ToString());

            if (Session["gID"] != null)
            {
                LoginBZ objBzLogin = new LoginBZ();
                objBzLogin.doSessionEndLog(Convert.ToInt64(Session["gID"]));
            }
            Session.RemoveAll();
            Session.Abandon();

            string strURL = ("../Admin/login.aspx").ToString();
            Response.Redirect(strURL);
        }
        protected void lbtnLogout_Click(object sender, System.EventArgs e)
        {
            System.Web.Security.FormsAuthentication.SignOut();

            // Cache is shared by the whole application, so this removes every entry for all users,
            // not only the one logging out.
            foreach (DictionaryEntry item in Cache)
            {
                Cache.Remove(item.Key.ToString());
            }
            // Tells the browser and proxies not to cache this response.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            EndUserSession();
        }
        private void SetAppDefaults()
        {
            if (Session["userid"] == null)
            {
                Response.Redirect("../Admin/login.aspx?msg=Session timedout");
            }

            lblCurrentDate.Text = "Date : " + System.DateTime.Now.ToString("dd-MMM-yyyy");

            Session["tokenpart"] = ConfigurationManager.AppSettings["tokenfirstpart"];

            AppGlobal.USER_TYPE loggedUserType = (AppGlobal.USER_TYPE)Session["userTypeid"];

            lblUserID.Text = Session["userid"].ToString();

            lblFormMode.Text = Session["appmode"].ToString();

            // Example: a Counter user sees "( Counter )"; any other type is redirected with its
            // enum name in the message, or its number if the value is undefined.
            if (loggedUserType == AppGlobal.USER_TYPE.Counter)
            {
                lbtnlevel.Text = "( Counter )";
            }
            else if (loggedUserType == AppGlobal.USER_TYPE.OnLineCounter)
            {
                lbtnlevel.Text = "( OnLineCounter )";
            }
            else
            {
                Response.Redirect("../Admin/login.aspx?msg=Unable to map user type id " + loggedUserType.ToString());
            }

        }

        protected void lnkPassword_Click(object sender, System.EventArgs e)
        {
            // A relative path without "../" resolves against the current page's folder, unlike the
            // other links.
            Response.Redirect("ChangePassword.aspx");
        }

        protected void lnkedittoken_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Counter/Counter.aspx");
        }

        protected void lnkBillAcceptNew_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Counter/EcsNewCounterMain.aspx");
        }

        protected void LnkBillAcceptOnline_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Counter/OnlineBillCounter.aspx");
        }
    }
}
