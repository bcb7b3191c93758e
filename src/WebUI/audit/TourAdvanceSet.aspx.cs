/*
 * Runs the page where a tour advance settlement bill is entered, updated or passed. For an
 * Auditor4 user under a PAO, the page only shows the bill's checklist. Page_Load first reads the
 * mode from session through DoFormInit. On the first request in update or passing mode,
 * SetSaveButtonCaption sets the save button's caption and loads the stored record. From then on,
 * that caption decides in btnSave_Click whether SaveBill, UpdateBill, PassBill or DisplayCheckList
 * runs. The challan (recovery) fields start hidden, and txtAdvanceAmount_TextChanged shows them
 * only when the advance exceeds the bill amount. Messages reach the user through ErrorAlert's
 * startup script and lblMessage, and caught exceptions through ErrorLabel1.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data.SqlClient;
using bravoDor.BusinessRules;


namespace bravoDor.WebUI.audit
{
    /// <summary>
    /// Summary description for TourAdvanceSet.
    /// </summary>
    public class TourAdvanceSet : System.Web.UI.Page
    {
        /// <summary>
        /// Mode copied from Session["appmode"] by DoFormInit on every request. Page_Load tests it
        /// to decide whether the caption is set and the form filled.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;
        protected System.Web.UI.WebControls.Label lblAmountClaimed;
        protected System.Web.UI.WebControls.TextBox txtAdvanceAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator rvAdvanceAmount;
        protected System.Web.UI.WebControls.RangeValidator rngAdvAmount;
        protected System.Web.UI.WebControls.Label lblChalanNo;
        protected System.Web.UI.WebControls.TextBox txtChalanNo;
        protected System.Web.UI.WebControls.Label lblChalanDate;
        protected System.Web.UI.WebControls.TextBox txtChalanDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvChallanDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator revSanctionDate;
        protected System.Web.UI.WebControls.Panel pnlDtp;
        protected System.Web.UI.WebControls.Label lblChalanAmt;
        protected System.Web.UI.WebControls.TextBox txtChalanAmt;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;
        protected System.Web.UI.WebControls.RangeValidator rngRecAmount;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnCheck;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected System.Web.UI.WebControls.TextBox todaydate;
        protected System.Web.UI.WebControls.Button btnSave;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        /// <summary>
        /// mars reads, inserts and updates the tour advance settlement record. common checks and
        /// moves bill objections while a bill is passed. Both are created again with each page
        /// instance.
        /// </summary>
        MarsBZ mars = new MarsBZ();
        CommonBZ common = new CommonBZ();

        #region Page Load
        /// <summary>
        /// DoFormInit must run first because it sends the user to the login page when the session
        /// holds no mode. Response.Redirect ends the request there, so nothing below runs without a
        /// mode.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.DoFormInit();
            ErrorLabel1.Visible = false;
            // On first load only, in update or passing mode, the caption is set and the form
            // populated.
            if ((!this.Page.IsPostBack) &&
                ((appMode == AppGlobal.APP_MODE.BILL_UPDATE) || (appMode == AppGlobal.APP_MODE.BILL_PASSING)))
            {
                this.SetSaveButtonCaption();
            }

            // The challan labels, boxes and date panel are hidden only on the first request. After
            // that, txtAdvanceAmount_TextChanged is the code here that changes their visibility.
            if (!IsPostBack)
            {
                lblChalanNo.Visible = false;
                lblChalanAmt.Visible = false;
                lblChalanDate.Visible = false;
                txtChalanNo.Visible = false;
                txtChalanDate.Visible = false;
                txtChalanAmt.Visible = false;
                pnlDtp.Visible = false;
            }
            // For an Auditor4 user under a PAO, the inputs in pnlControls are hidden and the
            // caption becomes "Show Checklist". This runs after SetSaveButtonCaption, so it
            // overrides any Update or Pass caption, and the button then only displays the
            // checklist.
            if (!IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                AppGlobal.USER_TYPE userType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor4 == userType)
                {
                    AppGlobal ag = new AppGlobal();
                    ag.HideControls4Auditor4(pnlControls);
                    btnSave.Text = "Show Checklist";
                }
            }
        }
        #endregion Page Load

        /// <summary>
        /// Returns false and shows the message in an alert and in lblMessage when date1 is after
        /// today, otherwise clears lblMessage and returns true. Today is rebuilt from a date-only
        /// string, so its time is midnight and a challan dated today passes. For example, on 10
        /// March a date of 10 March passes and 11 March fails. Callers pass the date already
        /// rearranged to month-first order.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            string enddate = (DateTime.Now.ToString("MM/dd/yyyy"));
            if (DateTime.Compare(date1, Convert.ToDateTime(enddate)) > 0)
            {
                ErrorAlert("Challan Date can not be greater than todays date");
                lblMessage.Text = "Challan Date can not be greater than todays date";
                return false;
            }
            else
            {
                lblMessage.Text = "";
                return true;
            }
        }
        #region SetSaveButtonCaption
        /// <summary>
        /// The local appMode, read again from session, hides the field of the same name. The
        /// caption set here is what btnSave_Click matches later. Passing mode also makes the amount
        /// and challan boxes read-only, so the bill is passed as it was stored.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                AppGlobal.APP_MODE appMode = (AppGlobal.APP_MODE)Session["appmode"];
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnSave.Text = "Save";
                    MakeControlsReadOnly(false);
                }
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    this.PopulateForm4TourAdvanceSettlement();
                    MakeControlsReadOnly(false);
                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4TourAdvanceSettlement();
                    MakeControlsReadOnly(true);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        #endregion


        #region // PopulateForm4TourAdvanceSettlement()
        /// <summary>
        /// Loads the stored settlement for the token number in session. Column 0 is not read.
        /// Columns 1 to 6 fill the GPF number, GPF suffix, advance amount, challan number, challan
        /// amount and challan date, in that order, and a NULL column gives an empty value. If no
        /// row comes back, the form stays as it was. Errors go to ErrorLabel1, and the reader is
        /// disposed on every path.
        /// </summary>
        private void PopulateForm4TourAdvanceSettlement()
        {
            SqlDataReader reader = null;
            try
            {
                reader = mars.TourAdvanceSettlementGet(Convert.ToInt64(Session["tokenno"]));
                if (reader.Read())
                {
                    string gpfNo = reader.IsDBNull(1) ? ("") : (reader.GetString(1));
                    string gpfSuffix = reader.IsDBNull(2) ? ("") : (reader.GetString(2));
                    string strAdvanceAmount = reader.IsDBNull(3) ? ("") : (reader.GetValue(3).ToString());
                    string strChalanNo = reader.IsDBNull(4) ? ("") : (reader.GetString(4));
                    string strChalanAmt = reader.IsDBNull(5) ? ("") : (reader.GetValue(5).ToString());
                    // The date is stored as the dd/MM/yyyy text the save path wrote, so it comes
                    // back as it was typed.
                    string strChalanDate = reader.IsDBNull(6) ? ("") : (reader.GetValue(6).ToString());

                    GPFNumber1.GpfNo = gpfNo;
                    GPFNumber1.GpfSuffix = gpfSuffix;
                    txtAdvanceAmount.Text = strAdvanceAmount;
                    txtChalanNo.Text = strChalanNo;
                    txtChalanAmt.Text = strChalanAmt;
                    txtChalanDate.Text = strChalanDate;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }

        #endregion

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

        #region MakeControlsReadOnly()
        /// <summary>
        /// Puts the advance, challan number, challan amount and challan date boxes into the same
        /// read-only state. The GPF number control and bill details are not changed here.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly == true)
            {
                txtAdvanceAmount.ReadOnly = true;
                txtChalanNo.ReadOnly = true;
                txtChalanAmt.ReadOnly = true;
                txtChalanDate.ReadOnly = true;
            }
            else
            {
                txtAdvanceAmount.ReadOnly = false;
                txtChalanNo.ReadOnly = false;
                txtChalanAmt.ReadOnly = false;
                txtChalanDate.ReadOnly = false;
            }
        }
        #endregion

        #region btnSave_Click
        /// <summary>
        /// Chooses the action by the button's current caption, compared in upper case so letter
        /// case does not matter. A caption matching none of the four does nothing. An exception
        /// thrown by the chosen action and not caught inside it is shown in ErrorLabel1.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            string btnCaption = null;
            btnCaption = btnSave.Text.ToUpper();

            try
            {
                if (btnCaption.Equals("Save".ToUpper()) == true)
                {
                    SaveBill();
                }
                else if (btnCaption.Equals("Update".ToUpper()) == true)
                {
                    UpdateBill();
                }
                else if (btnCaption.Equals("Pass".ToUpper()) == true)
                {
                    PassBill();
                }
                else if (btnCaption.Equals("Show Checklist".ToUpper()) == true)
                {
                    DisplayCheckList();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion

        #region SaveBill()
        private void SaveBill()
        {
            // txtChalanDate is expected as dd/MM/yyyy; characters 3-4, 0-1 and 6-9 are rearranged
            // to MM/dd/yyyy, e.g. "25/12/2023" becomes "12/25/2023". An empty box, shown when no
            // recovery is needed, skips the check; other text of fewer than ten characters makes
            // Substring throw, and btnSave_Click shows the error.
            if (txtChalanDate.Text.Trim() == "" || datecompare(Convert.ToDateTime(txtChalanDate.Text.Substring(3, 2) + "/" + txtChalanDate.Text.Substring(0, 2) + "/" + txtChalanDate.Text.Substring(6, 4))) == true)
            {
                try
                {
                    // Convert.ToInt64 needs whole numbers in the advance and challan amount boxes.
                    // Decimal or empty text throws, and the catch below shows the error. The
                    // challan date is stored as the typed dd/MM/yyyy text, not as the rearranged
                    // value used for the check. A successful insert shows no message and only
                    // displays the checklist.
                    mars.TourAdvanceSettlementIns(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, Convert.ToInt64(txtAdvanceAmount.Text), txtChalanNo.Text, Convert.ToInt64(txtChalanAmt.Text), txtChalanDate.Text, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());
                    DisplayCheckList();
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }

        }
        #endregion

        #region UpdateBill()
        /// <summary>
        /// Runs the same challan date check as SaveBill, then updates the record with the same
        /// arguments.
        /// </summary>
        private void UpdateBill()
        {
            if (txtChalanDate.Text.Trim() == "" || datecompare(Convert.ToDateTime(txtChalanDate.Text.Substring(3, 2) + "/" + txtChalanDate.Text.Substring(0, 2) + "/" + txtChalanDate.Text.Substring(6, 4))) == true)
            {
                try
                {
                    bool retVal = false;
                    retVal = mars.TourAdvanceSettlementUpt(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, Convert.ToInt64(txtAdvanceAmount.Text), txtChalanNo.Text, Convert.ToInt64(txtChalanAmt.Text), txtChalanDate.Text, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());
                    // A false return from TourAdvanceSettlementUpt is reported as a failed update
                    // and the checklist is not displayed. A true return reports success and
                    // displays the checklist.
                    if (retVal != true)
                    {
                        ErrorAlert("Updation failed.");
                        lblMessage.Text = "Updation failed.";
                    }
                    else
                    {
                        ErrorAlert("Bill Updated.");
                        lblMessage.Text = "Bill Updated.";
                        DisplayCheckList();
                    }
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }
        #endregion

        #region PassBill()
        private void PassBill()
        {
            int userTypeId = Convert.ToInt32(Session["userTypeid"]);
            // Auditlevel is the session's audit level plus one. When the user type id equals it
            // (for example gAuditLevel 3 and user type 4), CheckLastLevelAuditBillPass runs, and a
            // true result stops the pass with an alert.
            int Auditlevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if ((userTypeId == Auditlevel) && common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, userTypeId) == true)
            {
                ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                return;
            }
            bool retVal = false;
            // The result of DoBillPass decides the outcome. On success, objections are moved only
            // when the user type matched Auditlevel. The token is then cleared and the mode reset
            // to update before the redirect to the audit start page. A false result is reported as
            // a missing pass order.
            retVal = new CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (retVal == true)
            {
                ErrorAlert("Bill passed");

                if (userTypeId == Auditlevel)
                {
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }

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
        #endregion
        #region  ErrorAlert(string errMessage)

        /// <summary>
        /// Shows errMessage as a browser alert through a startup script. Single quotes become
        /// double quotes so the text cannot end the JavaScript string early; for example, can't is
        /// sent as can"t. Every call registers under the same type and key "change". ASP.NET keeps
        /// only the first script registered for a type and key in a request, so a later alert in
        /// the same request is not shown.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder strScriptBuilder = new StringBuilder();
            strScriptBuilder.Append("<script language='JavaScript'>\n");
            strScriptBuilder.Append("alert('");
            strScriptBuilder.Append(errMessage);
            strScriptBuilder.Append("');");
            strScriptBuilder.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", strScriptBuilder.ToString());
        }
        #endregion

        #region txtAdvanceAmount_TextChanged
        /// <summary>
        /// Shows the challan number, date and amount fields when the advance parses as a number and
        /// exceeds BillInfo1.billAmount. For example, with a bill amount of 5000, an advance of
        /// 6000 shows them and 4000 hides them. Text that is not a number is treated like an
        /// advance within the bill amount. When the fields are hidden, they are cleared so old
        /// recovery details are not saved.
        /// </summary>
        protected void txtAdvanceAmount_TextChanged(object sender, System.EventArgs e)
        {
            double advanceAmount;
            if (double.TryParse(txtAdvanceAmount.Text, out advanceAmount) && advanceAmount > BillInfo1.billAmount)
            {
                txtChalanNo.Visible = true;
                txtChalanDate.Visible = true;
                txtChalanAmt.Visible = true;
                lblChalanNo.Visible = true;
                lblChalanAmt.Visible = true;
                lblChalanDate.Visible = true;
                pnlDtp.Visible = true;
                ErrorAlert("Enter Recovery Details ");
                lblMessage.Text = "Enter Recovery Details ";
            }
            else
            {
                txtChalanNo.Visible = false;
                txtChalanDate.Visible = false;
                txtChalanAmt.Visible = false;
                lblChalanNo.Visible = false;
                lblChalanAmt.Visible = false;
                lblChalanDate.Visible = false;
                txtChalanNo.Text = "";
                txtChalanDate.Text = "";
                // No recovery: the amount is 0 so that the save can convert it.
                txtChalanAmt.Text = "0";
                lblMessage.Text = "";
            }
        }
        #endregion

        #region DoFormInit()
        /// <summary>
        /// Writes today's date into todaydate on every request, using the dd/MM/yyyy layout that
        /// SaveBill expects for the challan date. A missing mode sends the user to the login page.
        /// Otherwise the mode is cast to AppGlobal.APP_MODE and kept in the field for Page_Load.
        /// </summary>
        private void DoFormInit()
        {
            todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            object appmode = Session["appmode"];
            if (appmode == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
            }
            else
            {
                this.appMode = (AppGlobal.APP_MODE)appmode;
            }
        }
        #endregion

        #region  DisplayCheckList()
        /// <summary>
        /// Sets the checklist's code from BillInfo1's bill type, then binds its grid, hides its
        /// check boxes and fills the bill's objections. This runs after a successful save or update
        /// and for the Show Checklist caption.
        /// </summary>
        private void DisplayCheckList()
        {
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }
        #endregion



    }
}
