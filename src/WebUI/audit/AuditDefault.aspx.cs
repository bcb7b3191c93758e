/*
 * Looks up a bill by token number and decides whether to show it here or send the user to the page
 * chosen by the business layer. The typed number is either taken as a full 15-character token or
 * built from the selected token year, the session TO code and a 7-digit padded serial.
 * GetTokenDetails stores bill fields in session and may switch the session mode to BILL_UPDATE
 * according to the bill's status column. It then asks a CheckBillStatus method chosen by user
 * type: "root" fills the BillInfo control, and any other string is a redirect target. On first
 * load the year list is bound and preset, a token left in session by another page is looked up
 * again, and a pending errorAlert is shown once.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Data.SqlClient;
using System.Text;

namespace bravoDor.WebUI.audit
{
    public partial class AuditDefault : System.Web.UI.Page
    {
        bravoDor.SystemFrameworks.Security ObjSec = new bravoDor.SystemFrameworks.Security();
        CommonBZ common = new CommonBZ();
        MasterBZ bz = new MasterBZ();
        /// <summary>
        /// Set only by DoFormInit, which runs inside GetTokenDetails; until then it holds the
        /// enum's default value.
        /// </summary>
        AppGlobal.APP_MODE appMode;

        #region WebPage Events
        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorLabel1.Visible = false;
            try
            {
                if (!Page.IsPostBack)
                {
                    // Binding comes before GetFinyear, which searches the bound items for the
                    // current token year.
                    BindFinancialYear();       
                    GetFinyear();
                    Session["pgAuditUrl"] = "";
                    // Session["errorAlert"] and Session["Tokenno"] must hold a value, at least "",
                    // since ToString on a missing entry throws and the error goes to ErrorLabel1.
                    if (Session["errorAlert"].ToString() == "")
                    {
                        if (Session["Tokenno"].ToString() != "")
                        {
                            txtTokenNo.Text = Session["TokenNo"].ToString();
                            GetTokenDetails();
                        }
                    }
                    else
                    {
                        if (Session["Tokenno"].ToString() != "")
                        {
                            txtTokenNo.Text = Session["TokenNo"].ToString();
                            GetTokenDetails();
                        }
                        // Shown after the token is reloaded and then cleared, so the message
                        // appears only once.
                        ErrorAlert(Session["errorAlert"].ToString());
                        Session["errorAlert"] = "";
                    }
                    txtTokenNo.Focus();
                }
                // Cleared on every request, postbacks included.
                Session["Queryids"] = "";
                Session["Querytxt"] = "";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Quotes are swapped as in Adjustment's helper, and the fixed key "change" again lets only
        /// the first alert in a request through.
        /// </summary>
        void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sbMsg = new StringBuilder();
            sbMsg.Append("<script language='JavaScript'>\n");
            sbMsg.Append("alert('");
            sbMsg.Append(errMessage);

            sbMsg.Append("');");
            sbMsg.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sbMsg.ToString());
        }
        #endregion

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
        #endregion

        #region event
        protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // A false result from ObjSec.PreventSqlInjection stops the lookup and shows "Enter
            // valid Input".
            if (!ObjSec.PreventSqlInjection(txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            GetTokenDetails();
        }
        #endregion

        #region Populating Details
        private void PopulateBillInfoControl()
        {
            try
            {
                Int64 tokenno = 0;
                tokenno = GetFullTokenNo();
                // A token of 0, which GetFullTokenNo returns on failure, loads nothing and leaves
                // Session["tokenno"] untouched.
                if (tokenno > 0)
                {
                    // Details are loaded and shown before the two sub-category lists are bound and
                    // the first one is set from the bill's stored value.
                    BillInfo1.GetBillDetailsByTokenNo(tokenno);
                    BillInfo1.PopulateBillInfo();
                    // Session keys are case-insensitive, so this is the same entry as
                    // Session["Tokenno"], and it is the one Adjustment reads.
                    Session["tokenno"] = tokenno;
                    BillInfo1.BindBillSub1();
                    BillInfo1.BindBillSub2();
                    BillInfo1.BillSub1SelectedValue = BillInfo1.billSub1;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Input of exactly 15 characters is parsed as it is; anything else is padded to 7 digits
        /// and prefixed with the selected year value and the session TO code, e.g. "42" becomes
        /// year + TO code + "0000042". Input longer than 7 but not 15 characters is not padded, and
        /// a non-numeric result shows the error and returns 0.
        /// </summary>
        private Int64 GetFullTokenNo()
        {
            SqlDataReader dr = null;
            string tokenno = null;
            string to_code = null;
            try
            {
            tokenno = txtTokenNo.Text;
            if (tokenno.Length != 15)
            {
                to_code = Session["TOCode"].ToString();
                tokenno = tokenno.PadLeft(7, '0');
                tokenno = CboTokenYear.SelectedItem.Value.ToString() + Session["TOCode"].ToString() + tokenno;
            }
                if (dr != null) dr.Dispose();
                return Convert.ToInt64(tokenno);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return 0;
                
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }


        }

        #endregion

        #region Form Initialization
        private void DoFormInit()
        {
            object sessionAppMode = Session["appmode"];
            if (sessionAppMode == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (AppGlobal.APP_MODE)sessionAppMode;
        }

        #endregion

        #region Get, Populate Token Nos and Navigate

        private void GetTokenDetails()
        {
            SqlDataReader dr = null;
            // Cleared first, so a failed lookup leaves no token (nor its chosen sub-category) from an earlier bill in session.
            Session["Tokenno"] = "";
            Session["tempbillsub1"] = null;
            try
            {
                lblMessage.Text = null;
                string rootPage = null;

                // appMode is loaded here on each lookup, and the user is redirected to login when
                // the session has no mode.
                DoFormInit();
                Int64 tokenno;
                // grp, the user type, picks which CheckBillStatus method is used below.
                Int16 grp = Convert.ToInt16(Session["userTypeid"]);
                string userid = Session["userid"].ToString();
                if (txtTokenNo.Text.Length == 15)
                {
                    tokenno = Convert.ToInt64(txtTokenNo.Text);
                }
                else
                {
                    tokenno = GetFullTokenNo();
                }

                dr = common.GetBillDetailsByTokenNo(tokenno);
                if (dr.Read())
                {
                    // Column 10 is a status string compared with "1" to "6" and "99" below; a NULL
                    // reads as "", which matches no branch.
                    string _strStcokthru = dr.IsDBNull(10) ? "" : dr.GetValue(10).ToString();
                    Session["WorkDPCode"] = dr.GetValue(1).ToString();
                    Session["DOCode"] = dr.GetValue(2).ToString();  
                    Session["sBillTypecode"] = dr.GetValue(3).ToString();
                    // "f" when the Bill Mode column is "c" in any case, otherwise "t".
                    Session["onlinebillflag"] = dr["Bill Mode"].ToString().ToLower()=="c"?"f":"t"; 
                    // BILL_PROCESS with status "1" gets its page from CheckBillStatus4Process.
                    // BILL_PROCESS with "2", "3" or "5", and BILL_UPDATE with "3", "4", "6" or
                    // "99", switch both the local and the session mode to BILL_UPDATE so the edit
                    // checks below run.
                    if (appMode == AppGlobal.APP_MODE.BILL_PROCESS && _strStcokthru == "1")
                    {
                        rootPage = common.CheckBillStatus4Process(tokenno, grp);
                    }
                    else if ((appMode == AppGlobal.APP_MODE.BILL_PROCESS && _strStcokthru == "2") || (appMode == AppGlobal.APP_MODE.BILL_UPDATE && _strStcokthru == "3"))
                    {
                        appMode = AppGlobal.APP_MODE.BILL_UPDATE;
                        Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                    }
                    else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE && _strStcokthru == "99")
                    {
                        appMode = AppGlobal.APP_MODE.BILL_UPDATE;
                        Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                    }
                    else if ((appMode == AppGlobal.APP_MODE.BILL_PROCESS && _strStcokthru == "3") || (appMode == AppGlobal.APP_MODE.BILL_UPDATE && _strStcokthru == "4"))
                    {
                        appMode = AppGlobal.APP_MODE.BILL_UPDATE;
                        Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                    }
                    else if ((appMode == AppGlobal.APP_MODE.BILL_PROCESS && _strStcokthru == "5") || (appMode == AppGlobal.APP_MODE.BILL_UPDATE && _strStcokthru == "6"))
                    {
                        appMode = AppGlobal.APP_MODE.BILL_UPDATE;
                        Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                    }

                    if (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING)
                    {
                        // User types 3 and 4 and a PAO user of type 13 have their own checks, and
                        // every other type goes to CheckBillStatus4Edit; Session["gPaoSto"] is
                        // read only when grp is neither 3 nor 4.
                        if (grp == 3)
                            rootPage = common.CheckBillStatus4Audit2Edit(tokenno, grp, userid);
                        else if (grp == 4)
                            rootPage = common.CheckBillStatus4Audit3Edit(tokenno, grp, userid);
                        else if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO" && grp == 13)
                            rootPage = common.CheckBillStatus4Audit4Edit(tokenno, grp, userid);
                        else
                            rootPage = common.CheckBillStatus4Edit(tokenno, grp, userid);
                    }
                    // null means no status method supplied a page, e.g. BILL_PROCESS with status
                    // "4" matches no branch and ends at the "not valid in this level" message.
                    if (rootPage != null)
                    {
                        if (rootPage == "root")
                        {
                            PopulateBillInfoControl();
                        }
                        else
                        {
                            // The token is rebuilt the same way and stored as Int64 before
                            // redirecting, so the target page can read it with Convert.ToInt64.
                            Session["tokenno"] = GetFullTokenNo();
                              
                            Response.Redirect(rootPage);
                        }
                    }
                    else
                    {
                        ErrorAlert("Token Number is not valid in this level");
                        lblMessage.Text = "Token Number is not valid in this level";
                    }
                }
                else
                {
                    ErrorAlert("Incorrect Token Number");
                    lblMessage.Text = "Incorrect Token Number";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // Runs in finally, so the reader is released on errors and when Response.Redirect
                // ends the request.
                if (dr != null) dr.Dispose();
            }

        }
        #endregion

        private void CboTokenYear_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Selects the year whose value equals tokenyear from ControlMasGet for the session TO
        /// code. No match shows "Financial Year not Found", and no row leaves the selection
        /// unchanged.
        /// </summary>
        private void GetFinyear()
        {
            ListItem itm;
            SqlDataReader dr = bz.ControlMasGet(Session["TOCode"].ToString());
            if (dr.Read())
            {

                string fin_year = dr["tokenyear"].ToString().Length > 0 ? dr["tokenyear"].ToString() : "";
                itm = CboTokenYear.Items.FindByValue(fin_year.ToString());
                int index = CboTokenYear.Items.IndexOf(itm);
                if (index >= 0)
                {
                    CboTokenYear.SelectedIndex = index;
                }
                else
                {
                    lblMessage.Text = "Financial Year not Found";
                }
            }
            dr.Dispose();
            
        }

        private void BindFinancialYear()
        {
            // Inserted only after DataBind, because binding replaces the list's items; the
            // placeholder's value is "".
            ListItem itm = new ListItem("--Tokenyear--", "");
            SqlDataReader dr = common.GetAllYear();
            CboTokenYear.DataSource = dr;                                         //bind the data connection       
            CboTokenYear.DataValueField = "Fin_year";
            CboTokenYear.DataTextField = "Fin_year";
            CboTokenYear.DataBind();
            dr.Dispose();
            CboTokenYear.Items.Insert(0, itm);
        }
    }
}
