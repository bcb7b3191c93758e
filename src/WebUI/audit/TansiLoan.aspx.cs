/*
 * Drives a web form for a Tansi loan attached to a bill: entry, update and passing of the GPF
 * number, sanction order and date, loan amount and number of installments, with the bill chosen by
 * the token number in session. On first load the loan type list gets its single Tansi entry and
 * the loan limits are fetched for it; in update or passing mode the saved record is loaded. Each
 * button click first clears two session strings, loads the system checklist and compares the bill
 * amount and installment count with the limits, appending a checklist id and text for each limit
 * exceeded. The button caption then picks save, update, pass or checklist display.
 */
namespace bravoDor.WebUI.audit
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data.SqlClient;
    using System.Text;

    using BusinessRules;

    public partial class TansiLoan : System.Web.UI.Page
    {
        /// <summary>
        /// Set from session by DoFormInit on every request; Page_Load tests it to choose whether
        /// SetSaveButtonCaption runs.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        
        /// <summary>
        /// Business object for the Tansi loan lookups, the limit fetch, the GPF check, the insert
        /// and the update.
        /// </summary>
        private bravoDor.BusinessRules.PlutoBZ pluto = new bravoDor.BusinessRules.PlutoBZ();
        /// <summary>
        /// Created in FillSystemObjectionList on each click, not when the page is constructed.
        /// </summary>
        private CheckListBZ check;
        private bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();

        /// <summary>
        /// Holds the limit text split on commas: index 0 is the amount limit and index 1 the
        /// installment limit, so a returned text of 50000,60 gives 50000 and 60. A new page
        /// instance starts with two nulls, and GetTansiLoanAmount refills the array before each
        /// use.
        /// </summary>
        private string[] _stramt = new string[2];
        
        /// <summary>
        /// System checklist rows for this bill type, filled by FillSystemObjectionList and searched
        /// by FormSystemQuery; column 0 is the checklist id and column 1 its text.
        /// </summary>
        protected DataTable dtsyschecklist;
      

        protected void Page_Load(object sender, EventArgs e)
        {
            // The error label is hidden first, so a message from an earlier request does not
            // remain unless this request sets it again.
            ErrorLabel1.Visible = false;
            DoFormInit();
            if (!Page.IsPostBack)
            {
                // The loan type list gets one fixed item with value T instead of a database
                // binding; the limit fetch must follow, because it reads the selected item.
                ListItem item1 = new ListItem("Tansi", "T");
                cboLoanType.Items.Add(item1);
                GetTansiLoanAmount();
            }

            // Update or passing mode loads the saved loan and sets the caption that btnSave_Click
            // later acts on.
            if (!Page.IsPostBack  && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))			
                SetSaveButtonCaption();

            // Runs after the caption step, so a PAO Auditor4 user's caption becomes Show Checklist
            // whatever the mode.
            if (!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                AppGlobal.USER_TYPE userrole = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if ((AppGlobal.USER_TYPE.Auditor4 == userrole))
                {
                    AppGlobal appUtility = new AppGlobal();
                    appUtility.HideControls4Auditor4(pnlControls);
                    btnSave.Text = "Show Checklist";
                }

            }
        }

        /// <summary>
        /// set Save Button Caption as Save Update Pass depending on whether  
        /// trasaction is entry,update or passing
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                // The mode is read from session again here instead of from the appMode field; both
                // come from the same session value.
                AppGlobal.APP_MODE appmode = (AppGlobal.APP_MODE)Session["appmode"];
                             
                // btnSave_Click matches the caption text chosen here, so changing one requires
                // changing the other.
                if ((int)appmode == (int)AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnSave.Text = "Save";
                    MakeControlsReadOnly(false);
                }
                else if (appmode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    PopulateForm4Tansi();
                    MakeControlsReadOnly(false);
                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4Tansi();
                    // Passing locks the fields, so the loaded loan can only be reviewed.
                    MakeControlsReadOnly(true);
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }  

        /// <summary>
        /// used to compare with sanction date and today's date
        /// </summary>
        /// <param name="date1">sanction date</param>
        /// <returns>bool</returns>
        public bool datecompare(DateTime date1)
        {
            string today;
            // Formatting today and parsing it back drops the time of day, so a sanction date of
            // today passes and any later date fails with an alert and a label message.
            today = (DateTime.Now.ToString("MM/dd/yyyy"));
            if (DateTime.Compare(date1, Convert.ToDateTime(today)) > 0)            
            {

                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            lblMessage.Text = "";
            return true;
        }

        /// <summary>
        /// used to populate the Page controls in update mode - based upon - token no
        /// </summary>
        private void PopulateForm4Tansi()
        {
            SqlDataReader loopdr = null;
            try
            {
               
                // Only the first row for the session token is used, and column 0 is not read;
                // columns 1 to 7 fill the GPF number, suffix, order, date, loan code, amount and
                // installments, with nulls shown as empty.
                loopdr = this.pluto.TansiLoanBRGet(Convert.ToInt64(Session["tokenno"]));
                if (loopdr.Read())
                {
                    GPFNumber1.GpfNo = (loopdr.IsDBNull(1) ? "" : (loopdr.GetString(1)));
                    GPFNumber1.GpfSuffix = (loopdr.IsDBNull(2) ? "" : (loopdr.GetString(2)));
                    txtSanctionOrder.Text = (loopdr.IsDBNull(3) ? "" : (loopdr.GetString(3)));
                    // The date, amount and installment columns go through GetValue and ToString,
                    // so they are accepted whatever their stored type, unlike the GetString
                    // columns, which need text.
                    txtSanctionDate.Text = (loopdr.IsDBNull(4) ? "" : (loopdr.GetValue(4)).ToString());

                    string loanCd = (loopdr.IsDBNull(5) ? "" : (loopdr.GetString(5)).ToString());
                    ListItem li = cboLoanType.Items.FindByValue(loanCd);
                    // An unknown loan code makes IndexOf return -1, which clears the selection
                    // instead of throwing.
                    cboLoanType.SelectedIndex = cboLoanType.Items.IndexOf(li);

                    txtAmount.Text = (loopdr.IsDBNull(6) ? "" : (loopdr.GetValue(6)).ToString());
                    txtnoinstall.Text = (loopdr.IsDBNull(7) ? "" : (loopdr.GetValue(7)).ToString());

                    
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (loopdr != null)
                {
                    loopdr.Dispose();
                }
            }

        }

        /// <summary>
        /// used to Bind dropdownlist of Tansi loan code
        /// </summary>
        private void GetTansiLoanAmount()
        {
            try
            {
                // The limit value for the selected loan type is turned into text and split on
                // commas; only the amount part is shown, and both parts stay in _stramt for
                // FormValidationforLoanAmt.
                _stramt = pluto.GetTansiLoanAmt(cboLoanType.SelectedItem.Value).ToString().Split(',');
                lblLoanAmount.Text = _stramt[0];
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Used to Bind data Tansi Type Dropdown
        /// </summary>
        private void BindTansiLoanType()
        {
            SqlDataReader loopdr = null;
            try
            {
                // Binds the loan type list from the database, with LoanType as the value and
                // LoanDesc as the text; the reader is disposed in finally.
                loopdr = this.pluto.GetTansiLoanType();
                cboLoanType.DataSource = loopdr;
                cboLoanType.DataValueField = "LoanType";
                cboLoanType.DataTextField = "LoanDesc";
                cboLoanType.DataBind();
            }
            catch (Exception ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (loopdr != null)
                {
                    loopdr.Dispose();
                }
            }
        }

        /// <summary>
        /// used to make controls ReadOnly
        /// </summary>
        /// <param name="readOnly">readonly status</param>
        private void MakeControlsReadOnly(bool readOnly)
        {
            // True locks the order, date, loan type, amount and GPF combo for passing; false
            // unlocks the same controls.
            if (readOnly)
            {
                txtSanctionOrder.ReadOnly = true;
                txtSanctionDate.ReadOnly = true;
                cboLoanType.Enabled = false;
                txtAmount.ReadOnly = true; ;
                GPFNumber1.EnableCombo = false;
            }
            else
            {
                txtSanctionOrder.ReadOnly = false;
                txtSanctionDate.ReadOnly = false;
                cboLoanType.Enabled = true;
                txtAmount.ReadOnly = false;
                GPFNumber1.EnableCombo = true;
            }
        }  

        #region Web Form Designer generated code
        /// <summary>
        /// to raise the Oninit System Events 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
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

        /// <summary>
        /// used to fill the system objection list 
        /// </summary>
        private void FillSystemObjectionList()
        {
            try
            {
                check = new CheckListBZ();
                // The system checklist is fetched for this bill's type code with the flag S; if
                // the fetch fails, dtsyschecklist stays unset and the error label shows the
                // message.
                dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// used to get the value for the form system query
        /// </summary>
        /// <param name="orders"></param>
        private void FormSystemQuery(string orders)
        {
            try
            {
                    // If dtsyschecklist is null because the fetch failed, this line throws and the
                    // catch shows the error.
                    if (dtsyschecklist.Rows.Count > 0)
                    {
                        foreach (DataRow dtCheckList_row in dtsyschecklist.Rows)
                        {
                            // Every row whose id equals the given code appends its id plus a comma
                            // to Queryids and its text plus <br> to Querytxt; for code 100 with
                            // text T, that appends 100, and T<br>.
                            if (dtCheckList_row[0].ToString() == orders)   //checklist obj id  
                            {
                                Session["Queryids"] += dtCheckList_row[0].ToString() + ",";
                                Session["Querytxt"] += dtCheckList_row[1].ToString() + "<br>";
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
        /// event to trigger the functions passed to its body
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {            
            string strBtnCaption = null;
            strBtnCaption = btnSave.Text.ToUpper();
            // The query strings are reset on each click so entries from an earlier click are not
            // appended again.
            Session["Queryids"] = "";
            Session["Querytxt"] = "";
            // The checklist must be loaded before validation, because FormSystemQuery searches it;
            // validation runs for every caption, including Pass and Show Checklist.
            FillSystemObjectionList();
            FormValidation();

            // The upper-cased caption picks the action, matching the captions set in
            // SetSaveButtonCaption and Page_Load.
            if ((strBtnCaption == "Save".ToUpper()))
            {
                SaveBill();
            }
            else if ((strBtnCaption == "Update".ToUpper()))
            {
                UpdateBill();
            }
            else if((strBtnCaption == "Pass".ToUpper()))
            {
                PassBill();
            }
            else if ((strBtnCaption == "Show Checklist".ToUpper()))
            {
                DisplayCheckList();
            }
        }

        /// <summary>
        /// used to validate the amount and the number of installments against the Tansi loan limits
        /// </summary>
        private void FormValidationforLoanAmt()
        {
            double grossamt = 0;
            long noofinstallment = 0;

            try
            {
                // The limits are fetched again here because Page_Load fetches them only on first
                // load, so _stramt would otherwise be empty on a postback.
                GetTansiLoanAmount();

                grossamt = BillInfo1.billAmount; // get gross amount here // using billamount proerty dislayerd on the billing page which takes data from hid controls                
                // The installment count is parsed without throwing. Empty or non-numeric text
                // counts as zero, so both checks below still run.
                long.TryParse(txtnoinstall.Text, out noofinstallment);

                // For example, a bill amount of 60000 against an amount limit of 50000 adds
                // checklist item 100, and 72 installments against a limit of 60 adds item 101;
                // values equal to a limit add nothing.
                if ((grossamt > Convert.ToDouble((_stramt[0]))))
                {
                    FormSystemQuery("100");
                }
                if ((noofinstallment > Convert.ToInt16((_stramt[1]))))
                {
                    FormSystemQuery("101");
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// used to process the validation functions and form the variables based upon the existing conditions
        /// </summary>
        private void FormValidation()
        {
            try
            {
                // function for tansi amount validation
                FormValidationforLoanAmt();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
       
        /// <summary>
        /// used to use the button Save 
        /// </summary>        
        private void SaveBill()
        {
                try
                {
                    // The day-first sanction date is reordered month-first before the future-date
                    // check, so day 05 and month 03 become 03/05 followed by the year.
                    if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
                    {
                        // GetGpfNoCheck must return true for the insert to go ahead; false is
                        // reported as a loan already sanctioned for this GPF number and loan type.
                        if(pluto.GetGpfNoCheck(GPFNumber1.GpfNo, GPFNumber1.GpfSuffix,cboLoanType.SelectedItem.Value))
                        {
                            // The amount is converted with Convert.ToInt64, so non-integer text
                            // throws and the catch below shows the message; the installments are
                            // sent as trimmed text.
                            pluto.TansiLoanBRIns(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text, txtSanctionDate.Text, cboLoanType.SelectedItem.Value, Convert.ToInt64(txtAmount.Text), BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), txtnoinstall.Text.Trim());
                            this.ErrorAlert("Data Saved");
                            lblMessage1.Text = "Data Saved";
                            DisplayCheckList();
                        }
                        else
                        {
                            this.ErrorAlert("Tansi Loan Already Sanctioned");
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

        private void UpdateBill() 
        {
                // The date is rebuilt the same way as in SaveBill: day-first input is parsed
                // month-first.
                try
                {
                    if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
                    {
                        bool result = false;
                        // A false result from the update is reported as a failure; true shows the
                        // checklist, as after a save.
                        result = pluto.TansiLoanBRUpt(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text, txtSanctionDate.Text, cboLoanType.SelectedItem.Value, Convert.ToInt64(txtAmount.Text), BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), txtnoinstall.Text.Trim());
                        if (!result)
                        {
                            this.ErrorAlert("Updation failed.");
                            lblMessage.Text = "Updation failed.";
                        }
                        else
                        {
                            this.ErrorAlert("Bill Updated.");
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

        private void PassBill() 
        {

            int userrole = Convert.ToInt32(Session["userTypeid"]);
            // For example, gAuditLevel 3 makes 4 the last level; only a user of type 4 is checked
            // for outstanding objections and has them moved after passing.
            int lastlevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;

            if (userrole == lastlevel && common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, userrole))
            {
                ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                return;
            }

            bool result = false;
            // A false result from DoBillPass is reported as a missing pass order.
            result = new bravoDor.BusinessRules.CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (result)
            {
                ErrorAlert("Bill passed");
                if (userrole == lastlevel)
                {
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }
                // Session keys are case-insensitive, so this clears the token that
                // PopulateForm4Tansi reads as tokenno; the mode is reset to update for the audit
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
        /// Error Alert Message  
        /// </summary>
        /// <param name="errMessage">message string</param>
        private void ErrorAlert(string errMessage)
        {
            // Single quotes are swapped for double quotes so the text stays inside the
            // single-quoted alert string.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("<script language='JavaScript'>\n");
            strBuilder.Append("alert('");
            strBuilder.Append(errMessage);
            strBuilder.Append("');");
            strBuilder.Append("\n </script>");
            // Because the key change is fixed, only the first alert registered in a request is
            // output; later ones with the same type and key are dropped.
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", strBuilder.ToString());
        }

        /// <summary>
        /// used to dispaly the check list for managing the bill
        /// </summary>
        private void DisplayCheckList()
        {
            // ListCode must be set before BindDataGrid so the grid loads this bill type's
            // checklist; objections are filled last.
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }

        /// <summary>
        /// under serssion control - if not the session variable for 
        /// the session control and loading of all controls in the page
        /// </summary>
        private void DoFormInit()
        {            
            // Today's date is shown day-first, the layout expected in the sanction date box.
            todaydate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            object modeObj = Session["appmode"];
            if (modeObj == null)
            {
                // Without a mode in session the user is redirected to login; Response.Redirect
                // ends the response, so appMode is not set.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }            
            appMode = (AppGlobal.APP_MODE)modeObj;
        }

        #endregion
    }
}
