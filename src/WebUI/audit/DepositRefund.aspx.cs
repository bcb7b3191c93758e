/*
 * Runs a Web Forms page that records, updates or passes a deposit refund against the bill token
 * held in session. Page_Load first reads the application mode through DoFormInit. On the first
 * load in update or passing mode it fills the fields from the stored refund and binds the grid of
 * refunds for that deposit. Entering a deposit number expands it to its full form, loads the
 * deposit details and rebinds the grid, whose binding sums refund amounts into _total and
 * ViewState["RefundTotal"]. On a button click, FillSystemObjectionList must run before
 * FormValidation, which appends system checklist query ids and texts to session; the button
 * caption then picks save, update, pass or checklist display.
 */
namespace bravoDor.WebUI.audit
{
    using bravoDor;
    using bravoDor.BusinessRules;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.Web.Configuration;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class DepositRefund : System.Web.UI.Page
    {
        /// <summary>
        /// Handles every deposit refund read and write on this page: the detail lookups, insert,
        /// update and the grid data.
        /// </summary>
        AuditBZ audit = new AuditBZ();
        /// <summary>
        /// Used by PassBill for the last-level objection check and for moving objections after a
        /// pass; GetFullDepositNumber uses its own local instance instead.
        /// </summary>
        bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
        /// <summary>
        /// Running sum of refund amounts, added to by dgrdRefunds_ItemDataBound for each grid row.
        /// A new page object starts it at 0 on each request, and nothing here resets it between
        /// binds within the same request.
        /// </summary>
        protected int _total;

        #region "Form  Controls definition.."

        #region "User Controls Definition .."
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        /// <summary>
        /// Supplies the token number, bill amount, bill type codes and sub-head selections used by
        /// saving, passing, validation and the checklist.
        /// </summary>
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        
        #endregion
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected System.Web.UI.WebControls.Label lblDepositNo;
        protected System.Web.UI.WebControls.TextBox txtDepositNo;
        protected System.Web.UI.WebControls.Label lblName;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.Label lbldepositamount;
        protected System.Web.UI.WebControls.TextBox txtdepositamount;
        protected System.Web.UI.WebControls.Label lbldepositdate;
        protected System.Web.UI.WebControls.TextBox txtdepositdate;
        protected System.Web.UI.WebControls.Label lblbankchallannumber;
        protected System.Web.UI.WebControls.TextBox txtbankchallannumber;
        protected System.Web.UI.WebControls.Label lblRefAuthority;
        protected System.Web.UI.WebControls.TextBox txtRefAuthority;
        protected System.Web.UI.WebControls.Label lblDepositPlace;
        protected System.Web.UI.WebControls.TextBox txtDepositPlace;
        protected System.Web.UI.WebControls.Label lblDPCode;
        protected System.Web.UI.WebControls.TextBox txtDPCode;
        protected System.Web.UI.WebControls.Label lbldeposit_type;
        protected System.Web.UI.WebControls.TextBox txtDepositType;
        protected System.Web.UI.WebControls.Label lblCreditVer;
        protected System.Web.UI.WebControls.DropDownList cboCreditVer;
        protected System.Web.UI.WebControls.Label lblPaymentDate;
        protected System.Web.UI.WebControls.TextBox txtPaymentDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvBillDate;
        protected System.Web.UI.WebControls.Label lblRefundOrderNo;
        protected System.Web.UI.WebControls.TextBox txtRefundOrderNo;
        protected System.Web.UI.WebControls.Label lblDateofRefund;
        protected System.Web.UI.WebControls.TextBox txtDateofRefund;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected System.Web.UI.WebControls.Label lblRefAuth;
        protected System.Web.UI.WebControls.TextBox txtRefAuth;
        protected System.Web.UI.WebControls.Label lblDOCode;
        protected System.Web.UI.WebControls.TextBox txtDrawingOfficer;
        protected System.Web.UI.WebControls.Label lblToWhom;
        protected System.Web.UI.WebControls.TextBox txtToWhom;
        protected System.Web.UI.WebControls.Label lblRefundAmt;
        protected System.Web.UI.WebControls.TextBox txtRefundAmt;
        protected System.Web.UI.WebControls.Label lableDPCode;
        protected System.Web.UI.WebControls.TextBox textDpCode;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.DataGrid dgrdRefunds;
        /// <summary>
        /// Set to today's date in dd/MM/yyyy form by DoFormInit on every request.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox todaydate;
        /// <summary>
        /// Set from Session["appmode"] by DoFormInit before any other handler reads it.
        /// </summary>
        AppGlobal.APP_MODE appMode;
        #endregion
        /// <summary>
        /// Filled by FillSystemObjectionList and read by FormSystemQuery; it stays null on a
        /// request where the fill fails.
        /// </summary>
        protected DataTable dtsyschecklist;
        CheckListBZ check;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        #region "Form Events .."
        /// <summary>
        /// DoFormInit runs on every request, postbacks included, so appMode is set before the event
        /// handlers run.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Hidden at the start of each request, so an error shows only on the request that
            // raised it.
            ErrorLabel1.Visible = false;
          

            DoFormInit();

            if (!Page.IsPostBack)
            {
                // Added only on the first load; ViewState restores the items on postback, and
                // adding them again would duplicate Yes and No.
                this.BindCreditVerification();

            }

            // In update and passing mode the fields and grid are filled on the first load only, so
            // the user's edits and the button caption survive postbacks.
            if (!Page.IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                SetSaveButtonCaption();
                // Must follow SetSaveButtonCaption, because PopulateDepositRefund is what puts the
                // deposit number into txtDepositNo. A missing token converts to 0.
                BindDataGrid(txtDepositNo.Text, Convert.ToInt64(Session["tokenno"]));
            }
            // Runs after the caption is set, so for an Auditor4 user in a PAO session the "Show
            // Checklist" caption replaces it, and btnSave_Click then only displays the checklist.
            if (!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                // The unboxing cast needs the session value to be stored as this enum or as its
                // underlying integer type.
                AppGlobal.USER_TYPE iUserType = (AppGlobal.USER_TYPE)Session["userTypeid"];

                if (iUserType == AppGlobal.USER_TYPE.Auditor4)
                {
                    AppGlobal gb = new AppGlobal();
                    gb.HideControls4Auditor4(pnlControls);
                    btnSave.Text = "Show Checklist";

                }
            }

        }

