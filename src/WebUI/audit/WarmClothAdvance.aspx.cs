/*
 * Drives a web form for a warm cloth loan bill, where sanction details are entered, updated or
 * passed depending on the application mode held in session. Each request first checks that mode.
 * On the first load it fills the loan type list with a single Warm Cloth entry and fetches the
 * loan limits, and for update or passing it reloads the stored record into the form. The one
 * action button dispatches on its own caption: it resets the objection text kept in session, loads
 * the system checklist, and records objections where the bill amount or instalment count exceeds
 * the limits. It then saves, updates, passes or only shows the checklist. Results reach the user
 * through a JavaScript alert, message labels and the shared error label.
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
using System.Data.Sql;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.audit
{
    public class WarmClothAdvance : System.Web.UI.Page
    {
        /// <summary>
        /// Mode read from session by DoFormInit on every request; Page_Load uses it to decide
        /// whether the stored record is loaded into the form.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        /// <summary>
        /// Created afresh in FillSystemObjectionList each time the action button is clicked.
        /// </summary>
        private CheckListBZ check;                        
        private PlutoBZ pluto = new PlutoBZ();
        private CommonBZ common = new CommonBZ();
        /// <summary>
        /// System checklist rows for the bill type. FormSystemQuery matches objection codes against
        /// column 0 and takes their text from column 1. It stays null until FillSystemObjectionList
        /// succeeds.
        /// </summary>
        protected System.Data.DataTable dtsyschecklist;
        /// <summary>
        /// Loan limits from GetWarmClothLoanAmount: element 0 is the maximum amount and element 1
        /// the maximum number of instalments. The page object is rebuilt per request, so the array
        /// starts as two nulls each time.
        /// </summary>
        string[] _stramt = new string[2];

        protected HtmlForm TansiLoan;
        protected TopHeader TopHeader1;
        protected BillInfo BillInfo1;
        protected Panel pnlControls;
        protected GPFNumber GPFNumber1;
        protected Label lblFormSanctionOrder;
        protected TextBox txtSanctionOrder;
        protected RequiredFieldValidator rfvSanctionOrder;
        protected Label lblDate;
        protected TextBox txtSanctionDate;
        protected RequiredFieldValidator rfvSanctionDate;
        protected RegularExpressionValidator revSanctionDate;
        protected Label lblLoanType;
        protected DropDownList cboLoanType;
        protected Label lblLoanAmount;
        protected Label lblAmount;
        protected TextBox txtAmount;
        protected RequiredFieldValidator rfvAmount;
        protected RangeValidator rnvAmount;
        protected Label lblnoinstall;
        protected TextBox txtnoinstall;
        protected RequiredFieldValidator Requiredfieldvalidator2;
        protected Label lblMessage;
        protected Button btnSave;
        protected Label lblMessage1;
        protected TextBox todaydate;
        protected CheckList CheckList1;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        #region Event Section
        /// <summary>
        /// Runs on every request. DoFormInit comes first because it redirects to login when the
        /// session has no mode, and it sets the field the later checks use.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            DoFormInit();
            ErrorLabel1.Visible = false;

            if (!this.Page.IsPostBack)
            {
                // This is the only item added here, so the limits lookup just below uses the value
                // W.
                System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem("Warm Cloth", "W");
                cboLoanType.Items.Add(item);
                GetWarmClothLoanAmount();
            }
            // BILL_UPDATE and BILL_PASSING both set the caption only on the first load.
            // SetSaveButtonCaption refills the form from the stored values, so later postbacks
            // keep what was typed.
            if (this.Page.IsPostBack == false && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                SetSaveButtonCaption();
            }

            if (this.Page.IsPostBack == false)
            {
                // At a PAO, an Auditor4 user gets the data controls hidden and the button renamed,
                // which sends btnSave_Click down its Show Checklist branch.
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {

                    AppGlobal.USER_TYPE user = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (user == AppGlobal.USER_TYPE.Auditor4)
                    {
                        AppGlobal appGlobal = new AppGlobal();
                        appGlobal.HideControls4Auditor4(this.pnlControls);
                        btnSave.Text = "Show Checklist";
                    }
                }
            }

        }

        private void SetSaveButtonCaption()
        {
            try
            {
                // Reads the mode from session again rather than using the field set by DoFormInit;
                // inside this method the local name hides that field.
                AppGlobal.APP_MODE appMode = (AppGlobal.APP_MODE)Session["appmode"];
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnSave.Text = "Save";
                    MakeControlsReadOnly(false);
                }
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    PopulateForm4Tansi();
                    MakeControlsReadOnly(false);
                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4Tansi();
                    MakeControlsReadOnly(true);
                }
            }
            catch (Exception ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = ex.Message;
                return;
            }
        }

        /// <summary>
        /// Returns true when date1 is no later than today. Formatting now as a date string and
        /// converting it back drops the time of day, so a sanction date of today passes. Tomorrow's
        /// date fails and also sets the message label and an alert.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            string dateNow = DateTime.Now.ToString("MM/dd/yyyy");
            if (DateTime.Compare(date1, Convert.ToDateTime(dateNow)) > 0)
            {
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            else
            {
                lblMessage.Text = "";
                return true;
            }
        }


        #endregion

        #region Procedures Section


        /// <summary>
        /// Loads the record stored for the session's token number into the form. Columns 1 to 7 are
        /// read by position: GPF number and suffix, sanction order, sanction date, loan type,
        /// amount and instalments. Any null column becomes empty text, and if no row comes back the
        /// form is left as it is.
        /// </summary>
        private void PopulateForm4Tansi()
        {
            SqlDataReader dataReader = null;

            try
            {
                dataReader = pluto.WarmClothLoanBRGet(Convert.ToInt64(Session["tokenno"]));
                if (dataReader.Read())
                {
                    this.GPFNumber1.GpfNo = dataReader.IsDBNull(1) ? "" : dataReader.GetString(1);
                    this.GPFNumber1.GpfSuffix = dataReader.IsDBNull(2) ? "" : dataReader.GetString(2);
                    this.txtSanctionOrder.Text = dataReader.IsDBNull(3) ? "" : dataReader.GetString(3);
                    this.txtSanctionDate.Text = dataReader.IsDBNull(4) ? "" : dataReader.GetValue(4).ToString();

                    string loanType = dataReader.IsDBNull(5) ? "" : dataReader.GetString(5).ToString();
                    // If no list item has the stored value, FindByValue returns null, IndexOf
                    // gives -1 and the selection is cleared.
                    System.Web.UI.WebControls.ListItem oLi2 = this.cboLoanType.Items.FindByValue(loanType);
                    this.cboLoanType.SelectedIndex = this.cboLoanType.Items.IndexOf(oLi2);

                    this.txtAmount.Text = dataReader.IsDBNull(6) ? "" : dataReader.GetValue(6).ToString();
                    this.txtnoinstall.Text = dataReader.IsDBNull(7) ? "" : dataReader.GetValue(7).ToString();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Dispose();
            }
           
        }

        /// <summary>
        /// Binds the loan type list from a reader, using the LoanType column as item value and
        /// LoanDesc as shown text; the reader is disposed whether binding works or not.
        /// </summary>
        private void BindTansiLoanType()
        {
            SqlDataReader dataReader = null;

            try
            {
                dataReader = pluto.GetTansiLoanType();
                this.cboLoanType.DataSource = dataReader;
                this.cboLoanType.DataValueField = "LoanType";
                this.cboLoanType.DataTextField = "LoanDesc";
                this.cboLoanType.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Dispose();
            }
        }

        private void GetWarmClothLoanAmount()
        {
            try
            {
                // The limit value is turned into text and split on commas; for example "5000,10"
                // gives a limit of 5000 and 10 instalments. Text without a comma yields one
                // element, and reading element 1 in FormValidationforLoanAmt then throws into its
                // catch.
                _stramt = pluto.GetWarmClothLoanAmount(this.cboLoanType.SelectedItem.Value).ToString().Split(',');
                // Only the amount part is shown to the user.
                lblLoanAmount.Text = _stramt[0];
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        /// <summary>
        /// True locks the sanction order, date, loan type, amount and the GPF combo for passing;
        /// false unlocks the same controls.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                this.txtSanctionOrder.ReadOnly = true;
                this.txtSanctionDate.ReadOnly = true;
                this.cboLoanType.Enabled = false;
                this.txtAmount.ReadOnly = true;               
                this.GPFNumber1.EnableCombo = false;
            }
            else
            {
                this.txtSanctionOrder.ReadOnly = false;
                this.txtSanctionDate.ReadOnly = false;
                this.cboLoanType.Enabled = true;
                this.txtAmount.ReadOnly = false;
                this.GPFNumber1.EnableCombo = true;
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
	    ///		Required method for Designer support - do not modify
	    ///		the contents of this method with the code editor.
	    /// </summary>
	    private void InitializeComponent()
        {
           
        }

        #endregion

        #region Local Procedures

        /// <summary>
        /// Fetches the system ("S") checklist for this bill's type code into dtsyschecklist. On
        /// failure the table keeps its previous value and the error label shows why.
        /// </summary>
        private void FillSystemObjectionList()
        {
            try
            {
                check = new CheckListBZ();
                this.dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Appends the checklist row whose first column equals orders to the session objection
        /// lists. Its id plus a comma goes to Queryids, and its text plus a line break goes to
        /// Querytxt. For orders "100", a match adds "100," to Queryids; with no matching row
        /// nothing is added.
        /// </summary>
        private void FormSystemQuery(string orders)
        {
            try
            {
                // A null table, left when FillSystemObjectionList failed, throws here and is
                // reported through the error label.
                if (dtsyschecklist.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in dtsyschecklist.Rows)
                    {
                        if (dr[0].ToString() == orders)
                        {
                            Session["Queryids"] = Session["Queryids"] + dr[0].ToString() + ",";
                            Session["Querytxt"] = Session["Querytxt"] + dr[1].ToString() + "<br>";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Dispatches on the button caption set by SetSaveButtonCaption or by the Auditor4 branch
        /// of Page_Load. The session objection lists are emptied before validation so that only
        /// this click's objections are kept.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            string btnName = null;
            btnName = (btnSave.Text).ToUpper();
            Session["Queryids"] = "";
            Session["Querytxt"] = "";
            FillSystemObjectionList();
            // Validation only records objections in session; it does not stop the save, update or
            // pass that follows.
            FormValidation();
            if (btnName == "Save".ToUpper())
            { SaveBill(); }
            else if (btnName == "Update".ToUpper())
            { UpdateBill(); }
            else if (btnName == "Pass".ToUpper())
            { PassBill(); }
            else if (btnName == "Show Checklist".ToUpper())
            {
                this.DisplayCheckList();
                return;
            }
        }

        private void FormValidation()
        {
            try
            {
                FormValidationforLoanAmt();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        /// <summary>
        /// Re-reads the limits because _stramt is not kept across requests. It then compares the
        /// bill amount from BillInfo1 with element 0 and raises objection 100 when the bill amount
        /// is higher.
        /// </summary>
        private void FormValidationforLoanAmt()
        {
            double billammt = 0;
            long noinstall = 0;
            try
            {
                GetWarmClothLoanAmount();
                billammt = BillInfo1.billAmount;
                long.TryParse(txtnoinstall.Text, out noinstall);
                // Equal amounts raise no objection; with a limit of 5000, a bill of 5000 passes
                // and 5000.01 adds objection 100.
                if (billammt > Convert.ToDouble(_stramt[0]))
                { FormSystemQuery("100"); }
                // Too many instalments only adds objection 101. Empty or non-numeric txtnoinstall
                // counts as zero.
                if (noinstall > Convert.ToInt16(_stramt[1]))
                { FormSystemQuery("101"); }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }



        private void SaveBill()
        {
            // txtSanctionDate is read as dd/MM/yyyy and rebuilt as MM/dd/yyyy before conversion,
            // so "25/12/2023" becomes "12/25/2023". A shorter text makes Substring throw, and
            // the catch below shows it.
            try
            {
                // The rebuilt date must not be in the future before anything is stored;
                // datecompare reports the failure itself.
                if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
                {
                    // When GetGpfNoCheck returns false, it is reported as a loan already
                    // sanctioned for this GPF number and loan type, and nothing is inserted.
                    if (pluto.GetGpfNoCheck(GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, cboLoanType.SelectedItem.Value))
                    {
                        // The sanction date is passed as typed, in dd/MM/yyyy form, not as the
                        // rebuilt text. A non-numeric amount makes Convert.ToInt64 throw before
                        // the insert call.
                        pluto.TansiLoanBRIns(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text,
                            txtSanctionDate.Text, cboLoanType.SelectedItem.Value, Convert.ToInt64(txtAmount.Text), BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue,
                            Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), (txtnoinstall.Text).Trim());
                        ErrorAlert("Data Saved");
                        lblMessage1.Text = "Data Saved";
                        DisplayCheckList();
                    }
                    else
                    {
                        ErrorAlert("Tansi Loan Already Sanctioned");
                        lblMessage.Text = "Tansi Loan Already Sanctioned";
                    }
                    
                    
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Rewrites the record for the bill's token number with the form's current values, after
        /// the same future-date check as SaveBill. The checklist is shown only when the update
        /// reports success.
        /// </summary>
        private void UpdateBill()
        {
            // The date is rebuilt as in SaveBill, from dd/MM/yyyy to MM/dd/yyyy.
            try
            {
                if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
                {
                    bool res = false;
                    res = pluto.TansiLoanBRUpt(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text,
                        txtSanctionDate.Text, cboLoanType.SelectedItem.Value, Convert.ToInt64(txtAmount.Text), BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue,
                        Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), (txtnoinstall.Text).Trim());
                    if (res == false)
                    {
                        ErrorAlert("Updation failed.");
                        lblMessage.Text = "Updation failed.";
                    }
                    else
                    {
                        ErrorAlert("Bill Updated.");
                        lblMessage1.Text = "Bill Updated.";
                        DisplayCheckList();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Passes the bill for the current user type. FullAudit is one above the audit level in
        /// session, so with gAuditLevel 3 a user type of 4 counts as the last level, where pending
        /// objections block passing.
        /// </summary>
        private void PassBill()
        {
            int UserType = Convert.ToInt32(Session["userTypeid"]);
            int FullAudit = Convert.ToInt32(Session["gAuditLevel"]) + 1;

            //Objections can only exist in last level at this time
            if (UserType == FullAudit)
            {
                if (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, UserType) == true)
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }
            }

            bool res = false;
            CommonBZ bz = new CommonBZ();

            // A false result is reported to the user as a missing pass order.
            res = bz.DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (res == true)
            {
                ErrorAlert("Bill passed");
                if (UserType == FullAudit)
                {
                    //move objection details from Draft to Final
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }

                // Clearing the token and setting update mode prepare the session for the audit
                // home page before the redirect.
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
        /// Single quotes are turned into double quotes so the message cannot end the JavaScript
        /// string literal early. Every alert uses the same script key, so only the first one
        /// registered in a request is shown.
        /// </summary>
        private void ErrorAlert(String errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");

            System.Text.StringBuilder strAlert = new System.Text.StringBuilder();
            strAlert.Append("<script language='JavaScript'>\n");
            strAlert.Append("alert('");
            strAlert.Append(errMessage);
            strAlert.Append("');");
            strAlert.Append("\n </script>");
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", strAlert.ToString());
        }

        /// <summary>
        /// Sets the checklist's list code from the bill type, binds its grid, hides its check boxes
        /// and fills in the bill's objections, in that order.
        /// </summary>
        private void DisplayCheckList()
        {
            this.CheckList1.ListCode = this.BillInfo1.GetBillTypeCode4Query();

            this.CheckList1.BindDataGrid();

            //Hiding the check box in checklist
            this.CheckList1.ToHideCheckBox();
            this.CheckList1.FillBillObjections();
        }

        /// <summary>
        /// Runs before anything else on each request. todaydate is refreshed to today's date in
        /// dd/MM/yyyy form, the same format the sanction date is read in.
        /// </summary>
        private void DoFormInit()
        {
            todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            object objAppMode = Session["appmode"];
            // A missing mode means the session has ended, so the user is sent back to login before
            // the mode is cast.
            if (objAppMode == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }

            appMode = (AppGlobal.APP_MODE)objAppMode;
        }

        #endregion

    }
}
