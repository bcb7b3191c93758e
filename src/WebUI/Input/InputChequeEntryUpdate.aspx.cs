/*
 * Lets a user look up an existing cheque-entry record by token number, edit its drawing officer,
 * DP code, cheque number, amount, nature and payment type, and save it back. On first load the
 * page fills the payment-type, drawing-officer, STO and token-year lists, then preselects the year
 * and STO from data for the office in Session["TOCode"]. The Go button builds the full token
 * number and checks the record's TNDate against the current month and the office's AcctDate before
 * GettokenDetails loads the row into the form. Save runs three DP-code checks in turn before it
 * writes the row back and clears the form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using Microsoft;

namespace WebUI.Input
{
	public class UpdateChequeEntry : System.Web.UI.Page
	{
        protected bravoDor.BusinessRules.InputChequeEntryBZ _objchqinput;
        private bravoDor.BusinessRules.CounterBZ counter = new bravoDor.BusinessRules.CounterBZ();
        private bravoDor.BusinessRules.CommonBZ commonBz = new bravoDor.BusinessRules.CommonBZ();
        bravoDor.SystemFrameworks.Security sec = new bravoDor.SystemFrameworks.Security();

        protected long m_tokenno;
        private bravoDor.BusinessRules.MasterBZ bz = new MasterBZ();
        private bravoDor.BusinessRules.ReceiptsBZ receipts = new ReceiptsBZ();
        protected System.Web.UI.HtmlControls.HtmlForm InputChequeEntry;

        /// <summary>
        /// Holds the rows GettokenDetails reads for the current token; the Go handler's AcctDate
        /// lookup uses a local of the same name, so that lookup leaves this field untouched.
        /// </summary>
        private System.Data.DataTable Temp;

        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected System.Web.UI.WebControls.Label lblTokenNo;
        protected System.Web.UI.WebControls.DropDownList CboTokenYear;
        protected System.Web.UI.WebControls.DropDownList DrpStocode;

        /// <summary>
        /// BindSTOCode puts this item at the top of the STO list; its value "All" is not numeric,
        /// so a token built while it is selected fails Convert.ToInt64 in GetFullTokenNo.
        /// </summary>
        protected ListItem _item=new ListItem("All STOs", "All");
        /// <summary>
        /// Set by the Go handler for the current request only; btnSave_Click reads the token from
        /// txtTokenNo.Text instead.
        /// </summary>
        long tokenNo = 0;
        protected TextBox txtTokenNo;
        protected ImageButton ibtnTokenGo;
        protected DropDownList cboNature;
        protected TextBox txtDOCode;
        protected RequiredFieldValidator rfvDOCode;
        protected DropDownList cboDrawingOfficer;
        protected TextBox txtDPCode;
        protected RequiredFieldValidator reqDPCode;
        protected TextBox txtChequeNo;
        protected RequiredFieldValidator reqtxtChequeNo;
        protected TextBox txtAmount;
        protected RequiredFieldValidator reqtxtAmount;
        protected DropDownList cboPaymentType;
        protected TextBox txtRemarks;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;


        /// <summary>
        /// Months between the record's TNDate and today, set by the Go handler: 0 loads the record
        /// at once, 1 adds the AcctDate check, and any other value loads nothing.
        /// </summary>
        int Diffmonth=0;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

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

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Hidden at the start of every request, so only errors raised in this request show.
            ErrorLabel1.Visible = false;
            if (!this.Page.IsPostBack)
            {
                // Order matters: BindDDOCodes must fill the drawing-officer list before
                // SyncDOCodeAndDOCombo reads its selection, and the STO and year lists must be
                // bound before GetTokenYearStocode selects items in them. With the DO code box
                // empty on first load, the sync copies the selected officer's code into it.
                BindPaymentTypes();
                BindDDOCodes();
                SyncDOCodeAndDOCombo();
                LocateCursor(txtTokenNo.ID);
                BindSTOCode();
                BindFinancialYear();
                GetTokenYearStocode();

            }

        }
        /// <summary>
        /// Joins the selected year value, the selected STO value and the typed number left-padded
        /// with zeros to seven characters. For example, year 24, STO 101 and a typed 45 give "24" +
        /// "101" + "0000045", which converts to 241010000045. A typed value longer than seven
        /// characters is kept whole, and any non-digit character makes Convert.ToInt64 throw.
        /// </summary>
        private long GetFullTokenNo()
        {
            string tokenNo = null;
            tokenNo = txtTokenNo.Text;
            tokenNo = tokenNo.PadLeft(7, '0');
            tokenNo = CboTokenYear.SelectedItem.Value.ToString() + DrpStocode.SelectedItem.Value.ToString() + tokenNo;
            return Convert.ToInt64(tokenNo);
        }
        protected void ibtnTokenGo_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo();
                dtfi.ShortDatePattern = "dd/MM/yyyy";
                // Only the token box is checked here, because it is the only input used to build
                // the lookup key; a rejected value ends the handler with a message.
                if (!sec.PreventSqlInjection(txtTokenNo.Text))
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                }

                tokenNo = GetFullTokenNo();
                // From here on the box shows the full number rather than the short one typed, and
                // btnSave_Click converts this full value with Convert.ToInt64.
                txtTokenNo.Text = tokenNo.ToString();


                DataSet ds = bz.TNDate(tokenNo); //Getting record from TNData
                // With no TNDate row there is no date to check, so the record is loaded directly.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    GettokenDetails(tokenNo);
                }
                else
                {
                    string strTNDate = ds.Tables[0].Rows[0]["TNDate"].ToString();
                    DateTime dt_TNdt = Convert.ToDateTime(strTNDate, dtfi);
                    // The month is cut from characters 3 and 4 of the text, so the TNDate text
                    // must be in dd/MM/yyyy order; "20/03/2024" gives 3.
                    int tnmonth = Convert.ToInt32(ds.Tables[0].Rows[0]["TNDate"].ToString().Substring(3, 2));
                    int currentmonth = DateTime.Now.Month;

                    // A December entry looked up in January counts as one month back, not minus
                    // eleven; the years between count twelve months each.
                    if (currentmonth == 1 && tnmonth == 12 && dt_TNdt.Year == DateTime.Now.Year - 1)
                    {
                        Diffmonth = 1;

                    }
                    else
                    {
                        // For example, TNDate 20/03/2024 checked in April 2024 gives 0 × 12 + 4 −
                        // 3 = 1, while 15/11/2023 checked in January 2024 gives 12 + 1 − 11 = 2,
                        // which loads nothing and shows no message.
                        Diffmonth = (DateTime.Now.Year - dt_TNdt.Year) * 12 + currentmonth - tnmonth;

                    }
                    if (Diffmonth == 0)
                    {
                        GettokenDetails(tokenNo);
                    }
                    if (Diffmonth == 1)
                    {
                        // Reads the control row for the office; when it has no rows, nothing is
                        // loaded and no message is shown.
                        SqlDataReader Sdrd = bz.ControlMasGet(Session["TOCode"].ToString());
                        DataTable Temp = new DataTable();
                        Temp.Load(Sdrd);
                        if (Temp.Rows.Count != 0)
                        {
                            if (Temp.Rows[0]["AcctDate"].ToString() == null || Temp.Rows[0]["AcctDate"].ToString() == "")
                            {
                                lblMessage.Text = "Enter Accounts Date";
                                return;
                            }

                            // AcctDate is parsed with the same dd/MM/yyyy pattern as TNDate, so
                            // the comparison below is between dates.
                            DateTime dt_acct_last_tallied_dt = Convert.ToDateTime(Temp.Rows[0]["AcctDate"].ToString(), dtfi);
                            // The one-month-old entry loads only when its date is after the
                            // office's AcctDate, the date its accounts are tallied to; a date on
                            // or before it shows the "Already account tallied" message.
                            if (dt_TNdt > dt_acct_last_tallied_dt)
                            {
                                GettokenDetails(tokenNo);
                            }
                            else
                            {
                                lblMessage.Text = "Already account tallied";
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception Exception)
            {
                // Failures in parsing, in the lookups or in the control-row read all end here, and
                // their message is shown on the page.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Exception.Message;
            }
        }
        /// <summary>
        /// Reads the first row for the office and matches column 0 against the token-year values
        /// and column 1 against the STO values. A value that is not in its list makes FindByValue
        /// return null, and setting Selected then throws, with no catch in Page_Load. With no row,
        /// both lists keep their default selection.
        /// </summary>
        private void GetTokenYearStocode()
        {
            SqlDataReader Sqldr = null;
            Sqldr = commonBz.GetChallanFirstPart(Session["TOCode"].ToString());
            if (Sqldr.Read())
            {
                String Fin_year = Sqldr.GetValue(0).ToString();
                string Stocode = Sqldr.GetValue(1).ToString();
                CboTokenYear.Items.FindByValue(Fin_year.ToString()).Selected = true;
                DrpStocode.Items.FindByValue(Stocode.ToString()).Selected = true;
            }
            Sqldr.Close();
        }
        private void BindSTOCode()
        {
            DrpStocode.DataSource = receipts.STOCodeGet();
            DrpStocode.DataTextField = "StoName";
            DrpStocode.DataValueField = "STOCode";
            DrpStocode.DataBind();

            // Inserted after DataBind, because DataBind replaces the list's items.
            DrpStocode.Items.Insert(0, _item);
        }
        private void BindFinancialYear()
        {
            // The placeholder's value is empty, so leaving it selected adds nothing for the year
            // in GetFullTokenNo.
            ListItem item = new ListItem("--Tokenyear--", "");
            SqlDataReader Rd = commonBz.GetAllYear();

            CboTokenYear.DataSource = Rd;
            CboTokenYear.DataValueField = "Fin_year";
            CboTokenYear.DataTextField = "Fin_year";
            CboTokenYear.DataBind();
            // DataBind has already read every row, so the reader can be closed before the
            // placeholder is added.
            Rd.Close();
            CboTokenYear.Items.Insert(0, item);
        }
        /// <summary>
        /// Selects the token year stored in the office's control row. When that year is not among
        /// the bound years, IndexOf returns -1 and only a message is set, so the current selection
        /// stays; without a control row nothing changes.
        /// </summary>
        private void GetFinyear()
        {
            SqlDataReader Sdrd = bz.ControlMasGet(Session["TOCode"].ToString());

            
            if (Sdrd.Read())
            {
                string tokenyear1 = Sdrd["tokenyear"].ToString().Length > 0 ? Sdrd["tokenyear"].ToString() : "";
                ListItem selectedAccount = CboTokenYear.Items.FindByValue(tokenyear1.ToString());
                int i = CboTokenYear.Items.IndexOf(selectedAccount);
                if (i >= 0)
                {

                    CboTokenYear.SelectedIndex = i;
                }
                else
                {
                    lblMessage.Text = "Financial Year not Found";
                }
            }
            Sdrd.Close();


        }
         /// <summary>
         /// Checks the first four characters of the DP code. A code shorter than four characters
         /// makes Substring throw, and any exception from here or from the check is rethrown as an
         /// ApplicationException with the same message, which btnSave_Click shows.
         /// </summary>
         private bool MHCodeValidation()
        {
            try
            {
                _objchqinput = new bravoDor.BusinessRules.InputChequeEntryBZ();
                string mhcode;
                mhcode = txtDPCode.Text.Substring(0, 4);
                if (_objchqinput.checkMHCode4chqinput(Convert.ToString(mhcode)))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message); 
            }
        }
      
        /// <summary>
        /// Shows the message in a browser alert when the page renders. Single quotes become double
        /// quotes, so they cannot end the alert's quoted string. The key "change" is fixed, so only
        /// the first alert in a request is registered.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder errMsg = new StringBuilder();
            errMsg.Append("<script language='JavaScript'>\n");
            errMsg.Append("alert('");
            errMsg.Append(errMessage);
            errMsg.Append("');");
            errMsg.Append("\n </script>");

            ClientScript.RegisterStartupScript(this.GetType(), "change", errMsg.ToString());
        }
        public void BindPaymentTypes()
        {
            // Binds the two fixed entries only when the list is empty, so repeated calls do not
            // add them twice.
            if (cboPaymentType.Items.Count < 1)
            {
                ArrayList ptypes = new ArrayList(2);
                ptypes.Add("Cash");
                ptypes.Add("Departmental");
                cboPaymentType.DataSource = ptypes;
                cboPaymentType.DataBind();
            }

        }
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // The six text boxes are joined and checked as one string, so a rejected value in any
            // of them blocks the save.
            if (!sec.PreventSqlInjection(txtAmount.Text + txtChequeNo.Text + txtDOCode.Text + txtDPCode.Text + txtRemarks.Text + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // The save passes three checks in order, and each can stop it: the four-character
                // prefix check, CheckDPCode's description and length test, and a lookup of the DP
                // code together with the selected nature.
                if (MHCodeValidation())
                {
                  

                    // CheckDPCode shows its own message when it fails, so the false branch needs
                    // none here.
                    if (CheckDPCode())
                    {
                        SqlDataReader sqlDR = null;
                        sqlDR = counter.GetDPCodeforInputChequeEntry(txtDPCode.Text.Trim(), cboNature.SelectedValue);
                        // No row for this DP code and nature pair rejects the save even though the
                        // code passed the earlier checks.
                        if (!sqlDR.Read())
                        {
                            ErrorLabel1.Visible = true;
                            ErrorLabel1.ErrorText = "Invalid DP Code - " + txtDPCode.Text.Trim();
                            return;
                        }

                        ErrorLabel1.Visible = false;
                        _objchqinput = new bravoDor.BusinessRules.InputChequeEntryBZ();
                        // The token comes from the text box, which the Go handler filled with the
                        // full number; the receipt date from Session["gReceiptDate"] is reordered
                        // by FormateGivenDate before it is passed.
                        _objchqinput.UpdateRecordsinPTable(Convert.ToInt64(txtTokenNo.Text), txtChequeNo.Text, txtDOCode.Text, txtDPCode.Text, Convert.ToDouble(txtAmount.Text), FormateGivenDate(Session["gReceiptDate"].ToString()), cboNature.SelectedItem.Value, cboPaymentType.SelectedItem.Value);
                        ErrorAlert("Data Updated Successfully");
                        // Runs only after a successful update, so a failed save keeps the entered
                        // values for correction.
                        clearfields();
                        LocateCursor(txtTokenNo.ID);
                    }
                }
                else
                {
                    // Reached when the four-character prefix check returns false.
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

        protected void txtDPCode_TextChanged(object sender, System.EventArgs e)
        {
        }
        protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
        {
            // All six boxes are checked, not only the DO code that changed.
            if (!sec.PreventSqlInjection(txtAmount.Text + txtChequeNo.Text + txtDOCode.Text + txtDPCode.Text + txtRemarks.Text + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                SyncDOCodeAndDOCombo();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        ///  Bind the Combobox with all DDO Codes (load at once - to avoid page post in onchange event
        /// </summary>
        private void BindDDOCodes()
        {
            // Lists the drawing officers for the office in Session["TOCode"], with DOCode as the
            // value and DODesc as the text; the reader is closed once DataBind has read it.
            SqlDataReader objDR = counter.GetAllDOCodes(Session["TOCode"].ToString());
            cboDrawingOfficer.DataSource = objDR;
            cboDrawingOfficer.DataValueField = "DOCode";
            cboDrawingOfficer.DataTextField = "DODesc";
            cboDrawingOfficer.DataBind();
            objDR.Close();
        }


        /// <summary>
        /// Keeps the DO code box and the drawing-officer list in step. An empty box takes the
        /// list's selected value, which is also stored in Session["gDOCode"]; a filled box is
        /// upper-cased and looked up by value, and an unknown code shows an error, clears the
        /// list's selection and blanks the box. Either way the ShowDOSignature script is then
        /// registered for the resulting code.
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            if (txtDOCode.Text == "" || txtDOCode.Text == null)
            {
                // SelectedItem is null when the list has no selected item, for example when no
                // officers were bound, and this line then throws.
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = txtDOCode.Text;
            }
            else
            {
                ListItem selectedDO = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
               int i= cboDrawingOfficer.Items.IndexOf(selectedDO);
                
                if (i >= 0)
                {
                    cboDrawingOfficer.SelectedIndex =i;
                }
                else
                {
                    ErrorLabel1.ErrorText = txtDOCode.Text + " is not valid.";
                    ErrorLabel1.Visible = true;
                    cboDrawingOfficer.SelectedIndex=-1;
                    txtDOCode.Text = "";
                }
            }

            // Upper-cases the box even when it was filled from the list, so the script below
            // embeds the same form of the code that the lookup used.
            txtDOCode.Text = txtDOCode.Text.ToUpper();
            //defien script for popup window

            StringBuilder sbDOCodeScript = new StringBuilder();
            string lv_strnewline = Environment.NewLine; 
            sbDOCodeScript.Append("<script language='JavaScript'>" + lv_strnewline);
            sbDOCodeScript.Append("function ShowDOSignature()" + lv_strnewline);
            sbDOCodeScript.Append("{" + lv_strnewline);
            // The code is URL-encoded for the query string, then encoded again for the JavaScript
            // string literal that holds the URL.
            sbDOCodeScript.Append("window.open('../Masters/DOSignatureView.aspx?&DOC=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(txtDOCode.Text)) + "', 'DOSignview','width=600,height=180,toolbar=false' );" + lv_strnewline);
            sbDOCodeScript.Append("}" + lv_strnewline);
            sbDOCodeScript.Append("</script>" + lv_strnewline);
            // With the fixed key "sign", only the first registration in a request takes effect.
            ClientScript.RegisterStartupScript(this.GetType(), "sign", sbDOCodeScript.ToString());

        }

    
        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Blanking the box first makes SyncDOCodeAndDOCombo take the newly selected
                // officer's code instead of looking up the old text.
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
        /// Returns true only when counter.GetDPCode finds a non-empty description and the code is
        /// at least 15 characters long. Every failure, including the exception it raises itself, is
        /// shown on ErrorLabel1 and ends in false, so callers need no catch.
        /// </summary>
        private bool CheckDPCode()
        {
            try
            {
                string strDPdesc = null;
                string strdpcode = txtDPCode.Text;
                strDPdesc = counter.GetDPCode(strdpcode);

                if (strDPdesc == null || strDPdesc == "" || strdpcode.Length < 15)
                {
                    string msg = "DP Code " + txtDPCode.Text + " is not valid.";
                    throw new ApplicationException(msg);
                }

                if (strDPdesc != null)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            return false;
        }
   
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Only clears the form; the lists are not reloaded.
            clearfields();
        }
     
  
        /// <summary>
        /// Swaps the first two fields of a date string, so "25/12/2023" becomes "12/25/2023". A
        /// blank or whitespace-only string gives an empty string, and a non-blank string shorter
        /// than ten characters makes Substring throw.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Writes into the token box the token year, then the STO code from the office's
        /// GetFullTokenNo row (empty when there is no row or the value is null), then the typed
        /// number padded to seven digits. Errors are shown on ErrorLabel1, and the reader is
        /// disposed in finally whether or not Close was reached.
        /// </summary>
        private void GetFulltokennoNo()
        {
            SqlDataReader sqlDR = null;
            String tokenNo = null;
            try
            {
                string strStoCode = null;
                tokenNo = txtTokenNo.Text;
                sqlDR = commonBz.GetFullTokenNo(Session["TOCode"].ToString());


                if (sqlDR.Read())
                    strStoCode = sqlDR.IsDBNull(0) ? "" : sqlDR.GetString(0);
                tokenNo = tokenNo.PadLeft(7, '0');

                tokenNo = CboTokenYear.SelectedItem.Value.ToString() + strStoCode + tokenNo;
               
                sqlDR.Close();
                txtTokenNo.Text=tokenNo;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (sqlDR != null)
                    sqlDR.Dispose();
            }

        }

        /// <summary>
        /// Fills the form from the rows GetRecordsfromPTable returns for the token, or alerts and
        /// clears the token box when there are none. Once a record loads, the token box is
        /// disabled, so the number Save uses cannot be edited. Each row overwrites the same fields,
        /// so with several rows the last one's values remain.
        /// </summary>
        private void GettokenDetails(long TokenNo)
        {
            try
            {
                _objchqinput = new bravoDor.BusinessRules.InputChequeEntryBZ();
                Temp = _objchqinput.GetRecordsfromPTable(TokenNo);
                if (Temp.Rows.Count > 0)
                {
                    txtTokenNo.Enabled = false;
                    foreach (DataRow dr in Temp.Rows)
                    {
                        // Clears all three list selections before the row's values are applied.
                        cboDrawingOfficer.SelectedIndex = -1;
                        cboNature.SelectedIndex = -1;
                        cboPaymentType.SelectedIndex = -1;

                        txtDPCode.Text = dr["DPCode"].ToString();
                        txtAmount.Text = dr["amount"].ToString();
                        txtDOCode.Text = dr["DOCode"].ToString();
                        txtChequeNo.Text = dr["chequeno"].ToString();


                        // The officer is first looked up by display text, which gives index -1
                        // when no text equals the code, and is then selected by value. A code that
                        // is not among the values makes FindByValue return null, and the
                        // assignment throws into the catch below.
                        ListItem selectedAccount = cboDrawingOfficer.Items.FindByText(dr["DOCode"].ToString());
                        cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(selectedAccount);

                        cboDrawingOfficer.Items.FindByValue(dr["DOCode"].ToString()).Selected = true;



                        // Nature "S" selects the list's second entry, and any other value selects
                        // the first.
                        if (dr["nature"].ToString() == "S")
                        {
                            cboNature.SelectedIndex = 1;
                        }
                        else
                        {
                            cboNature.SelectedIndex = 0;

                        }

                        BindPaymentTypes(dr["PaymentType"].ToString());




                    }
                }
                else
                {
                    ErrorAlert("Cheque Entry is not Found");
                    txtTokenNo.Text = "";
                    LocateCursor(txtTokenNo.ID);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Binds like the parameterless overload, then selects by code: "C" picks index 0, "Cash",
        /// and any other value, including empty, picks index 1, "Departmental".
        /// </summary>
        public void BindPaymentTypes(string ptype)
        {
            if (cboPaymentType.Items.Count < 1)
            {
                ArrayList ptypes = new ArrayList(2);
                ptypes.Add("Cash");
                ptypes.Add("Departmental");
                cboPaymentType.DataSource = ptypes;
                cboPaymentType.DataBind();
            }
            if (ptype == "C")
                cboPaymentType.SelectedIndex = 0;
            else
                cboPaymentType.SelectedIndex = 1;

        }
        /// <summary>
        /// Re-enables and empties the token box so a new token can be looked up, sets the amount to
        /// "0", and empties the cheque number, DP code and remarks. The DO code box and the nature
        /// and payment selections keep their values.
        /// </summary>
        private void clearfields()
        {
            txtTokenNo.Enabled = true;
            txtTokenNo.Text = "";
            txtAmount.Text = "0";
            txtChequeNo.Text = "";
            txtDPCode.Text="";
            txtDPCode.Text="";           
            txtRemarks.Text = "";
            LocateCursor(txtTokenNo.ID);
           // Each call adds a "---" entry with value "0" at the top of the drawing-officer list.
           cboDrawingOfficer.Items.Insert(0, new ListItem("---", "0"));


        }
        /// <summary>
        /// Registers a script that focuses the named control inside the form named
        /// InputChequeEntry. Its key is the empty string, so within a request only the first call's
        /// script is registered; later calls, such as the one after clearfields in btnSave_Click,
        /// have no effect.
        /// </summary>
        private void LocateCursor(string ctrl1)
        {
            string cstext1 = "<script>document.InputChequeEntry." + ctrl1 + ".focus();</script>";
            ClientScript.RegisterStartupScript(this.GetType(), "", cstext1);
        }
    }
}