        #region overridden events ...

        /// <summary>
        /// The grid handler is attached before base.OnInit, so it is in place before any data
        /// binding happens.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

       
        private void InitializeComponent()
        {
            this.dgrdRefunds.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdRefunds_ItemDataBound);
        }

        #endregion

        #endregion

        #region "Private Functions ..."
        /// <summary>
        /// If the session has no mode, the user is sent to the login page. Response.Redirect with a
        /// single argument ends the request, so the cast below is not reached.
        /// </summary>
        private void DoFormInit()
        {
            todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            object objappMode;
            objappMode = Session["appmode"];
            if (objappMode == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            // Unboxing cast; the session value must be the enum or its underlying integer type.
            appMode = (AppGlobal.APP_MODE)objappMode;

        }

        /// <summary>
        /// The "No" entry makes FormValidation raise checklist query 100 and makes
        /// cboCreditVer_SelectedIndexChanged disable the refund fields.
        /// </summary>
        public void BindCreditVerification()
        {
            cboCreditVer.Items.Add("Yes");
            cboCreditVer.Items.Add("No");

        }

        /// <summary>
        /// Turns the mode into the button caption that btnSave_Click later uses to choose its
        /// action. Page_Load calls this only in update or passing mode, and both of those modes
        /// load the stored refund. The passing test compares the session value as an integer with
        /// the enum's numeric value.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    this.btnSave.Text = "Save";
                    MakeControlsReadOnly(false);

                }
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {

                    this.btnSave.Text = "Update";
                    // Fills the fields before the read-only state is set.
                    PopulateDepositRefund();
                    MakeControlsReadOnly(false);

                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16((AppGlobal.APP_MODE.BILL_PASSING)))
                {
                    this.btnSave.Text = "Pass";
                    PopulateDepositRefund();
                    MakeControlsReadOnly(true);
                }
            }
            catch (Exception oExp)
            {
                // Errors from PopulateDepositRefund arrive here as an ApplicationException that
                // carries only the original message.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = oExp.Message;
            }

        }
        /// <summary>
        /// Reads the first row of stored refund details for the session token into the text boxes
        /// by fixed column position. GetString needs a string column at that position; the other
        /// positions go through GetValue().ToString().
        /// </summary>
        private void PopulateDepositRefund()
        {
            Int64 iTokenNo;
            SqlDataReader rd = null;
            try
            {
             
                iTokenNo = Convert.ToInt64(Session["tokenno"]);
                rd = audit.DepositRefundGetDet(iTokenNo);
                // Only the first row is used.
                if (rd.Read())
                {
                    this.txtDepositNo.Text = rd.IsDBNull(0) ? "" : rd.GetValue(0).ToString();
                    this.txtName.Text = rd.IsDBNull(1) ? "" : rd.GetString(1);
                    this.txtDepositType.Text = rd.IsDBNull(2) ? "" : rd.GetString(2);
                    this.txtdepositdate.Text = rd.IsDBNull(3) ? "" : rd.GetString(3);
                    this.txtdepositamount.Text = rd.IsDBNull(4) ? "" : rd.GetValue(4).ToString();
                    this.txtbankchallannumber.Text = rd.IsDBNull(5) ? "" : rd.GetValue(5).ToString();
                    this.txtDPCode.Text = rd.IsDBNull(6) ? "" : rd.GetString(6);
                    this.txtRefAuthority.Text = rd.IsDBNull(7) ? "" : rd.GetString(7);
                    this.txtRefundOrderNo.Text = rd.IsDBNull(8) ? "" : rd.GetString(8);
                    this.txtPaymentDate.Text = rd.IsDBNull(9) ? "" : rd.GetValue(9).ToString();
                    this.txtRefAuth.Text = rd.IsDBNull(10) ? "" : rd.GetString(10);
                    this.txtDateofRefund.Text = rd.IsDBNull(11) ? "" : rd.GetValue(11).ToString();
                    this.txtToWhom.Text = rd.IsDBNull(12) ? "" : rd.GetString(12);
                    this.txtDrawingOfficer.Text = rd.IsDBNull(13) ? "" : rd.GetString(13);
                    this.textDpCode.Text = rd.IsDBNull(14) ? "" : rd.GetString(14);
                    this.txtRefundAmt.Text = rd.IsDBNull(15) ? "" : rd.GetValue(15).ToString();
                    this.txtDepositPlace.Text = rd.IsDBNull(17) ? "" : rd.GetValue(17).ToString();
                }
                else
                {
                    // With no stored refund, the refund amount defaults to the bill amount and the
                    // box is disabled.
                    this.txtRefundAmt.Text = this.BillInfo1.billAmount.ToString();
                    this.txtRefundAmt.Enabled = false ;
                }

            }
            catch (Exception exp)
            {
                // Rethrown with the message only; SetSaveButtonCaption shows it in the error
                // label.
                throw new ApplicationException(exp.Message);
            }
            finally
            {
                // The reader is disposed on every path, including failure.
                if (rd != null)
                    rd.Dispose();

            }


        }
        /// <summary>
        /// Switches ReadOnly on the twelve deposit and refund boxes listed. txtRefundOrderNo,
        /// txtRefAuth, txtDateofRefund, txtDrawingOfficer and txtDepositPlace are not changed here.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                this.txtbankchallannumber.ReadOnly = true;
                this.txtdepositamount.ReadOnly = true;
                this.txtdepositdate.ReadOnly = true;
                this.txtDepositNo.ReadOnly = true;
                this.txtDepositType.ReadOnly = true;
                this.txtDPCode.ReadOnly = true;
                this.txtName.ReadOnly = true;
                this.txtPaymentDate.ReadOnly = true;
                this.txtRefAuthority.ReadOnly = true;
                this.txtToWhom.ReadOnly = true;
                this.textDpCode.ReadOnly = true;
                this.txtRefundAmt.ReadOnly = true;


            }
            else
            {
                this.txtbankchallannumber.ReadOnly = false ;
                this.txtdepositamount.ReadOnly = false;
                this.txtdepositdate.ReadOnly = false;
                this.txtDepositNo.ReadOnly = false;
                this.txtDepositType.ReadOnly = false;
                this.txtDPCode.ReadOnly = false;
                this.txtName.ReadOnly = false;
                this.txtPaymentDate.ReadOnly = false;
                this.txtRefAuthority.ReadOnly = false;
                this.txtToWhom.ReadOnly = false;
                this.textDpCode.ReadOnly = false;
                this.txtRefundAmt.ReadOnly = false;


            }
        }

        /// <summary>
        /// Loads the system ("S") checklist for the bill's type code. On failure the table keeps
        /// its earlier value, which is null on a fresh request, and the error is shown.
        /// </summary>
        private void FillSystemObjectionList()
        {
            try
            {
                check = new CheckListBZ();
                dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");


            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;

            }

        }

        /// <summary>
        /// For each checklist row whose first column equals the given code, adds that id plus ","
        /// to Session["Queryids"] and its text plus "&lt;br&gt;" to Session["Querytxt"]. For
        /// example, matching 100 and then 101 builds "100,101,". Two rows with the same code would
        /// be added twice.
        /// </summary>
        private void FormSystemQuery(string orders)
        {
            try
            {
                // A null table throws here and ends in the catch below, so no queries are added.
                if (dtsyschecklist.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtsyschecklist.Rows)
                    {
                        if (dr[0].ToString() == orders)
                        {
                            Session["Queryids"] = Session["Queryids"] + dr[0].ToString() + ",";
                            Session["Querytxt"] = Session["Querytxt"] + dr[1].ToString() + "<br>";


                        }
                    }
                }

            }

            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        /// <summary>
        /// Adds checklist queries from the form values. An empty deposit amount becomes "0" so the
        /// comparison can convert it. A non-numeric amount throws out of this method to
        /// btnSave_Click.
        /// </summary>
        private void FormValidation()
        {
            if (this.txtdepositamount.Text == null || this.txtdepositamount.Text == "")
            {
                this.txtdepositamount.Text = "0";
            }
            if (cboCreditVer.SelectedItem.Text.Trim().ToLower() == "no")
            {
                // Any case or padding of "no" counts, because the text is trimmed and lowered
                // first.
                FormSystemQuery("100");
            }
            double refundiftotal = 0;
            // Uses the total stored by the last grid bind; a missing entry converts to 0.
            refundiftotal = Convert.ToDouble(this.ViewState["RefundTotal"]);
            refundiftotal += this.BillInfo1.billAmount;
            // Example: RefundTotal 3000 plus a bill amount of 2500 gives 5500. Against a deposit
            // of 5000 this raises query 101; against 6000 it does not.
            if (refundiftotal > Convert.ToDouble(this.txtdepositamount.Text))
            {
                FormSystemQuery("101");
            }


        }
        #endregion
        #region "Button Events ..."

        /// <summary>
        /// The session query strings are reset, the checklist is loaded and validation runs, in
        /// that order. The action is then chosen by the button caption, not by appMode, and both
        /// sides are upper-cased so case does not matter.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = null ;
            string txtBtn = null;
            txtBtn = btnSave.Text.ToUpper();
            // Cleared so queries gathered on an earlier postback are not carried into this one.
            Session["Queryids"] = "";
            Session["Querytxt"] = "";
            this.FillSystemObjectionList();
            this.FormValidation();

            if (txtBtn == "Save".ToUpper())
            {
                SaveBill();

            }
            else if (txtBtn == "Update".ToUpper())
            {
                UpdateBill();
            }
            else if (txtBtn == "Pass".ToUpper())
            {
                PassBill();

            }
            else if (txtBtn == "Show Checklist".ToUpper())
            {
                DisplayCheckList();
            }


        }
        /// <summary>
        /// Builds today at midnight by formatting it as MM/dd/yyyy and parsing it back, so the
        /// parse relies on a month-first culture. Any date after today returns false, puts the
        /// message on the page and shows an alert. A date on today returns true, because its time
        /// part is also midnight.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            string sTodayDate=DateTime.Now.ToString( "MM/dd/yyyy");
            DateTime  todaysdate = Convert.ToDateTime(sTodayDate);
            int i = DateTime.Compare(date1, todaysdate);
            if (i > 0)
            {
                ErrorAlert("Payment Date can not be greater than todays date");
                lblMessage.Text = "Payment Date can not be greater than todays date";
                return false;
            }
            else
            {
                lblMessage.Text = "";
                return true;
            }
        }
        /// <summary>
        /// Turns the dd/MM/yyyy payment date into MM/dd/yyyy using positions 3-4, 0-1 and 6-9. The
        /// text needs at least ten characters, or Substring throws outside the try block. An empty
        /// date skips the insert, but the checklist is still shown.
        /// </summary>
        private void SaveBill()
        {
            if (this.txtPaymentDate.Text.Trim().Length > 0)
            {
                string sPaymentDate = txtPaymentDate.Text.Substring(3, 2) + '/' + txtPaymentDate.Text.Substring(0, 2) + '/' + txtPaymentDate.Text.Substring(6, 4);
                DateTime PaymentDate = Convert.ToDateTime(sPaymentDate);
                if (datecompare(PaymentDate))
                {
                    try
                    {
                        bool retStatus = false;
                        // Passes the date texts as typed, together with the user type and user id
                        // from session. The deposit number must convert to Int64.
                        retStatus = audit.DepositRefundIns(this.BillInfo1 .TokenNo,
                            Convert.ToInt64( this.txtDepositNo.Text), this.txtRefundOrderNo.Text, this.txtPaymentDate.Text,
                            this.txtRefAuth.Text, this.txtDateofRefund.Text, this.txtToWhom.Text, this.txtDrawingOfficer.Text,
                            this.textDpCode.Text, this.txtRefundAmt.Text, this.BillInfo1.BillSub1SelectedValue,
                            this.BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());
                        if (retStatus)
                        {
                            ErrorAlert("Data Saved");
                            this.lblMessage1.Text = "Data Saved";

                        }
                        else
                        {
                            ErrorAlert("Bill Saving failed.");
                            lblMessage.Text = "Bill Saving failed.";
                        }


                    }
                    catch (Exception exp)
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = exp.Message;

                    }
                }
            }
            // Runs whether or not the insert happened.
            DisplayCheckList();

        }
        /// <summary>
        /// Same flow as SaveBill: the date is rearranged to MM/dd/yyyy and must not be in the
        /// future, but the write is an update.
        /// </summary>
        private void UpdateBill()
        {
            if (this.txtPaymentDate.Text.Trim().Length > 0)
            {
                string sPaymentDate = txtPaymentDate.Text.Substring(3, 2) + '/' + txtPaymentDate.Text.Substring(0, 2) + '/' + txtPaymentDate.Text.Substring(6, 4);
                DateTime PaymentDate = Convert.ToDateTime(sPaymentDate);
                if (datecompare(PaymentDate))
                {
                    try
                    {
                        bool retStatus = false;
                        retStatus = audit.DepositRefundUpt(this.BillInfo1.TokenNo,
                            Convert.ToInt64(this.txtDepositNo.Text), this.txtRefundOrderNo.Text, this.txtPaymentDate.Text,
                            txtRefAuth.Text, this.txtDateofRefund.Text, this.txtToWhom.Text, this.txtDrawingOfficer.Text,
                            this.textDpCode.Text, this.txtRefundAmt.Text, this.BillInfo1.BillSub1SelectedValue,
                            this.BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());
                        if (retStatus)
                        {
                            ErrorAlert("Bill Updated");
                            this.lblMessage1.Text = "Bill Updated";

                        }
                        else
                        {
                            ErrorAlert("Bill Updation failed.");
                            lblMessage.Text = "Bill Updation failed.";
                        }
                    }
                    catch (Exception exp)
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = exp.Message;

                    }
                }
            }
            DisplayCheckList();

        }
        /// <summary>
        /// Passes the bill at the user's audit level. The objection check and the move of
        /// objections apply only when the user type equals gAuditLevel + 1; for example, level 2
        /// with user type 3.
        /// </summary>
        private void PassBill()
        {
            int iUserType = Convert.ToInt32(Session["userTypeid"]);
            int iLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if (iUserType == iLevel)
            {
                //Check last level objections...
                bool bObj = common.CheckLastLevelAuditBillPass(this.BillInfo1.TokenNo, iUserType);
                // Returns before DoBillPass, so a bill with open objections is never passed.
                if (bObj) //means objection list query exists, cannot pass a bill
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }
            }
            bool retStatus = false;
            // A separate CommonBZ instance makes the pass call; the field instance handles the
            // objection calls.
            CommonBZ bz = new CommonBZ();
            retStatus = bz.DoBillPass(this.BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (retStatus)
            {
                ErrorAlert("Bill passed");
                if (iUserType == iLevel)
                {
                    // Objections are moved only after a successful pass at the last level.
                    common.MovePassedBillObjections(this.BillInfo1.TokenNo);
                }
                // Leaves the session with no token and in update mode before going to the audit
                // default page.
                Session["Tokenno"] = "";
                Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx");
            }
            else
            {
                ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
                lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
            }

        }

        /// <summary>
        /// Single quotes become double quotes, and the text is then JavaScript-string-encoded
        /// inside an alert startup script. The script is registered under the fixed key "change",
        /// and a script with the same type and key is registered only once per request, so only the
        /// first alert of a request appears.
        /// </summary>
        private void ErrorAlert(String errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder script = new System.Text.StringBuilder();
            script.Append("<script language='JavaScript'>\n");
            script.Append("alert('");
            script.Append(System.Web.HttpUtility.JavaScriptStringEncode(errMessage));
            script.Append("');");
            script.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", script.ToString());


        }
        /// <summary>
        /// ListCode must be set before BindDataGrid, because the bind uses it. The checkboxes are
        /// then hidden and the bill's objections filled.
        /// </summary>
        private void DisplayCheckList()
        {
            this.CheckList1.ListCode = this.BillInfo1.GetBillTypeCode4Query();
            this.CheckList1.BindDataGrid();
            this.CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
            
        }
        #endregion
        /// <summary>
        /// Expands the typed deposit number, writes the full number back into the box and fills the
        /// deposit fields from positions 1-8 of the first row found. If no row is found, the fields
        /// are cleared and an alert is shown. On any exception the fields are cleared and the
        /// message is shown both in the label and in an alert.
        /// </summary>
        protected void txtDepositNo_TextChanged(object sender, System.EventArgs e)
        {
            this.lblMessage.Text = "";
            string sDepositNo;
            SqlDataReader dr = null;
            try
            {
                sDepositNo = Convert.ToString(GetFullDepositNumber());
                dr = audit.DepositRefundGet(Convert.ToInt64(sDepositNo));
                this.txtDepositNo.Text = sDepositNo;
                if (dr.Read())
                {

                    this.txtName.Text = dr.IsDBNull(1) ? "" : dr.GetString(1);
                    this.txtDepositType.Text = dr.IsDBNull(2) ? "" : dr.GetString(2);
                    this.txtdepositdate.Text = dr.IsDBNull(3) ? "" : dr.GetString(3);
                    this.txtdepositamount.Text = dr.IsDBNull(4) ? "" : dr.GetValue(4).ToString();
                    this.txtbankchallannumber.Text = dr.IsDBNull(5) ? "" : dr.GetValue(5).ToString();
                    this.txtDPCode.Text = dr.IsDBNull(6) ? "" : dr.GetString(6);
                    this.txtRefAuthority.Text = dr.IsDBNull(7) ? "" : dr.GetString(7);
                    this.txtDepositPlace.Text = dr.IsDBNull(8) ? "" : dr.GetString(8);
                }
                else
                {
                    ClearTextBox();
                    ErrorAlert("Deposit Number not found ");
                    lblMessage.Text = "Deposit Number not found ";
                }
                // Runs whether or not the deposit was found, so the grid lists refunds for the
                // full number and the current token.
                BindDataGrid(sDepositNo.ToString(), this.BillInfo1.TokenNo);
            }
            catch (Exception exp)
            {
                ClearTextBox();
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
                ErrorAlert(exp.Message);

            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }

        }
        /// <summary>
        /// An empty deposit number becomes "0" and a token of 0 or less becomes 0 before the
        /// lookup. DataBind fires dgrdRefunds_ItemDataBound, which refreshes the refund total.
        /// Non-numeric text ends in the catch.
        /// </summary>
        private void BindDataGrid(string sDepositno, Int64 TokenNo)
        {
            try
            {
                if (sDepositno.Trim().Length <= 0)
                {
                    sDepositno = "0";
                }
                if (TokenNo <= 0)
                {
                    TokenNo = 0;
                }
                this.dgrdRefunds.DataSource = audit.getDepositRefundDetails(Convert.ToInt64(sDepositno), TokenNo);

                this.dgrdRefunds.DataBind();
            }
            catch (Exception  exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }


        }

        /// <summary>
        /// Text under 15 characters is padded with zeros to 7 digits and then prefixed with the
        /// first value from GetFullDepositNo. For example, "123" becomes that prefix followed by
        /// "0000123". Text of 15 or more characters is parsed as it stands. Without a prefix row,
        /// the padded digits alone are used.
        /// </summary>
        private Int64 GetFullDepositNumber()
        {
            SqlDataReader dr = null;
            string sdepositno = null;
            string sfulldepositno = null;
            bravoDor.BusinessRules.CommonBZ common = new CommonBZ();
            try
            {
                if (txtDepositNo.Text.Length < 15)
                {
                    sdepositno = txtDepositNo.Text;
                    dr = common.GetFullDepositNo();
                    if (dr.Read())
                    {
                        sfulldepositno = dr.IsDBNull(0) ? "" : dr.GetString(0);
                    }
                    // PadLeft never shortens, so input of 8 to 14 characters keeps its full
                    // length.
                    sdepositno = sdepositno.PadLeft(7, '0');
                    sdepositno = sfulldepositno + sdepositno;
                    dr.Dispose();
                    return Convert.ToInt64(sdepositno);

                }
                else
                {
                    return Convert.ToInt64(txtDepositNo.Text);

                }

            }

            catch (Exception e)
            {
                // Rethrown with the message only; txtDepositNo_TextChanged catches it.
                throw new ApplicationException(e.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }


        }


        /// <summary>
        /// Empties the seven deposit detail boxes that the deposit lookup fills; the refund entry
        /// boxes keep their text.
        /// </summary>
        private void ClearTextBox()
        {
            try
            {
                this.txtName.Text = "";
                this.txtDepositType.Text = "";
                this.txtdepositdate.Text = "";
                this.txtdepositamount.Text = "";
                this.txtbankchallannumber.Text = "";
                this.txtDPCode.Text = "";
                this.txtRefAuthority.Text = "";
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }

        }

        /// <summary>
        /// "No" disables the refund entry boxes and hides the four date validators so they are not
        /// rendered; "Yes" restores both. This test is case-sensitive, unlike the trimmed and
        /// lowered test in FormValidation.
        /// </summary>
        protected void cboCreditVer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.cboCreditVer.SelectedItem.Text == "No")
            {
                this.txtRefundOrderNo.Enabled = false;
                this.txtPaymentDate.Enabled = false;
                this.rfvBillDate.Visible = false;
                this.Regularexpressionvalidator1.Visible = false;
                this.Regularexpressionvalidator2.Visible = false;
                this.Requiredfieldvalidator1.Visible = false;
                this.txtRefAuth.Enabled = false;
                this.txtDateofRefund.Enabled = false;
                this.txtToWhom.Enabled = false;
                this.txtDrawingOfficer.Enabled = false;
                this.textDpCode.Enabled = false;
                this.txtRefundAmt.Enabled = false;


            }
            else
            {
                this.txtRefundOrderNo.Enabled = true;
                this.txtPaymentDate.Enabled = true;
                this.txtRefAuth.Enabled = true;
                this.txtDateofRefund.Enabled = true;
                this.txtToWhom.Enabled = true;
                this.txtDrawingOfficer.Enabled = true;
                this.textDpCode.Enabled = true;
                this.txtRefundAmt.Enabled = true;


                this.rfvBillDate.Visible = true;
                this.Regularexpressionvalidator1.Visible = true;
                this.Regularexpressionvalidator2.Visible = true;
                this.Requiredfieldvalidator1.Visible = true;
            }
        }

        /// <summary>
        /// Adds one grid cell's amount to _total. Text that is not a whole number, such as
        /// "150.50", throws, so that row is left out of the total and an error is shown.
        /// </summary>
        private void CalcRefundTotal(string _price)
        {
            try
            {
                _total += int.Parse(_price);
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        /// <summary>
        /// Item rows add the Label in the third cell (control index 1) to _total. The footer is
        /// bound after all items, so it shows the full sum and stores it in ViewState for
        /// FormValidation on the next postback. For example, rows of 100 and 250 show "350" in the
        /// footer.
        /// </summary>
        private void dgrdRefunds_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                Label CellValue;
                CellValue = (Label)e.Item.Cells[2].Controls[1];
                CalcRefundTotal(CellValue.Text);
            }
            else if (e.Item.ItemType == ListItemType.Footer)
            {
                e.Item.Cells[1].Text = "Total";
                e.Item.Cells[2].Text = Convert.ToString(_total);
                ViewState["RefundTotal"] = Convert.ToInt32(_total);
            }
        }

        protected void dgrdRefunds_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }

}
