/*
 * Drives a web form that captures, edits or passes a pension arrear bill: sanction details,
 * pension, DA and MA amounts with day counts, a category, and seven deduction amounts with the
 * total and net amounts derived from them. Each request first reads the mode from session in
 * DoFormInit. On first load the category list is bound and, in update or passing mode, the saved
 * record is loaded by the session token. The save button's caption then selects the action on
 * click: save and update run Validation before writing through PensionBZ, while pass goes through
 * the audit-level checks in CommonBZ. Changing a deduction box recomputes the total and net
 * amounts, and the same totals are recomputed before every write.
 */
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.audit
{
    using System;
    using System.Data;
    using System.Web; 
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Data.SqlClient;
    using System.Text;

	public class PensionArrears : System.Web.UI.Page
	{
        /// <summary>
        /// One business object of each kind is created per page instance, that is per request, and
        /// reused by every method here that needs the database.
        /// </summary>
        private CommonBZ common = new BusinessRules.CommonBZ();
        PensionBZ pension = new PensionBZ();

        const int Group = 1;
        const int Individual = 2;

        const string yes = "Y";
        const string no = "N";
        /// <summary>
        /// Result flag shared by the steps of Validation: each step reads the value left by the
        /// previous one, so later checks run only while it is still true. A new page instance per
        /// request starts it at false.
        /// </summary>
        private bool ss;
        /// <summary>
        /// Filled from Session["appmode"] by DoFormInit at the start of every request; Page_Load,
        /// Validation and SetSaveButtonCaption branch on it.
        /// </summary>
        AppGlobal.APP_MODE appMode;

        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        /// <summary>
        /// Container whose controls are handed to HideControls4Auditor4 for a fourth-level auditor
        /// at a PAO.
        /// </summary>
        protected Panel pnlControls;
        protected Label Label1;
        protected DropDownList cboGroup;
        protected Label lblSacntionOrderNo;
        protected TextBox txtSanctionOrderNo;
        protected RequiredFieldValidator rfvAGLrNo;
        protected Label lblSanctionDate;
        protected TextBox txtSanctionDate;
        protected RequiredFieldValidator rfvAGLtDt;
        protected RegularExpressionValidator Regularexpressionvalidator1;
        protected Label lblPpoNo;
        protected TextBox txtPpoNo;
        protected Label lblName;
        protected TextBox txtName;
        protected Label LblDateOfRetirement;
        protected TextBox txtDateofRetirement;
        protected RegularExpressionValidator Regularexpressionvalidator2;
        protected Label lblDateOfCommencement;
        protected TextBox txtPensionRS;
        protected RequiredFieldValidator rfvPension;
        protected CompareValidator cmpPension;
        protected Label lblReemployed;
        protected TextBox txtPensionNoofDays;
        protected RequiredFieldValidator rfvPensionDays;
        protected RangeValidator rngPensionDays;
        protected CompareValidator cmpPensionDays;
        protected Label lblDA;
        protected TextBox txtDA;
        protected RequiredFieldValidator rfvDA;
        protected CompareValidator cmpDA;
        protected Label lblDANoofDays;
        protected TextBox txtDANoOfDays;
        protected RequiredFieldValidator rfvDADays;
        protected RangeValidator rngDADays;
        protected CompareValidator cmpDADays;
        protected Label lblMA;
        protected TextBox txtMA;
        protected RequiredFieldValidator rfvMA;
        protected CompareValidator cmpMA;
        protected Label Label11;
        protected TextBox txtMANoOfDays;
        protected RequiredFieldValidator rfvMADays;
        protected RangeValidator rngMADays;
        protected CompareValidator cmpMADays;
        protected Label lblCatagory;
        protected DropDownList cboCatagory;
        protected Label lblDeathDate;
        protected TextBox txtDeathDate;
        protected RegularExpressionValidator Regularexpressionvalidator3;
        protected Label lblActualPension;
        protected TextBox txtActualPension;
        protected CompareValidator cfvActualPension;
        protected RequiredFieldValidator rfvActualPension;
        protected Label lbldeductions;
        protected Label Label2;
        protected TextBox txtPHF;
        protected CompareValidator cfvPHF;
        protected Label Label3;
        protected TextBox txtPFSF;
        protected CompareValidator cfvPFSF;
        protected Label Label4;
        protected TextBox txtFA;
        protected CompareValidator cfvFA;
        protected Label Label5;
        protected TextBox txtIT;
        protected CompareValidator cfvIT;
        protected Label Label6;
        protected TextBox txtCR;
        protected CompareValidator cfvCR;
        protected Label lblFundsRecovery;
        protected TextBox txtFundsRecovery;
        protected Label lblOthers;
        protected TextBox txtOthers;
        protected CompareValidator cfvOthers;
        protected Label lblTotalDeduction;
        protected TextBox txtTotalDeduction;
        protected Label lblNetAmount;
        protected TextBox txtNetAmount;
        protected CompareValidator cmpNetAmt;
        protected TextBox todaydate;
        protected Label lblMessage;
        protected Button btnSave;
        protected ImageButton ImageButton1;
        protected Label lblMessage1;
        protected PlaceHolder PlaceHolder1;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        /// <summary>
        /// DoFormInit must run first because it sets appMode, which the branches below read.
        /// ErrorLabel1 is hidden on every request so an error shows only for the request that
        /// raised it.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            
            DoFormInit();
            ErrorLabel1.Visible = false;
            if (!Page.IsPostBack)
            {
                // The category list is bound before the record is loaded because
                // PopulateForm4pensionPA selects the saved category with FindByValue. Against an
                // empty list that returns null, IndexOf gives -1, and no category is selected.
                BindCatagory();
                
            }
            // In update or passing mode the form is filled from the database on first load only,
            // so postbacks keep the entered values and the button caption.
            if (!Page.IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
                SetSaveButtonCaption();
            if (!Page.IsPostBack)
            {
                // Session["gPaoSto"] must be set, since ToString on a missing key throws here. For
                // a fourth-level auditor at a PAO, the caption becomes "Show Checklist", which
                // matches none of the captions btnSave_Click acts on, so a click then saves,
                // updates or passes nothing.
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    AppGlobal.USER_TYPE auditorUserType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == auditorUserType)
                    {
                        AppGlobal gbl = new AppGlobal();
                        gbl.HideControls4Auditor4(pnlControls);
                        btnSave.Text = "Show Checklist";
                    }
                }
            } 
        }
        #region privateMethods
        /// <summary>
        /// Locks the pensioner identity fields, category, total deduction and death date; any
        /// exception while setting them is shown in ErrorLabel1 instead of being thrown.
        /// </summary>
        private void DisableFields()
        {
            try
            {
                txtPpoNo.Enabled = false;
                txtName.Enabled = false;
                txtDateofRetirement.Enabled = false;
                cboCatagory.Enabled = false;
                txtTotalDeduction.Enabled = false;
                txtDeathDate.Enabled = false;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Settings for a group pension: the group choice, PPO number, name and retirement date are
        /// locked and ImageButton1 is hidden, while category, actual pension and total deduction
        /// stay editable.
        /// </summary>
        private void GrpEnable()
        {
            cboGroup.Enabled = false;
            cboCatagory.Enabled = true;
            txtActualPension.Enabled = true;
            txtTotalDeduction.Enabled = true;
            ImageButton1.Visible = false;
            txtPpoNo.Enabled = false;
            txtName.Enabled = false;
            txtDateofRetirement.Enabled = false;
        }

        /// <summary>
        /// Settings for an individual pension: the group choice is locked while the sanction
        /// details, PPO number, name, retirement date, category, actual pension and total deduction
        /// are all left editable.
        /// </summary>
        private void IndEnable()
        {
            cboGroup.Enabled = false;
            txtSanctionOrderNo.Enabled = true;
            txtSanctionDate.Enabled = true;
            
            txtPpoNo.Enabled = true;

            txtName.Enabled = true;
            txtDateofRetirement.Enabled = true;
            
            cboCatagory.Enabled = true;

            txtActualPension.Enabled = true;

            txtTotalDeduction.Enabled = true;
            

        }

        #endregion

        #region GeneratedCode 
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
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
		#endregion

		#endregion

        #region Checkdate
        /// <summary>
        /// Compares the given date with the start of today, since today's date is formatted without
        /// a time and parsed back. A result above zero, meaning a later date, shows an alert and a
        /// label message and returns false; equal or earlier dates clear the label and return true.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            string ss = DateTime.Now.ToString("MM/dd/yyyy");

            //compare date
            int checkdate = System.DateTime.Compare(date1, Convert.ToDateTime(ss));
            if (checkdate > 0)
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

        #region formatedate
        /// <summary>
        /// Swaps a dd/MM/yyyy string into MM/dd/yyyy by position: characters 3-4 come first, then
        /// 0-1, then the four year digits at 6-9. Input that is blank after trimming gives an empty
        /// string, and non-blank input shorter than ten characters makes Substring throw.
        /// Validation uses this to pass the sanction date to the duplicate check.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {

                return (_strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4));
            }
            else
                return "";
        }
        #endregion 
       
        #region DoFormInit
        private void DoFormInit()
        {            
            // todaydate gets today's date in dd/MM/yyyy on every request, the same day-first
            // layout FormateGivenDate expects.
            todaydate.Text = DateTime.Now.ToString("dd/MM/yyyy");

            object objappmode = Session["appmode"];
            // A missing mode is treated as an expired session and the user is sent to the login
            // page with a message; the return keeps the cast below from running on null.
            if (objappmode == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (AppGlobal.APP_MODE)objappmode;
            
        }
        #endregion

        #region SetSaveButton Caption
        /// <summary>
        /// Sets the caption that btnSave_Click later dispatches on, and in update and passing modes
        /// loads the saved record before adjusting the controls. Update calls
        /// MakeControlsReadOnly(false) and passing calls it with true. A mode matching none of the
        /// three branches leaves the caption untouched, and any exception is shown in ErrorLabel1.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {

             if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnSave.Text = "Save"; MakeControlsReadOnly(false);
                }
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    PopulateForm4pensionPA();
                    MakeControlsReadOnly(false);
                   
                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4pensionPA();
                    MakeControlsReadOnly(true);

                }
                 
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
 

        }
        #endregion

        #region Catagory
        /// <summary>
        /// Binds the category list straight from the reader returned by GetCatagory, with
        /// CatagoryCode as each item's value and Catagory as its text. DataBind reads the rows
        /// before the finally block disposes the reader, and a failure is shown in ErrorLabel1.
        /// </summary>
        private void BindCatagory()
        {
            SqlDataReader dr = null;
            try
            {
                dr = pension.GetCatagory();
                cboCatagory.DataSource = dr;
                cboCatagory.DataValueField = "CatagoryCode";
                cboCatagory.DataTextField = "Catagory";
                cboCatagory.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }
        #endregion

        #region PopulateFormforPensioPA

        /// <summary>
        /// Loads the stored arrear record for the token in Session["tokenno"] and copies its
        /// columns into the form by fixed position, 1 to 22. Only the first row is read and column
        /// 0 is not used; when no row comes back, the form stays as it was.
        /// </summary>
        private void PopulateForm4pensionPA()
        {
            SqlDataReader dr = null;
            try
            {
                dr = pension.PensionPABRGet(Convert.ToInt64(Session["tokenno"]));
                if (dr.Read())
                {
                    int i = Convert.ToInt32(dr.GetValue(1));

                    // The group value is kept in ViewState so it survives postbacks; Validation
                    // overwrites it with the list's current value before any write.
                    ViewState["grpval"] = i.ToString();

                    string s = dr.IsDBNull(1) ? "" : dr.GetString(1).ToString();
                    System.Web.UI.WebControls.ListItem selectedItem = cboGroup.Items.FindByValue(s);
                    cboGroup.SelectedIndex = cboGroup.Items.IndexOf(selectedItem);
                    txtSanctionOrderNo.Text = dr.IsDBNull(2) ? "" : dr.GetString(2);
                    txtSanctionDate.Text = dr.IsDBNull(3) ? "" : dr.GetString(3);
                    txtPpoNo.Text = dr.IsDBNull(4) ? "" : dr.GetString(4);
                    txtName.Text = dr.IsDBNull(5) ? "" : dr.GetString(5);
                    txtDateofRetirement.Text = dr.IsDBNull(6) ? "" : dr.GetString(6);
                    // A null pension amount leaves the box empty, while null day counts and DA and
                    // MA amounts default to "0".
                    txtPensionRS.Text = dr.IsDBNull(7) ? "" : dr.GetValue(7).ToString();
                    txtPensionNoofDays.Text = dr.IsDBNull(8) ? "0" : dr.GetValue(8).ToString();
                    txtDA.Text = dr.IsDBNull(9) ? "0" : dr.GetValue(9).ToString();
                    txtDANoOfDays.Text = dr.IsDBNull(10) ? "0" :dr.GetValue(10).ToString();
                    txtMA.Text = dr.IsDBNull(11) ? "0": dr.GetValue(11).ToString();
                    txtMANoOfDays.Text = dr.IsDBNull(12) ? "0": dr.GetValue(12).ToString();
                    string ss1 = dr.IsDBNull(13) ? "" : dr.GetString(13).ToString();
                    System.Web.UI.WebControls.ListItem selectedItem1 = cboCatagory.Items.FindByValue(ss1);
                    cboCatagory.SelectedIndex = cboCatagory.Items.IndexOf(selectedItem1);
                    txtDeathDate.Text = dr.IsDBNull(14) ? "": dr.GetString(14).ToString();
                    txtActualPension.Text = dr.IsDBNull(15) ? "" : dr.GetValue(15).ToString();
                    // A null deduction column leaves its box empty. CalculateTotalDeductionAmount
                    // below then fails to parse it, shows the error in ErrorLabel1 and leaves
                    // txtTotalDeduction unchanged.
                    txtPHF.Text = dr.IsDBNull(16) ? "" : dr.GetValue(16).ToString();
                    txtPFSF.Text = dr.IsDBNull(17) ? "" : dr.GetValue(17).ToString();
                    txtFA.Text = dr.IsDBNull(18) ? "" : dr.GetValue(18).ToString();
                    txtIT.Text = dr.IsDBNull(19) ? "" : dr.GetValue(19).ToString();
                    txtCR.Text = dr.IsDBNull(20) ? "" : dr.GetValue(20).ToString();
                    txtFundsRecovery.Text = dr.IsDBNull(21) ? "" : dr.GetValue(21).ToString();
                    txtOthers.Text = dr.IsDBNull(22) ? "" : dr.GetValue(22).ToString();
                    // The total is computed from the deduction boxes rather than read from the
                    // record, and the net is actual pension minus that total: an actual pension of
                    // 12000 with deductions totalling 2000 shows 8000. Convert.ToInt32 throws on
                    // an empty or non-numeric box, which the catch below reports.
                    CalculateTotalDeductionAmount();
                    int netamt = Convert.ToInt32(txtActualPension.Text) - Convert.ToInt32(txtTotalDeduction.Text);
                    txtNetAmount.Text = netamt.ToString();
                }
                
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }

        }
        #endregion

        #region Make Controls hidden
        /// <summary>
        /// Called with false in process and update modes and with true in passing mode; the flag
        /// picks one of the two fixed sets of ReadOnly and Enabled settings below.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {

            if (!readOnly)
            {
                txtPpoNo.ReadOnly = true;
                txtName.ReadOnly = true;
                txtDateofRetirement.ReadOnly = true;
                cboCatagory.Enabled = true;
            }
            else
            {
                txtSanctionOrderNo.ReadOnly = false;
                txtSanctionDate.ReadOnly = false;
                txtPpoNo.ReadOnly = false;
                txtName.ReadOnly = false;
                txtDateofRetirement.ReadOnly = false;
                cboCatagory.Enabled = false;
                txtActualPension.ReadOnly = false;
                txtTotalDeduction.ReadOnly = false;
            }
        }
        #endregion
       
         #region ErrorAlert
        /// <summary>
        /// Shows a message as a browser alert by registering a startup script. Single quotes become
        /// double quotes first because the message sits inside a single-quoted JavaScript string,
        /// where a quote would end the literal. Every call uses the same type and the key "change",
        /// and a script already registered under that pair is not added again, so only the first
        /// alert of a request is shown.
        /// </summary>
        void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }
        #endregion
        #region btnSave_Click
        /// <summary>
        /// The uppercased caption, set by SetSaveButtonCaption or Page_Load, picks the action. A
        /// caption matching none of SAVE, UPDATE or PASS, such as "Show Checklist", leads to no
        /// action here.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            //Mode
            string status = null;
            status = btnSave.Text.ToUpper();
            // The total deduction text goes into session before any validation, so it holds
            // whatever the box shows at the click even when the save fails.
            Session["deductionamt"] = txtTotalDeduction.Text;
            //Validation for Group or Individual
            if (cboGroup.SelectedItem.Value == "2" && txtPpoNo.Text == "")
            {
                lblMessage.Text = "PPO No. cannot be blank";
                txtPpoNo.Enabled = true;
                txtName.Enabled = true;
                return;
            }
            if (status == "Save".ToUpper())
            {
                SaveBill();
            }
            else if (status == "Update".ToUpper())
            {
                UpdateBill();
            }
            else if (status == "Pass".ToUpper())
            {
                PassBill();
            }
            if (!Page.IsPostBack)
            {
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    AppGlobal.USER_TYPE auditorUserType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == auditorUserType)
                    {
                        AppGlobal gbl = new AppGlobal();
                        gbl.HideControls4Auditor4(pnlControls);
                        btnSave.Text = "Show Checklist";
                    }
                }
            } 
        }
        #endregion
        
        #region Validation
        /// <summary>
        /// Runs three checks in order, carrying the result in the ss field, and returns it; each
        /// failure raises an alert and fills lblMessage. First the group choice is stored in
        /// ViewState and 0 is rejected, the only early return. Then the actual pension box must not
        /// be empty.
        /// </summary>
        bool Validation()
        {
            this.ViewState["grpval"] = cboGroup.SelectedItem.Value;
            // Convert.ToInt32 throws on a non-numeric value; the exception reaches the catch in
            // SaveBill or UpdateBill.
            if (Convert.ToInt32(cboGroup.SelectedItem.Value) == 0)
            {
                ErrorAlert("Select Whether Group or Individual Pension");
                lblMessage.Text = "Select Whether Group or Individual Pension";
                return false;
            }
            
            int actualpensioncheck = txtActualPension.Text.Length;
            if (actualpensioncheck == 0)
            {
                ErrorAlert("Enter Actual Pension");
                lblMessage.Text = "Enter Actual Pension";
                ss = false;
            }
            else
            {
                ss = true;
            }

                // For group value 2 with a pension entered, an existing record with the same PPO
                // number, sanction order number and sanction date counts as a duplicate. This
                // check is skipped in update mode, where the record being edited already exists.
                // The sanction date is passed in MM/dd/yyyy form through FormateGivenDate.
                if (Convert.ToInt32(cboGroup.SelectedItem.Value) == 2 && ss == true)
                {
                    if (appMode != AppGlobal.APP_MODE.BILL_UPDATE)
                    {
                        if (pension.CheckPensionArrearRecexists(txtPpoNo.Text, txtSanctionOrderNo.Text, FormateGivenDate(txtSanctionDate.Text)))
                        {
                            ErrorAlert("Record Exists already..Click Look up to view Details");
                            lblMessage.Text = "Record Exists already..Click Look up to view Details";
                            ss = false;
                        }
                        else
                        {
                            ss = true;
                        }
                    }
                
                }
            //deduction amount
           
            if (ss)
            {

                // Actual pension minus the seven deductions must equal the bill amount held by
                // BillInfo1. With an actual pension of 10000, 500 in txtPHF, 1000 in txtIT and 0
                // elsewhere, the result is 8500, which passes only when the bill amount is 8500.
                // Convert.ToInt32 on an empty deduction box throws, and the caller's catch reports
                // it.
                CalculateTotalDeductionAmount();
                CalculateNetAmount();
                int totalamount = Convert.ToInt32(txtPHF.Text) + Convert.ToInt32(txtPFSF.Text) + Convert.ToInt32(txtFA.Text) + Convert.ToInt32(txtIT.Text)
                                      + Convert.ToInt32(txtCR.Text) + Convert.ToInt32(txtFundsRecovery.Text) + Convert.ToInt32(txtOthers.Text);
                int totalbillamount = Convert.ToInt32(txtActualPension.Text) - totalamount;
                if (totalbillamount != BillInfo1.billAmount)
                {
                    ErrorAlert("Net Pension amount does not match with Bill Amount");
                    lblMessage.Text = "Net Pension amount does not match with Bill Amount";
                    ss = false;
                }
                else
                {
                    ss = true;
                }
            }

            return ss;
        }
        #endregion

        #region SaveBill
        /// <summary>
        /// Inserts only after Validation passes, then reports the outcome and, on success, shows
        /// the checklist for the bill type. Conversion and database exceptions from either step end
        /// up in ErrorLabel1.
        /// </summary>
        private void SaveBill()
        {
            try
            {
                if (Validation())
                {
                    
                    if (SaveBillTODB())
                    {
                        ErrorAlert("Pension Arrear Bill Details Saved");
                        lblMessage1.Text = "Pension Arrear Bill Details Saved";
                        DisplayCheckList();
                    }
                    else
                    {
                        ErrorAlert("Error in Saving Pension Arrear Bill Details ");
                        lblMessage.Text = "Error in Saving Pension Arrear Bill Details ";
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
        }
        private bool SaveBillTODB()
        {
            // The total is recomputed from the deduction boxes so the stored total matches them
            // rather than whatever txtTotalDeduction last held. The day counts go through
            // Convert.ToInt16, so a value above 32767 throws OverflowException, which SaveBill
            // catches. The group value comes from the ViewState entry Validation just wrote, and
            // the checklist-answered argument is the literal 1.
            CalculateTotalDeductionAmount();
            return pension.PensionPAIns(BillInfo1.TokenNo,
                                     this.ViewState["grpval"].ToString(),
                                       txtSanctionOrderNo.Text, txtSanctionDate.Text, txtPpoNo.Text,
                                       txtName.Text, txtDateofRetirement.Text,
                                       Convert.ToInt32(txtPensionRS.Text),
                                       Convert.ToInt16(txtPensionNoofDays.Text),
                                       Convert.ToInt32(txtDA.Text),
                                       Convert.ToInt16(txtDANoOfDays.Text), Convert.ToInt32(txtMA.Text),
                                       Convert.ToInt16(txtMANoOfDays.Text),
                                       cboCatagory.SelectedItem.Value,
                                       Convert.ToInt32(txtActualPension.Text),
                                       Convert.ToInt32(txtTotalDeduction.Text),
                                       1, // billCheckListAnswered
                                       BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue,
                                       Convert.ToInt16(Session["userTypeid"]), (Session["userid"]).ToString(),
                                       Convert.ToInt32(txtPHF.Text), Convert.ToInt32(txtPFSF.Text),
                                       Convert.ToInt32(txtFA.Text), Convert.ToInt32(txtIT.Text),
                                       Convert.ToInt32(txtCR.Text), Convert.ToInt32(txtFundsRecovery.Text),
                                       Convert.ToInt32(txtOthers.Text),txtDeathDate.Text
                                       );
        }
        #endregion

        #region UpdateBill
        /// <summary>
        /// Same flow as SaveBill, with the record rewritten through PensionPAUpt and the update
        /// messages.
        /// </summary>
        private void UpdateBill()
        {
            try
            {
                if (Validation())
                {
                    
                    if (UpdateBillTODB())
                    {
                        ErrorAlert("Pension Arrear Bill Details Updated");
                        lblMessage1.Text = "Pension Arrear Bill Details Updated";
                        DisplayCheckList();
                    }
                    else
                    {
                        ErrorAlert("Error in Updating Pension Arrear Bill Details ");
                        lblMessage.Text = "Error in Updating Pension Arrear Bill Details ";
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
        }
        private bool UpdateBillTODB()
        {
            // The total is recomputed for the same reason as in SaveBillTODB. The same Int16
            // limits apply to the day counts below.
            CalculateTotalDeductionAmount();
            return pension.PensionPAUpt(BillInfo1.TokenNo,
                                       this.ViewState["grpval"].ToString(),
                                       txtSanctionOrderNo.Text, txtSanctionDate.Text, txtPpoNo.Text,
                                       txtName.Text, txtDateofRetirement.Text,
                                       Convert.ToInt32(txtPensionRS.Text),
                                       Convert.ToInt16(txtPensionNoofDays.Text),
                                       Convert.ToInt32(txtDA.Text),
                                       Convert.ToInt16(txtDANoOfDays.Text), Convert.ToInt32(txtMA.Text),
                                       Convert.ToInt16(txtMANoOfDays.Text),
                                       cboCatagory.SelectedItem.Value,
                                       Convert.ToInt32(txtActualPension.Text),
                                       Convert.ToInt32(txtTotalDeduction.Text),
                                       1, // billCheckListAnswered
                                       BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue,
                                       Convert.ToInt16(Session["userTypeid"]),Session["userid"].ToString(),
                                        Convert.ToInt32(txtPHF.Text), Convert.ToInt32(txtPFSF.Text),
                                       Convert.ToInt32(txtFA.Text), Convert.ToInt32(txtIT.Text),
                                        Convert.ToInt32(txtCR.Text), Convert.ToInt32(txtFundsRecovery.Text),
                                       Convert.ToInt32(txtOthers.Text), txtDeathDate.Text
                                       );
        }
        #endregion

        #region PassBill
        /// <summary>
        /// Passes the bill at the current user's audit level. A user whose type equals
        /// Session["gAuditLevel"] plus one is the last level: with gAuditLevel 2 that is user type
        /// 3. Such a user is stopped while CheckLastLevelAuditBillPass reports open objections.
        /// </summary>
        private void PassBill()
        {
            try
            {
                int candidateLevelUserType = Convert.ToInt32(Session["userTypeid"]);
                int gAuditType = Convert.ToInt32(Session["gAuditLevel"]) + 1;
                //If the candidate is 3rd level auditor and there are objections to get rectified means do not allow to pass.
                if ((candidateLevelUserType == gAuditType) && common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, candidateLevelUserType))
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }

                // A false result from DoBillPass is reported as a missing pass order, as the
                // message below shows.
                bool status = false;
                status = new BusinessRules.CommonBZ().DoBillPass(BillInfo1.TokenNo,
                                           Convert.ToInt16(Session["userTypeid"]));
                //the above code meant for passing level -2 and level-3
                if (status)
                {
                    ErrorAlert("Bill passed");
                    //Passed bill objection records should be moved to backup table from the actural table.
                    if (candidateLevelUserType == gAuditType)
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
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion
        
        #region DisplayCheckList
        /// <summary>
        /// ListCode must be set before BindDataGrid, because the grid is bound for the bill type
        /// code that BillInfo1 returns; the remaining calls follow the binding.
        /// </summary>
        private void DisplayCheckList()
        {
            this.CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            this.CheckList1.BindDataGrid();
            this.CheckList1.ToHideCheckBox();
            this.CheckList1.FillBillObjections();
        }


        #endregion

        #region Addition
        
        /// <summary>
        /// Each of the seven deduction handlers recomputes the total before the net, because
        /// CalculateNetAmount reads the total box; a failure in either is shown in ErrorLabel1.
        /// </summary>
        protected void txtPHF_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTotalDeductionAmount();
                CalculateNetAmount();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void txtPFSF_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTotalDeductionAmount();
                CalculateNetAmount();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void txtFA_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTotalDeductionAmount();
                CalculateNetAmount();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void txtIT_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTotalDeductionAmount();
                CalculateNetAmount();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void txtCR_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTotalDeductionAmount();
                CalculateNetAmount();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void txtFundsRecovery_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTotalDeductionAmount();
                CalculateNetAmount();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void txtOthers_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTotalDeductionAmount();
                CalculateNetAmount();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Writes actual pension minus total deduction into txtNetAmount using Int64, so 10000
        /// minus 1500 gives 8500 and a negative result is written as it is. An empty or non-numeric
        /// box leaves the net unchanged and shows the error.
        /// </summary>
        private void CalculateNetAmount()
        {
            Int64 NetAmount = 0;
            try
            {

                NetAmount = (Convert.ToInt64(txtActualPension.Text)) - (Convert.ToInt64(txtTotalDeduction.Text));
                txtNetAmount.Text = NetAmount.ToString();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }

        }        

        /// <summary>
        /// Adds the seven deduction boxes as Int64 and writes the sum to txtTotalDeduction, e.g.
        /// 500 + 0 + 0 + 1000 + 0 + 0 + 0 = 1500. Every box must hold a number, zero included: one
        /// empty box makes the conversion throw, the error is shown in ErrorLabel1, and the old
        /// total stays.
        /// </summary>
        private void CalculateTotalDeductionAmount()
        {
            Int64 deductionAmount = 0;
            try
            {

                deductionAmount = (Convert.ToInt64(txtPHF.Text)) + (Convert.ToInt64(txtPFSF.Text));

                deductionAmount += (Convert.ToInt64(txtFA.Text));

                deductionAmount += (Convert.ToInt64(txtIT.Text));

                deductionAmount += (Convert.ToInt64(txtCR.Text));

                deductionAmount += (Convert.ToInt64(txtFundsRecovery.Text));

                deductionAmount += (Convert.ToInt64(txtOthers.Text));


                txtTotalDeduction.Text = deductionAmount.ToString();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true; ErrorLabel1.ErrorText = ex.Message;
            }

        }

        #endregion

        /// <summary>
        /// Each of the five listed category codes enables and clears the death date box; any other
        /// code leaves its state and text as they were.
        /// </summary>
        protected void cboCatagory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboCatagory.SelectedItem.Value == "02" ||
                cboCatagory.SelectedItem.Value == "04" ||
                cboCatagory.SelectedItem.Value == "08"||
                cboCatagory.SelectedItem.Value == "12" ||
                cboCatagory.SelectedItem.Value == "14")
            {
                txtDeathDate.Enabled = true;
                txtDeathDate.Text = "";
            }
        }

        /// <summary>
        /// Value "2" opens the PPO number, name and retirement date for entry, and any other value
        /// locks them. Both messages are cleared first so text from an earlier action does not stay
        /// on screen.
        /// </summary>
        protected void cboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            if (cboGroup.SelectedItem.Value=="2")
            {
                txtPpoNo.Enabled = true;
                txtName.Enabled = true;
                txtDateofRetirement.Enabled = true;
            }
            else
            {
                txtPpoNo.Enabled = false;
                txtName.Enabled = false;
                txtDateofRetirement.Enabled = false;
            }
        }

        protected void txtPpoNo_TextChanged(object sender, EventArgs e)
        {

        }
 
    }
}
