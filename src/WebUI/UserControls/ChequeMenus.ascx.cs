/*
 * Header and navigation menu for the cheque area. On the first load, SetAppDefaults sends a user
 * with no session to the login page, then fills the header labels. Session["gPaoSto"] then decides
 * which of the two cheque printing links is shown. Each click handler redirects to one page.
 * Logout signs out of forms authentication, and EndUserSession then drops the user's application
 * entry, logs the session end and abandons the session before going to login.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using bravoDor;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.UserControls
{
    public class ChequeMenus : System.Web.UI.UserControl
    {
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
        protected System.Web.UI.WebControls.LinkButton lbtnChequeEntry;
        protected System.Web.UI.WebControls.LinkButton lblBillStatus;
        protected System.Web.UI.WebControls.LinkButton lblresetbillstatus;
        protected System.Web.UI.WebControls.LinkButton lbtnChequePrepare;
        protected System.Web.UI.WebControls.LinkButton lnkpaochequeprt;
        protected System.Web.UI.WebControls.LinkButton lnkpaochequenew;
        protected System.Web.UI.WebControls.LinkButton LnkPaoCheckSBI;
        protected System.Web.UI.WebControls.LinkButton LnkPaoSouthSBI;
        protected System.Web.UI.WebControls.LinkButton lnkChequeprt;
        protected System.Web.UI.WebControls.LinkButton lbtnChequeCancel;
        protected System.Web.UI.WebControls.LinkButton lnlalterchqname;
        protected System.Web.UI.WebControls.LinkButton lnlchkreport;
        protected System.Web.UI.WebControls.LinkButton InputDateAssign;
        protected System.Web.UI.WebControls.LinkButton ChequeRevalidation;
        protected System.Web.UI.WebControls.LinkButton ChequeRealisation;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs only on the first load; on postbacks, the labels and link visibility come back
            // from view state.
            if (!Page.IsPostBack)
            {
                SetAppDefaults();
                // Session["gPaoSto"] and Session["TOCode"] must be present; calling ToString on a
                // missing entry throws NullReferenceException.
                Session["gPaoSto"].ToString();
                // ToUpper makes the comparison case-insensitive; any other value shows the general
                // printing link instead.
                if (Session["gPaoSto"].ToString().ToUpper() == "PAO")
                {
                    lnkpaochequeprt.Visible = true;
                    lnkChequeprt.Visible = false;
                    lblTOCode.Text = Session["TOCode"].ToString();
                }
                else
                {
                    lnkpaochequeprt.Visible = false;
                    lnkChequeprt.Visible = true;
                    lblTOCode.Text = Session["TOCode"].ToString();
                }
                // The help link calls a client-side function and returns its result, which can
                // cancel the postback.
                lnkhelp.Attributes.Add("onclick", "return fnOpenWindow('../Helpfiles/Cheque_help.htm');");
            }
        }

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

        protected void lbtnChequeEntry_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/chequeentry.aspx");
        }

        protected void lbtnChequePrepare_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/ChequeDataGenerate.aspx");
        }

        protected void lnkChequeprt_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/chequeprinting.aspx");
        }

        protected void lbtnChequeCancel_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/chequecancellation.aspx");
        }

        /// <summary>
        /// EndUserSession redirects, and Response.Redirect ends the request by default, so
        /// SignOut comes before it.
        /// </summary>
        protected void lbtnLogout_Click(object sender, System.EventArgs e)
        {
            System.Web.Security.FormsAuthentication.SignOut();
            EndUserSession();
        }
        /// <summary>
        /// The user id and gID entries are read before RemoveAll clears them, so the order of steps
        /// matters.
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
            // Response.Redirect ends the request, so nothing after this line runs.
            Response.Redirect(strURL);
        }

        void SetAppDefaults()
        {
            // The redirect ends the request here, so the session reads below never run for a user
            // with no session.
            if (Session["userid"] == null)
                Response.Redirect("../Admin/login.aspx?msg=Session timedout");

            lblCurrentDate.Text = "Date : " + System.DateTime.Now.ToString("dd-MMM-yyyy");
            // Copies the tokenfirstpart app setting into the session on each first load of the
            // menu.
            Session["tokenpart"] = ConfigurationManager.AppSettings["tokenfirstpart"];
            // The unboxing cast throws if the value is missing or not stored as this enum or its
            // underlying integer type.
            AppGlobal.USER_TYPE loggedUserType = (AppGlobal.USER_TYPE)Session["userTypeid"];

            lblUserID.Text = Session["userid"].ToString();
            lblFormMode.Text = Session["appmode"].ToString();
            lbtnlevel.Text = "(Cheque)";
        }

        protected void lnkPassword_Click(object sender, System.EventArgs e)
        {
            // A relative path without "../" resolves against the current page's folder, unlike the
            // other links.
            Response.Redirect("ChangePassword.aspx");
        }

        protected void lnkpaochequeprt_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/Paochequeprinting1.aspx");
        }

        protected void lnlchkreport_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../admin/ChequeReport.aspx");
        }

        protected void InputDateAssign_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../admin/ChequeUpd.aspx");
        }

        protected void ChequeIssue_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../cheque/ChequeIssue.aspx");
        }

        protected void lnlalterchqname_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/Chequenamealter.aspx");
        }

        protected void ChequeRevalidation_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/ChequeRevalidation.aspx");
        }

        protected void ChequeRealisation_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/ChequeRealised.aspx");
        }

        protected void lblBillStatus_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/BillStatus.aspx");
        }

        protected void lblresetbillstatus_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/ResetBillStatus.aspx");
        }

        protected void lnkpaochequenew_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/Paochequeprinting.aspx");
        }

        protected void LnkPaoCheckSBI_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/ChequePrintSBI.aspx");
        }
        protected void LnkPaoSouthSBI_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Cheque/ChequePrintSBIPaoSouth.aspx");
        }
    }
}
