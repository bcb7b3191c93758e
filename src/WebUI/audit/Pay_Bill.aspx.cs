/*
 * Handles the pay bill audit screen. On the first request it reads the application mode from
 * session; in update or passing modes it loads the stored bill for the session token into the form
 * and sets the save button caption to Update or Pass. A button click is dispatched by that caption
 * to SaveBill, UpdateBill or PassBill. Save and update run ValidateInput, hand the form values to
 * the business layer, and show the checklist on success. Months move through the combos as
 * zero-based values and are shifted by one when loaded and saved, and changing days or rate
 * recomputes gross through CalcGross.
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
using System.Data.SqlClient;

namespace bravoDor.WebUI.audit
{
    public partial class PayBill : System.Web.UI.Page
    {
        #region Class Level Variables.
        
        /// <summary>
        /// Business object that reads, inserts and updates pay bill rows; a new instance is created
        /// with each page object, so once per request.
        /// </summary>
        MercuryBZ Mercury = new MercuryBZ();
        /// <summary>
        /// Bill type code passed unchanged to both PayBillIns and PayBillUpdate.
        /// </summary>
        const char BILLTYPE = 'P';
        /// <summary>
        /// Filled from Session["appmode"] by DoFormInit at the start of every Page_Load; the
        /// caption choice and the read-only handling depend on it.
        /// </summary>
        AppGlobal.APP_MODE appMode;
        CommonBZ common = new CommonBZ();
        /// <summary>
        /// Result of ValidateInput; it starts false on each request because the page object is new
        /// for each request.
        /// </summary>
        bool checkdata;

        #endregion
        #region Event Handlers

        // page_load Event Handler
        protected void Page_Load(object sender, System.EventArgs e)
        {            
            // Runs before anything else because the later steps read appMode; with no mode in
            // session the user is sent to the login page.
            DoFormInit();
            ErrorLabel1.Visible = false;

            // Drop-down items are added only on the first load; on postback view state keeps them,
            // and adding them again would duplicate the entries.
            if (!Page.IsPostBack)
            {
                BindDOType();
                txtdays.Enabled = true;
                txtrate.Enabled = true;
            }
            // Only update and passing modes load an existing bill into the form; other modes leave
            // the inputs empty.
            if ((Page.IsPostBack == false) && ((this.appMode == AppGlobal.APP_MODE.BILL_UPDATE) || (this.appMode == AppGlobal.APP_MODE.BILL_PASSING)))
            {
                this.SetSaveButtonCaption();
            }

           
            // for audit-4
            if ((Page.IsPostBack == false) && (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO"))
            {
                AppGlobal.USER_TYPE UserTypeID = (AppGlobal.USER_TYPE)Session["userTypeid"];

                if (AppGlobal.USER_TYPE.Auditor4 == UserTypeID)
                {
                    AppGlobal AppGlobalRef = new AppGlobal();
                    AppGlobalRef.HideControls4Auditor4(pnlControls);
                    // This caption matches none of Save, Update or Pass, so a later click on the
                    // button runs none of the three actions in btnSave_Click.
                    btnSave.Text = "Show Checklist";
                }
            }


        }



        public void BindDOType()
        {
            cboDOType.Items.Add("Non Self Drawing");
            cboDOType.Items.Add("Self Drawing");
            
        }

        // DoFormInit reads the application mode from the session, redirecting to the login page when the session has expired
        private void DoFormInit()
        {
            object s = Session["appmode"];
            // A missing mode means the session no longer holds the login state, so the user is
            // redirected instead of casting null to APP_MODE.
            if (s == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (AppGlobal.APP_MODE)s;
        }

        // SetSaveButtonCaption sets the caption of Save button, on the basis of the application mode 
        private void SetSaveButtonCaption()
        {
            try
            {
                // BILL_PROCESS is entry of a new bill, so nothing is loaded and the inputs stay
                // editable.
                if ((int)this.appMode == (int)AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    this.btnSave.Text = "Save";
                    this.MakeControlsReadOnly(false);
                }
                else if ((this.appMode == AppGlobal.APP_MODE.BILL_UPDATE))
                {
                    this.btnSave.Text = "Update";
                    this.PopulateForm4paybill();
                    this.MakeControlsReadOnly(false);
                }
                else if ((Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING)))
                {
                    this.btnSave.Text = "Pass";
                    this.PopulateForm4paybill();
                    this.MakeControlsReadOnly(true);
                }
            }
            catch (Exception e)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = e.Message;
            }
        }

        // PopulateForm4paybill populates DBNetCode, FromDate, ToDate, Gross, Pt, Deductions, ChqNo in the form for bill update/Pass
        private void PopulateForm4paybill()
        {
            SqlDataReader reader = null;

            try
            {
                // The bill to load is chosen by the token number kept in session.
                reader = Mercury.PayBillGet(Convert.ToInt64(Session["tokenno"]));
                if (reader.Read())
                {
                    //For Auditors timestamp
                    long month;
                    long toMonth = 0;
                    long frmyear = 0;
                    long toyear = 0;
                    // Columns 0 and 1 are the from month and year, 7 and 8 the to month and year,
                    // 2 to 5 the amounts, 9 the days and 10 the rate; column 6 is not read.
                    month = Convert.ToInt64(reader.GetValue(0));
                    toMonth = Convert.ToInt64(reader.GetValue(7));
                    frmyear = Convert.ToInt64(reader.GetValue(1));
                    toyear = Convert.ToInt64(reader.GetValue(8));
                    // Stored months are one-based while the month combos hold zero-based values,
                    // so 4 in the row selects the item with value 3; SaveBill and UpdateBill add
                    // the one back.
                    toMonth--;
                    month--;
                    //End of Auditors Timestamp changes
                    MonthCombo1.SelectItemValue = (reader.IsDBNull(0) == true) ? "" : month.ToString();
                    YearCombo1.SelectItemValue = (reader.IsDBNull(1) == true) ? "" : frmyear.ToString();
                    txtGross.Text = (reader.IsDBNull(2) == true) ? "" : reader.GetValue(2).ToString();
                    txtDeductions.Text = (reader.IsDBNull(3) == true) ? "" : reader.GetValue(3).ToString();
                    txtPtax.Text = (reader.IsDBNull(4) == true) ? "" : reader.GetValue(4).ToString();
                    txtNsdtotal.Text = (reader.IsDBNull(5) == true) ? "" : reader.GetValue(5).ToString();
                    // Kept in session alongside the form; btnSave_Click overwrites it with the
                    // current text on every click.
                    Session["deductionamt"] = txtDeductions.Text;
                    MonthCombo2.SelectItemValue = (reader.IsDBNull(7) == true) ? "" : toMonth.ToString();
                    YearCombo2.SelectItemValue = (reader.IsDBNull(8) == true) ? "" : toyear.ToString();
                    txtdays.Text = (reader.IsDBNull(9) == true) ? "" : reader.GetValue(9).ToString();
                    txtrate.Text = (reader.IsDBNull(10) == true) ? "" : reader.GetValue(10).ToString();
                }
            }
            catch (Exception ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // The reader is disposed even when filling the controls throws, so it is not left
                // open.
                if (reader != null) reader.Dispose();
            }
        }

        // Web Form Designer generated code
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

        
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            string sCaption = null;
            // The action follows the caption chosen by SetSaveButtonCaption on the first load and
            // kept across postbacks; both sides are upper-cased, so letter case does not matter.
            sCaption = btnSave.Text.ToUpper();
            Session["deductionamt"] = txtDeductions.Text;
            if (sCaption == "Save".ToUpper())
            {
                this.SaveBill();
            }
            else if ((sCaption == "Update".ToUpper()))
            {
                this.UpdateBill();
            }
            else if ((sCaption == "Pass".ToUpper()))
            {
                this.PassBill();
            }

            if ((Page.IsPostBack == false) && (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO"))
            {
                AppGlobal.USER_TYPE UserTypeID = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor4 == UserTypeID)
                {
                    AppGlobal AppGlobalRef = new AppGlobal();
                    AppGlobalRef.HideControls4Auditor4(pnlControls);
                    btnSave.Text = "Show Checklist";
                }
            }
        }

        /// <summary>
        /// Blank optional fields are set to 0 before parsing, so the Convert calls here and in
        /// SaveBill and UpdateBill see numbers; gross gets no default and is parsed as given.
        /// </summary>
        private bool ValidateInput()
        {
            if (txtDeductions.Text == null || txtDeductions.Text == "")
            {
                txtDeductions.Text = "0";
            }
            if (txtdays.Text == null || txtdays.Text == "")
            {
                txtdays.Text = "0";
            }
            if (txtrate.Text == null || txtrate.Text == "")
            {
                txtrate.Text = "0";
            }
            if (txtNsdtotal.Text == null || txtNsdtotal.Text == "")
            {
                txtNsdtotal.Text = "0";
            }

            if (txtPtax.Text == null || txtPtax.Text == "")
            {
                txtPtax.Text = "0";
            }
          
            double fineamt = BillInfo1.billAmount;
            double _gross = Convert.ToInt64(txtGross.Text);
            double _deduct = Convert.ToInt64(txtDeductions.Text);
            long _ptax = Convert.ToInt64(txtPtax.Text);
            long _nsdtot = Convert.ToInt64(txtNsdtotal.Text);
            int _days = Convert.ToInt32(txtdays.Text);
            lblMessage.Text = "";
            int curmonth;
            int curyear;
            int frmmon;
            int frmyr;
           

            // The loop body runs at most once: each failing check sets the message and breaks with
            // checkdata false, and passing every check sets checkdata true, which ends the loop.
            while (checkdata != true)
            {
                // The net must equal the bill amount from BillInfo1: for a bill of 5000, gross
                // 5500 with deductions 500 passes, while gross 5500 with deductions 400 fails.
                if (fineamt != (_gross - _deduct))
                {
                    this.ErrorAlert("Incorrect Gross and Deduction Values");
                    lblMessage.Text = "Incorrect Gross and Deduction Values";
                    checkdata = false;
                    break;
                }


                // Compares zero-based month values; with equal years, a from value of 5 and a to
                // value of 3 is rejected. Because the year test uses <=, it can also fire here
                // when the to year is earlier.
                if (Convert.ToInt32(YearCombo2.SelectItemValue) <= Convert.ToInt32(YearCombo1.SelectItemValue) && Convert.ToInt32(MonthCombo2.SelectItemValue) < Convert.ToInt32(MonthCombo1.SelectItemValue))
                {
                    this.ErrorAlert("To Month cannot be lesser than From Month");
                    lblMessage.Text = "To Month cannot be lesser than From Month";
                    checkdata = false;
                    break;
                }

                if (Convert.ToInt32(YearCombo2.SelectItemValue) < Convert.ToInt32(YearCombo1.SelectItemValue))
                {
                    this.ErrorAlert("To Year cannot be lesser than From Year");
                    lblMessage.Text = "To Year cannot be lesser than From Year";
                    checkdata = false;
                    break;
                }

                
                curmonth = DateTime.Now.Month;
                curyear = System.DateTime.Now.Year;
                // DateTime months are one-based, so the combo value gets one added before
                // comparing; a from value of 6 means month 7 and fails in the same year while the
                // current month is 6.
                frmmon = Convert.ToInt32(MonthCombo1.SelectItemValue) + 1;
                frmyr = Convert.ToInt32(YearCombo1.SelectItemValue);
                                           
                if ((frmmon > curmonth) && (frmyr == curyear))
                {
                    this.ErrorAlert("Month cannot be greater than current month");
                    lblMessage.Text = "Month cannot be greater than current month";
                    checkdata = false;
                    break; 
                }
               
                if (frmyr > curyear)
                {
                    this.ErrorAlert("Year cannot be greater than current year");
                    lblMessage.Text = "Year cannot be greater than current year";
                    checkdata = false;
                    break;
                }
                checkdata = true;
            }
            return checkdata;
        }
       

        private void SaveBill()
        {
            // Nothing is written when validation fails, since ValidateInput has already shown the
            // message.
            if (ValidateInput() == true)  //input validation
            {
                try
                {
                    // Months go back to one-based form with +1, years are taken from the combo
                    // text, and days and rate are whole numbers; the user type and user id come
                    // from session.
                    bool success = Mercury.PayBillIns(Convert.ToInt64(BillInfo1.TokenNo), (Convert.ToInt32(MonthCombo1.SelectItemValue) + 1), Convert.ToInt32(YearCombo1.SelectItemText), Convert.ToInt64(txtGross.Text), Convert.ToInt64(txtDeductions.Text), Convert.ToInt64(txtPtax.Text), Convert.ToInt64(txtNsdtotal.Text), BILLTYPE, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), (Convert.ToInt32(MonthCombo2.SelectItemValue) + 1), Convert.ToInt32(YearCombo2.SelectItemText),Convert.ToInt32(txtdays.Text),Convert.ToInt32(txtrate.Text));
                    // Gross is stored in session only after a successful write, and the checklist
                    // for the bill type is shown after it.
                    if (success == true)
                    {
                        lblsaved.Text = "Saved successfully.";
                        Session["GrossAmt"] = txtGross.Text;
                        DisplayCheckList();
                    }
                }
                catch (Exception ex)
                {
                    this.ErrorLabel1.Visible = true;
                    this.ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }

        private void UpdateBill()
        {
            if (ValidateInput() == true)
            {
                try
                {
                    // Takes the same arguments in the same order as PayBillIns in SaveBill; when a
                    // field is added, change both calls together.
                    bool success = Mercury.PayBillUpdate(Convert.ToInt64(BillInfo1.TokenNo), (Convert.ToInt32(MonthCombo1.SelectItemValue) + 1), Convert.ToInt32(YearCombo1.SelectItemText), Convert.ToInt64(txtGross.Text), Convert.ToInt64(txtDeductions.Text), Convert.ToInt64(txtPtax.Text), Convert.ToInt64(txtNsdtotal.Text), BILLTYPE, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), (Convert.ToInt32(MonthCombo2.SelectItemValue) + 1), Convert.ToInt32(YearCombo2.SelectItemText), Convert.ToInt32(txtdays.Text), Convert.ToInt32(txtrate.Text));

                    if (success == true)
                    {
                        lblsaved.Text = "Updated successfully.";
                        Session["GrossAmt"] = txtGross.Text;
                        DisplayCheckList();
                    }
                }
                catch (Exception ex)
                {
                    this.ErrorLabel1.Visible = true;
                    this.ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }

        private void PassBill()
        {
            // Check last level audit bill pass
            int usertype = Convert.ToInt32(Session["userTypeid"]);
            // A user whose type id is one above the session audit level is treated as the last
            // audit level; only then are objections checked before the pass and moved after it.
            int Autlevel = Convert.ToInt32(Session["gAuditLevel"])+1;
            if (usertype == Autlevel)
            {
                // Objections recorded against the bill stop the pass at this level, and the method
                // returns before any change is made.
                if (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, usertype))
                {
                    this.ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");

                    return;
                }
            }

            bool Success = false;
            // A false result is reported as a missing pass order, which is the only failure
            // message this page gives for DoBillPass.
            Success = new CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));

            if (Success == true)
            {
                lblsaved.Text = "Bill passed";
                //Save Objections Ammount
                if (usertype == Autlevel)
                {
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }
                // The token is cleared and the mode reset to update before leaving, so the session
                // no longer refers to this bill.
                Session["Tokenno"] = "";
                Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx"); // redirect back to the billupdate screen
                
            }
            else //if record cannnot be updated
            {
                this.ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
                lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
            }
        }

        private void ErrorAlert(string errMessage)
        {
            // A single quote would end the single-quoted JavaScript string, so each one becomes a
            // double quote.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            // Every alert uses the key "change", so only the first one registered in a request is
            // rendered.
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }

        /// <summary>
        /// True locks every amount box, days, rate and all four period combos; false unlocks only
        /// gross, deductions, tax, NSD total and the from month and year, leaving days, rate and
        /// the to combos as they were.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly == true)
            {
                txtDeductions.ReadOnly = true;

                txtGross.ReadOnly = true;
                txtNsdtotal.ReadOnly = true;
                txtPtax.ReadOnly = true;
                txtdays.ReadOnly = true;
                txtrate.ReadOnly = true;
                MonthCombo1.Enable = false;
                YearCombo1.Enable1 = false;
                MonthCombo2.Enable = false;
                YearCombo2.Enable1 = false;
            }
            else
            {
                txtDeductions.ReadOnly = false;
                txtGross.ReadOnly = false;
                txtNsdtotal.ReadOnly = false;
                txtPtax.ReadOnly = false;
                MonthCombo1.Enable = true;
                YearCombo1.Enable1 = true;
            }
        }

        private void DisplayCheckList()
        {
            // ListCode is set first so the grid is bound for the current bill type's code;
            // objections are filled after the grid is bound and its check boxes are hidden.
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }

        private void cboDOType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboDOType.SelectedIndex == 2)
            {
                txtdays.Enabled = false;
                txtrate.Enabled = false;
            }
            else
            {
                // Other selections re-enable days and rate and reset gross to 0 until CalcGross
                // fills it from them.
                txtdays.Enabled = true;
                txtrate.Enabled = true;
                txtGross.Text = "0";
            }
        }

        private void CalcGross()
        {
            int unpaidmonths = 0;
            int frmyr = 0;
            int toyr = 0;
            frmyr =   Convert.ToInt32(YearCombo2.SelectItemValue);
            toyr = Convert.ToInt32(YearCombo1.SelectItemValue);

            // Counts months inclusively from the YearCombo1 and MonthCombo1 period to the
            // YearCombo2 and MonthCombo2 period; in the same year, a from value of 0 and a to
            // value of 2 gives 3 months.
            unpaidmonths = (frmyr - toyr) * 12 + Convert.ToInt32(MonthCombo2.SelectItemValue) - Convert.ToInt32(MonthCombo1.SelectItemValue) + 1;

            long gross = 0;
            int totrate = 0;
            int grossmonth = 0;
            int rate = 0;
            int days = 0;
            // Text that does not parse leaves rate or days at 0, so gross is still computed
            // without an error.
            int.TryParse(txtrate.Text, out rate);
            int.TryParse(txtdays.Text, out days);
            totrate = unpaidmonths * rate;
            // Extra days are paid pro rata on a 30-day month with integer division. At rate 1000,
            // 3 months give 3000 and 15 days give 15*1000/30 = 500, so gross is 3500; 7 days would
            // give 233, with the fraction dropped.
            grossmonth = days * rate / 30;
            gross = totrate + grossmonth;
            txtGross.Text =gross.ToString();   
        }

        /// <summary>
        /// Each change of rate or days recomputes gross from the period, rate and days, overwriting
        /// any gross typed by hand.
        /// </summary>
        protected void txtrate_TextChanged(object sender, EventArgs e)
        {
            CalcGross();
        }

        protected void txtdays_TextChanged(object sender, EventArgs e)
        {
            
            CalcGross();
            
        }
}
}
