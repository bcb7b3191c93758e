/*
 * Handles a water bill inside the audit flow: its office, meter, billing month and year, meter
 * readings and bill date. The mode in Session["appmode"] sets the Save button caption, and
 * btnSave_Click uses that caption to choose between inserting, updating, passing the bill or only
 * showing the checklist. Update and pass modes load the bill for Session["tokenno"] into the
 * controls, and pass mode makes them read-only. Each save click first resets Session["Queryids"]
 * and Session["Querytxt"], then adds system objections from the check list. GetPAOSTO stores the
 * office type in Session["goffice"], which later switches on the zero-reading check.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.audit
{
    public partial class Water : System.Web.UI.Page
    {
        EarthBZ earth = new EarthBZ();
        CommonBZ common = new CommonBZ();

        /// <summary>
        /// Set from Session["appmode"] by DoFormInit at the start of every request.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        /// <summary>
        /// Filled by FillSystemObjectionList on each save click and read by FormSystemQuery.
        /// </summary>
        protected DataTable dtsyschecklist;
        private CheckListBZ check;

        protected void Page_Load(object sender, EventArgs e)
        {

            // Must run first: without an app mode in session the request is redirected to the
            // login page before anything else uses the mode.
            DoFormInit();
            ErrorLabel1.Visible = false;
            if (!Page.IsPostBack)
            {
                // The office list is bound before SetSaveButtonCaption, because PopulateWater
                // selects the bill's office from this list.
                GetWaterOfficeDetails();
                GetPAOSTO();
            }

            // The caption is set only on first load in BILL_UPDATE and BILL_PASSING modes;
            // postbacks keep the caption from view state.
            if (!Page.IsPostBack && (appMode == (AppGlobal.APP_MODE.BILL_UPDATE) || appMode == (AppGlobal.APP_MODE.BILL_PASSING)))
            {
                // In BILL_PROCESS mode this call is skipped, so the button keeps the caption set
                // in the page markup.
                SetSaveButtonCaption();
            }

            // Runs after the caption is set, so for Auditor4 users it replaces "Update" or "Pass"
            // with "Show Checklist". btnSave_Click then only displays the checklist.
            if (!this.Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                AppGlobal.USER_TYPE usrType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor4 == usrType)
                {
                    AppGlobal appGlobal = new AppGlobal();
                    appGlobal.HideControls4Auditor4(this.pnlControls);
                    this.btnSave.Text = "Show Checklist";
                }
            }
        }

        /// <summary>
        /// Stores the first column of the GetPAOSTO row in Session["goffice"]; a null value is
        /// stored as an empty string. btnSave_Click compares it with "PAO".
        /// </summary>
        private void GetPAOSTO()
        {
                using (SqlDataReader dr = earth.GetPAOSTO(Session["TOCode"].ToString()))
                {
                    if (dr.Read())
                    {
                        string paosto = (dr.IsDBNull(0)) ? "" : dr.GetString(0);
                        Session["goffice"] = paosto;
                    }
                }
        }

        /// <summary>
        /// Compares the date with today at midnight, because the current time is dropped by
        /// formatting it as a date only. A bill date of today passes; any later date shows the
        /// message and returns false.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            string date2 = System.DateTime.Now.ToString("MM/dd/yyyy");
            if (System.DateTime.Compare(date1, Convert.ToDateTime(date2)) > 0)
            {
                ErrorAlert("Bill Date can not be greater than todays date");
                lblMessage.Text = "Bill Date can not be greater than todays date";
                return false;
            }
            else
            {
                lblMessage.Text = "";
                return true;
            }
        }

        /// <summary>
        /// Binds offices for the session's DO and TO codes when any rows come back. The placeholder
        /// is inserted even after an error, so the list always starts with "-- Select Office --".
        /// </summary>
        private void GetWaterOfficeDetails()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = earth.GetWaterDeptlist(Session["DOCode"].ToString(), Session["TOCode"].ToString());

                if(dt.Rows.Count > 0 )
                {
                    cboOfficeCode.DataSource = dt;
                    cboOfficeCode.DataValueField = "OfficeCode";
                    cboOfficeCode.DataTextField = "OfficeName";
                    cboOfficeCode.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

            ListItem FirstItem = new ListItem("-- Select Office --", "");
            cboOfficeCode.Items.Insert(0, FirstItem);
        }


        #region "Display"

        private void SetSaveButtonCaption()
        {
            // Set the caption of the Save button based and enable/disable some controls based on Mode
            try
            {
                // The mode is read from session again here instead of using the appMode field.
                AppGlobal.APP_MODE appMode = (AppGlobal.APP_MODE)Session["appmode"];
                if (appMode == (AppGlobal.APP_MODE.BILL_PROCESS))
                {
                    btnSave.Text = "Save";
                    MakeControlsReadOnly(false); //setting all controls Enabled
                }
                else if (appMode == (AppGlobal.APP_MODE.BILL_UPDATE))
                {
                    btnSave.Text = "Update";
                    // PopulateWater also binds the meter list, which is why it runs before the
                    // controls are enabled.
                    PopulateWater();  // if call is from updation then populate details
                    MakeControlsReadOnly(false);
                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateWater();
                    MakeControlsReadOnly(true); // setting all controls Read only
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Loads the bill for Session["tokenno"]. Columns: 1 office code, 2 month, 3 year, 4
        /// previous reading, 5 current reading, 6 bill date, 7 meter number.
        /// </summary>
        private void PopulateWater()
        {

            SqlDataReader dr = null;
            try
            {
                dr = earth.WaterGet(Convert.ToInt64(Session["tokenno"]));
                if (dr.Read())
                {
                    string officecode = (dr.IsDBNull(1)) ? "" : dr.GetString(1).ToString();
                    ListItem item = cboOfficeCode.Items.FindByValue(officecode);
                    cboOfficeCode.SelectedIndex = cboOfficeCode.Items.IndexOf(item);

                    // The meter list must be bound for the selected office before the bill's meter
                    // number can be found in it.
                    PopulateMeter();
                    ListItem meter = cboMeterNo.Items.FindByValue((dr.IsDBNull(7)) ? "" : dr.GetString(7));
                    cboMeterNo.SelectedIndex = cboMeterNo.Items.IndexOf(meter);

                    // The month is stored from 1 and the month combo counts from 0, so a stored 3
                    // selects the combo value "2". SaveBill and UpdateBill add the 1 back.
                    int month = Convert.ToInt32(dr.GetValue(2));
                    month = month - 1;
                    this.MonthCombo1.SelectItemValue = (dr.IsDBNull(2)) ? "" : month.ToString();
                    this.YearCombo1.SelectItemValue = (dr.IsDBNull(3)) ? "" : (dr.GetValue(3)).ToString();
                    txtPreviousReading.Text = (dr.IsDBNull(4)) ? "" : (dr.GetValue(4)).ToString();
                    txtCurrentReading.Text = (dr.IsDBNull(5)) ? "" : (dr.GetValue(5)).ToString();
                    txtBillDate.Text = (dr.IsDBNull(6)) ? "" : (dr.GetValue(6)).ToString();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if(dr != null)
                    dr.Dispose();
            }
        }

        ///<summary>
        ///Control Display and Usage
        ///</summary>
        private void MakeControlsReadOnly(Boolean readOnly)
        {
            // true disables the office, month and year selectors and makes the reading and date
            // boxes read-only; false reverses this.
            if (readOnly)
            {
                cboOfficeCode.Enabled = false;
                MonthCombo1.Enable = false;
                YearCombo1.Enable1 = false;
                txtPreviousReading.ReadOnly  = true;
                txtPreviousReading.ReadOnly = true;
                txtCurrentReading.ReadOnly = true;
                txtBillDate.ReadOnly = true;
            }
            else
            {
                cboOfficeCode.Enabled = true;
                MonthCombo1.Enable = true;
                YearCombo1.Enable1 = true;
                txtPreviousReading.ReadOnly = false;
                txtCurrentReading.ReadOnly = false;
                txtBillDate.ReadOnly = false;
            }
        }
        #endregion

        protected override void OnInit(EventArgs e)
        {
            //Required for Designer support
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

        #region Check Lists
        /// <summary>
        /// Loads the system ("S") check list for the bill's type. If this fails, dtsyschecklist
        /// stays null, and FormSystemQuery's access to it fails inside its own catch.
        /// </summary>
        private void FillSystemObjectionList()
        {
            try
            {
                check = new CheckListBZ();

                dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(),"S");
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Raises objection "202" when the bill amount is over 1000 and the contingency voucher
        /// total is 0. For example, 1500 with a total of 0 raises it; exactly 1000 does not.
        /// </summary>
        private void FormValidation()
        {
            long total = 0;
            total = Convert.ToInt64(ContingencyVoucher1.GetGrandTotal);
            if (BillInfo1.billAmount > 1000 && total == 0)
            {
                FormSystemQuery("202");
            }
        }

        /// <summary>
        /// Appends every check-list row whose first column equals the given id. For one match,
        /// Queryids gains "202," and Querytxt gains that row's text plus "&lt;br&gt;".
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

        #endregion
        #region "Button Events"

        protected void btnSave_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            // The zero check compares the text with "0" exactly, and it applies only when
            // GetPAOSTO stored "PAO".
            if (Session["goffice"].ToString() == "PAO")
            {
                if (txtPreviousReading.Text == "0" || txtCurrentReading.Text == "0")
                {
                    ErrorAlert("Meter reading values cannot be Zero");
                    lblMessage.Text = "Meter reading values cannot be Zero";
                    return;
                }
            }
            // Equal readings are allowed; only a current reading below the previous one is
            // rejected.
            if (Convert.ToInt32(txtCurrentReading.Text) < Convert.ToInt32(txtPreviousReading.Text))
            {
                ErrorAlert("Current Reading must be greater than previous Reading");
                lblMessage.Text = "Current Reading must be greater than previous Reading";
                return;
            }

            #region Check Lists
            string astrMode = null;

            astrMode = btnSave.Text.ToUpper();
            // The query session keys are emptied before the check lists run, so objections do not
            // pile up across clicks.
            Session["Queryids"] = "";
            Session["Querytxt"] = "";
            FillSystemObjectionList();
            FormValidation();
            #endregion
 
            // Dispatches on the upper-cased caption; a caption not listed here does nothing.
            switch (astrMode)
            {
                case "SAVE":
                    SaveBill();
                    break;
                case "UPDATE":
                    UpdateBill();
                    break;
                case "PASS":
                    PassBill();
                    break;
                case "SHOW CHECKLIST":
                    DisplayCheckList();
                    break;
            }
        }

        // Checks the dd/MM/yyyy bill date against today; text that cannot be read is rejected.
        private bool IsBillDateValid()
        {
            try
            {
                return datecompare(Convert.ToDateTime(this.txtBillDate.Text.Substring(3, 2) + "/" + this.txtBillDate.Text.Substring(0, 2) + "/" + this.txtBillDate.Text.Substring(6, 4)));
            }
            catch (Exception)
            {
                ErrorAlert("Invalid Bill Date");
                lblMessage.Text = "Invalid Bill Date";
                return false;
            }
        }

        private void SaveBill()
        {
            // txtBillDate is dd/MM/yyyy and is reordered to MM/dd/yyyy before parsing. For
            // example, "25/12/2023" becomes "12/25/2023". Text that cannot be reordered or parsed
            // is rejected with a message.
            if (IsBillDateValid())
            {
                try
                {
                    // The month combo value is 0-based, so 1 is added; a selected value of 2 is
                    // saved as month 3.
                    long llngTokeNo = Convert.ToInt64(BillInfo1.TokenNo);
                    string lstrOfCode = cboOfficeCode.SelectedItem.Value;
                    string lstrMeterCode = cboMeterNo.SelectedItem.Value;

                    int intNoOfMonth = (Convert.ToInt32(MonthCombo1.SelectItemValue) + 1);
                    int intNoOfYear = Convert.ToInt32(YearCombo1.SelectItemValue);
                    int intPrevReading = Convert.ToInt32(txtPreviousReading.Text);
                    int intCurrentReading = Convert.ToInt32(txtCurrentReading.Text);
                    string datBillDate = txtBillDate.Text;
                    Convert.ToInt32(BillInfo1.billAmount.ToString());
                    // The bill date is passed as the text typed in dd/MM/yyyy. IsBillDateValid
                    // only checks that it can be parsed and is not after today.
                    bool lblnResu = earth.WaterIns(Convert.ToInt64(BillInfo1.TokenNo), lstrOfCode, lstrMeterCode, intNoOfMonth, intNoOfYear, intPrevReading, intCurrentReading, datBillDate,
                         BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue , Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());
                    if (lblnResu)
                    {
                        ErrorAlert("Bill saved successfully.");
                        lblMessage1.Text = "Bill saved successfully.";
                        // The checklist is shown only when WaterIns reports success.
                        DisplayCheckList();
                    }
                    else
                    {
                        ErrorAlert("Bill saving failed.");
                        lblMessage.Text = "Bill saving failed.";
                    }
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }

        private void UpdateBill()
        {
            // Update
            if (IsBillDateValid())
            {
                try
                {
                    // Fields are read and converted the same way as in SaveBill, including the +1
                    // on the month.
                    long llngTokeNo = Convert.ToInt64(BillInfo1.TokenNo);
                    string lstrOfCode = cboOfficeCode.SelectedItem.Value;
                    string lstrMeterCode = cboMeterNo.SelectedItem.Value;

                    int intNoOfMonth = (Convert.ToInt32(MonthCombo1.SelectItemValue) + 1);
                    int intNoOfYear = Convert.ToInt32(YearCombo1.SelectItemValue);
                    int intPrevReading = Convert.ToInt32(txtPreviousReading.Text);
                    int intCurrentReading = Convert.ToInt32(txtCurrentReading.Text);
                    string datBillDate = txtBillDate.Text;

                    // Updates the bill for the token in BillInfo1 and reports success as a
                    // boolean, as WaterIns does.
                    bool lblnResu = earth.WaterUpt(llngTokeNo, lstrOfCode, lstrMeterCode, intNoOfMonth, intNoOfYear, intPrevReading, intCurrentReading, datBillDate, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());

                    if (lblnResu)
                    {
                        ErrorAlert("Bill Updated successfully.");
                        lblMessage1.Text = "Bill Updated successfully.";
                        DisplayCheckList();
                    }
                    else
                    {
                        ErrorAlert("Bill Updation failed.");
                        lblMessage.Text = "Bill Updation failed.";
                    }
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }

        private void PassBill()
        {
            // A user type one above Session["gAuditLevel"] is the last audit level. For example,
            // audit level 2 makes user type 3 the last level.
            int iUserType = Convert.ToInt32(Session["userTypeid"]);
            int iAuditLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;

            if (iUserType == iAuditLevel)
            {
                // At the last level the pass is refused while bill objections exist.
                if (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, iUserType))
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }
            }

            bool lblnResu = false;

            // A false result is reported as a missing pass order.
            lblnResu = new CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));

            if (lblnResu)
            {
                ErrorAlert("Bill passed");
                if (iUserType == iAuditLevel)
                {
                    // After a last-level pass, the bill's objections are moved by
                    // MovePassedBillObjections.
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }
                // The token is cleared and the mode reset to BILL_UPDATE before going back to the
                // audit default page.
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
        /// <summary>
        /// The ErrorAlert displays the given message in a JavaScript alert dialog.
        /// </summary>
        /// <param name="errMessage">
        /// The message to display.  It can be of any length.
        /// </param>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");				// Replace all single quote (') with double quote (")
            System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();
            errorMessage.Append("<script language='JavaScript'>\n");
            errorMessage.Append("alert('");
            errorMessage.Append(errMessage);
            errorMessage.Append("');");
            errorMessage.Append("\n </script>");

            // Uses the key "change" for every call, so only the first alert registered in a
            // request reaches the browser.
            ClientScript.RegisterStartupScript(this.GetType(), "change", errorMessage.ToString());

        }

        private void DoFormInit()
        {
            // Today's date is written on every request as dd/MM/yyyy.
            todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            object appMode = Session["appmode"];
            // Redirecting ends the request, so the cast below is reached only when a mode exists.
            if (appMode == null) Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
            this.appMode = (AppGlobal.APP_MODE)appMode;
        }

        private void DisplayCheckList()
        {
            // The calls run in order: set the list code for the bill type, bind the grid, hide its
            // check boxes, then fill the bill's objections.
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }

        private void cboDept_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateOffice();
        }
        private void PopulateOffice()
        {
            SqlDataReader dr = null;
            SqlDataReader drmeter = null;
            try
            {
                cboOfficeCode.DataSource = dr;
                cboOfficeCode.DataValueField = "officeCode";
                cboOfficeCode.DataTextField = "officeName";
                cboOfficeCode.DataBind();

                string ofcode = cboOfficeCode.SelectedItem.Value;
                drmeter = earth.GetWaterOfficeCode(ofcode);
                cboMeterNo.DataSource = drmeter;
                cboMeterNo.DataTextField = "MeterNo";
                cboMeterNo.DataValueField = "MeterNo";
                cboMeterNo.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if(dr != null)
                    dr.Dispose();
                if(drmeter != null)
                    drmeter.Dispose();
            }
        }

        protected void cboOfficeCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateMeter();
        }
        /// <summary>
        /// Rebinds the meter numbers for the selected office, with each meter number used as both
        /// text and value. An empty office list leaves no selected item; the resulting exception is
        /// caught and shown with "Meter Number does not exists".
        /// </summary>
        private void PopulateMeter()
        {
            SqlDataReader dr = null;
            try
            {
                string ofcode = cboOfficeCode.SelectedItem.Value;
                dr = earth.GetWaterOfficeCode(ofcode);
                cboMeterNo.DataSource = dr;
                cboMeterNo.DataTextField = "MeterNo";
                cboMeterNo.DataValueField = "MeterNo";
                cboMeterNo.DataBind();
                lblMessage.Text = "";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                lblMessage.Text = "Meter Number does not exists" + ex.Message;
            }
            finally
            {
                if(dr != null)
                    dr.Dispose();
            }
        }
    }
}
