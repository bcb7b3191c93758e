/*
 * Looks up, saves, updates and deletes a receipt challan on a web form that has funds code, DP
 * code, SA number and SR code fields. On the first request it fills the drop-downs from the
 * business objects and preselects the challan year and STO code for the session's TOCode. Because
 * PAY_NATURE is fixed at "F", it then shows the funds fields and loads the DP code for the first
 * funds code. A challan number typed next to the Go button is prefixed with the selected year and
 * STO values, used to fill the form, and switches the save button to "Update". The save button's
 * caption then routes a click to insert or update, with session keys appmode, TOCode, userid and
 * AMDate feeding those calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.AMReports
{
    public partial class AMFunds : System.Web.UI.Page
    {
        /// <summary>
        /// Business objects are created fresh with each page instance, so nothing held in them
        /// carries over between postbacks.
        /// </summary>
        private ReceiptsBZ receipts = new ReceiptsBZ();
        private CounterBZ counter = new CounterBZ();
        private CRDetailsInputBZ crDtlsInput = new CRDetailsInputBZ();
        private CommonBZ common = new CommonBZ();
        private Security objsec = new Security();
        /// <summary>
        /// Assigned nowhere else, so every test of it takes the "F" path; the same value is also
        /// passed to the insert and update calls.
        /// </summary>
        private string PAY_NATURE = "F";
        /// <summary>
        /// Re-read from Session["appmode"] on every request in Page_Load; SetSaveButtonCaption
        /// reads its own local copy instead of this field.
        /// </summary>
        private AppGlobal.APP_MODE formMode;
        /// <summary>
        /// Set only by ibtnTokenGo_Click; as an instance field it does not survive to the next
        /// postback.
        /// </summary>
        private long ChallanNo;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both are hidden at the start of every request, so they appear only when a later step
            // in the same request shows them.
            ErrorLabel1.Visible = false;
            btnDelete.Visible = false;

            try
            {
                if (!Page.IsPostBack)
                {
                    // Order matters: the year and STO lists must be bound before
                    // GetTokenYearStocode selects items in them.
                    BindDOType();
                    BindFinancialYear();
                    BindSTOCode();
                    GetTokenYearStocode();
                    BindReceiptSubTypeCode();
                    // The form is filled from Session["tokenno"] only when the date box already
                    // has text on the first request; that number is used as stored, without the
                    // year and STO prefix.
                    if (txtDateofTr.Text.Length!=0)
                    {
                        txtChallanNo.Text=Session["tokenno"].ToString();
                        FillChallanDetails();
                    }
                   
                    if (PAY_NATURE == "F")
                    {
                        // If the funds list comes back empty, SelectedItem is null, and the
                        // resulting exception lands in the catch below, skipping the rest of the
                        // setup.
                        BindFundsCode();
                        txtfundscode.Text = cboFundsCode.SelectedItem.Value;
                        ReceiptFundsCodeDetailsGet(cboFundsCode.SelectedItem.Value);
                        lblHeader.Text = "Funds Remittance";
                        lblFundsCode.Visible = true;
                        lblSaNo.Visible = true;
                        lblSRCode.Visible = true;
                        cboFundsCode.Visible = true;
                        txtSANo.Visible = true;
                        txtSRCode.Visible = true;
                    }
                    else if (PAY_NATURE == "C")
                    {
                         lblHeader.Text = "CR Challan";
                    }
                    else
                    {
                        lblFundsCode.Visible = false;
                        lblSaNo.Visible = false;
                        lblSRCode.Visible = false;
                        cboFundsCode.Visible = false;
                        txtSANo.Visible = false;
                        txtSRCode.Visible = false;
                        lblHeader.Text = "Other Receipts";
                        txtSANo.Text = "";
                        txtSRCode.Text = "";
                    }
                }

                // If the appmode key is absent, unboxing null to the enum throws, and the catch
                // below reports it.
                formMode = (AppGlobal.APP_MODE)Session["appmode"];
                if (!Page.IsPostBack)
                {
                    // BILL_PASSING enters here, but SetSaveButtonCaption only acts on BILL_PROCESS
                    // and BILL_UPDATE.
                    if (formMode == AppGlobal.APP_MODE.BILL_UPDATE || formMode == AppGlobal.APP_MODE.BILL_PASSING)
                    {
                        SetSaveButtonCaption();
                        
                    }
                }
                //Textbox purpose Prevents textbox from changing the value

                txtSRCode.Enabled = false;
                // Runs on every request. In funds mode the DP code box is locked because its value
                // comes from the funds code lookup.
                if (PAY_NATURE == "F")
                {
                    txtDPCode.Enabled = false;
                    cboFundsCode.Enabled = true;
                }
                else
                {
                    txtDPCode.Enabled = true;
                    cboFundsCode.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the setup above is shown in the error label instead of
                // propagating out of the page.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Binds the single "Cash" item only while the list is empty, so repeated calls leave
        /// existing items and the selection alone.
        /// </summary>
        private void BindReceiptSubTypeCode()
        {
                    
            if (cboType.Items.Count < 1)
            {
                ArrayList guardian = new ArrayList(2);
                guardian.Add("Cash");
                cboType.DataSource = guardian;
                cboType.DataBind();

            }
        }
        /// <summary>
        /// Index 0 is "Non-Gazetted" and index 1 is "Gazetted". Each item's value equals its text,
        /// so that text is what the insert and update calls receive;
        /// PopulateForm4Funds_OtherReceipts maps a stored "G" to index 1.
        /// </summary>
        public void BindDOType()
        {
            if (cboDOType.Items.Count < 1)
            {
                ArrayList guardian = new ArrayList(2);
                guardian.Add("Non-Gazetted");
                guardian.Add("Gazetted");
                cboDOType.DataSource = guardian;
                cboDOType.DataBind();
                cboDOType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The list shows SACode but its value is Code. That value is what txtfundscode mirrors and
        /// what Syncfundscode and PopulateForm4Funds_OtherReceipts search with FindByValue.
        /// </summary>
        private void BindFundsCode()
        {
            cboFundsCode.DataSource = receipts.ReceiptFundsCodeGet();
            cboFundsCode.DataTextField = "SACode";
            cboFundsCode.DataValueField = "Code";
            cboFundsCode.DataBind();
        }

        /// <summary>
        /// The STOCode value becomes the middle part of full challan numbers in GetFullChallanNo
        /// and SaveBill.
        /// </summary>
        private void BindSTOCode()
        {
            DrpStocode.DataSource = receipts.STOCodeGet();
            DrpStocode.DataTextField = "StoName";
            DrpStocode.DataValueField = "STOCode";
            DrpStocode.DataBind();
        }

        private void SetSaveButtonCaption()
        {
            // BILL_PROCESS locks the challan number box because a new challan gets its number on
            // save. BILL_UPDATE leaves it editable so an existing number can be entered.
            AppGlobal.APP_MODE formMode = (AppGlobal.APP_MODE)Session["appmode"];
            if (formMode == AppGlobal.APP_MODE.BILL_PROCESS)
            {
                txtChallanNo.Enabled=false;
                btnSave.Text = "Save";
                MakeControlsReadOnly(false);
            }
            else if (formMode == AppGlobal.APP_MODE.BILL_UPDATE)
            {
                btnSave.Text = "Update";
                txtChallanNo.Enabled = true;
                MakeControlsReadOnly(false);
            }
        }
        /// <summary>
        /// Loads the first row returned for the challan number in txtChallanNo into the controls.
        /// It then sets the caption to "Update" and shows the delete button, so the next save click
        /// goes to UpdateBill.
        /// </summary>
        private void PopulateForm4Funds_OtherReceipts()
        {
            SqlDataReader dReader = null;
            try
            {
                // Non-numeric or empty text makes Convert.ToInt64 throw, and the catch below shows
                // the message.
                dReader = receipts.AMReceiptsFundsGet(Convert.ToInt64(txtChallanNo.Text));
              
                DataTable dt = new DataTable();
                // DataTable.Load reads the whole result, so the reader can be disposed in finally
                // while the row is still used.
                dt.Load(dReader);
                if (dt.Rows.Count != 0)
                {
                    Int64 ChaalnNumber = Convert.ToInt64(dt.Rows[0]["ChallanNo"]);
                    ChaalnNumber = ChaalnNumber - 1;

                    string SubType = dt.Rows[0]["Subtype"].ToString();
                    // A Subtype of "D" selects index 1; any other value, including empty, selects
                    // index 0.
                    if (SubType == "D")
                    {
                        cboType.SelectedIndex = 1;                       

                    }
                    else
                    {

                        cboType.SelectedIndex = 0;                        
                    }

                    txtName.Text = dt.Rows[0]["Remitter"].ToString();
                    txtDPCode.Text = dt.Rows[0]["DPCode"].ToString();
                    txtSANo.Text = dt.Rows[0]["sano"].ToString();
                    txtSRCode.Text = dt.Rows[0]["SRCode"].ToString();
                    txtRemarks.Text = dt.Rows[0]["Remarks"].ToString();                    
                    txtAmount.Text = dt.Rows[0]["Amt"].ToString();
                    txtDateofTr.Text = dt.Rows[0]["Transdate"].ToString();
                    // If the stored AMSign is not among the list values, setting SelectedValue
                    // throws, and the catch reports it after the fields above have already been
                    // filled.
                    DDLAMSign.SelectedValue = dt.Rows[0]["AMSign"].ToString();

                    string DoType = dt.Rows[0]["DoType"].ToString();
                    if (DoType == "G")
                    {
                        cboDOType.SelectedIndex = 1;

                    }
                    else
                    {

                        cboDOType.SelectedIndex = 0;

                    }

                    string Fundscode = dt.Rows[0]["FundsCode"].ToString();
                    // FindByValue returns null when the code is not listed, and IndexOf then gives
                    // -1, which clears the selection while txtfundscode still shows the stored
                    // code.
                    ListItem fc = cboFundsCode.Items.FindByValue(Fundscode);
                    cboFundsCode.SelectedIndex = cboFundsCode.Items.IndexOf(fc);
                    txtfundscode.Text = Fundscode;
                    btnSave.Text = "Update";
                    btnDelete.Visible = true;

                }
                else
                {
                    // When no row is found, the other fields keep whatever values they held
                    // before.
                    lblMessage.Text = "Challan Number not found";
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Dispose();
                }
            }

        }

        /// <summary>
        /// true disables these seven inputs and false enables them. The challan number, date, DO
        /// type, SR code and AM sign controls are left as they are.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly == true)
            {
                cboType.Enabled = false;
                txtName.Enabled = false;
                cboFundsCode.Enabled = false;
                txtDPCode.Enabled = false;
                txtSANo.Enabled = false;
                txtRemarks.Enabled = false;
                txtAmount.Enabled = false;                
            }
            else
            {
                cboType.Enabled = true;
                txtName.Enabled = true;
                cboFundsCode.Enabled = true;
                txtDPCode.Enabled = true;
                txtSANo.Enabled = true;
                txtRemarks.Enabled = true;
                txtAmount.Enabled = true;               
            }

        }

        /// <summary>
        /// Swaps the fields purely by position. For example, characters "07/03/" followed by a
        /// four-character year become "03/07/" and that year. Non-blank text shorter than ten
        /// characters makes Substring throw; blank text returns "".
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            //returns MM/DD/yyyy from dd/MM/yyyy
            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }

        private void SaveBill()
        {
            string gFundsCode;
            if (PAY_NATURE == "F")
            {
                // Reading SelectedItem throws when nothing is selected, for example after
                // Syncfundscode cleared the selection; the exception surfaces through the callers'
                // handlers.
                gFundsCode = cboFundsCode.SelectedItem.Value;
            }
            else
            {
                gFundsCode = "";

            }
            // Stored in session before the insert, whatever the outcome of the save.
            Session["gDPCode_RR"] = txtDPCode.Text;
            bool _isInsert = false;

            try
            {
                // A badly shaped date throws here, and the catch below shows it before any insert
                // is attempted.
                string date = FormateGivenDate(txtDateofTr.Text);
                long ilngChallanNo = 0;
                //getNextChallanNo
                ilngChallanNo = Convert.ToInt64(CboChallanYear.SelectedValue + DrpStocode.SelectedValue + receipts.GetNextAMChallanNo(Session["TOCode"].ToString()).ToString().PadLeft(6, '0'));
                // The number shown to the user comes from the line above. It joins the year value,
                // the STO value and the next number padded to six digits, so next number 42
                // becomes "000042" after the year and STO characters. The insert call itself is
                // not given this number. A non-integer amount such as "10.5" makes Convert.ToInt64
                // throw into the catch.
                _isInsert = receipts.AMReceiptsFundsIns(
                    cboType.SelectedItem.Value, cboDOType.SelectedItem.Value, txtName.Text, txtDPCode.Text, txtSANo.Text, txtSRCode.Text, txtRemarks.Text, Convert.ToInt64 (txtAmount.Text),
                    PAY_NATURE, date, Session["userid"].ToString(), gFundsCode, Session["TOCode"].ToString(),DDLAMSign.SelectedItem.Text);

                // On success, the full number is written into the challan box so later update or
                // delete clicks use it.
                if (_isInsert)
                {
                    lblMessage.Text = "Data Saved. Challan Number is " + ilngChallanNo.ToString();
                    txtChallanNo.Text = ilngChallanNo.ToString();

                }
                else
                {
                    lblMessage.Text = "Bill Saving failed.";
                }

            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }

        private void UpdateBill()
        {
            string TransDate;
            // The date is converted in its own try so that a bad date returns early, before any
            // update call.
            try
            {
                TransDate = FormateGivenDate(txtDateofTr.Text);
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
                return;
            }
            string gFundsCode;
            if (PAY_NATURE == "F")
            {
                gFundsCode = cboFundsCode.SelectedItem.Value;
            }
            else
            {
                gFundsCode = "";
            }

            Session["gDPCode_RR"] = txtDPCode.Text;

            string AMDate,AMSign;

            // AM date and sign are sent only while Session["AMDate"] exists; otherwise both go as
            // empty strings.
            if (Session["AMDate"] == null)
            {
                AMDate = "";
                AMSign = "";
            }
            else
            {
                AMDate = TransDate;
                AMSign = DDLAMSign.SelectedItem.Text;
            }

            bool _isUpdate = false;

            try
            {
                // txtChallanNo must hold the full number, as written back by ibtnTokenGo_Click or
                // SaveBill, because it is converted directly without adding the year and STO
                // prefix.
                _isUpdate = receipts.AMReceiptsFundsUpt(Convert.ToInt64(txtChallanNo.Text), cboType.SelectedItem.Value, txtName.Text, txtDPCode.Text, txtSANo.Text, txtSRCode.Text, txtRemarks.Text, Convert.ToInt64(txtAmount.Text)               
                 , PAY_NATURE, TransDate, Session["userid"].ToString(),cboDOType.SelectedItem.Value, gFundsCode,AMDate,AMSign);

                if (_isUpdate)
                {
                    lblMessage.Text = "Data Updated";
                    // The key is set to an empty string rather than removed, so the null test
                    // above still finds a value on later updates in the same session.
                    if (Session["AMDate"] != null && Session["AMDate"].ToString() != "")
                    {
                        Session["AMDate"] = "";
                    }

                }
                else
                {
                    lblMessage.Text = "Updation failed...";
                }
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent is empty, so this only forwards to the base page initialisation.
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

        /// <summary>
        /// The DP code is loaded first and then the chosen value is mirrored into the funds code
        /// text box, keeping both controls in step.
        /// </summary>
        protected void cboFundsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReceiptFundsCodeDetailsGet(cboFundsCode.SelectedItem.Value);
            txtfundscode.Text = cboFundsCode.SelectedItem.Value;
        }
        /// <summary>
        /// Copies the first column of the first returned row into txtDPCode. If no row comes back,
        /// the existing DP code is left unchanged.
        /// </summary>
        private void ReceiptFundsCodeDetailsGet(string TypeCode)
        {


            SqlDataReader dReader = null;
            try
            {
                dReader = receipts.ReceiptFundsCodeGet(TypeCode);

                if (dReader.Read())
                {
                    txtDPCode.Text = dReader.GetValue(0).ToString();                    
                }
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Dispose();
                }
            }
        }//ReceiptFundsCodeDetailsGet

        protected void txtSANo_TextChanged(object sender, EventArgs e)
        {
            ReceiptSACodeDetailsGet(txtSANo.Text);
        }
        /// <summary>
        /// A found SA number fills the SR code and enables saving, while an unknown one disables
        /// the save button until a valid number is entered. A lookup error leaves the button as it
        /// was.
        /// </summary>
        private void ReceiptSACodeDetailsGet(string SANo)
        {


            SqlDataReader dReader = null;
            try
            {
                lblMessage.Text = "";
                dReader = receipts.ReceiptSACodeGet(SANo);

                if (dReader.Read())
                {
                    txtSRCode.Text = dReader.GetValue(0).ToString();
                    btnSave.Enabled = true;
                }
                else
                {
                   lblMessage.Text = "Invalid SA Number";
                    btnSave.Enabled = false;
                }
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Dispose();
                }
            }
        }//ReceiptSACodeDetailsGet
        private void btnGet_Click(object sender, EventArgs e)
        {
            // Sets the caption before loading, so even a challan that is not found leaves the next
            // save click routed to UpdateBill.
            btnSave.Text = "Update";
            PopulateForm4Funds_OtherReceipts();
            MakeControlsReadOnly(false);
        }

        protected void txtSRCode_TextChanged(object sender, EventArgs e)
        {
            // Upper-cased before the lookup, so the lookup and the displayed value use the same
            // case.
            txtSRCode.Text = txtSRCode.Text.ToUpper();
            try
            {
                string DPCode = null;
                DPCode = receipts.GetDPCode(txtSRCode.Text);
                // A null or empty result means the SR code is rejected and its box is cleared.
                // Otherwise the returned value is shown in lblDPDescription, not in txtDPCode.
                if (DPCode == null||DPCode =="")
                {
                    // The typed text is HTML-encoded before being placed in the label.
                    lblMessage.Text = HttpUtility.HtmlEncode(txtSRCode.Text) + " not valid.";
                    txtSRCode.Text = "";


                }
                else if (DPCode != null)
                {
                    lblDPDescription.Text = DPCode;
                    lblMessage.Text = "";

                }
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }

        }//txtSRCode_TextChanged

        /// <summary>
        /// Typed "42" becomes "000042" and is then prefixed with the selected year and STO values.
        /// Text longer than six characters is kept whole. If the "--Tokenyear--" placeholder is
        /// selected, its empty value adds nothing. Non-digits or too many digits make
        /// Convert.ToInt64 throw into the caller's catch.
        /// </summary>
        private long GetFullChallanNo()
        {
            string locChallanNo = null;
            locChallanNo = txtChallanNo.Text;
            //Left Padding challan number with 6 

            locChallanNo = locChallanNo.PadLeft(6, '0');

            locChallanNo = CboChallanYear.SelectedItem.Value.ToString() + DrpStocode.SelectedItem.Value.ToString() + locChallanNo;

            return Convert.ToInt64(locChallanNo);
        }

        protected void txtDPCode_TextChanged(object sender, EventArgs e)
        {
            // Only a 15-character code goes on to validation: first the existence check, then the
            // check digit. Either step reports its own failure in lblMessage.
            if (txtDPCode.Text.Length == 15)
            {
                lblMessage.Text = "";
                txtDPCode.Text = txtDPCode.Text.ToUpper();
                bool ret;
                ret = CheckDPCode();
                if (ret == false)
                {
                    return;
                }

                ValidateDPCode();
            }
            else
            {
                lblMessage.Text = "DPcode must be of 15 digit length";
                return;
            }
        }//txtDPCode_TextChanged
        /// <summary>
        /// The first four characters, read as a number, choose the nature passed to the check-digit
        /// routine. For example, 1500 gives "R"; 6500 with a letter as the last character gives
        /// "R"; 6500 ending in a digit, or 3000, gives "P".
        /// </summary>
        private bool ValidateDPCode()
        {
            string DPCode = txtDPCode.Text;

            string subsid = DPCode.Substring(0, 4);
            string Wclass1 = DPCode.Substring(11, 3);
            bool temp;
            string nature = "";

            string fortyfive = DPCode.Substring(DPCode.Length - 1, 1);
            if (Convert.ToInt32(subsid) < 2000)
            {

                nature = "R";

            }
            else
            {
                if (Convert.ToInt32(subsid) > 6000 && IsAlpha(fortyfive.ToUpper()))
                {

                    nature = "R";

                }
                else
                {
                    nature = "P";
                }
            }

            temp = doCheckDigit(DPCode, nature);

        
            if (temp == false)
            {
                lblMessage.Text = "Pl. verify your 15digit DP Code" + HttpUtility.HtmlEncode(DPCode);
                return false;

            }



            return true;
        }
        /// <summary>
        /// The pattern matches any character that is not an ASCII letter, so the result is true
        /// only when none is found; an empty string therefore returns true.
        /// </summary>
        public bool IsAlpha(string strToCheck)
        {
            System.Text.RegularExpressions.Regex objAlphaPattern = new System.Text.RegularExpressions.Regex("[^a-zA-Z]");
            return !objAlphaPattern.IsMatch(strToCheck);
        }
        private bool doCheckDigit(string DPCode, string nature)
        {

            CheckDigit digicheck = new CheckDigit();
            // The whole 15-character code and the nature letter chosen in ValidateDPCode are
            // passed together.
            return digicheck.DoCheckDigit(DPCode, nature);
        }

        protected void btnclear_Click(object sender, EventArgs e)
        {
            // The message is cleared here because Clsscr leaves lblMessage alone.
            Clsscr();
            lblMessage.Text = "";
        }

        private void ErrorAlert(string errMessage)
        {
            // Single quotes are swapped for double quotes so the text cannot end the JavaScript
            // string literal that wraps it.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder dMsg = new System.Text.StringBuilder();
            dMsg.Append("<script language='JavaScript'>\n");
            dMsg.Append("alert('");
            dMsg.Append(errMessage);
            dMsg.Append("');");
            dMsg.Append("\n </script>");
            // Registered under the key "change"; a second registration with that key in the same
            // request is not added again.
            RegisterStartupScript("change", dMsg.ToString());

        }

        private void FillChallanDetails()
        {
            PopulateForm4Funds_OtherReceipts();
        }
        /// <summary>
        /// The text is screened before use. The full number is then written back into the box and
        /// the box is locked, so later update and delete clicks use the full number.
        /// </summary>
        protected void ibtnTokenGo_Click(object sender, ImageClickEventArgs e)
        {
            if (objsec.PreventSqlInjection(txtChallanNo.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                if (txtChallanNo.Text.Trim().Length > 0)
                {
                    ChallanNo = GetFullChallanNo();
                    txtChallanNo.Text = ChallanNo.ToString();
                    FillChallanDetails();
                    txtChallanNo.Enabled = false;
                    
                }
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }

        /// <summary>
        /// The delete uses the number currently in the challan box, which must already be the full
        /// number. The form values stay on screen after the delete.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            if (objsec.PreventSqlInjection(txtDateofTr.Text + txtChallanNo.Text + txtfundscode.Text + txtSANo.Text + txtRemarks.Text + txtName.Text + txtDPCode.Text + txtSRCode.Text + txtAmount.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;

            }


            try
            {
                if (txtChallanNo.Text.Trim().Length > 0)
                {
                    crDtlsInput.AMCRDetailsInputDelete(Convert.ToInt64(txtChallanNo.Text));
                    ErrorAlert("Challan is Deleted Successfully");
                }
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The save button's caption, compared in upper case, decides between insert and
            // update. After an update the form is cleared whatever the result, while the outcome
            // message stays in lblMessage.
            if (objsec.PreventSqlInjection(txtDateofTr.Text + txtChallanNo.Text + txtfundscode.Text + txtSANo.Text + txtRemarks.Text + txtName.Text + txtDPCode.Text + txtSRCode.Text + txtAmount.Text) == true)
            {
                lblMessage.Text = "";
                string ssql = null;
                ssql = btnSave.Text.ToUpper();
                if (ssql == "Save".ToUpper())
                {

                    SaveBill();
                }

                else if (ssql == "Update".ToUpper())
                {

                    UpdateBill();
                    Clsscr();
                }
                else
                {
                    // Reached only when the caption has been set to text other than Save or
                    // Update.
                    ErrorAlert("Please Enter Valid SANO.");
                }
            }
            else
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
            }
        }
        /// <summary>
        /// Resets the entry fields and the drop-down selections, returns the caption to "Save" and
        /// re-enables the challan box. Funds code, DP code, year and STO selections and lblMessage
        /// are left untouched.
        /// </summary>
        private void Clsscr()
        {
           

            txtChallanNo.Text = "";
            txtName.Text = "";            
            txtSANo.Text = "";
            txtSRCode.Text = "";
            txtRemarks.Text = "";            
            txtAmount.Text = "";
            DDLAMSign.SelectedIndex = 0;
            txtDateofTr.Text = "";
            txtChallanNo.Enabled = true;
            btnSave.Text = "Save";
            cboDOType.SelectedIndex = 0;
            cboType.SelectedIndex = 0;
        }
        /// <summary>
        /// Syncfundscode runs first because it may clear the text box, in which case the DP lookup
        /// is given an empty code.
        /// </summary>
        protected void txtfundscode_TextChanged(object sender, EventArgs e)
        {
            Syncfundscode();
            ReceiptFundsCodeDetailsGet(txtfundscode.Text.Trim());
        }

        /// <summary>
        /// Empty text is filled from the drop-down. Otherwise the upper-cased text is searched
        /// among the list values, so "ab1" is looked up as "AB1". A match selects that item, while
        /// no match clears both the selection and the text box. The final ToUpper keeps the box in
        /// upper case whichever branch ran.
        /// </summary>
        private void Syncfundscode()
        {
            lblMessage.Text = "";
            if (txtfundscode.Text == "" || txtfundscode.Text == null)
            {
                txtfundscode.Text = cboFundsCode.SelectedItem.Value;
            }
            else
            {
                ListItem list = cboFundsCode.Items.FindByValue(txtfundscode.Text.ToUpper());
                int _index = cboFundsCode.Items.IndexOf(list);
                if (_index >= 0)
                {
                    cboFundsCode.SelectedIndex = _index;
                }
                else
                {
                    lblMessage.Text = HttpUtility.HtmlEncode(txtfundscode.Text) + " is not valid.";
                    cboFundsCode.SelectedIndex = -1;
                    txtfundscode.Text = "";
                }

            }
            txtfundscode.Text = txtfundscode.Text.ToUpper();
        }//syncFundsCode
        /// <summary>
        /// Returns true only when the lookup returns a non-empty value. An empty result or an
        /// exception both return false, with the reason placed in lblMessage.
        /// </summary>
        private bool CheckDPCode()
        {


            try
            {
                string DPCode = null;
                string strDPCode = txtDPCode.Text;
                DPCode = counter.GetDPCodecheck(strDPCode);
                if (DPCode == null || DPCode =="")
                {
                    lblMessage.Text = "Dpcode is not available in BudSub Table";
                    return false;
                }
                else
                {
                    return true;

                }
            }
            catch (Exception err)
            {
                lblMessage.Text = err.Message;
            }
            return false;
        }//CheckDPCode

        #region Core Methods
        //Bind All Year
        private void BindFinancialYear()
        {
            // The placeholder is inserted after DataBind, which replaces the list items, and its
            // empty value adds nothing to a challan number.
            ListItem lstitem = new ListItem("--Tokenyear--", "");
            using (SqlDataReader yearSearch = common.GetAllYear())
            {
                CboChallanYear.DataSource = yearSearch;
                CboChallanYear.DataValueField = "Fin_year";
                CboChallanYear.DataTextField = "Fin_year";
                CboChallanYear.DataBind();
            }
            CboChallanYear.Items.Insert(0, lstitem);
        }
        /// <summary>
        /// The first row gives the year in column 0 and the STO code in column 1. If either value
        /// is missing from its list, FindByValue returns null and the exception reaches Page_Load's
        /// catch, since this method has no catch of its own.
        /// </summary>
        private void GetTokenYearStocode()
        {
            SqlDataReader dReader = null;
            try
            {
                dReader = common.GetChallanFirstPart(Session["TOCode"].ToString());
                if (dReader.Read())
                {
                    string CboChallanYr = dReader.GetValue(0).ToString();
                    string CboStOCode = dReader.GetValue(1).ToString();
                    CboChallanYear.Items.FindByValue(CboChallanYr.ToString()).Selected = true;
                    DrpStocode.Items.FindByValue(CboStOCode.ToString()).Selected = true;
                }
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Dispose();
                }
            }
        }
        #endregion
    }
}
