/*
 * Drives an ASP.NET form that records, updates or passes the pension details of a bill, where the
 * bill's token and mode come from session state. Each request first reads the mode from
 * Session["appmode"]; on first load the mode decides whether the form is blank for entry
 * (BILL_PROCESS) or filled from the stored record (BILL_UPDATE, BILL_PASSING), and which controls
 * are enabled. The save button's caption then selects the action on postback: "Save" validates and
 * inserts, "Update" validates and rewrites, and "Pass" hands the bill to the audit pass logic. The
 * Group or Individual choice changes which fields apply and which insert or update call is made.
 * Validation results pass between methods through the shared ss flag and the page's text boxes.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using System.Timers;
using System.Data.SqlClient;
using bravoDor.DataAccess;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.audit
{
    /// <summary>
    /// Page class for one pension bill; a new instance serves each request, so fields such as ss
    /// and appMode start fresh on every postback.
    /// </summary>
    public class Pension : System.Web.UI.Page
    {
        Security ObjSec = new Security();
        CommonBZ common = new CommonBZ();
        /// <summary>
        /// Value of the Group item in cboGroup; SaveBill, SaveBill1, valsave, UpdateBill and
        /// PopulateForm4pension compare the parsed selection against it.
        /// </summary>
        private const int Group = 1;
        private const int Individual = 2;
        private const string yes = "Y";
        /// <summary>
        /// Flag value compared with ViewState["lookup"] in ImageButton1_Click; a stored "N" counts
        /// the same as no lookup yet.
        /// </summary>
        private const string no = "N";
        /// <summary>
        /// Validation result shared by validateFields, valsave and UpdateBill; it is false on each
        /// new request, and it must be false when validateFields is entered or its checks are
        /// skipped.
        /// </summary>
        private bool ss = false;

        PensionBZ pension = new PensionBZ();
        /// <summary>
        /// Filled from Session["appmode"] by DoFormInit at the start of every Page_Load, before any
        /// branch tests it.
        /// </summary>
        AppGlobal.APP_MODE appMode;

        protected HtmlForm Pension1;
        protected TopHeader TopHeader1;
        protected Panel pnlControls;
        protected BillInfo BillInfo1;
        protected Label Label1;
        protected DropDownList cboGroup;
        protected Label lblSacntionOrderNo;
        protected TextBox txtSanctionOrderNo;
        protected Label lblSanctionDate;
        protected TextBox txtSanctionDate;
        protected RegularExpressionValidator Regularexpressionvalidator4;
        protected bravoDor.WebUI.UserControls.Bank Bank1;
        protected Label lblBankAccountNo;
        protected TextBox txtBanckAccountNo;
        protected Label lblPpoNo;
        protected TextBox txtPpoNo;
        protected RequiredFieldValidator rfvppo;
        protected Label lblName;
        protected TextBox txtName;
        protected Label LblDateOfRetirement;
        protected TextBox txtDateofRetirement;
        protected RegularExpressionValidator Regularexpressionvalidator2;
        protected Label lblDateOfCommencement;
        protected TextBox txtDateOfCommencement;
        protected RegularExpressionValidator Regularexpressionvalidator1;
        protected Label lblReemployed;
        protected YesNo YesNo2;
        protected Label lblHf;
        protected YesNo YesNo1;
        protected Label lblFsf;
        protected YesNo YesNo5;
        protected Label lblDoublePension;
        protected DropDownList cboDoublePension;
        protected Label lblDAccountNo;
        protected TextBox txtDPAccountNo;
        protected bravoDor.WebUI.UserControls.Bank Bank2;
        protected Label lblCatagory;
        protected DropDownList cboCatagory;
        protected Label lblDeathDate;
        protected TextBox txtDeathDate;
        protected RegularExpressionValidator Regularexpressionvalidator3;
        protected Label lblMonth;
        protected MonthCombo MonthCombo1;
        protected Label lblYear;
        protected YearCombo YearCombo1;
        protected Label lblActualPension;
        protected TextBox txtActualPension;
        protected CompareValidator cfvActualPension;
        protected RequiredFieldValidator rfvActualPension;
        protected Label lblECS;
        protected DropDownList CboECS;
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
        protected Label Label7;
        protected TextBox txtOthers;
        protected CompareValidator cfvOthers;
        protected Label lblTotalDeduction;
        protected TextBox txtTotalDeduction;
        protected TextBox todaydate;
        protected Label lblMessage;
        protected Button btnSave;
        protected ImageButton ImageButton1;
        protected Label lblMessage1;
        protected PlaceHolder PlaceHolder1;
        protected CheckList CheckList1;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        /// <summary>
        /// Sets up the form: on first load it disables every entry field, then opens them again to
        /// suit the mode and the bill sub-type in session. On postbacks only the session check and
        /// the error-label reset run.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Must run first, because the branches below read appMode and an expired session has
            // to redirect before anything touches the controls.
            DoFormInit();
            ErrorLabel1.Visible = false;
            if (!Page.IsPostBack)
            {
                txtPpoNo.Visible = false;
                // The category list is bound once here on first load; later postbacks keep it
                // through view state unless the group changes.
                BindCatagory();
                txtSanctionOrderNo.Enabled = false;
                txtSanctionDate.Enabled = false;
                Bank1.BankEnable = false;
                Bank1.BranchEnable = false;
                txtBanckAccountNo.Enabled = false;
                txtPpoNo.Enabled = false;
                txtName.Enabled = false;
                txtDateofRetirement.Enabled = false;
                txtDateOfCommencement.Enabled = false;
                YesNo1.Enable = false;
                YesNo2.Enable = false;
                YesNo5.Enable = false;
                cboDoublePension.Enabled = false;
                Bank2.BankEnable = false;
                Bank2.BranchEnable = false;
                txtDPAccountNo.Enabled = false;
                cboCatagory.Enabled = false;
                MonthCombo1.Enable = false;
                YearCombo1.Enable1 = false;
                txtActualPension.Enabled = false;
                txtTotalDeduction.Enabled = false;
                txtDeathDate.Enabled=false;
                
            }
            // On the first load only, in BILL_UPDATE or BILL_PASSING mode, the form is
            // populated and the button caption set.
            if (!Page.IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                // Fills the form from the stored record and sets the caption to "Update" or
                // "Pass"; BILL_PROCESS pages skip this and stay blank.
                SetSaveButtonCaption();
            }
            if (!Page.IsPostBack && appMode == AppGlobal.APP_MODE.BILL_PROCESS)
            {
                btnSave.Text = "Save";
                
                // With true, the text boxes are left editable while Bank1, the Yes/No, category,
                // month and year selectors are disabled.
                MakeControlsReadOnly(true);
                // For the sub-type value "120500" the group is fixed to the item with value "2"
                // and double pension is fixed to "2", so both lists must contain an item with that
                // value or FindByValue returns null.
                if (Session["tempbillsub1"].ToString() == "120500")
                {
                    cboGroup.SelectedIndex = -1;
                    cboGroup.Items.FindByValue("2").Selected = true;
                    cboGroup.Enabled = false;
                    IndEnable();
                    cboDoublePension.SelectedIndex = -1;
                    cboDoublePension.Items.FindByValue("2").Selected = true;
                    cboDoublePension.Enabled = false;
                    DPDisable();
                    // Passing true enables the deduction boxes and the total; the name does not
                    // reflect that.
                    Disablededuct(true);
                }
                else if (Session["tempbillsub1"].ToString() == "120504")
                {
                    cboDoublePension.SelectedIndex = -1;
                    cboDoublePension.Items.FindByValue("2").Selected = true;
                    cboDoublePension.Enabled = false;
                    DPDisable();
                    Disablededuct(true);
                }
            }
            if (!Page.IsPostBack)
            {
                // For a "PAO" office, an Auditor4 user has the panel controls handled by
                // HideControls4Auditor4, and the caption becomes "Show Checklist", which matches
                // none of the Save, Update or Pass branches in btnSave_Click.
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    AppGlobal.USER_TYPE UserType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == UserType)
                    {
                        AppGlobal objGlob = new AppGlobal();
                        objGlob.HideControls4Auditor4(pnlControls);
                        btnSave.Text = "Show Checklist";
                    }
                }
            }
        }

        private void YesNo1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string selected = YesNo1.SelectedItemValue.ToString();
           
        }

        /// <summary>
        /// Checks PASSED Sanction date Should not be greater than the today
        /// </summary>
        /// <param name="date1"></param>
        /// <returns></returns>
        public bool datecompare(DateTime date1)
        {
            string s;
            // Formatting to "MM/dd/yyyy" and parsing back drops the time of day, so the comparison
            // is against today at midnight: any time on today's date still passes, while any
            // moment tomorrow returns false.
            s = DateTime.Now.ToString("MM/dd/yyyy");
            if (DateTime.Compare(date1,Convert.ToDateTime(s)) >0)
            {
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            lblMessage.Text = "";
            return true;

        }

        /// <summary>
        /// Writes today's date in dd/MM/yyyy form into the hidden todaydate box and loads appMode
        /// from session on every request.
        /// </summary>
        private void DoFormInit()
        {
            todaydate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            object appModeObject = Session["appmode"];
            if (appModeObject == null)
            {
                // With the session value gone, Response.Redirect ends the request, so the cast
                // below never runs on a null.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (AppGlobal.APP_MODE) appModeObject;
        }

        /// <summary>
        /// Chooses the caption and field state for the current mode; BILL_UPDATE and BILL_PASSING
        /// also load the saved record first, and any exception is shown on ErrorLabel1 rather than
        /// propagated.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnSave.Text = "Save";
                    MakeControlsReadOnly(false);
                }
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    this.PopulateForm4pension();
                    MakeControlsReadOnly(false);
                }
                        else if (Convert.ToInt32(Session["appmode"])== Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    this.PopulateForm4pension();
                    // Passing mode calls MakeControlsReadOnly(true), the same setting Page_Load
                    // uses for BILL_PROCESS, while update mode uses false.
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
        /// Reads the stored pension row for Session["tokenno"] and copies it into the controls,
        /// using fixed column positions: 1 group, 2–15 individual details, 16 category, 17 month,
        /// 18 year, 19 actual pension, 20 total deduction, 22–27 the six deductions, 28 death date.
        /// Only the first row is used; no row leaves the form blank.
        /// </summary>
        private void PopulateForm4pension()
        {
            SqlDataReader sqlDataReader = null;
            try
            {
                string sub2 = BillInfo1.BillSub1SelectedValue;
                sqlDataReader = pension.PensionBRGet(Convert.ToInt64(Session["tokenno"]));
                if (sqlDataReader.Read())
                {
                    int gval1 = Convert.ToInt32(sqlDataReader.GetValue(1));
                      // Keeps the group value in view state so it travels with later postbacks of
                      // this page.
                      this.ViewState["grpval"]=gval1.ToString();
                      if (gval1 == Group)
                      {
                          GrpEnable();
                          
                          string grp = sqlDataReader.IsDBNull(1) ? "" : sqlDataReader.GetString(1).ToString();
                          ListItem listItemGrp = cboGroup.Items.FindByValue(grp);
                          cboGroup.SelectedIndex = cboGroup.Items.IndexOf(listItemGrp);

                          string catagory = sqlDataReader.IsDBNull(16) ? "" : sqlDataReader.GetString(16).ToString();
                          ListItem listItemCatagory = cboCatagory.Items.FindByValue(catagory);
                          cboCatagory.SelectedIndex = cboCatagory.Items.IndexOf(listItemCatagory);
                          // The stored month is one-based while MonthCombo1 uses zero-based
                          // values; a stored 3 selects combo value "2", and SaveBill adds the 1
                          // back.
                          int month1 = Convert.ToInt32(sqlDataReader.GetValue(17));
                          month1 = month1-1;
                          MonthCombo1.SelectItemValue = sqlDataReader.IsDBNull(17) ? "" : month1.ToString();
                          YearCombo1.SelectItemValue = sqlDataReader.IsDBNull(18) ? "" : sqlDataReader.GetValue(18).ToString();
                          int year1 = Convert.ToInt32(sqlDataReader.GetValue(18));
                          txtActualPension.Text = sqlDataReader.IsDBNull(19) ? "" : sqlDataReader.GetValue(19).ToString();
                          int actPension = sqlDataReader.GetInt32(19);
                          // Session["deductionamt"] gets "0" when the stored total is null, while
                          // the box itself shows an empty string for the same null.
                          txtTotalDeduction.Text = sqlDataReader.IsDBNull(20) ? "0" : sqlDataReader.GetValue(20).ToString();
                          Session["deductionamt"] = txtTotalDeduction.Text;
                          txtTotalDeduction.Text = sqlDataReader.IsDBNull(20) ? "" : sqlDataReader.GetValue(20).ToString();
                          txtPHF.Text = sqlDataReader.IsDBNull(22) ? "" : sqlDataReader.GetValue(22).ToString();
                          txtPFSF.Text = sqlDataReader.IsDBNull(23) ? "" : sqlDataReader.GetValue(23).ToString();
                          txtFA.Text = sqlDataReader.IsDBNull(24) ? "" : sqlDataReader.GetValue(24).ToString();
                          txtIT.Text = sqlDataReader.IsDBNull(25) ? "" : sqlDataReader.GetValue(25).ToString();
                          txtCR.Text = sqlDataReader.IsDBNull(26) ? "" : sqlDataReader.GetValue(26).ToString();
                          txtOthers.Text = sqlDataReader.IsDBNull(27) ? "" : sqlDataReader.GetValue(27).ToString();
                          int totalDeduction = sqlDataReader.GetInt32(20);


                      }
                        else
                      {
                          // Individual records also carry sanction, bank, PPO, personal dates, the
                          // three Yes/No answers, double-pension data and the death date.
                          IndEnable();
                          string grp1 = sqlDataReader.IsDBNull(1) ? "" : sqlDataReader.GetString(1).ToString();
                          ListItem listItemGrp1 = cboGroup.Items.FindByValue(grp1);
                          cboGroup.SelectedIndex = cboGroup.Items.IndexOf(listItemGrp1);
                          txtSanctionOrderNo.Text = sqlDataReader.IsDBNull(2) ? "" : sqlDataReader.GetString(2);
                          txtSanctionDate.Text = (sqlDataReader.IsDBNull(3) ? "" : sqlDataReader.GetString(3));
                          string bankBranch = (sqlDataReader.IsDBNull(4) ? "" : sqlDataReader.GetString(4));
                          // A blank bank-branch code leaves Bank1 and the account number disabled;
                          // otherwise the first six characters are taken as the bank code and the
                          // full value as the branch code, so a non-blank code needs at least six
                          // characters.
                          if (bankBranch.ToString().Trim().Length == 0)
                          {
                              Bank1.BankEnable = false;
                              Bank1.BranchEnable = false;
                              txtBanckAccountNo.Enabled = false;
                          }
                          else
                          {
                              Bank1.BankCode = bankBranch.Substring(0, 6);
                              Bank1.BankBranchCode = bankBranch;
                              Bank1.BankEnable = true;
                              Bank1.BranchEnable = true;
                              txtBanckAccountNo.Enabled = true;
                          }
                          txtBanckAccountNo.Text = sqlDataReader.IsDBNull(5) ? "" : sqlDataReader.GetString(5);
                          txtName.Text = sqlDataReader.IsDBNull(7) ? "" : sqlDataReader.GetString(7);

                          txtPpoNo.Text = sqlDataReader.IsDBNull(6) ? "" : sqlDataReader.GetString(6);
                          txtDateofRetirement.Text = sqlDataReader.IsDBNull(8) ? "" : sqlDataReader.GetString(8);
                          txtDateOfCommencement.Text = sqlDataReader.IsDBNull(9) ? "" : sqlDataReader.GetString(9);
                          YesNo1.SelectedItemValue = sqlDataReader.IsDBNull(11) ? "" : sqlDataReader.GetString(11);
                          YesNo2.SelectedItemValue = sqlDataReader.IsDBNull(10) ? "" : sqlDataReader.GetString(10);
                          YesNo5.SelectedItemValue = sqlDataReader.IsDBNull(12) ? "" : sqlDataReader.GetString(12);

                          string doublePensn1 = sqlDataReader.IsDBNull(13) ? "" : sqlDataReader.GetString(13).ToString();
                          ListItem listItemdoublePensn1 = cboDoublePension.Items.FindByValue(doublePensn1);
                          cboDoublePension.SelectedIndex = cboDoublePension.Items.IndexOf(listItemdoublePensn1);
                          
                          string catagory1 = sqlDataReader.IsDBNull(16) ? "" : sqlDataReader.GetString(16).ToString();
                          ListItem listItemCatagory1 = cboCatagory.Items.FindByValue(catagory1);
                          cboCatagory.SelectedIndex = cboCatagory.Items.IndexOf(listItemCatagory1);
                          int month = Convert.ToInt32(sqlDataReader.GetValue(17));
                          month= month-1;
                          MonthCombo1.SelectItemValue = sqlDataReader.IsDBNull(17) ? "" : month.ToString();
                          YearCombo1.SelectItemValue = sqlDataReader.IsDBNull(18) ? "" : sqlDataReader.GetValue(18).ToString();
                          int year = Convert.ToInt32(sqlDataReader.GetValue(18));
                          txtActualPension.Text = sqlDataReader.IsDBNull(19) ? "" : sqlDataReader.GetValue(19).ToString();
                          txtTotalDeduction.Text = sqlDataReader.IsDBNull(20) ? "" : sqlDataReader.GetValue(20).ToString();
                          txtPHF.Text = sqlDataReader.IsDBNull(22) ? "" : sqlDataReader.GetValue(22).ToString();
                          txtPFSF.Text = sqlDataReader.IsDBNull(23) ? "" : sqlDataReader.GetValue(23).ToString();
                          txtFA.Text = sqlDataReader.IsDBNull(24) ? "" : sqlDataReader.GetValue(24).ToString();
                          txtIT.Text = sqlDataReader.IsDBNull(25) ? "" : sqlDataReader.GetValue(25).ToString();
                          txtCR.Text = sqlDataReader.IsDBNull(26) ? "" : sqlDataReader.GetValue(26).ToString();
                          txtOthers.Text = sqlDataReader.IsDBNull(27) ? "" : sqlDataReader.GetValue(27).ToString();
                          txtDeathDate.Text = sqlDataReader.IsDBNull(28) ? "" : sqlDataReader.GetValue(28).ToString();
                          // Assigns the total again with "0" for null, so the box and
                          // Session["deductionamt"] end with "0" rather than an empty string in
                          // this branch.
                          txtTotalDeduction.Text = sqlDataReader.IsDBNull(20) ? "0" : sqlDataReader.GetValue(20).ToString();
                          Session["deductionamt"] = txtTotalDeduction.Text;

                          // Only double-pension value "1" shows Bank2 and fills its bank, branch
                          // and account from columns 14 and 15; the branch code is split the same
                          // way as Bank1's.
                          if (doublePensn1 == "1")
                          {
                              DPEnable();
                              string dpBankBranch = sqlDataReader.IsDBNull(14) ? "" : sqlDataReader.GetString(14);
                              Bank2.BankCode = dpBankBranch.Substring(0, 6);
                              Bank2.BankBranchCode = dpBankBranch;
                              txtDPAccountNo.Text = sqlDataReader.IsDBNull(15) ? "" : sqlDataReader.GetString(15);
                          }
                          else
                          {
                              DPDisable();
                          }
                      }
                      
                }
            }
            catch (Exception ex)
            {
                // Read or conversion errors become a browser alert; the finally block still
                // disposes the reader.
                ErrorAlert(ex.Message);
            }
            finally
            {
                if (sqlDataReader != null)
                {
                    sqlDataReader.Dispose();
                }
            }

        }

       
        /// <summary>
        /// Loads the category list from pension.GetCatagory, using "CatagoryCode" as item value and
        /// "Catagory" as text. Rebinding replaces the items, so a category chosen earlier is lost;
        /// errors go to ErrorLabel1 and the reader is disposed in any case.
        /// </summary>
        private void BindCatagory()
        {
            SqlDataReader sqlDataReader = null;

            try
            {
                sqlDataReader = pension.GetCatagory();
                cboCatagory.DataSource = sqlDataReader;
                cboCatagory.DataValueField = "CatagoryCode";
                cboCatagory.DataTextField = "Catagory";
                cboCatagory.DataBind();

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (sqlDataReader != null)
                {
                    sqlDataReader.Dispose();
                }
            }
        }

        #region "Web Form Designer generated code"
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            // InitializeComponent runs before the base OnInit raises the page's Init event.
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
        }
        #endregion

        #region "Functions"


        /// <summary>
        /// Inserts the bill through pension.PensionIns for individual entries, passing every field,
        /// or through pension.PensionIns1 for Group entries with category, period, amounts and
        /// deductions only. The result reports whether the insert succeeded; all numeric boxes must
        /// hold integer text or Convert.ToInt32 throws into the caller's catch.
        /// </summary>
        private bool SaveBill()
        {

            if (Convert.ToInt32(cboGroup.SelectedItem.Value) != Group)
            {

                    // Parses the total deduction, so it cannot be empty here; a zero value such as
                    // "00" is rewritten to "0" before it is parsed again for the call.
                    if (Convert.ToInt32(txtTotalDeduction.Text) == 0)
                    {
                        txtTotalDeduction.Text = "0";
                    }
                    string doublePension1;
                    string bankCode1;
                    string accountNumber1;
                    // Double-pension values 0 and 2 send empty bank and account strings; value 1
                    // sends Bank2's branch code and the DP account number.
                    if (Convert.ToInt32(cboDoublePension.SelectedItem.Value) == 0 || Convert.ToInt32(cboDoublePension.SelectedItem.Value) == 2)
                    {
                        doublePension1 = cboDoublePension.SelectedItem.Value;
                        bankCode1 = "";
                        accountNumber1 = "";
                    }
                    else
                    {
                        doublePension1 = cboDoublePension.SelectedItem.Value;
                        bankCode1 = Bank2.BankBranchCode;
                        accountNumber1 = txtDPAccountNo.Text;
                    }
                    // Month goes out as the combo value plus one, turning the zero-based selection
                    // back into a one-based month; the two literal empty strings after the
                    // sanction date and the constant 1 are fixed arguments of this call.
                    return pension.PensionIns(BillInfo1.TokenNo, cboGroup.SelectedItem.Value, txtSanctionOrderNo.Text, txtSanctionDate.Text, "", "", txtPpoNo.Text, txtName.Text, txtDateofRetirement.Text, txtDateOfCommencement.Text, YesNo2.SelectedItemValue, YesNo1.SelectedItemValue, YesNo5.SelectedItemValue, doublePension1, bankCode1, accountNumber1, cboCatagory.SelectedItem.Value, Convert.ToInt32(MonthCombo1.SelectItemValue) + 1, Convert.ToInt32(YearCombo1.SelectItemValue), Convert.ToInt32(txtActualPension.Text), Convert.ToInt32(txtTotalDeduction.Text), 1, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), Convert.ToInt32(txtPHF.Text), Convert.ToInt32(txtPFSF.Text), Convert.ToInt32(txtFA.Text), Convert.ToInt32(txtIT.Text), Convert.ToInt32(txtCR.Text), Convert.ToInt32(txtOthers.Text), txtDeathDate.Text);
            }
            if (Convert.ToInt32(txtTotalDeduction.Text) == 0)
            {
                txtTotalDeduction.Text = "0";
            }
            return pension.PensionIns1(BillInfo1.TokenNo, cboGroup.SelectedItem.Value, cboCatagory.SelectedItem.Value, Convert.ToInt32(MonthCombo1.SelectItemValue) + 1, Convert.ToInt32(YearCombo1.SelectItemValue), Convert.ToInt32(txtActualPension.Text), Convert.ToInt32(txtTotalDeduction.Text), 1, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), Convert.ToInt32(txtPHF.Text), Convert.ToInt32(txtPFSF.Text), Convert.ToInt32(txtFA.Text), Convert.ToInt32(txtIT.Text), Convert.ToInt32(txtCR.Text), Convert.ToInt32(txtOthers.Text));

            
        }
        /// <summary>
        /// Update counterpart of SaveBill: the same argument lists go to pension.PensionBRUpt for
        /// individual entries and pension.PensionBRUpt1 for Group entries, with the same parsing
        /// rules and double-pension handling.
        /// </summary>
        private bool SaveBill1()
        {
            if (Convert.ToInt32(cboGroup.SelectedItem.Value) != Group)
            {

                if (Convert.ToInt32(txtTotalDeduction.Text) == 0)
                {
                    txtTotalDeduction.Text = "0";
                }
                string doublePension1;
                string bankCode1;
                string accountNumber1;
                if (Convert.ToInt32(cboDoublePension.SelectedItem.Value) == 0 || Convert.ToInt32(cboDoublePension.SelectedItem.Value) == 2)
                {
                    doublePension1 = cboDoublePension.SelectedItem.Value;
                    bankCode1 = "";
                    accountNumber1 = "";
                }
                else
                {
                    doublePension1 = cboDoublePension.SelectedItem.Value;
                    bankCode1 = Bank2.BankBranchCode;
                    accountNumber1 = txtDPAccountNo.Text;
                }
                return pension.PensionBRUpt(BillInfo1.TokenNo, cboGroup.SelectedItem.Value, txtSanctionOrderNo.Text, txtSanctionDate.Text, "", "", txtPpoNo.Text, txtName.Text, txtDateofRetirement.Text, txtDateOfCommencement.Text, YesNo2.SelectedItemValue, YesNo1.SelectedItemValue, YesNo5.SelectedItemValue, doublePension1, bankCode1, accountNumber1, cboCatagory.SelectedItem.Value, Convert.ToInt32(MonthCombo1.SelectItemValue) + 1, Convert.ToInt32(YearCombo1.SelectItemValue), Convert.ToInt32(txtActualPension.Text), Convert.ToInt32(txtTotalDeduction.Text), 1, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), Convert.ToInt32(txtPHF.Text), Convert.ToInt32(txtPFSF.Text), Convert.ToInt32(txtFA.Text), Convert.ToInt32(txtIT.Text), Convert.ToInt32(txtCR.Text), Convert.ToInt32(txtOthers.Text),txtDeathDate.Text);
            }
            if (Convert.ToInt32(txtTotalDeduction.Text) == 0)
            {
                txtTotalDeduction.Text = "0";
            }
            return pension.PensionBRUpt1(BillInfo1.TokenNo, cboGroup.SelectedItem.Value, cboCatagory.SelectedItem.Value, Convert.ToInt32(MonthCombo1.SelectItemValue) + 1, Convert.ToInt32(YearCombo1.SelectItemValue), Convert.ToInt32(txtActualPension.Text), Convert.ToInt32(txtTotalDeduction.Text), 1, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), Convert.ToInt32(txtPHF.Text), Convert.ToInt32(txtPFSF.Text), Convert.ToInt32(txtFA.Text), Convert.ToInt32(txtIT.Text), Convert.ToInt32(txtCR.Text), Convert.ToInt32(txtOthers.Text));

        }

        /// <summary>
        /// Checks the individual fields in a fixed order and stops at the first missing one,
        /// showing its message as an alert and in lblMessage. The loop body runs once: each failure
        /// sets ss false and breaks, and if every check passes ss ends true, which ends the loop.
        /// If ss is already true on entry, no check runs.
        /// </summary>
        private void validateFields()
        {

            while (ss == false)
            {

                if (txtSanctionOrderNo.Text.Length == 0)
                {
                    ErrorAlert("Enter Sanction Order Number");
                    lblMessage.Text = "Enter Sanction Order Number";
                    ss = false;
                    break;
                }
                else
                    ss = true;
                if (txtSanctionDate.Text.Length == 0)
                {
                    ErrorAlert("Enter Sanction Date");
                    lblMessage.Text = "Enter Sanction Date";
                    ss = false;
                    break;
                }
                else
                    ss = true;
                // The bank account is required only while Bank1 is enabled, which
                // PopulateForm4pension sets when the stored record has a bank-branch code.
                if (txtBanckAccountNo.Text.Length == 0 && Bank1.BankEnable == true)
                {
                    ErrorAlert("Enter Bank Account Number");
                    lblMessage.Text = "Enter Bank Account Number";
                    ss = false;
                    break;
                }
                else
                    ss = true;
                if (txtPpoNo.Text.Length == 0)
                {
                    ErrorAlert("Enter PPO Number");
                    lblMessage.Text = "Enter PPO Number";
                    ss = false;
                    break;
                }
                else
                    ss = true;
                if (txtName.Text.Length == 0)
                {
                    ErrorAlert("Enter Name of the Pensioner");
                    lblMessage.Text = "Enter Name of the Pensioner";
                    ss = false;
                    break;
                }
                else
                    ss = true;
                if (txtDateofRetirement.Text.Length == 0)
                {
                    ErrorAlert("Enter Date of Retirement");
                    lblMessage.Text = "Enter Date of Retirement";
                    ss = false;
                    break;
                }
                else
                    ss = true;
                if (txtDateOfCommencement.Text.Length == 0)
                {
                    ErrorAlert("Enter Date of Commencement");
                    lblMessage.Text = "Enter Date of Commencement";
                    ss = false;
                    break;
                }
                else
                    ss = true;



                
                if (txtActualPension.Text.Length == 0)
                {
                    ErrorAlert("Enter Actual Pension");
                    lblMessage.Text = "Enter Actual Pension";
                    ss = false;
                    break;
                }
                else
                    ss = true;
                // Double-pension value 0 is rejected, value 1 also needs the DP account number,
                // and any other value such as 2 passes.
                if (Convert.ToInt32(cboDoublePension.SelectedItem.Value) == 0)
                {
                    ErrorAlert("Choose Whether Double Pension or not");
                    lblMessage.Text = "Choose Whether Double Pension or not";
                    ss = false;
                    break;
                }
                else if (Convert.ToInt32(cboDoublePension.SelectedItem.Value) == 1)
                {
                    if (txtDPAccountNo.Text.Length == 0)
                    {
                        ErrorAlert("Enter DP Bank Account Number");
                        lblMessage.Text = "Enter DP Bank Account Number";
                        ss = false;
                        break;
                    }
                    else
                        ss = true;
                }
                else
                    ss = true;


            }

        }
        #endregion

        #region "Events"
        /// <summary>
        /// Handles the save button: after the input check, it dispatches on the button's caption,
        /// so Save, Update and Pass each need the caption set earlier by Page_Load or
        /// SetSaveButtonCaption.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            // All entry boxes are joined into one string for PreventSqlInjection; when it returns
            // false the error label is shown and no action runs.
            if (!ObjSec.PreventSqlInjection(txtSanctionOrderNo.Text + txtBanckAccountNo.Text + txtName.Text + txtDateOfCommencement.Text + txtActualPension.Text + txtPHF.Text + txtFA.Text + txtCR.Text + txtTotalDeduction.Text + txtSanctionDate.Text + txtPpoNo.Text + txtDateofRetirement.Text + txtDPAccountNo.Text + txtDeathDate.Text+txtPFSF.Text+txtIT.Text+txtOthers.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            string sButtonType = null;
            sButtonType = btnSave.Text.ToUpper();
            // Stores the current total deduction in session before any action, whether or not that
            // action succeeds.
            Session["deductionamt"] = txtTotalDeduction.Text;
            if (sButtonType == "Save".ToUpper())
            {
                valsave();

            }
            else if (sButtonType == "Update".ToUpper())
            {
                UpdateBill();
                
                
            }
            else if (sButtonType == "Pass".ToUpper())
            {
                PassBill();
            }
            if (!Page.IsPostBack)
            {
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    AppGlobal.USER_TYPE UserType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == UserType)
                    {
                        AppGlobal objGlob = new AppGlobal();
                        objGlob.HideControls4Auditor4(pnlControls);
                        btnSave.Text = "Show Checklist";
                    }
                }
            }

        }

        /// <summary>
        /// Switches the form between Group and Individual layouts. Both GrpEnable and IndEnable
        /// disable cboGroup, so after one choice the group cannot be changed on this page; choosing
        /// the zero item only shows a message.
        /// </summary>
        protected void cboGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            BindCatagory();
            if (Convert.ToInt32(cboGroup.SelectedItem.Value) == Group)
            {
                GrpEnable();
                // Group entries have no PPO number, so its required validator is turned off.
                rfvppo.Enabled = false;
            }
            else if (Convert.ToInt32(cboGroup.SelectedItem.Value) == 0)
            {
                ErrorAlert("Select Group or Individual");
                lblMessage.Text = "Select Group or Individual";
            }
            else
            {
                IndEnable();
            }
        }

        /// <summary>
        /// Shows and enables Bank2 and the DP account only for value "1"; any other value hides
        /// them.
        /// </summary>
        protected void cboDoublePension_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Convert.ToInt32(cboDoublePension.SelectedItem.Value) == 1)
            {
                DPEnable();
            }
            else
            {
                DPDisable();
            }
        }
        #endregion

        private void lbtnLookUp_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Layout for Group entries: category, period, actual pension and total deduction are
        /// enabled, the lookup button is hidden, and every individual-only field, both bank
        /// controls and the double-pension list are disabled.
        /// </summary>
        private void GrpEnable()
        {
            cboGroup.Enabled = false;
            cboCatagory.Enabled = true;
            
            cboDoublePension.Enabled = false;
            MonthCombo1.Enable = true;
            YearCombo1.Enable1 = true;
            txtActualPension.Enabled = true;
            txtTotalDeduction.Enabled = true;
            ImageButton1.Visible = false;
            	//Disabling Individual Group Fields
            txtSanctionOrderNo.Enabled = false;
            txtSanctionDate.Enabled = false;
            Bank1.BankEnable = false;
            Bank1.BranchEnable = false;
            txtBanckAccountNo.Enabled = false;
            txtPpoNo.Enabled = false;
            txtName.Enabled = false;
            
            
            txtDateofRetirement.Enabled = false;
            txtDateOfCommencement.Enabled = false;
            YesNo1.Enable = false;
            YesNo2.Enable = false;
            YesNo5.Enable = false;
            Bank2.BankEnable = false;
            Bank2.BranchEnable = false;
            txtDPAccountNo.Enabled = false;
        }

        /// <summary>
        /// Layout for Individual entries: the personal, sanction, date and Yes/No fields are
        /// enabled and the PPO label and box are shown, while Bank1 and its account number stay
        /// disabled.
        /// </summary>
        private void IndEnable()
        {
            cboGroup.Enabled = false;
            

            txtSanctionOrderNo.Enabled = true;
            txtSanctionDate.Enabled = true;
            Bank1.BankEnable = false;
            Bank1.BranchEnable = false;
            txtBanckAccountNo.Enabled = false;
            lblPpoNo.Visible = true;
            lblPpoNo.Enabled = true;
            txtPpoNo.Visible = true;
            txtPpoNo.Enabled = true;
            lblPpoNo.Text = "PPO No";
            lblDoublePension.Visible = true;
            cboDoublePension.Visible = true;
            cboDoublePension.Enabled = true;
            // For sub-type "120504" the PPO label text changes and double pension is locked off
            // with Bank2 hidden.
            if (BillInfo1.BillSub1SelectedValue == "120504")
            {
                lblPpoNo.Text = "PPO/GPF NO.";
                lblPpoNo.Visible = true;
                lblPpoNo.Enabled = true;
                txtPpoNo.Visible = true;
                txtPpoNo.Enabled = true;
                cboDoublePension.Enabled = false;
                DPDisable();
            }
            txtName.Enabled = true;
            txtDateofRetirement.Enabled = true;
            txtDateOfCommencement.Enabled = true;
            YesNo1.Enable = true;
            YesNo2.Enable = true;
            YesNo5.Enable = true;
            cboCatagory.Enabled = true;
            MonthCombo1.Enable = true;
            YearCombo1.Enable1 = true;
            txtActualPension.Enabled = true;
            txtTotalDeduction.Enabled = true;
        }

        /// <summary>
        /// DPEnable and DPDisable toggle Bank2's visibility as well as its enabled state, so a
        /// hidden Bank2 is not shown on the form at all.
        /// </summary>
        private void DPEnable()
        {
            Bank2.Visible = true;
            Bank2.BankEnable = true;
            Bank2.BranchEnable = true;
            txtDPAccountNo.Enabled = true;
        }

        private void DPDisable()
        {
            Bank2.Visible = false;
            Bank2.BankEnable = false;
            Bank2.BranchEnable = false;
            txtDPAccountNo.Enabled = false;
        }

         /// <summary>
         /// With readOnly false the text boxes become ReadOnly and the Yes/No, double-pension,
         /// category, month and year selectors are enabled; with true the text boxes are left
         /// editable while Bank1 and those selectors are disabled. txtActualPension is changed only
         /// in the true case.
         /// </summary>
         private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly == false)
            {

                txtSanctionOrderNo.ReadOnly = true;
                txtSanctionDate.ReadOnly = true;
                txtBanckAccountNo.ReadOnly = true;
                txtPpoNo.ReadOnly = true;
                txtName.ReadOnly = true;
                txtDateofRetirement.ReadOnly = true;
                txtDateOfCommencement.ReadOnly = true;
                YesNo1.Enable = true;
                YesNo2.Enable = true;
                YesNo5.Enable = true;
                cboDoublePension.Enabled = true;
                txtDPAccountNo.ReadOnly = true;


                cboCatagory.Enabled = true;
                MonthCombo1.Enable = true;
                YearCombo1.Enable1 = true;
            }
            else
            {

                txtSanctionOrderNo.ReadOnly = false;
                txtSanctionDate.ReadOnly = false;
                Bank1.BankEnable = false;
                Bank1.BranchEnable = false;
                txtBanckAccountNo.ReadOnly = false;
                txtPpoNo.ReadOnly = false;
                txtName.ReadOnly = false;
                txtDateofRetirement.ReadOnly = false;
                txtDateOfCommencement.ReadOnly = false;
                YesNo1.Enable = false;
                YesNo2.Enable = false;
                YesNo5.Enable = false;
                txtDPAccountNo.ReadOnly = false;

                cboCatagory.Enabled = false;
                MonthCombo1.Enable = false;
                YearCombo1.Enable1 = false;
                txtActualPension.ReadOnly = false;
            }
        }

        /// <summary>
        /// Validates and inserts a new bill. Group entries only need an actual pension; individual
        /// entries need commencement after retirement, a sanction date not later than today, all
        /// fields from validateFields and no existing record for the same PPO and period. Then net
        /// pension must equal the bill amount before SaveBill runs. Any exception, including
        /// unparsable numbers or dates, lands on ErrorLabel1.
        /// </summary>
        private void valsave()
        {

            try
            {
                // Records the chosen group in view state before validation, whatever the outcome.
                this.ViewState["grpval"]=cboGroup.SelectedItem.Value;
             if (Convert.ToInt32(cboGroup.SelectedItem.Value) == 0)
                {
                    ErrorAlert("Select Whether Group or Individual Pension");
                    lblMessage.Text = "Select Whether Group or Individual Pension";
                }
             else if(Convert.ToInt32(cboGroup.SelectedItem.Value) == Group)
                {
                 int actuallen = txtActualPension.Text.Length;
                 if (actuallen == 0)
                 {
                         ErrorAlert("Enter Actual Pension");
                         lblMessage.Text = "Enter Actual Pension";
                         ss = false;

                 }
                 else
                         ss = true;

                }
                else
                {
                    if (txtDateOfCommencement.Text.Trim().Length == 0)
                    {
                        ErrorAlert("Date of Commencement should be Entered");
                        return;
                    }
                    if (txtSanctionDate.Text.Trim().Length == 0)
                    {
                        ErrorAlert("Date of Sanction Date should be Entered");
                        return;
                    }
                    // The dd/MM/yyyy text is rearranged to MM/dd/yyyy by taking characters 3–4 as
                    // month, 0–1 as day and 6–9 as year; text shorter than ten characters makes
                    // Substring throw into the catch below. The retirement date is parsed without
                    // an emptiness check.
                    DateTime dt1 = Convert.ToDateTime(txtDateOfCommencement.Text.Substring(3, 2) + "/" + txtDateOfCommencement.Text.Substring(0, 2) + "/" + txtDateOfCommencement.Text.Substring(6, 4));
                    DateTime dt2 = Convert.ToDateTime(txtDateofRetirement.Text.Substring(3, 2) + "/" + txtDateofRetirement.Text.Substring(0, 2) + "/" + txtDateofRetirement.Text.Substring(6, 4));
                          // Commencement must be strictly later than retirement; an equal date
                          // fails. On success ss is set false so validateFields will run its
                          // checks.
                          if (DateTime.Compare(dt1, dt2) > 0)
                    {
                        ss = false;
                    }
                    else
                    {
                        ss = false;
                        ErrorAlert("Date of Commencement should be greater than Date of Retirement");
                        return;
                    }
                    // If the sanction date is later than today, validateFields is skipped and ss
                    // stays false, so nothing is saved.
                    if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
                    {
                        validateFields();
                    }
                    else
                    {
                        ss = false;
                    }

                    if (ss == true)
                    {
                        // Duplicate check on PPO number and one-based month and year; a match
                        // blocks the save.
                        if (pension.CheckPensionRecexists(txtPpoNo.Text, Convert.ToInt32(MonthCombo1.SelectItemValue) + 1, Convert.ToInt32(YearCombo1.SelectItemValue)))
                        {
                            ErrorAlert("Record Exists already..Click Look up to view Details");
                            lblMessage.Text = "Record Exists already..Click Look up to view Details";
                            ss = false;
                        }
                    }


                }

                if (ss == true)
                {
                     long Total;

                     // Net pension is the actual pension minus the six deductions, not the total
                     // box; with 10000 actual and deductions 100, 200, 0, 500, 0 and 200 the net
                     // is 9000, and that must equal BillInfo1.billAmount exactly.
                     Total = Convert.ToInt32(txtActualPension.Text) - (Convert.ToInt32(txtPHF.Text) + Convert.ToInt32(txtPFSF.Text) + Convert.ToInt32(txtFA.Text) + Convert.ToInt32(txtIT.Text) + Convert.ToInt32(txtCR.Text)+Convert.ToInt32(txtOthers.Text));
                    if(Total!=BillInfo1.billAmount)
                    {
                        ErrorAlert("Actual Pension amount does not match with Bill Amount");
                        lblMessage.Text = "Actual Pension amount does not match with Bill Amount";
                        return;
                    }
                        if (SaveBill())
                        {
                            // An ECS entry is added only when the ECS list and the group list both
                            // have value "2"; its bank details come from Bank1 and the amount is
                            // the bill amount.
                            if (CboECS.SelectedItem.Value == "2" && cboGroup.SelectedItem.Value == "2")
                            {
                                pension.PensionECSIns(BillInfo1.TokenNo,Bank1.BankBranchCode ,txtBanckAccountNo.Text , txtName.Text, BillInfo1.billAmount, txtPpoNo.Text);
                            }
                            
                            ErrorAlert("Pension Bill Details Saved");
                            lblMessage1.Text = "Pension Bill Details Saved";
                            // The checklist is shown only after a successful save.
                            DisplayCheckList();
                        }
                        else
                        {
                            ErrorAlert("Error in Saving Pension Bill Details ");
                            lblMessage.Text = "Error in Saving Pension Bill Details ";
                        }



                }

            }
            catch (Exception e)
            {
                
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = e.Message;
            }
        }

        /// <summary>
        /// Validates and rewrites the stored bill. Unlike valsave it does not compare commencement
        /// with retirement or check for duplicates, and the amount check uses the total deduction
        /// box instead of summing the six fields.
        /// </summary>
        private void UpdateBill()
        {
            try
            {

                if (Convert.ToInt32(cboGroup.SelectedItem.Value) == 0)
                {
                    ErrorAlert("Select Whether Group or Individual Pension");
                    lblMessage.Text = "Select Whether Group or Individual Pension";
                }
                else if (Convert.ToInt32(cboGroup.SelectedItem.Value) == Group)
                {

                    int actuallen = txtActualPension.Text.Length;
                    if (actuallen == 0)
                    {
                        ErrorAlert("Enter Actual Pension");
                        lblMessage.Text = "Enter Actual Pension";
                        ss = false;

                    }
                    else
                        ss = true;

                }
                else
                {
                    // Individual entries parse the sanction date the same way valsave does, and
                    // validateFields runs only if that date is not later than today.
                    if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
                    {
                        validateFields();
                    }
                    else
                    {

                        ss = false;

                    }

                }

                if (ss == true)
                {
                        long Total;
                        // An empty total deduction counts as zero; for example 10000 actual with
                        // "" gives 10000, which must equal the bill amount.
                        if (txtTotalDeduction.Text != "")
                        {
                            Total = Convert.ToInt32(txtActualPension.Text) - Convert.ToInt32(txtTotalDeduction.Text);

                        }
                        else
                        {
                            Total = Convert.ToInt32(txtActualPension.Text);
                        }
                        if (Total != BillInfo1.billAmount)
                        {
                            ErrorAlert("Actual Pension amount does not match with Bill Amount");
                            lblMessage.Text = "Actual Pension amount does not match with Bill Amount";
                            return;
                        }
                        if (SaveBill1())
                        {
                            // Rewrites the ECS entry when both lists are "2" and otherwise removes
                            // any ECS entry for the token, so switching away from ECS clears it.
                            if (CboECS.SelectedItem.Value == "2" && cboGroup.SelectedItem.Value == "2")
                            {

                                pension.PensionECSIns(BillInfo1.TokenNo, Bank1.BankBranchCode, txtBanckAccountNo.Text, txtName.Text, BillInfo1.billAmount, txtPpoNo.Text);
                            }
                            else
                            {
                                pension.PensionECSDel(BillInfo1.TokenNo);
                            }
                            ErrorAlert("Pension Bill Details Updated successfully");
                            lblMessage1.Text = "Pension Bill Details Updated successfully";
                            DisplayCheckList();
                        }
                        else
                        {
                            ErrorAlert("Error in Updating Pension Bill Details ");
                            lblMessage.Text = "Error in Updating Pension Bill Details ";
                        }
                    }
            }
            catch (Exception e)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = e.Message;
            }
        }

        /// <summary>
        /// Passes the bill at the current user's audit level. At the last level
        /// (Session["gAuditLevel"] plus one) a true result from CheckLastLevelAuditBillPass blocks
        /// the pass. A successful pass at that level also moves the bill's objections, and every
        /// success clears the token, resets the mode to BILL_UPDATE and redirects to the audit
        /// start page.
        /// </summary>
        private void PassBill()
        {
            int userTypeId = System.Convert.ToInt32(Session["userTypeid"]);
            int lastLevel = (System.Convert.ToInt32(Session["gAuditLevel"])) + 1;
            
            if ((userTypeId == lastLevel) && (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, userTypeId) == true))
            {
                ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                return;

            }

            // This local ss hides the page's ss field and only holds the result of DoBillPass.
            bool ss = false;
            ss = new CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (ss)
            {
                ErrorAlert("Bill passed");
                if ((userTypeId == lastLevel))
                {
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }
                Session["Tokenno"] = "";
                Session["appmode"]=AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx");
            }
            else
            {
                // A false result from DoBillPass is reported as a missing pass order.
                ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
                lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
            }
        }

        /// <summary>
        /// Shows a message as a browser alert. Single quotes become double quotes so the text
        /// cannot end the JavaScript string early. Every alert is registered with the same type and
        /// key "change", so when several calls happen in one request only the first registered
        /// alert reaches the page.
        /// </summary>
        private void ErrorAlert(string errMessage)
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

        /// <summary>
        /// Loads the LookUp user control into PlaceHolder1 with procedure "GetPensionDetails" and
        /// the PPO number as its only parameter. ViewState["lookup"] is then "Y", so later clicks
        /// on this page load nothing more.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string strlook = (string)this.ViewState["lookup"];
            if (((strlook == "") || (strlook == no)) || (strlook == null))
            {
                string PpoNo = txtPpoNo.Text;
                string[] arrParamValues = new string[] { PpoNo };
                string strControlPath = "../UserControls/LookUp.ascx";
                LookUp crtLookUp = (LookUp)(this.Page.LoadControl(strControlPath));
                this.PlaceHolder1.Controls.Add(crtLookUp);
                crtLookUp.procedureName = "GetPensionDetails";
                crtLookUp.paramValues = arrParamValues;
                crtLookUp.Visible = true;
                crtLookUp.BindDataGrid();

                this.ViewState["lookup"] = "Y";
            }
        }

       
        /// <summary>
        /// Fills CheckList1 for the bill's type code, then hides its check boxes and loads the
        /// bill's objections; the bind must come before those two calls.
        /// </summary>
        private void DisplayCheckList()
        {
            this.CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            this.CheckList1.BindDataGrid();



            this.CheckList1.ToHideCheckBox();
            this.CheckList1.FillBillObjections();
        }

        /// <summary>
        /// Each deduction box recomputes the total from the first box up to itself, in the order
        /// PHF, PFSF, FA, IT, CR, Others. With PHF 100, PFSF 50 and FA 20, editing FA gives 170 and
        /// leaves IT, CR and Others out until one of them changes. Any box in the chain that is
        /// empty or non-numeric makes Convert.ToInt32 throw.
        /// </summary>
        protected void txtPHF_TextChanged(object sender, EventArgs e)
        {
            txtTotalDeduction.Text = Convert.ToInt32(txtPHF.Text).ToString();
        }

        protected void txtPFSF_TextChanged(object sender, EventArgs e)
        {
            txtTotalDeduction.Text = (Convert.ToInt32(txtPHF.Text)+ Convert.ToInt32(txtPFSF.Text)).ToString();
        }

        protected void txtFA_TextChanged(object sender, EventArgs e)
        {
            txtTotalDeduction.Text = (Convert.ToInt32(txtPHF.Text) + Convert.ToInt32(txtPFSF.Text) + Convert.ToInt32(txtFA.Text)).ToString();
        }

        protected void txtIT_TextChanged(object sender, EventArgs e)
        {
            txtTotalDeduction.Text = (Convert.ToInt32(txtPHF.Text) + Convert.ToInt32(txtPFSF.Text) + Convert.ToInt32(txtFA.Text) + Convert.ToInt32(txtIT.Text)) .ToString();
        }

        protected void txtCR_TextChanged(object sender, EventArgs e)
        {
            txtTotalDeduction.Text = (Convert.ToInt32(txtPHF.Text) + Convert.ToInt32(txtPFSF.Text) + Convert.ToInt32(txtFA.Text) + Convert.ToInt32(txtIT.Text) + Convert.ToInt32(txtCR.Text)).ToString();
        }

        protected void txtOthers_TextChanged(object sender, EventArgs e)
        {
            txtTotalDeduction.Text = (Convert.ToInt32(txtPHF.Text) + Convert.ToInt32(txtPFSF.Text) + Convert.ToInt32(txtFA.Text) + Convert.ToInt32(txtIT.Text) + Convert.ToInt32(txtCR.Text) + Convert.ToInt32(txtOthers.Text)).ToString();
        }

        /// <summary>
        /// Category codes "02", "04", "08", "12" and "14" enable and clear the death-date box;
        /// other codes leave it as it is.
        /// </summary>
        protected void cboCatagory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboCatagory.SelectedItem.Value == "02" || cboCatagory.SelectedItem.Value == "04" || cboCatagory.SelectedItem.Value == "08" || cboCatagory.SelectedItem.Value == "12" || cboCatagory.SelectedItem.Value == "14")
            {
                txtDeathDate.Enabled = true;
                txtDeathDate.Text = "";
            }
        }
        /// <summary>
        /// Sets Enabled to flag for the six deduction boxes and the total, so true enables them and
        /// false disables them.
        /// </summary>
        private void Disablededuct(bool flag)
        {
            txtCR.Enabled = flag;
            txtFA.Enabled = flag;
            txtIT.Enabled = flag;
            txtPFSF.Enabled = flag;
            txtOthers.Enabled = flag;
            txtPHF.Enabled = flag;
            txtTotalDeduction.Enabled = flag;
        }
    }
}
