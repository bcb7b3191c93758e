/*
 * Records salary deductions for one employee, deduction date and MC number, and lists them with
 * their totals. Adding, editing and deleting a row, and the second Apply post, each end by calling
 * BindDataGrid. That method reloads the rows for the same key and works out the total, gross and
 * net figures from them and Session["GrossTotal"]. Dates are typed as dd/MM/yyyy: FormatGivenDate
 * turns them into MM/dd/yyyy before they reach the business objects, while Month reads the day
 * count from the typed text. Apply takes two posts, the first switching the form into next-month
 * mode and the second copying the listed rows to the next date.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules.PreAuditBZ;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.WebUI.UserControls;
namespace bravoDor.WebUI.PreAudit
{
    /// <summary>
    /// Each handler catches its own exceptions and puts the message on ErrorLabel1, so a failure
    /// shows on the page instead of a server error page.
    /// </summary>
    public class Deductions : System.Web.UI.Page
    {
        #region "Initialization"
        /// <summary>
        /// ASP.NET builds a new page instance for each request, so these fields keep nothing
        /// between postbacks. Across posts, state lives in control values, view state and Session.
        /// The business objects are created anew inside each method that uses them.
        /// </summary>
        string m_paymode = "";
        PreCommonBZ _objFill;
        clsAdvanceBZ _objAdvance;
        clsDeductionsBZ _objDeductions;
        Security objsec = new Security();
        #endregion
        #region "Controls"
        /// <summary>
        /// These protected fields are bound by ID to the server controls declared in the matching
        /// markup, so renaming one means renaming the control too.
        /// </summary>
        protected TopHeader TopHeader1;
        protected volume Volume1;
        protected UserControls.PersonalDetails PersonalDetails1;
        protected Label lblEmpIdNo;
        protected TextBox txtEmpIdNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblSuffix;
        protected TextBox txtEMPSuffix;
        protected RequiredFieldValidator RfdSuffix2;
        protected Label lblDeducDate;
        protected TextBox txtDeducDate;
        protected RequiredFieldValidator rfvDeductionDate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblMcNo;
        protected TextBox txtMcNo;
        protected RequiredFieldValidator rfvMcNo;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Label lblDeducCode;
        protected DropDownList ddlDeducCode;
        protected Label lblTokenNo;
        protected TextBox txtTokenNo;
        protected RegularExpressionValidator tokenvalidator;
        protected Label lblTokenDate;
        protected TextBox txtTokenDate;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected Label lblSerialNo;
        protected TextBox txtSerialNo;
        protected Label lblPayMode;
        protected RadioButtonList radPayMode;
        protected Label lblNoOfDays;
        protected TextBox txtNoOfDays;
        protected Label lblGuideLetterReference;
        protected TextBox txtGuideLetterReference;
        protected Label lblAmount;
        protected TextBox txtAmount;
        protected RegularExpressionValidator amtvalidator;
        protected Label lblReason;
        protected TextBox txtReason;
        protected Label lblNextDate;
        protected TextBox txtNextDate;
        protected Button btnAdd;
        protected Button btnClear;
        protected DataGrid dgrdDeductions;
        protected Label lblGrossTotal;
        protected Label txtGrossTotal;
        protected Label lblTotal;
        protected Label txtTotal;
        protected Label lblNetTotal;
        protected Label txtNetTotal;
        protected Button btnApply;
        protected ValidationSummary valid;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The token number and the deduction list are loaded only on the first request. On
                // later posts the dropdown items come back from view state, and the text box keeps
                // whatever the user typed. If Session["TokenNo"] is missing, ToString throws on
                // null and the catch below shows that message.
                if (!Page.IsPostBack)
                {
                    txtTokenNo.Text = Session["TokenNo"].ToString();
                    FillDeductionCode();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #region "Web Form Designer generated code"
        /// <summary>
        /// The grid's ItemCommand and ItemDataBound handlers are attached in InitializeComponent
        /// before base.OnInit runs. They are not attached in markup, so removing this call would
        /// stop edit, delete and the delete prompt from working.
        /// </summary>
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
            this.dgrdDeductions.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdDeductions_ItemCommand);
            this.dgrdDeductions.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdDeductions_ItemDataBound);
        }
        #endregion
        /// <summary>
        /// Fills the deduction dropdown, showing SUBJECT and keeping DPCODE as each item's value.
        /// btnClear_Click also calls it to reset the choice.
        /// </summary>
        private void FillDeductionCode()
        {
            ListItem itemCode = new ListItem("--Select--", "");

            try
            {
                _objFill = new PreCommonBZ();
                ddlDeducCode.DataSource = _objFill.FillDeductionCode();
                ddlDeducCode.DataTextField = "SUBJECT";
                ddlDeducCode.DataValueField = "DPCODE";
                ddlDeducCode.DataBind();
                // The placeholder is inserted after DataBind, because DataBind replaces the item
                // list and would drop an item added earlier. Its empty value sits at index 0 so
                // that nothing real is chosen by default.
                ddlDeducCode.Items.Insert(0, itemCode);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Fills the token date from the first register row, if there is one, and copies the ID and
        /// suffix from the PersonalDetails control. It then lists deductions for the date held in
        /// txtNextDate.
        /// </summary>
        private void AutoFill_IdSuffix(object sender, EventArgs e)
        {
            _objAdvance = new clsAdvanceBZ();
            SqlDataReader _sqlDr = _objAdvance.GetOSRegister(Session["tokenno"].ToString());
            string _sTokenDate;
            if (_sqlDr.Read())
            {
                _sTokenDate = _sqlDr["BillPresentedDate"].ToString();
                txtTokenDate.Text = _sTokenDate;
            }
            txtTokenNo.Text = Session["tokenno"].ToString();
            txtEmpIdNo.Text = ((TextBox)PersonalDetails1.FindControl("txtEMPIDNo")).Text;
            string m_empsuffix = ((DropDownList)PersonalDetails1.FindControl("drpEMPSuffix")).SelectedItem.Text;
            txtEMPSuffix.Text = m_empsuffix;
            BindDataGrid(txtEmpIdNo.Text, m_empsuffix, FormatGivenDate(txtNextDate.Text), txtMcNo.Text);
        }


        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // All the free-text fields are joined and checked in a single call, and the whole save
            // is refused with a generic message if the check fails.
            if (!objsec.PreventSqlInjection(txtEmpIdNo.Text + txtReason.Text + txtEMPSuffix.Text + txtTokenNo.Text + txtNoOfDays.Text + txtNextDate.Text + txtGuideLetterReference.Text + txtMcNo.Text + txtSerialNo.Text + txtAmount.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // Item 0 of the radio list means monthly and item 1 means period. If neither is
                // selected, no branch runs and nothing is saved or shown.
                if (radPayMode.Items[0].Selected)//Monthly Based
                {
                    m_paymode = "M";
                    // For a monthly deduction, the value passed as the last argument is the number
                    // of days in the deduction date's month. For example, "14/02/yyyy" in a year
                    // divisible by 4 gives 29.
                    int _iMonth = (Month(txtDeducDate.Text));

                    _objDeductions = new clsDeductionsBZ();
                    // The deduction code passed here is the dropdown's visible text, not its
                    // DPCODE value. A token number that is not numeric makes Convert.ToInt64 throw
                    // a FormatException, which the catch shows, and no row is added.
                    _objDeductions.Add_DeductionsWithoutGLR(
                                                        txtEmpIdNo.Text,
                                                        txtEMPSuffix.Text,
                                                        FormatGivenDate(txtDeducDate.Text),
                                                        txtMcNo.Text,
                                                        ddlDeducCode.SelectedItem.Text,
                                                        txtSerialNo.Text,
                                                        Convert.ToInt64(txtTokenNo.Text),
                                                        FormatGivenDate(txtTokenDate.Text),
                                                        m_paymode,
                                                        Convert.ToDecimal(txtAmount.Text),
                                                        txtReason.Text,
                                                        _iMonth
                                                      );
                    MessageAlert("Record Saved");
                    // The grid is reloaded for the same employee, suffix, date and MC number, so
                    // the new row and the new totals appear at once.
                    BindDataGrid(
                                txtEmpIdNo.Text,
                                txtEMPSuffix.Text,
                                FormatGivenDate(txtDeducDate.Text),
                                txtMcNo.Text
                                );
                }
                else if (radPayMode.Items[1].Selected) // Period Based
                {
                    m_paymode = "P";
                    _objDeductions = new clsDeductionsBZ();
                    // A period deduction also sends the typed number of days and the guide letter
                    // reference. An empty or non-numeric day count makes Convert.ToInt32 throw
                    // before the add call is made.
                    _objDeductions.Add_Deductions(
                                                        txtEmpIdNo.Text,
                                                        txtEMPSuffix.Text,
                                                        FormatGivenDate(txtDeducDate.Text),
                                                        txtMcNo.Text,
                                                        ddlDeducCode.SelectedItem.Text,
                                                        txtSerialNo.Text,
                                                        Convert.ToInt64(txtTokenNo.Text),
                                                        FormatGivenDate(txtTokenDate.Text),
                                                        m_paymode,
                                                        Convert.ToDecimal(txtAmount.Text),
                                                        txtReason.Text,
                                                        Convert.ToInt32(txtNoOfDays.Text),
                                                        txtGuideLetterReference.Text
                                                        );
                    MessageAlert("Record Saved");
                    BindDataGrid(
                                    txtEmpIdNo.Text,
                                    txtEMPSuffix.Text,
                                    FormatGivenDate(txtDeducDate.Text),
                                    txtMcNo.Text
                                    );
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Binding The DataGrid
        /// </summary>
        /// <param name="m_idno"></param>
        /// <param name="m_idsuffix"></param>
        /// <param name="m_deductiondate"></param>
        /// <param name="m_mcno"></param>
        public void BindDataGrid(string m_idno, string m_idsuffix, string m_deductiondate, string m_mcno)
        {
            dgrdDeductions.Visible = true;
            decimal _iBalnceAmount;
            decimal _iTotalAmount = 0;
            decimal _iGTotal = 0;
            decimal _iNetAmt = 0;
            decimal _iDeduTotal = 0;
            string _sPaymode = "";
            int _iNoOfdays = 0;
            int _iMonth = 0;
            string _deductionDate = "";
            try
            {

                _objDeductions = new clsDeductionsBZ();
                dgrdDeductions.DataSource = (_objDeductions.SelectDeductions(
                                                                                     m_idno,
                                                                                     m_idsuffix,
                                                                                     m_deductiondate,
                                                                                     m_mcno
                                                                                    ));
                dgrdDeductions.DataBind();
                // The footer is shown only when the grid has no rows.
                dgrdDeductions.ShowFooter = (dgrdDeductions.Items.Count > 0 ? false : true);
                // The amounts from every row are added into the total. The pay mode and day count
                // are overwritten on each pass, so after the loop they hold the values from the
                // last row.
                foreach (DataGridItem objdg in dgrdDeductions.Items)
                {
                    _iBalnceAmount = Convert.ToDecimal(((Label)objdg.FindControl("lbldAmount")).Text);
                    _iTotalAmount = _iTotalAmount + _iBalnceAmount; //Month Based
                    _sPaymode = ((Label)objdg.FindControl("lbldPayMode")).Text;
                    // Convert.ToInt16 requires the day count label to hold a whole number within
                    // the Int16 range. An empty label throws, and the totals below are then
                    // skipped.
                    _iNoOfdays = Convert.ToInt16(((Label)objdg.FindControl("lbldNoOfDays")).Text);

                }

                // If the last row's pay mode is neither "M" nor "P", or the grid is empty, the
                // total labels are left untouched.
                if (_sPaymode == "M")
                {
                    this.txtTotal.Visible = true;
                    this.txtGrossTotal.Visible = true;
                    this.txtNetTotal.Visible = true;
                    this.btnApply.Visible = true;
                    // Monthly net is gross minus deductions. For example, Session["GrossTotal"] of
                    // 5000 with rows of 100 and 250 gives a total of 350 and a net of 4650. Only
                    // this branch shows the Apply button.
                    this.txtTotal.Text = Convert.ToString(_iTotalAmount);
                    _iGTotal = Convert.ToDecimal(Session["GrossTotal"].ToString());
                    Convert.ToInt32(_iGTotal);
                    this.txtGrossTotal.Text = Session["GrossTotal"].ToString();
                    _iDeduTotal = Convert.ToDecimal(_iGTotal - _iTotalAmount);
                    this.txtNetTotal.Text = Convert.ToString(_iDeduTotal);

                }
                else if (_sPaymode == "P")
                {
                    this.txtTotal.Visible = true;
                    this.txtGrossTotal.Visible = true;
                    this.txtNetTotal.Visible = true;
                    _deductionDate = txtDeducDate.Text;
                    // The month's day count comes from the raw dd/MM/yyyy text of the deduction
                    // date. A month outside 1 to 12 makes Month return 0, and the division below
                    // then throws a DivideByZeroException, which the catch shows.
                    _iMonth = Month(_deductionDate);  //Totol Days in a Month
                    this.txtTotal.Text = Convert.ToString(_iTotalAmount);
                    _iGTotal = Convert.ToDecimal(Session["GrossTotal"].ToString()); // Gross Pay 
                    // Gross is prorated by days. For example, a gross of 6000 with 10 days in a
                    // 30-day month gives 6000 × 10 / 30 = 2000, which is rounded to an integer and
                    // shown as gross. With deductions of 350, the net is 1650.
                    _iNetAmt = Convert.ToDecimal(_iGTotal * (Convert.ToDecimal(_iNoOfdays) / Convert.ToDecimal(_iMonth)));// calculating Days Based Leave Deductions
                    int fina = Convert.ToInt32(_iNetAmt);
                    this.txtGrossTotal.Text = Convert.ToString(fina); // Setting the Total Gross Salary
                    _iDeduTotal = Convert.ToInt32(fina - _iTotalAmount); //deducting the Total Amount( toalDUe - Deductions)
                    this.txtNetTotal.Text = Convert.ToString(_iDeduTotal);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Switches the form between the two pay modes. Monthly locks the day count to the month's
        /// full length and disables the guide letter fields, while period mode enables them for
        /// typing. An empty or short deduction date makes Month throw, and the error is shown.
        /// </summary>
        protected void radPayMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (radPayMode.Items[0].Selected)
                {
                    m_paymode = "M";
                    lblNoOfDays.Enabled = false;
                    txtNoOfDays.Text = Convert.ToString(Month(txtDeducDate.Text));
                    txtNoOfDays.Enabled = false;
                    lblGuideLetterReference.Enabled = false;
                    txtGuideLetterReference.Enabled = false;

                }
                else if (radPayMode.Items[1].Selected)
                {
                    m_paymode = "P";
                    txtNoOfDays.Enabled = true;
                    lblGuideLetterReference.Enabled = true;
                    txtGuideLetterReference.Enabled = true;
                    lblNoOfDays.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        /// <summary>
        /// Puts the form back into entry mode, reversing what the first Apply post hides and
        /// disables. It empties the input fields, hides the grid, and reloads the deduction list so
        /// the placeholder is chosen again.
        /// </summary>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            try
            {

                lblDeducDate.Enabled = true;
                txtDeducDate.Enabled = true;
                txtEmpIdNo.Enabled = true;
                txtEMPSuffix.Enabled = true;
                btnAdd.Text = "Add New";
                txtAmount.Text = "";
                txtReason.Text = "";
                txtSerialNo.Text = "";
                txtTokenDate.Text = "";
                txtTokenNo.Text = "";
                FillDeductionCode();
                // The Apply caption is restored to the exact text that btnApply_Click compares
                // against, so the next click starts the two-step flow from its first step.
                btnApply.Text = "Apply The Same For Next Month";
                btnApply.Visible = false;
                this.lblMcNo.Enabled = true;
                this.txtMcNo.Enabled = true;
                this.lblDeducCode.Visible = true;
                this.ddlDeducCode.Visible = true;
                this.lblTokenNo.Visible = true;
                this.txtTokenNo.Visible = true;
                this.lblTokenDate.Visible = true;
                this.txtTokenDate.Visible = true;
                this.lblSerialNo.Visible = true;
                this.txtSerialNo.Visible = true;
                this.lblPayMode.Visible = true;
                this.radPayMode.Visible = true;
                this.lblAmount.Visible = true;
                this.txtAmount.Visible = true;
                this.lblReason.Visible = true;
                this.txtReason.Visible = true;
                dgrdDeductions.Visible = false;
                lblNoOfDays.Visible = true;
                txtNoOfDays.Visible = true;
                txtNoOfDays.Text = "";
                lblGuideLetterReference.Visible = true;
                txtGuideLetterReference.Visible = true;
                txtGuideLetterReference.Text = "";
                this.lblNextDate.Visible = false;
                this.txtNextDate.Visible = false;
                txtDeducDate.Enabled = true;
                txtDeducDate.Text = "";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Handles the grid's Edit and Delete link commands, reading the row's values from its
        /// template labels by ID. Both cases rebind with the current form key afterward so the grid
        /// stays in step.
        /// </summary>
        private void dgrdDeductions_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    case "Edit":
                        // Edit copies the row's values into the form and locks the employee ID and
                        // suffix. The deduction date and MC number stay as typed, so the rebind
                        // below lists the same set of rows.
                        btnAdd.Text = "Update";
                        txtEmpIdNo.Enabled = false;
                        txtEMPSuffix.Enabled = false;
                        txtTokenNo.Text = ((Label)e.Item.FindControl("lbldTokenNo")).Text;
                        txtTokenDate.Text = ((Label)e.Item.FindControl("lbldTokenDate")).Text;
                        txtSerialNo.Text = ((Label)e.Item.FindControl("lbldSerialNo")).Text;
                        txtReason.Text = ((Label)e.Item.FindControl("lbldReason")).Text;
                        txtAmount.Text = ((Label)e.Item.FindControl("lbldAmount")).Text;
                        // The dropdown item whose text matches the row's code label is found by
                        // the shared helper, and its position becomes the selection.
                        ddlDeducCode.SelectedIndex = ddlDeducCode.Items.IndexOf(AppGlobal.FindByStoredText(ddlDeducCode.Items, ((Label)e.Item.FindControl("lbldDeducCode")).Text));
                        txtNoOfDays.Text = ((Label)e.Item.FindControl("lbldNoOfDays")).Text;
                        txtGuideLetterReference.Text = ((Label)e.Item.FindControl("lbldGuideLetterReference")).Text;
                        string m_paymode = ((Label)e.Item.FindControl("lbldPayMode")).Text;
                        // The stored pay mode sets the radio selection. Any value other than "P"
                        // or "M" leaves the current selection as it is.
                        if (m_paymode == "P")
                        {

                            radPayMode.SelectedIndex = 1;
                        }
                        else if (m_paymode == "M")
                        {
                            radPayMode.SelectedIndex = 0;
                        }
                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text, FormatGivenDate(txtDeducDate.Text), txtMcNo.Text);
                        break;

                    case "Delete":

                        // The row to delete is named by the form's employee, suffix, date and MC
                        // number plus the row's deduction code label, so that combination has to
                        // identify the row.
                        _objDeductions = new clsDeductionsBZ();
                        _objDeductions.Del_Deductions(
                                                            txtEmpIdNo.Text,
                                                            txtEMPSuffix.Text,
                                                            FormatGivenDate(txtDeducDate.Text),
                                                            txtMcNo.Text,
                                                            ((Label)e.Item.FindControl("lbldDeducCode")).Text
                                                            );

                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text, FormatGivenDate(txtDeducDate.Text), txtMcNo.Text);
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// For data and alternating rows only, the delete link in the third cell gets a client
        /// onclick that returns the confirmation function's result. A false result cancels the
        /// link's postback, so Delete reaches the server only after the user confirms.
        /// </summary>
        private void dgrdDeductions_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                {
                    if (((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Text == "Delete")
                    {
                        string confirmValue = "return fnconfirmation('Are you sure to Delete the Vendor')";
                        ((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", confirmValue);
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
        /// Turns dd/MM/yyyy into MM/dd/yyyy, so "14/07/yyyy" becomes "07/14/yyyy". An empty or
        /// blank input returns "", and non-blank text shorter than 10 characters makes Substring
        /// throw an ArgumentOutOfRangeException.
        /// </summary>
        private string FormatGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            return "";
        }



        /// <summary>
        /// Returns the number of days in the month after the one in a dd/MM/yyyy string. The day
        /// and year text are kept as given. For example, "15/12/yyyy" has month 12, which wraps to
        /// 1, and "15/01/yyyy" gives 31.
        /// </summary>
        private int CalculateNextDate(string _strDate)
        {
            int _iMonth = Convert.ToInt16(_strDate.Substring(3, 2));
            if (_iMonth < 12)
            {
                _iMonth = _iMonth + 1;
            }
            else
            {
                _iMonth = 1;
            }

            string _strMonth = Convert.ToString(_iMonth);
            // The new month is padded to two digits so that Month can read it again at characters
            // 3 and 4.
            string dateNextmonth = _strDate.Substring(0, 2) + "/" + _strMonth.PadLeft(2, '0') + "/" + _strDate.Substring(6, 4);
            return Month(dateNextmonth);
        }



        /// <summary>
        /// Returns the days in the month of a dd/MM/yyyy string. The year is parsed outside the
        /// try, so a bad year throws to the caller. A bad month is caught here, shown, and gives 0,
        /// and a month number outside 1 to 12 also gives 0.
        /// </summary>
        public int Month(string m_deducdate)
        {
            int iyear = Convert.ToInt16(m_deducdate.Substring(6, 4));
            int iNoOfDays = 0;
            try
            {
                int iMonth = Convert.ToInt16(m_deducdate.Substring(3, 2));
                switch (iMonth)
                {
                    case 1:
                        iNoOfDays = 31;//"January";
                        break;
                    case 2:
                        // February gets 29 days when the year divides evenly by 4, and 28
                        // otherwise.
                        if (iyear % 4 == 0)
                        {
                            iNoOfDays = 29;//"February";
                        }
                        else
                        {
                            iNoOfDays = 28;
                        }
                        break;
                    case 3:
                        iNoOfDays = 31;//"March";
                        break;
                    case 4:
                        iNoOfDays = 30;//"April";
                        break;
                    case 5:
                        iNoOfDays = 31;//"May";
                        break;
                    case 6:
                        iNoOfDays = 30;//"June";
                        break;
                    case 7:
                        iNoOfDays = 31;//"July";
                        break;
                    case 8:
                        iNoOfDays = 31;//"August";
                        break;
                    case 9:
                        iNoOfDays = 30;//"September";
                        break;
                    case 10://"October";
                        iNoOfDays = 31;
                        break;
                    case 11:
                        iNoOfDays = 30;//"November";
                        break;
                    case 12:
                        iNoOfDays = 31;//"December";
                        break;

                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            return iNoOfDays;
        }

        /// <summary>
        /// With AutoPostBack set on the date box, changing the deduction date reloads the grid and
        /// totals for the new date.
        /// </summary>
        protected void txtDeducDate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Month(FormatGivenDate(txtDeducDate.Text));
                BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text, FormatGivenDate(txtDeducDate.Text), txtMcNo.Text);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// The handler picks its step from the button's caption, so the captions set here and in
        /// btnClear_Click must match these literals exactly. The same single input check as Add
        /// runs before either step.
        /// </summary>
        protected void btnApply_Click(object sender, EventArgs e)
        {
            if (!objsec.PreventSqlInjection(txtEmpIdNo.Text + txtReason.Text + txtEMPSuffix.Text + txtTokenNo.Text + txtNoOfDays.Text + txtNextDate.Text + txtGuideLetterReference.Text + txtMcNo.Text + txtSerialNo.Text + txtAmount.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                string _sButton = btnApply.Text;
                if (_sButton == "Apply The Same For Next Month")
                {
                    // The first step works out the day count for the month after the deduction
                    // date and puts it in the locked day field. It hides the per-row fields, shows
                    // the next date box, and renames the button to "Add Record". No data is stored
                    // in this step.
                    int iNoDays = CalculateNextDate(txtDeducDate.Text);
                    Response.Write(iNoDays);
                    //Dynamicaly enabling and Disabling the Textboxes and Lables
                    this.lblMcNo.Enabled = false;
                    this.txtMcNo.Enabled = false;
                    this.lblDeducCode.Visible = false;
                    this.ddlDeducCode.Visible = false;
                    this.lblSerialNo.Visible = false;
                    this.txtSerialNo.Visible = false;
                    this.lblPayMode.Visible = false;
                    this.radPayMode.Visible = false;
                    this.lblAmount.Visible = false;
                    this.txtAmount.Visible = false;
                    this.lblReason.Visible = false;
                    this.txtReason.Visible = false;
                    this.btnApply.Text = "Add Record";
                    this.btnAdd.Visible = false;
                    this.lblGuideLetterReference.Visible = false;
                    this.txtGuideLetterReference.Visible = false;
                    this.lblNextDate.Visible = true;
                    this.txtNextDate.Visible = true;
                    this.txtDeducDate.Enabled = false;
                    this.lblDeducDate.Enabled = false;
                    txtNoOfDays.Text = Convert.ToString(iNoDays);
                    txtNoOfDays.Enabled = false;

                }
                else if (_sButton == "Add Record")
                {
                    Response.Write(txtNoOfDays.Text);
                    // The second step copies the listed rows to the date typed in txtNextDate,
                    // always as monthly rows. It then lists the rows for that new date, so the
                    // grid shows the copies.
                    MoveDeductionDetailsToNextMonth(
                                                                    txtEmpIdNo.Text,
                                                                    txtEMPSuffix.Text,
                                                                    FormatGivenDate(txtNextDate.Text),
                                                                    txtMcNo.Text,
                                                                    txtTokenNo.Text,
                                                                    FormatGivenDate(txtTokenDate.Text),
                                                                    txtNoOfDays.Text,
                                                                    "M"
                                                                    );
                    BindDataGrid(
                                    txtEmpIdNo.Text,
                                    txtEMPSuffix.Text,
                                    FormatGivenDate(txtNextDate.Text),
                                    txtMcNo.Text
                                   );
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Adds one monthly row for each row in the grid, at the given date and key. Each row keeps
        /// its code, serial number, amount and reason. The token number, token date and day count
        /// are read from the text boxes.
        /// </summary>
        public void MoveDeductionDetailsToNextMonth(string m_idno,
                                                    string m_idsuffix,
                                                    string m_deductiondate,
                                                    string m_mcno,
                                                    string m_tokenno,
                                                    string m_tokendate,
                                                    string m_noondays,
                                                    string m_paymode)
        {
            try
            {
                _objDeductions = new clsDeductionsBZ();
                // The rows copied are the ones the grid rebuilt from view state on this post, so
                // they are the rows last shown. A failure on any row stops the loop, and the rows
                // before it have already been passed to the add call.
                foreach (DataGridItem objdg in dgrdDeductions.Items)
                {
                    _objDeductions.Add_DeductionsWithoutGLR(
                                                                    m_idno,
                                                                    m_idsuffix,
                                                                    m_deductiondate,
                                                                    m_mcno,
                                                                    ((Label)objdg.FindControl("lbldDeducCode")).Text,
                                                                    ((Label)objdg.FindControl("lbldSerialNo")).Text,
                                                                    Convert.ToInt64(txtTokenNo.Text),
                                                                    FormatGivenDate(txtTokenDate.Text),
                                                                    m_paymode,
                                                                    Convert.ToDecimal(((Label)objdg.FindControl("lbldAmount")).Text),
                                                                    ((Label)objdg.FindControl("lbldReason")).Text,
                                                                    Convert.ToInt16(txtNoOfDays.Text)
                                                               );
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Message to Popup
        /// </summary>
        /// <param name="msg"></param>
        private void MessageAlert(string msg)
        {
            // The message is placed inside a single-quoted JavaScript string in a script block
            // that runs when the page loads.
            string strScript = "<script>alert('" + msg + "');</script>";
            // The fixed key "Message" lets only one alert of this type be registered per response,
            // and later calls with the same key are ignored.
            ClientScript.RegisterStartupScript(GetType(), "Message", strScript);
        }

    }
}
