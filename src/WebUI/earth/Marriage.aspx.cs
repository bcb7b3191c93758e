/*
 * Drives the page that records a marriage advance bill against a GPF number and suffix, then
 * updates or passes it, or shows its checklist. Page_Load reads the application mode from session
 * through DoFormInit and fills the designation, sex and relation lists on first load. In update or
 * passing mode it then loads the stored bill through SetSaveButtonCaption and
 * PopulateForm4Marriage. btnsave_Click resets the session query accumulators, loads the system
 * checklist and runs the loan amount check, which can add objection 100, then dispatches on the
 * button caption to SaveBill, UpdateBill, PassBill or DisplayCheckList. Save and update both check
 * the sanction date and a limit of two grants per subscriber before calling the business layer.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;
using bravoDor.WebUI.UserControls;
using System.Text;
using System.Data.SqlClient;

namespace bravoDor.WebUI.earth 
{
    public partial class Marriage : System.Web.UI.Page 
    {
        // Business Logic
        EarthBZ earth = new EarthBZ(); 
        /// <summary>
        /// Used by PassBill for the last-level objection check and for moving objections; the pass
        /// itself goes through a separate CommonBZ instance.
        /// </summary>
        CommonBZ common = new CommonBZ(); 
        /// <summary>
        /// Set on every request by DoFormInit before any other code in Page_Load reads it.
        /// </summary>
        AppGlobal.APP_MODE appMode;
        CheckListBZ check;
        /// <summary>
        /// Filled by FillSystemObjectionList and scanned by FormSystemQuery, so the fill must run
        /// first in the same request; a new page object per request means it never carries over
        /// from an earlier postback.
        /// </summary>
        protected DataTable dtsyschecklist;

        #region Page Events

        protected void Page_Load(object sender, System.EventArgs e) 
        {
            // Form initializing
            DoFormInit();

            // Hidden at the start of every request so only errors raised in this request are
            // shown; later handlers make it visible again.
            ErrorLabel1.Visible = false;

            // I1 is hidden on every request; btnView_Click runs after Page_Load and makes it
            // visible with a report src, so it shows only in the response to that click.
            I1.Visible = false;

            if (!(Page.IsPostBack))  
            {
                // The lists are filled only on first load and kept by view state afterwards; they
                // must be filled before SetSaveButtonCaption below, because PopulateForm4Marriage
                // selects entries in them by text.
                bindDesignation(drpDesignation, "--Select--");

                BindSex();
                BindWhom();
            }

            // On first load in BILL_UPDATE or BILL_PASSING mode the form is populated from the
            // database. On postbacks the caption set earlier is kept.
            if (!(Page.IsPostBack) && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                SetSaveButtonCaption();
            }

            if (!(Page.IsPostBack))  
            {
                // For PAO users of type Auditor4 the controls in pnlControls are hidden and the
                // caption becomes "Show Checklist". This runs after SetSaveButtonCaption, so it
                // replaces an "Update" or "Pass" caption and btnsave_Click then does no save,
                // update or pass.
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    AppGlobal.USER_TYPE userType;
                    userType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == userType)
                    {
                        AppGlobal appGlobal = new AppGlobal();
                        appGlobal.HideControls4Auditor4(pnlControls);
                        btnsave.Text = "Show Checklist";
                    }
                }
            }
        }

        /// <summary>
        /// Binds drpDesignation to the designation master, with Designation as both text and value,
        /// then inserts the starting text at index 0 of the given list and selects it. The inserted
        /// item's value is then changed to "-1", so the placeholder posts -1 rather than its own
        /// text.
        /// </summary>
        public void bindDesignation(DropDownList ddlList, string StartingText)
        {
            DataSet ds = earth.GetDesignationCodeMas();
            drpDesignation.DataSource = ds;
            drpDesignation.DataValueField = "Designation";
            drpDesignation.DataTextField = "Designation";
            drpDesignation.DataBind();
            ddlList.Items.Insert(0, StartingText);
            ddlList.Items[0].Selected = true;
            ddlList.SelectedItem.Value = "-1";
        }
        #endregion
        #region OtherMethods
        /// <summary>
        /// Shows today's date as dd/MM/yyyy and loads the application mode. Without a session mode
        /// the user is sent to the login page; Redirect with a single argument ends the request, so
        /// the cast below never sees null.
        /// </summary>
        private void DoFormInit() 
        {
            // Show today's date
            this.todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");

            object objAppMode = Session["appmode"];
            if (objAppMode == null) 
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (AppGlobal.APP_MODE)objAppMode;
        }

        /// <summary>
        /// Accepts date1 only if it is not after today. Today is rebuilt from an MM/dd/yyyy string,
        /// which drops the time of day: a sanction date of today passes, one of tomorrow fails. On
        /// failure the reason goes to both an alert and lblMessage; on success lblMessage is
        /// cleared.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            string date2 = System.DateTime.Now.ToString("MM/dd/yyyy");
            if (DateTime.Compare(date1, Convert.ToDateTime(date2)) > 0)
            {
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            lblMessage.Text = "";
            return true;
        }

        /// <summary>
        /// Sets the button caption that btnsave_Click later dispatches on, and in update or passing
        /// mode fills the form from the stored bill. Any exception is shown in ErrorLabel1 rather
        /// than thrown.
        /// </summary>
        private void SetSaveButtonCaption() 
        {
            try 
            {
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS) 
                {
                    btnsave.Text = "Save";
                    MakeControlsReadOnly(false);
                } 
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE) 
                {
                    btnsave.Text = "Update";
                    PopulateForm4Marriage();
                    MakeControlsReadOnly(false);
                } 
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING)) 
                {
                    btnsave.Text = "Pass";
                    PopulateForm4Marriage();
                    // Passing mode shows the stored values with the editable fields locked.
                    MakeControlsReadOnly(true);
                }
            } 
            catch(Exception ex) 
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Reads the bill for the session token and copies its columns, by position 0 to 10, into
        /// the form: GPF number, suffix, name, designation, sanction order, sanction date, sex,
        /// relation code, marriage date, amount and installments. A null column becomes empty text,
        /// and if no row comes back the form is left unchanged.
        /// </summary>
        private void PopulateForm4Marriage() 
        {
            SqlDataReader dreader = null;
            try 
            {
          
                dreader = earth.MarriageLoanGet(Convert.ToInt64(Session["tokenno"]));
                if (dreader.Read()) 
                {
                    GPFNumber1.GpfNo = dreader.IsDBNull(0) ? "" : dreader.GetString(0);
                    GPFNumber1.GpfSuffix = dreader.IsDBNull(1) ? "" : dreader.GetString(1);
                    txtName.Text = dreader.IsDBNull(2) ? "" : dreader.GetString(2);

                    ListItem lstItem;
                    // The designation is matched by text; when no item matches, IndexOf gives -1
                    // and the current selection stays.
                    lstItem = this.drpDesignation.Items.FindByText(dreader.IsDBNull(3) ? "" : dreader.GetString(3));
                    int indx = this.drpDesignation.Items.IndexOf(lstItem);
                    if (indx >= 0)
                    {
                        this.drpDesignation.SelectedIndex = indx;
                    }
                    txtSanctionOrderNo.Text = dreader.IsDBNull(4) ? "" : dreader.GetString(4);
                    txtSanctionDate.Text = dreader.IsDBNull(5) ? "" : dreader.GetValue(5).ToString();
                    string sex1 = dreader.IsDBNull(6) ? "" : dreader.GetString(6).ToString();
                    // Only "F" selects Female; any other stored value, including null, selects
                    // Male.
                    if (sex1 == "F") 
                    {
                        ListItem lstItem1;
                        lstItem1 = this.cboSex.Items.FindByText("Female");
                        cboSex.SelectedIndex = cboSex.Items.IndexOf(lstItem1);
                    } 
                    else 
                    {
                        ListItem lstItem1;
                        lstItem1 = this.cboSex.Items.FindByText("Male");
                        cboSex.SelectedIndex = cboSex.Items.IndexOf(lstItem1);
                    }

                    // Each relation code listed in the cases selects the item at index code minus
                    // one, e.g. 3 selects "3 -> Daughter" at index 2, matching the order BindWhom
                    // adds them; any other value leaves the selection alone.
                    switch ((dreader.IsDBNull(7) ? "" : dreader.GetValue(7).ToString()))
                    {
                        case "1":
                            cboWhom.SelectedIndex = 0; break;
                        case "2":
                            cboWhom.SelectedIndex = 1; break;
                        case "3":
                            cboWhom.SelectedIndex = 2; break;
                        case "4":
                            cboWhom.SelectedIndex = 3; break;
                        default:
                            break;
                    }
                    txtMarriageDate.Text = dreader.IsDBNull(8) ? "" : dreader.GetValue(8).ToString();
                    txtAmt.Text = dreader.IsDBNull(9) ? "" : dreader.GetValue(9).ToString();
                    txtInstallments.Text = dreader.IsDBNull(10) ? "" : dreader.GetValue(10).ToString();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally 
            {
                // The reader is disposed whether or not reading failed; it stays null if
                // MarriageLoanGet itself threw.
                if ( dreader != null) dreader.Dispose();
            }
        }

        /// <summary>
        /// Locks or unlocks the sanction order, sanction date, sex, relation, marriage date and GPF
        /// selector; name, designation, amount and installments are not changed here.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly) 
        {
            if (readOnly) 
            {
                txtSanctionOrderNo.ReadOnly = true;
                txtSanctionDate.ReadOnly = true;
                cboSex.Enabled = false;
                cboWhom.Enabled = false;
                txtMarriageDate.ReadOnly = true;
                GPFNumber1.EnableCombo = false;
            } 
            else 
            {
                txtSanctionOrderNo.ReadOnly = false;
                txtSanctionDate.ReadOnly = false;
                cboSex.Enabled = true;
                cboWhom.Enabled = true;
                txtMarriageDate.ReadOnly = false;
                GPFNumber1.EnableCombo = true;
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

        #region SYSTEM OBJECTIONS

        /// <summary>
        /// Loads the system checklist for this bill type with the "S" selector into dtsyschecklist.
        /// A failure is shown in ErrorLabel1 and leaves the table unset, so a later FormSystemQuery
        /// fails and reports through its own catch.
        /// </summary>
        private void FillSystemObjectionList()
        {
            try
            {
                check = new CheckListBZ();
                dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText =  ex.Message ;
            }
        }

        /// <summary>
        /// Appends every checklist row whose first column equals the given code to two session
        /// accumulators: its id followed by a comma, and its text followed by "&lt;br&gt;".
        /// btnsave_Click empties both before each run.
        /// </summary>
        private void FormSystemQuery(string orders)
        {
            try
            {
                if (dtsyschecklist.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtsyschecklist.Rows)
                    {
                        if (dr[0].ToString() == orders)
                        {
                            // For example, a single match on code 100 turns an empty Queryids into
                            // "100,"; a table holding that code twice would add it twice.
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
        /// Raises objection 100 when the bill amount is greater than the eligible amount for the
        /// selected sex, e.g. a bill of 60000 against an eligible 50000; an equal amount raises
        /// nothing. The check only records an objection and does not stop the save.
        /// </summary>
        private void FormValidationforLoanAmt()
        {
            double dbillamt = 0;
            double dsancamt = 0;

            // This lookup sits outside the try, so its exceptions reach FormValidation unchanged;
            // errors inside the try are rethrown as ApplicationException with the same message.
            dsancamt = Convert.ToDouble(earth.GetMarriageLoanAmount(cboSex.SelectedItem.Text.Trim()));

            try
            {
                dbillamt = BillInfo1.billAmount;
                if (dbillamt > dsancamt)
                {
                    FormSystemQuery("100");
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Turns any exception from the loan amount check into a browser alert, so btnsave_Click
        /// carries on to its save, update or pass.
        /// </summary>
        private void FormValidation()
        {
            try
            {
                FormValidationforLoanAmt();
            }
            catch (Exception ex)
            {
                ErrorAlert(ex.Message);
            }
        }
        #endregion SYSTEM OBJECTIONS
       #region OnSelectedIndexChangedMethods

        /// <summary>
        /// The placeholder has an empty value; Male and Female use their text as value. SaveBill
        /// stores the first letter, "M" or "F", which is the letter PopulateForm4Marriage tests
        /// for.
        /// </summary>
        public void BindSex()
        {
            try
            {
                ListItem lstdefault = new ListItem("--Select--", "");
                cboSex.Items.Add(lstdefault);
                this.cboSex.Items.Add("Male");
                this.cboSex.Items.Add("Female");
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Each item starts with its numeric code; SaveBill and UpdateBill parse that first
        /// character back, e.g. "3 -&gt; Daughter" gives 3.
        /// </summary>
        public void BindWhom()
        {
            this.cboWhom.Items.Add("1 -> Self");
            this.cboWhom.Items.Add("2 -> Son");
            this.cboWhom.Items.Add("3 -> Daughter");
        }

        #endregion

        /// <summary>
        /// Inserts a new marriage advance for the bill token when the sanction date passes and the
        /// subscriber has fewer than two stored records. On success the checklist is shown;
        /// conversion or business layer errors land in ErrorLabel1.
        /// </summary>
        private void SaveBill()
        {
            // The sanction date is read as dd/MM/yyyy and rebuilt as MM/dd/yyyy before parsing,
            // e.g. "25/12/2023" becomes "12/25/2023". Text that is too short or not a valid date
            // is reported and nothing is saved.
            if (SanctionDateValid())
            {
                try
                {
                    // A count of 2 or more blocks the insert: a subscriber with two stored records
                    // gets the alert and nothing is saved.
                    if (earth.GetMarrriageReccnt(GPFNumber1.GpfNo, GPFNumber1.GpfSuffix) >= 2)
                    {
                        ErrorAlert("Marriage Advance Already Sanctioned Two Times");
                        lblMessage.Text = "Marriage Advance Already Sanctioned Two Times";
                    }
                    else
                    {
                        string strwom = cboWhom.SelectedItem.Text.Substring(0, 1);
                        // The amount stored is BillInfo1's bill amount, not txtAmt; txtAmt is only
                        // compared with it in txtAmt_TextChanged. Empty or non-numeric
                        // installments make Convert.ToInt32 throw, which the catch reports.
                        if (earth.MarriageIns(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtName.Text,
                            drpDesignation.SelectedValue, txtSanctionOrderNo.Text, txtSanctionDate.Text, cboSex.SelectedItem.Text.Substring(0, 1),
                            Convert.ToInt32(strwom), txtMarriageDate.Text, Convert.ToInt64(BillInfo1.billAmount), Convert.ToInt32(txtInstallments.Text),
                            BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString()))
                        {
                            ErrorAlert("Marriage Advance Details Saved");
                            lblMessage1.Text = "Marriage Advance Details Saved";
                            DisplayCheckList();
                        }
                        else
                        {
                            ErrorAlert("Error in Saving Marriage Advance Details ");
                            lblMessage.Text = "Error in Saving Marriage Advance Details ";
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }


        /// <summary>
        /// Same flow as SaveBill, but calls MarriageUpt and removes the bill's own record from the
        /// count before applying the limit.
        /// </summary>
        private void UpdateBill()
        {
            // The same sanction date check as in SaveBill.
            if (SanctionDateValid())
            {
                try
                {
                    // Update applies the same limit of two grants; the bill being edited is not
                    // counted against it while it stays with the same subscriber.
                    SqlDataReader stored = earth.MarriageLoanGet(Convert.ToInt64(BillInfo1.TokenNo));
                    // own is 1 only when the stored row for this token has the same GPF number and
                    // suffix as the form. Example: a subscriber with two records, one being this
                    // bill, gives 2 - 1 = 1 and the update goes ahead; if the form now names
                    // another subscriber who already has two, 2 - 0 = 2 blocks it.
                    int own = stored.Read() && stored.GetValue(0).ToString() == GPFNumber1.GpfNo && stored.GetValue(1).ToString() == GPFNumber1.GpfSuffix ? 1 : 0;
                    stored.Close();
                    if (earth.GetMarrriageReccnt(GPFNumber1.GpfNo, GPFNumber1.GpfSuffix) - own >= 2)
                    {
                        ErrorAlert("Marriage Advance Already Sanctioned Two Times");
                        lblMessage.Text = "Marriage Advance Already Sanctioned Two Times";
                    }
                    else
                    {
                        string strwom = cboWhom.SelectedItem.Text.Substring(0, 1);
                        if (earth.MarriageUpt(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtName.Text,
                            drpDesignation.SelectedValue, txtSanctionOrderNo.Text, txtSanctionDate.Text, cboSex.SelectedItem.Text.Substring(0, 1),
                            Convert.ToInt32(strwom), txtMarriageDate.Text, Convert.ToInt64(BillInfo1.billAmount), Convert.ToInt32(txtInstallments.Text),
                            BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString()))
                        {
                            ErrorAlert("Marriage Advance Details Updated");
                            lblMessage1.Text = "Marriage Advance Details Updated";
                            DisplayCheckList();
                        }
                        else
                        {
                            ErrorAlert("Error in Updating Marriage Advance Details ");
                            lblMessage.Text = "Error in Updating Marriage Advance Details ";
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }

        /// <summary>
        /// Returns datecompare's verdict, so a future sanction date also returns false, with its
        /// own message. A format failure shows the same format message in both the alert and
        /// lblMessage.
        /// </summary>
        private bool SanctionDateValid()
        {
            try
            {
                return datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4)));
            }
            catch (Exception)
            {
                ErrorAlert("Sanction Date should be a valid date in dd/MM/yyyy format");
                lblMessage.Text = "Sanction Date should be a valid date in dd/MM/yyyy format";
                return false;
            }
        }

        /// <summary>
        /// Swaps day and month of a dd/MM/yyyy string using dashes, e.g. "25/12/2023" becomes
        /// "12-25-2023", parses it, formats it back as MM-dd-yyyy and parses that again, returning
        /// a date with no time of day. Text shorter than ten characters makes Substring throw.
        /// </summary>
        public DateTime dateconvert(string dt)
        {

            string strDate = dt.Substring(3, 2) + "-" + dt.Substring(0, 2) + "-" + dt.Substring(6, 4);
            DateTime dateValue = Convert.ToDateTime(strDate);
            string s = dateValue.ToString("MM-dd-yyyy");
            return Convert.ToDateTime(s);
        }

        /// <summary>
        /// Points the checklist control at this bill's type code, then binds it, hides its check
        /// boxes and fills its objections, in that order. Called after a successful save or update
        /// and for the Show Checklist caption.
        /// </summary>
        private void DisplayCheckList()
        {
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }

        #region Button Click Events
        /// <summary>
        /// Dispatches on the button caption set during page load, compared in upper case. Every
        /// caption, including Pass and Show Checklist, first runs the objection fill and the loan
        /// amount check.
        /// </summary>
        protected void btnsave_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            string strBtnText = null;
            strBtnText = btnsave.Text.ToUpper();
            // The accumulators are emptied so objections from an earlier click are not repeated.
            Session["Queryids"] = "";
            Session["Querytxt"] = "";

            FillSystemObjectionList();
            FormValidation();

            if (strBtnText == "Save".ToUpper())
            {
                SaveBill();
            }
            else if (strBtnText == "Update".ToUpper())
            {
                UpdateBill();
            }
            else if (strBtnText == "Pass".ToUpper())
            {
                PassBill();
            }
            else if (strBtnText == "Show Checklist".ToUpper())
            {
                DisplayCheckList();
            }
        }

        private void PassBill()
        {
            // if last level Audit then only inform
            // the existing audit bill objections
            // has to be deleted...
            int iCurrentAuditor = Convert.ToInt32(Session["userTypeid"]);
            // The last level is one above the session audit level: with gAuditLevel 3, only a user
            // of type 4 is treated as last level and checked for open objections.
            int iLastLevelAuditor = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if ((iCurrentAuditor == iLastLevelAuditor) && (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, iCurrentAuditor)))
            {
                ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                return;
            }

            //  DO THE BILL PASS
            bool blnpassdone = false;
            // A false result leaves the bill unpassed and is reported as a missing pass order; the
            // page stays.
            blnpassdone = new CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));

            if (blnpassdone)
            {
                ErrorAlert("Bill passed");
                // IN CASE OF LAST LEVEL AUDIT
                if (iCurrentAuditor == iLastLevelAuditor)
                {
                    // MOVE THE AUDIT BILL OBJECTIONS TO MAIN QUERY TABLE
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }
                // The session token and mode are reset before the redirect, because Redirect with
                // one argument ends the request and no later line runs.
                Session["Tokenno"] = "";
                Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                // GO BACK TO BILL SERVING SCREEN
                Response.Redirect("../Audit/AuditDefault.aspx");
            }
            else
            {
                ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
                lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
                return;
            }
        }

        /// <summary>
        /// Shows errMessage as a JavaScript alert when the page loads in the browser.
        /// </summary>
        private void ErrorAlert(string errMessage)
         {
             // Single quotes become double quotes because the message sits inside a single-quoted
             // JavaScript string; "can't" would otherwise end it early.
             errMessage = errMessage.Replace("'" , "\"");
             StringBuilder sbMessage = new StringBuilder();
             sbMessage.Append("<script language='JavaScript'>\n");
             sbMessage.Append("alert('");
             sbMessage.Append(errMessage);
             sbMessage.Append("');");
             sbMessage.Append("\n </script>");
             // The type and the key "change" are the same on every call, and ClientScript keeps
             // only the first script registered under a type and key pair, so only the first alert
             // of a request appears. For example, when FormValidation alerts, SaveBill's later
             // "Saved" alert does not show, though lblMessage1 still does.
             ClientScript.RegisterStartupScript(GetType(), "change", sbMessage.ToString());
        }

        private void lbtnMarriage_Click(object sender, System.EventArgs e)
        {
            string lookupFlag = (string)ViewState["lookup"];
            if (lookupFlag == "" | lookupFlag == "N" | lookupFlag == null)
            {
                string para1 = GPFNumber1.GpfNo;
                string para2 = GPFNumber1.GpfSuffix;
                string[] paras = new string[] { para1, para2 };

                string ucpath = "../UserControls/LookUp.ascx";
                LookUp LUC = (LookUp)(Page.LoadControl(ucpath));
                PlaceHolder1.Controls.Add(LUC);
                LUC.procedureName = "GetMarrriageDetails";
                LUC.paramValues = paras;
                LUC.Visible = true;
                LUC.BindDataGrid();

                ViewState["lookup"] = "Y";
            }
            else
            {
                ViewState["lookup"] = "N";
            }
        }

        private void lbtnLookUp_Click(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Toggles the lookup grid. When the flag is empty, "N" or missing, it loads the LookUp
        /// control into PlaceHolder1 with the GetMarrriageDetails procedure and the GPF number and
        /// suffix, binds it and sets the flag to "Y". The next click only sets "N"; controls added
        /// in code are not recreated on postback, so the grid is gone in that response.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string lookupFlag = (string)ViewState["lookup"];
            if (lookupFlag == "" | lookupFlag == "N" | lookupFlag == null)
            {
                string para1 = GPFNumber1.GpfNo;
                string para2 = GPFNumber1.GpfSuffix;
                string[] paras = new string[] { para1, para2 };

                string ucpath = "../UserControls/LookUp.ascx";
                LookUp LUC = (LookUp)(Page.LoadControl(ucpath));
                PlaceHolder1.Controls.Add(LUC);
                LUC.procedureName = "GetMarrriageDetails";
                LUC.paramValues = paras;
                LUC.Visible = true;
                LUC.BindDataGrid();


                ViewState["lookup"] = "Y";
            }
            else
            {
                ViewState["lookup"] = "N";
            }

        
        }
        #endregion
        #region SelectedIndexChange Events

        /// <summary>
        /// Shows the eligible amount for the chosen sex, from the same business call the loan
        /// amount check compares against.
        /// </summary>
        protected void cboSex_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblloanAmount.Text = "Eligible Loan Amount :" + earth.GetMarriageLoanAmount(cboSex.SelectedItem.Text.Trim());
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Warns when the sanctioned amount differs from the bill amount as whole numbers, e.g.
        /// 5000 against 6000. The warning blocks nothing; empty or non-numeric text makes
        /// Convert.ToInt64 throw, and that message is shown instead.
        /// </summary>
        protected void txtAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtAmt.Text != null && Convert.ToInt64(txtAmt.Text) != Convert.ToInt64(BillInfo1.billAmount))
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Amount Sanctioed Should Match with Bill Amount";

                }
               
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion
        #region Report
        #region Reports
        protected void btnView_Click(object sender, EventArgs e)
        {
            string DOCode=BillInfo1.DOCode.ToString();

            I1.Visible = true;
            // The src is the report server address from SqlHelper followed by the loans and
            // advances register path, with the sub bill type, DO code and session TO code appended
            // as query values.
            I1.Attributes["src"] = DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fLoansAndAdvanceRegister&rs:Command=Render&SubBillType=" + BillInfo1.BillSub1SelectedValue + "&DOCode=" + DOCode+"&TOCode="+Session["TOCode"].ToString();
        }

        #endregion
        #endregion
    }
}
