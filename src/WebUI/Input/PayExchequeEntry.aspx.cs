/*
 * Code-behind for a cheque entry form that saves, looks up, updates and deletes cheque payment
 * records keyed by a numeric token. On first load it fills the drawing officer combo, syncs it
 * with the DO code text box, fills the token year combo and selects the current year for the
 * TOCode held in session. Save screens the typed fields, validates the DP code in several steps,
 * draws a new token number and stores the record. The token Go button rebuilds a full token number
 * from a short one and loads that record, switching the form from save mode to update and delete
 * mode. Session values TOCode, gReceiptDate and userid feed the data calls, and errors appear on
 * ErrorLabel1 or in a JavaScript alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess;
using System.Data.SqlClient;
using bravoDor.WebUI;
using bravoDor.WebUI.UserControls;


namespace bravoDor.WebUI.Input
{
    /// <summary>
    /// A new page instance serves each request, so values kept in m_tokenno and tokenNumber last
    /// only for the postback that sets them; anything carried between postbacks lives in the
    /// controls or in session.
    /// </summary>
    public class InputChequeEntry : System.Web.UI.Page
    {
        CounterBZ counter = new CounterBZ();
        CommonBZ common = new CommonBZ();
        Security sec = new Security();
        /// <summary>
        /// Replaced with a new InputChequeEntryBZ each time MHCodeValidation or a save runs.
        /// </summary>
        protected InputChequeEntryBZ _objchqinput;
        /// <summary>
        /// Token issued during a save, written back into txtTokenNo so later Update or Delete
        /// clicks can read it from there.
        /// </summary>
        protected long m_tokenno;
        /// <summary>
        /// Full token number being loaded by the Go button.
        /// </summary>
        long tokenNumber;
        MasterBZ bz = new MasterBZ();

        protected TopHeader TopHeader1;
        protected Label Label1;
        protected Label lbldate;
        protected LinkButton Lnkreport;
        protected Label lblTokenNo;
        protected DropDownList CboTokenYear;
        protected TextBox txtTokenNo;
        protected ImageButton ibtnTokenGo;
        protected Label lblchequeno0;
        protected DropDownList cboNature;
        protected Label lblchequeno;
        protected TextBox txtChequeNo;
        protected Label lblTokenNo2;
        protected TextBox txtDPCode;
        protected Label lblTokenNo0;
        protected TextBox txtDOCode;
        protected RequiredFieldValidator rfvDOCode;
        protected DropDownList cboDrawingOfficer;
        protected Label lblTokenNo3;
        protected TextBox txtAmount;
        protected Label lblTokenNo1;
        protected DropDownList cboPaymentType;
        protected TextBox txtRemarks;
        protected Button btnCancel;
        protected Button btnUpdate;
        protected Button btnSave;
        protected Button btnDelete;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Hiding the label first means a message from an earlier postback disappears unless
            // this request sets it again.
            ErrorLabel1.Visible = false;
            if (!Page.IsPostBack)
            {
                // Reads the session key TransacitonDate as spelled; if that key is not set,
                // ToString throws NullReferenceException here.
                lbldate.Text = Session["TransacitonDate"].ToString();
                // The drawing officer combo must be bound before SyncDOCodeAndDOCombo reads its
                // selected item, just as BindYear must run before GetFinyear picks an item from
                // the year list.
                BindDDOCodes();
                SyncDOCodeAndDOCombo();
                BindYear();
                GetFinyear();
            }
        }

        /// <summary>
        /// Selects the current token year (financial year) in the combo
        /// based on TOCode
        /// </summary>
        private void GetFinyear()
        {
            // Reads the control record for the session's TOCode; when no row comes back, the year
            // combo keeps its current selection.
            SqlDataReader dtr = bz.ControlMasGet(Session["TOCode"].ToString());
            if (dtr.Read())
            {
                string currentfinyear = dtr["tokenyear"].ToString().Length > 0 ? dtr["tokenyear"].ToString() : "";
                ListItem li = CboTokenYear.Items.FindByValue(currentfinyear.ToString());
                // A year that is not in the list gives index -1, so the else branch falls back to
                // index 0, the placeholder that BindYear inserts.
                int index = CboTokenYear.Items.IndexOf(li);
                if (index >= 0)
                {
                    CboTokenYear.SelectedIndex = index;
                }
                else
                {
                    CboTokenYear.SelectedIndex = 0;
                }
            }
            dtr.Close();
        }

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

         public void BindYear()
        {
            // The placeholder is inserted only after DataBind, because binding replaces the list
            // items; it ends up at index 0.
            ListItem _item = new ListItem("--Tokenyear--", "");
            SqlDataReader dtr = common.GetAllYear();
            CboTokenYear.DataSource = dtr;
            CboTokenYear.DataValueField = "Fin_year";
            CboTokenYear.DataTextField = "Fin_year";
            CboTokenYear.DataBind();
            // DataBind has already read the reader to the end, so it can be closed before the
            // placeholder is added.
            dtr.Close();
            CboTokenYear.Items.Insert(0, _item);
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            
               // All six text boxes are joined and passed through one PreventSqlInjection check; a
               // failure stops the save before anything is read or written.
               if (!sec.PreventSqlInjection(txtAmount.Text + txtChequeNo.Text + txtDOCode.Text + txtDPCode.Text + txtRemarks.Text + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // A false result shows "Invalid DP Code" from the else branch; an exception inside
                // the check surfaces through the catch at the end of this method.
                if (MHCodeValidation() == true)
                {

                    int outvar;
                    // By precedence, nature S also needs the fifteenth character of the DP code
                    // (index 14) to be a digit, nature Q does not, and either case then needs
                    // CheckDPCode. With nature S, a DP code shorter than 15 characters makes
                    // Substring throw into the catch. When the nature test fails, CheckDPCode is
                    // never called and no message is set.
                    if (((cboNature.SelectedItem.Value == "S") && ((int.TryParse(txtDPCode.Text.Substring(14, 1), out outvar))) || (cboNature.SelectedItem.Value == "Q")) && CheckDPCode() == true)
                    {
                        SqlDataReader dtr = null;
                        // Looks up the DP code together with the selected nature; if no row comes
                        // back, the save stops with the code named in the message.
                        dtr = counter.GetDPCodeforInputChequeEntry(txtDPCode.Text.Trim(), cboNature.SelectedValue);
                        if (dtr.Read() == false)
                        {
                            dtr.Close();
                            ErrorLabel1.Visible = true;
                            ErrorLabel1.ErrorText = "Invalid DP Code - " + txtDPCode.Text.Trim();
                            return;
                        }
                        else
                        {
                            dtr.Close();
                            ErrorLabel1.Visible = false;
                            _objchqinput = new InputChequeEntryBZ();
                            // A token is drawn for the session's TOCode only after every check has
                            // passed, then shown in txtTokenNo.
                            m_tokenno = _objchqinput.getNewTokenNumber(Session["TOCode"].ToString());
                            txtTokenNo.Text = m_tokenno.ToString();
                            _objchqinput.StoreRecordsinPTable(m_tokenno, txtChequeNo.Text, txtDOCode.Text, txtDPCode.Text, Convert.ToDouble(txtAmount.Text), FormateGivenDate(Session["gReceiptDate"].ToString()), cboNature.SelectedItem.Value, cboPaymentType.SelectedItem.Value);
                            ErrorAlert("Saved Successfully...TokenNo - " + m_tokenno.ToString());
                            // Save stays disabled until Cancel enables it again.
                            btnSave.Enabled = false;
                        }
                    }
                }
                else
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Invalid DP Code";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Check MH CODE
        /// </summary>
        private bool MHCodeValidation()
        {
            try
            {

                _objchqinput = new InputChequeEntryBZ();
                // The first four characters of the DP code form the value checked by
                // checkMHCode4chqinput; a shorter DP code makes Substring throw.
                string DPCode = txtDPCode.Text.Substring(0, 4);
                bool checkmhcode = _objchqinput.checkMHCode4chqinput(DPCode);

                if (checkmhcode == true)
                {
                    return true;
                }

                else
                {
                    return false;

                }
            }
            catch (Exception ex1)
            {

                // Any failure is rethrown as an ApplicationException carrying only the message,
                // which the catch in btnSave_Click then displays.
                throw new ApplicationException(ex1.Message);
            }
        }
        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot close the alert's
            // single-quoted JavaScript string early.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder strScript = new System.Text.StringBuilder();
            strScript.Append("<script language='JavaScript'>\n");
            strScript.Append("alert('");
            strScript.Append(errMessage);
            strScript.Append("');");
            strScript.Append("\n </script>");
            // Registered under the key "change"; ClientScriptManager ignores a second registration
            // with the same type and key on one request, so only the first alert of a postback
            // appears.
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", strScript.ToString());
        }
        protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Runs the sync with the typed code, which either selects the matching officer or
                // reports the code as not valid.
                SyncDOCodeAndDOCombo();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        // BindDOCodescombo control
        private void BindDDOCodes()
        {
            // Binds DOCode as the value and DODesc as the text for the session's TOCode. No
            // placeholder is added, so the first officer is selected by default.
            SqlDataReader dtr = counter.GetAllDOCodes(Session["TOCode"].ToString());
            cboDrawingOfficer.DataSource = dtr;
            cboDrawingOfficer.DataValueField = "DOCode";
            cboDrawingOfficer.DataTextField = "DODesc";
            cboDrawingOfficer.DataBind();
            dtr.Close();
        }

        // Keeps the DO code textbox and the drawing officer combo in sync

        private void SyncDOCodeAndDOCombo()
        {
            if ((txtDOCode.Text == "") || (txtDOCode.Text == null))   // If Textbox is empty then Combo is populated with 1st value
            {
                // With an empty text box, the combo's selected value fills it and is also stored
                // in session as gDOCode.
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = txtDOCode.Text;
                // A code starting with TG also fills the DP code with a fixed value; the same rule
                // runs again below for codes typed into the box.
                if (txtDOCode.Text.Substring(0,2) == "TG")
                {
                    txtDPCode.Text = "867000104AA0004";
                }
            }
            else                //If DOCode in the Textbox doesn't match with any of the value in the combo then SelectedIndex=-1
            {
                // The lookup uses the upper-cased text, because the text box itself is upper-cased
                // only after this step.
                ListItem li = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
                int index = cboDrawingOfficer.Items.IndexOf(li);
                if (index >= 0)
                {
                    cboDrawingOfficer.SelectedIndex = index;
                }
                else
                {
                    // An unknown code clears both the selection and the text box, so the TG check
                    // below does not match it.
                    ErrorLabel1.ErrorText = txtDOCode.Text + " is not valid.";
                    ErrorLabel1.Visible = true;
                    cboDrawingOfficer.SelectedIndex = -1;
                    txtDOCode.Text = "";
                }
            }
            txtDOCode.Text = txtDOCode.Text.ToUpper();

            //DPCode changes as 867000104AA0004 if DOCode is TG*******

            if (txtDOCode.Text.StartsWith("TG"))
            {
                txtDPCode.Text = "867000104AA0004";
            }
                                  
            // Builds a ShowDOSignature function that opens the signature page for the current DO
            // code. The code is URL-encoded for the query string and then JavaScript-encoded, so
            // quotes or backslashes in it cannot end the single-quoted literal.
            StringBuilder strScript = new StringBuilder();
            string NewLine = System.Environment.NewLine;

            strScript.Append("<script language='JavaScript'>" + NewLine);
            strScript.Append("function ShowDOSignature()" + NewLine);
            strScript.Append("{" + NewLine);
            strScript.Append("window.open('../Masters/DOSignatureView.aspx?&DOC=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(txtDOCode.Text)) + "', 'DOSignview','width=600,height=180,toolbar=false' );" + NewLine);
            strScript.Append("}" + NewLine);
            strScript.Append("</script>" + NewLine);

            // The key "sign" differs from ErrorAlert's "change", so both scripts can be registered
            // on the same response.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "sign", strScript.ToString());

        }
       
        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Clearing the text box sends SyncDOCodeAndDOCombo down its empty-text branch, so
                // the newly chosen officer's code fills the box.
                txtDOCode.Text = "";
                SyncDOCodeAndDOCombo();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        /// <summary>
        /// Checks the DPCode
        /// </summary>
        private bool CheckDPCode()
        {
            try
            {
                string DPCode = null;
                string txtDPCodeInsert = txtDPCode.Text;
                // A null or empty result from GetDPCode marks the code invalid. The exception
                // thrown for it is caught just below, so callers get false and a message on
                // ErrorLabel1 rather than an exception.
                DPCode = counter.GetDPCode(txtDPCodeInsert);
                if (DPCode == null || DPCode == "")
                {
                    string _ErrorString = "DP Code " + txtDPCode.Text + " is not valid.";
                    throw new ApplicationException(_ErrorString);
                }
                else
                    if (DPCode != null)
                    {
                        return true;
                    }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            // Reached for an invalid code or for any failure during the lookup.
            return false;
        }

        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Resets the entry fields and returns to save mode; the DO code, the DP code and the
            // token number are left as they are.
            txtAmount.Text = "0";
            txtChequeNo.Text = "";
            txtRemarks.Text = "";
            btnSave.Visible = true;
            btnUpdate.Visible = false;
            btnSave.Enabled = true;
        }
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                // Swaps the first two two-character parts of a fixed-position date string:
                // "ab/cd/efgh" becomes "cd/ab/efgh". Input must be at least ten characters long; a
                // blank or whitespace-only string returns empty.
                _strDate = _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else
            {
                _strDate = "";
            }
            return _strDate;
        }

        protected void Lnkreport_Click(object sender, EventArgs e)
        {
            // Leaves the form for the cheque scroll report page.
            Response.Redirect("ChequeScrollReport.aspx");
        }

        protected void txtChequeNo_TextChanged(object sender, EventArgs e)
        {
            // Same input screen as the buttons use; when it fails, the amount is not looked up.
            if (!sec.PreventSqlInjection(txtAmount.Text + txtChequeNo.Text + txtDOCode.Text + txtDPCode.Text + txtRemarks.Text + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            SqlDataReader dtr = null;
            // Only the first column of the first row is used as the amount. NULL gives an empty
            // amount, and no row leaves the amount as typed.
            dtr = counter.GetChqDetails(txtChequeNo.Text);

            if (dtr.Read())
            {
                txtAmount.Text = (dtr.IsDBNull(0)) ? "" : dtr.GetValue(0).ToString();
            }
            dtr.Close();
        }

        protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The session's Tokenno is cleared before each load attempt.
            Session["Tokenno"] = "";
            try
            {
                short userTypeId = Convert.ToInt16(Session["userTypeid"]);
                string userId = Session["userid"].ToString();
                // A 15-character entry is taken as a full token number; any other length goes
                // through GetFullTokenNo, and non-digits make Convert.ToInt64 throw into the
                // catch.
                if (txtTokenNo.Text.Length == 15)
                {
                    tokenNumber = Convert.ToInt64(txtTokenNo.Text);
                }
                else
                {
                    tokenNumber = GetFullTokenNo();
                }
                txtTokenNo.Text = tokenNumber.ToString();

                DataSet ds = new DataSet();
                // If the lookup returns no row, Rows[0] throws and the catch puts the form back
                // into save mode with the cheque number and amount cleared. A token of 0 from
                // GetFullTokenNo is looked up the same way.
                ds = counter.GetRecordsFromPTable(tokenNumber);
                txtChequeNo.Text = ds.Tables[0].Rows[0]["CVno"].ToString();
                cboNature.SelectedValue = ds.Tables[0].Rows[0]["Nature"].ToString();
                txtDOCode.Text = ds.Tables[0].Rows[0]["DOCode"].ToString();
                // A DOCode or nature that is absent from its combo makes SelectedValue throw,
                // which also ends in the catch.
                cboDrawingOfficer.SelectedValue = ds.Tables[0].Rows[0]["DOCode"].ToString();
                txtDPCode.Text = ds.Tables[0].Rows[0]["DPCode"].ToString();
                // Payment type C selects the first payment item and any other value selects the
                // second, so this depends on the combo's item order.
                if (ds.Tables[0].Rows[0]["PaymentType"].ToString() == "C")
                    cboPaymentType.SelectedIndex = 0;
                else
                    cboPaymentType.SelectedIndex = 1;
                txtAmount.Text = ds.Tables[0].Rows[0]["NPay"].ToString();
                // Switches to update and delete mode for the loaded token.
                btnSave.Visible = false;
                btnUpdate.Visible = true;
                btnUpdate.Enabled = true;
                btnDelete.Visible = true;
            }
            catch (Exception ex)
            {
                txtChequeNo.Text = "";
                txtAmount.Text = "0";
                btnSave.Visible = true;
                btnUpdate.Visible = false;
                btnDelete.Visible = false;
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        private long GetFullTokenNo()
        {
            SqlDataReader rdr = null;
            string sTokenNo = null;
            try
            {
                sTokenNo = txtTokenNo.Text;

                string StocodeSql = null;
                // The full number is the selected year value, then the session TOCode, then the
                // typed number left-padded to seven digits; for example, a typed "42" becomes
                // "0000042" after those two prefixes.
                if (sTokenNo.Length != 15)
                {
                    StocodeSql = Session["TOCode"].ToString();

                    sTokenNo = sTokenNo.PadLeft(7, '0');
                    sTokenNo = CboTokenYear.SelectedItem.Value.ToString() + Session["TOCode"].ToString() + sTokenNo;
                }
                if (rdr != null) rdr.Dispose();
                // A result that is not a valid Int64, because of non-digits or too many digits,
                // throws here; the catch shows the message and returns 0, which the caller then
                // uses as the token.
                return Convert.ToInt64(sTokenNo);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return 0;
            }
            finally
            {
                if (rdr != null) rdr.Dispose();
            }
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtAmount.Text + txtChequeNo.Text + txtDOCode.Text + txtDPCode.Text + txtRemarks.Text + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                string PT;
                // Any payment type other than C is sent as D.
                if (cboPaymentType.SelectedItem.Value.ToString() == "C")
                {
                    PT = "C";
                }
                else
                {
                    PT = "D";
                }
                // The token is read back from txtTokenNo, so it must hold the number loaded by Go
                // or issued by Save. A bad token or amount text throws into the catch before the
                // update call.
                counter.UpdateRecordsinPTable(Convert.ToInt64(txtTokenNo.Text),
                                               txtChequeNo.Text, txtDOCode.Text, txtDPCode.Text,
                                               Convert.ToDouble(txtAmount.Text),
                                               FormateGivenDate(Session["gReceiptDate"].ToString()), cboNature.SelectedItem.Value, PT);

                ErrorAlert("TokenNumber Updated Successfully");
                btnSave.Enabled = false;
            }
            catch (Exception ex2)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex2.Message;
            }
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {

               if (!sec.PreventSqlInjection(txtAmount.Text + txtChequeNo.Text + txtDOCode.Text + txtDPCode.Text + txtRemarks.Text + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // Action D and type P1 are the fixed values passed to InsertRecordinAATable along
                // with the deleted token.
                string AA_Action = "D";
                string AA_Type = "P1";
                String loggedId = Session["userid"].ToString(); 

                // The delete runs first, so if it throws, InsertRecordinAATable is never called.
                // The amount text is passed twice, and lbldate supplies the transaction date shown
                // on the page.
                counter.DeleteRecordinPTable(Convert.ToInt64(txtTokenNo.Text));
                counter.InsertRecordinAATable(AA_Action, AA_Type, txtTokenNo.Text,
                                                   lbldate.Text, txtAmount.Text, txtAmount.Text,
                                    FormateGivenDate(Session["gReceiptDate"].ToString()), loggedId);
                ErrorAlert("TokenNumber Delete Successfully");
                btnSave.Enabled = false;

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        
        }


    }
