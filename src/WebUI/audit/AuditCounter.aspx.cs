/*
 * Drives an audit counter screen for looking up and updating staged bills by token number. On
 * first load it fills the bill type, drawing officer and token year lists from the business layer
 * and restores the DO code, DP code and bill type kept in Session. A search or token entry builds
 * a full token number, loads the bill and opens it for editing only at the statuses allowed for
 * the user's type. Changing a DO code, bill type or DP code re-runs a chain that syncs the DO text
 * and combo, reloads the DP and sub-DP lists and composes the DP code. An update goes through
 * ValidateForm's DP code, detailed head and budget checks before CounterStageUpt is called.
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
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;


namespace bravoDor.WebUI.audit
{
    public partial class AuditCounter : System.Web.UI.Page
    {
        // Create instances of the BusinessObject Layers
        MasterBZ bz = new MasterBZ();
        /// <summary>
        /// Supplies the token feeder part used by GetFullTokenNo and the token year list.
        /// </summary>
        CommonBZ common = new CommonBZ();
       
        /// <summary>
        /// Supplies the lookups used by the list bindings and validation, and the m_budgetflg field
        /// read by UpdateRecord.
        /// </summary>
        CounterBZ counter = new CounterBZ();

        /// <summary>
        /// Checks the joined input text before any search or update runs.
        /// </summary>
        Security ObjSec = new Security();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Messages from the previous request are cleared on every load, so only this request's
            // results show.
            AppGlobal.APP_MODE modeOBJ = (AppGlobal.APP_MODE)Session["appmode"];
            ErrorLabel1.Visible = false;
            lblMessage.Text = "";
            
            // The order matters: bill types and DO codes must be bound first, because the DO sync
            // and the DP lists read cboBillType's selection and cboDrawingOfficer's items, and the
            // year list must exist before GetFinyear selects from it.
            if (!IsPostBack)
            {
                // For DPCodes drilldown lists
                BindBillTypes();
                BindDDOCodes();

                //Show global DOCODE and DPCode
                txtDOCode.Text = Session["gDOCode"] == null ? "" : Session["gDOCode"].ToString();
                txtDPCode.Text = Session["gDPCode"] == null ? "" : Session["gDPCode"].ToString();

                //Sync the Dropdown with DOCODE, DPCODES Text
                SyncDOCodeAndDOCombo();
                PopulateDPCode();
                PopulateSubDPCode();
                SelectDPCodes();



                // To Bind Fineanciel Year
                BindFinancialYear();
                // To Select Fineanciel Year
                GetFinyear();


            }
        }

        private void BindBillTypes()
        {
            // Each reader is bound and closed before the next query, and SelectItem then restores
            // the bill type kept in Session.
            SqlDataReader dr = counter.GetBillType();
            cboBillType.DataSource = dr;
            cboBillType.DataValueField = "BillType";
            cboBillType.DataTextField = "BillDesc";
            cboBillType.DataBind();
            dr.Close();
            

            //Select default sanctioning controller into ddl if request comes from DPCode changers
            SelectItem();
           
            

        }
        private void SelectItem()
        {
            // FindByValue returns null for an unknown code, and IndexOf(null) gives -1, so a stale
            // session value leaves the list with no selection.
            if (cboBillType.Items.Count > 0)
            {
                if (Session["gBillTypeCode"] != null)
                {
                    ListItem lstitem = cboBillType.Items.FindByValue((string)Session["gBillTypeCode"]);
                    cboBillType.SelectedIndex = cboBillType.Items.IndexOf(lstitem);
                }
            }
        }
        private void BindDDOCodes()
        {
            // Only the DO codes for the Session's TOCode are listed, and the DO sync can accept
            // only those codes.
            SqlDataReader dr = counter.GetAllDOCodes(Session["TOCode"].ToString());

            cboDrawingOfficer.DataSource = dr;
            cboDrawingOfficer.DataValueField = "DOCode";
            cboDrawingOfficer.DataTextField = "DODesc";
            cboDrawingOfficer.DataBind();
            dr.Close();
        }

        #region "CRUD Methods"
        /// <summary>
        /// Inserts a staged bill from the text boxes, using the bill type text box rather than the
        /// combo; any non-numeric token, amount or counter ID makes Convert throw before the
        /// insert.
        /// </summary>
        public void SaveRecord()
        {
            // Insert new record
            bool status = bz.CounterStageIns(Convert.ToInt64(txtTokenNo.Text), txtDPCode.Text,
                txtDOCode.Text, txtBillType.Text, Convert.ToInt64(txtBillAmount.Text), Convert.ToInt32(txtCounterID.Text));

            if (status)
            {
                lblMessage.Text = "Saved successfully.";
            }
            else
            {
                lblMessage.Text = "Saving failed...";
            }
        }
        public void UpdateRecord()
        {
            // The update runs only after ValidateForm passes; its lookups use the same counter
            // instance whose m_budgetflg is read next.
            if (ValidateForm() == true)
            {
                String Budgetflg = counter.m_budgetflg;
                // A flag of "1" shows the quarter-amount message and skips the update entirely.
                if (Budgetflg == "1")
                {
                    lblMessage.Text = "Bill amount Exeeds the quarter Amount";
                }
                else
                {
                    // Update record
                    bool status = bz.CounterStageUpt(Convert.ToInt64(txtTokenNo.Text), txtDPCode.Text,
                    txtDOCode.Text, cboBillType.SelectedItem.Value, Convert.ToInt64(txtBillAmount.Text), Convert.ToInt32(txtCounterID.Text),CboEcs.SelectedItem.Value);

                    if (status)
                        lblMessage.Text = "If you changed DOCODE/DPCODE/BILLAMOUNT Process Bill from Auditor-1";
                    else
                        lblMessage.Text = "Updating failed...";
                    

                }
                // The amount is kept in Session whenever validation passes, whether or not the
                // update succeeded.
                Session["billamt"] = txtBillAmount.Text; 
            }


        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The six input texts are joined and checked as one string, so a rejected value in any
            // field blocks the whole action.
            if (ObjSec.PreventSqlInjection(txtTokenNo.Text + txtDOCode.Text + txtDPCode.Text + txtBillType.Text + txtBillAmount.Text + txtCounterID.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
            }
            else
            {
                lblMessage.Text = null;
                try
                {
                    // The button caption decides the action: only "UPDATE" reaches UpdateRecord,
                    // and the caption is set by the grid edit, the token lookup and Cancel.
                    if (btnSave.Text.ToUpper() == "SAVE")
                    {
                    }
                    else if (btnSave.Text.ToUpper() == "UPDATE")
                    {
                        UpdateRecord();
                    }
                }
                catch (Exception ex)
                {

                    // Any exception from validation or the update, such as a failed number
                    // conversion, is shown on ErrorLabel1 rather than escaping the page.
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;


                }

            }
        }
        #endregion
        #region "Search Button"
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (ObjSec.PreventSqlInjection(txtTokenNo.Text + txtDOCode.Text + txtDPCode.Text + txtBillType.Text + txtBillAmount.Text + txtCounterID.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
            }
            else
            {
                GetTokenDetails();
            }

        }
        #endregion
        # region "Grid Row"
        protected void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {
                       
            // The grid renders empty cells as "&nbsp;", so that text is mapped back to an empty
            // field; cells 5 and 6 are not copied.
            txtTokenNo.Text = e.Item.Cells[1].Text == "&nbsp;" ? "" : e.Item.Cells[1].Text;
            txtDPCode.Text = e.Item.Cells[2].Text == "&nbsp;" ? "" : e.Item.Cells[2].Text;
            txtDOCode.Text = e.Item.Cells[3].Text == "&nbsp;" ? "" : e.Item.Cells[3].Text;
            txtBillType.Text = e.Item.Cells[4].Text == "&nbsp;" ? "" : e.Item.Cells[4].Text;
            txtBillAmount.Text = e.Item.Cells[7].Text == "&nbsp;" ? "" : e.Item.Cells[7].Text;
            txtCounterID.Text = e.Item.Cells[8].Text == "&nbsp;" ? "" : e.Item.Cells[8].Text;
            // Locking the token number keeps the update tied to the row that was picked.
            txtTokenNo.Enabled = false;
            btnSave.Text = "Update";
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Resets the form to entry mode: clears every field, unlocks the token and restores
            // the "Save" caption.
            ClearForm();
            txtTokenNo.Enabled = true;
            btnSave.Text = "Save";
            lblMessage.Text = "";

        }
        private void ClearForm()
        {
            txtTokenNo.Text = null;
            txtDPCode.Text = null;
            txtDOCode.Text = null;
            txtBillType.Text = null;
            txtBillAmount.Text = null;
            txtCounterID.Text = null;
            // Unlike ClrForm, this also clears the token number and the ECS selection.
            CboEcs.SelectedIndex= -1;
        }

        protected void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Only the page index is set here; no data source is assigned in this handler.
            dgItems.CurrentPageIndex = e.NewPageIndex;
        }
        protected void dgItems_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion
        # region "Fetch Data from Token Number"
        protected void txtTokenNo_TextChanged(object sender, EventArgs e)
        {
            // Same joined-input check as the buttons, so typing a token number searches just as
            // the Search button does.
            if (ObjSec.PreventSqlInjection(txtTokenNo.Text + txtDOCode.Text + txtDPCode.Text + txtBillType.Text + txtBillAmount.Text + txtCounterID.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
            }
            else
            {
                GetTokenDetails();
            }

        }

        private void GetTokenDetails()
        {

            // The text box holds only the serial part of the token, up to 7 digits; GetFullTokenNo
            // adds the year and feeder prefix.
            if (txtTokenNo.Text.Length > 7)
            {
                lblMessage.Text = "Enter only Part of the Token Number";
            }
            else if (CboTokenYear.SelectedValue == "")
            {
                lblMessage.Text = "Select the Token Year";
            }
            else
            {
                lblMessage.Text = "";

                // Clearing first means a token that is not found or not allowed never leaves the
                // previous bill's values on screen.
                ClrForm(); // clear all inputs
                long TokenNo = GetFullTokenNo();
                using (SqlDataReader dr = bz.CounterGet(TokenNo))
                if (dr.Read())
                {
                   
                    // A status of 7 or higher ends the edit with the already-passed message,
                    // whatever the user's type.
                    if (Convert.ToInt16(dr["billstatus"].ToString()) < 7)
                    {
                        int slevel = Convert.ToInt16(Session["userTypeid"]);
                        int billstage =  Convert.ToInt16(dr["billstatus"]);
                        // Each user type may open only its own statuses: type 2 can open 1 and 2,
                        // type 3 can open 3, 4 and 20, and type 4 can open 5, 6 and 21. Any other
                        // pairing is refused and Save is disabled.
                        if ((slevel == 2 && (billstage == 1 || billstage == 2) ) || (slevel == 3 && (billstage == 3 || billstage == 4 || billstage == 20) ) || (slevel == 4 && (billstage == 5 || billstage == 6 || billstage ==21) ))
                        {
                            // Columns are read by position: token, DP code, DO code, bill type,
                            // amount, counter ID. A null column becomes an empty field.
                            txtTokenNo.Text = dr.IsDBNull(0) ? "" : dr.GetValue(0).ToString();
                            txtDPCode.Text = dr.IsDBNull(1) ? "" : dr.GetString(1);
                            txtDOCode.Text = dr.IsDBNull(2) ? "" : dr.GetString(2);
                            txtBillType.Text = dr.IsDBNull(3) ? "" : dr.GetString(3);
                            txtBillAmount.Text = dr.IsDBNull(4) ? "" : dr.GetValue(4).ToString();
                            txtCounterID.Text = dr.IsDBNull(5) ? "" : dr.GetValue(5).ToString();
                            CboEcs.SelectedIndex = -1;
                            // The stored ECS value picks the ECS item; clearing the index first
                            // leaves only that one selected.
                            CboEcs.Items.FindByValue(dr["ecs"].ToString()).Selected = true;

                            string BillType = dr.IsDBNull(3) ? "" : dr.GetString(3);
                            ListItem lstitem = cboBillType.Items.FindByValue(BillType);
                            cboBillType.SelectedIndex = cboBillType.Items.IndexOf(lstitem);

                            // The lists are rebuilt for the loaded DO code and bill type, but
                            // SelectDPCodes is not called, so txtDPCode keeps the DP code read
                            // from the record.
                            SyncDOCodeAndDOCombo();
                            PopulateDPCode();
                            PopulateSubDPCode();
                            btnSave.Text = "Update";
                            btnSave.Enabled = true;
                        }
                        else
                        {
                            lblMessage.Text = "You can not access this tokenno, Check Bill Status";
                            btnSave.Enabled = false;
                        }
                    }
                    else
                    {
                        lblMessage.Text = "Bill is already Passed ,You can't modify the bill";
                        btnSave.Enabled = false;
                    }

                }
                else
                {
                    lblMessage.Text = "Token Number not found";
                    btnSave.Enabled = false;
                }

               
            }

        }

        private void ClrForm()
        {
           
            // Leaves the token number and the ECS choice in place, because the lookup has just
            // read the token.
            txtDPCode.Text = null;
            txtDOCode.Text = null;
            txtBillType.Text = null;
            txtBillAmount.Text = null;
            txtCounterID.Text = null;
        }

        /// <summary>
        /// Builds the full numeric token as the year text, then the feeder value for the TOCode,
        /// then the serial padded to 7 digits. For example, serial "123" becomes "0000123" and
        /// follows the two prefixes before being parsed as one long.
        /// </summary>
        private long GetFullTokenNo()
        {
            string paddedString = null;
            string tofeederacr = null;

            paddedString = txtTokenNo.Text;

            using (SqlDataReader dr3 = common.GetFullTokenNo(Session["TOCode"].ToString()))
            if (dr3.Read())
            {
                // If the TOCode has no row or its value is null, the feeder part stays null or
                // empty, and concatenation adds nothing for it.
                tofeederacr = dr3.IsDBNull(0) ? "" : dr3.GetString(0);
            }
            paddedString = paddedString.PadLeft(7, '0');
            paddedString = CboTokenYear.SelectedItem.Text + tofeederacr + paddedString;

            // A non-digit in any part, including in the year item's text, makes Convert.ToInt64
            // throw here.
            return Convert.ToInt64(paddedString);
        }
        #endregion
        #region "DPCode functions"

        protected void txtDOCode_TextChanged(object sender, EventArgs e)
        {
            // Storing the typed DO code in Session lets a fresh load of the page show it again.
            Session["gDOCode"] = txtDOCode.Text;

            SyncDOCodeAndDOCombo();
            PopulateDPCode();
            PopulateSubDPCode();
            SelectDPCodes();

        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Emptying the text makes SyncDOCodeAndDOCombo take the DO code from
            // cboDrawingOfficer's selection instead of the text box.
            txtDOCode.Text = "";

            SyncDOCodeAndDOCombo();
            PopulateDPCode();
            PopulateSubDPCode();
            SelectDPCodes();
        }
        private void PopulateDPCode()
        {
            SqlDataReader dr = null;

            try
            {
                // The DP list depends on the selected bill type, the DO code text and the TOCode,
                // so all three must be set before this runs.
                dr = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, txtDOCode.Text, Session["TOCode"].ToString());

                cbodpcode.DataSource = dr;
                cbodpcode.DataValueField = "DPCode";
                cbodpcode.DataTextField = "DPCode";
                cbodpcode.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // The reader is disposed in finally, so it is released on both success and
                // failure.
                if (dr != null) dr.Dispose();
            }

        }
        private void PopulateSubDPCode()
        {
            SqlDataReader dr = null;
            try
            {
                // When no DP code is selected, an empty DP code is passed, so the sub list is
                // queried without one.
                dr = counter.GetSubDPCode(cboBillType.SelectedItem.Value, cbodpcode.SelectedIndex.ToString() != "-1" ? cbodpcode.SelectedItem.Value : "", txtDOCode.Text, Session["TOCode"].ToString());
                drpsubdpcode.DataSource = dr;
                drpsubdpcode.DataValueField = "DPCode";
                drpsubdpcode.DataTextField = "DPCode";
                drpsubdpcode.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }

        }
        private void SelectDPCodes()
        {
            SqlDataReader dr = null;

            try
            {
                // Repeats PopulateDPCode's query only to test whether any DP row exists for this
                // bill type and DO code.
                dr = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, txtDOCode.Text, Session["TOCode"].ToString());

                if (dr.Read() && drpsubdpcode.Items.Count > 0)
                {
                    // The DP code is formed from the first selected items of the two lists after a
                    // rebind, then checked with CheckDPCode.
                    txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                    CheckDPCode();
                }
                else
                {
                    // The DO code is captured before txtDPCode is cleared; the return inside try
                    // still runs the finally block that disposes the reader.
                    string TempDCode = txtDOCode.Text;
                    txtDPCode.Text = "";
                    lblMessage.Text = "DPCodes Master Entry for " + TempDCode + " not entered";
                    return;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
        }

        private Boolean CheckDPCode()
        {

            try
            {
                string DPValid = null;
                string DPCode = txtDPCode.Text;
                DPValid = counter.GetDPCode(DPCode);

                // A null or empty lookup result means the DP code is unknown; any other value
                // counts as valid.
                if (DPValid == null || DPValid == "")
                {
                    lblMessage.Text = "DP Code " + txtDPCode.Text + " is not valid.";
                    return false;
                }

                if (DPValid != null)
                {
                    lblMessage.Text = "";
                    return true;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

            // Reached only when GetDPCode throws, so a lookup error counts as an invalid DP code.
            return false;
        }
        private void SyncDOCodeAndDOCombo()
        {
            lblMessage.Text = "";

            // The text box takes precedence. Only when it is empty is the DO code taken from the
            // combo's selection and stored in Session.
            if (txtDOCode.Text == "" || txtDOCode.Text == null ) //Precedence to txtDOCode
            {
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;

                Session["gDOCode"] = txtDOCode.Text;
            }
            else
            {
                // The typed code is uppercased before the lookup, so lower-case input still
                // matches an uppercase item value.
                ListItem item = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
                int doindex = cboDrawingOfficer.Items.IndexOf(item);

                if (doindex >= 0)
                {
                    cboDrawingOfficer.SelectedIndex = doindex;
                }
                else
                {
                    // An unknown code clears both the text and the combo selection, so later DP
                    // queries run with an empty DO code.
                    lblMessage.Text = txtDOCode.Text + " is not valid.";
                    cboDrawingOfficer.SelectedIndex = -1;
                    txtDOCode.Text = "";
                }
            }
            txtDOCode.Text = txtDOCode.Text.ToUpper();
        }

        private void ErrorAlert(string errMessage)
        {
            // Single quotes would end the JavaScript string literal early, so they are turned into
            // double quotes before the message is embedded.
            errMessage = errMessage.Replace("'", "\"");

            StringBuilder script = new StringBuilder();
            script.Append("<script language='JavaScript'>\n");
            script.Append("alert('");
            script.Append(errMessage);
            script.Append("');");
            script.Append("\n </script>");
            // The script is registered under the key "change", and a second registration with the
            // same key in one request is ignored.
            this.RegisterStartupScript("change", script.ToString());
        }

        protected void cboBillType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stored so that SelectItem can reselect this bill type after the list is rebound on a
            // later load.
            Session["gBillTypeCode"] = cboBillType.SelectedItem.Value;
            PopulateDPCode();
            PopulateSubDPCode();
            SelectDPCodes();
        }

        protected void cbodpcode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sub list is rebuilt for the new DP code first, so the composed code uses a sub
            // code that belongs to it.
            PopulateSubDPCode();
            txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + (drpsubdpcode.SelectedItem != null ? drpsubdpcode.SelectedItem.Text.Trim() : "");
            CheckDPCode();
            SyncDPCodeAndDPCombo();
        }
        private void SyncDPCodeAndDPCombo()
        {
            string DP = "";
            string DP1 = "";
            string DP3 = "";

            try
            {


                lblMessage.Text = "";

                if (txtDPCode.Text == "" || txtDPCode.Text == null)
                {
                    // An empty DP text is rebuilt from both lists; this throws if either list has
                    // no selection, and the catch below reports it.
                    txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                    Session["gDPCode"] = txtDPCode.Text;
                }
                else if (txtDPCode.Text.Length == 15)
                {
                    // A 15-character code splits into an 11-character main DP value and a
                    // 4-character sub value. For example, the sub part is the last 4 characters,
                    // read from index 11 to 14.
                    DP = txtDPCode.Text.Trim();

                    DP1 = DP.Substring(0, 11);
                    DP3 = DP.Substring(11, 4);

                    ListItem item = cbodpcode.Items.FindByValue(DP1.ToUpper());
                    int dpindex = cbodpcode.Items.IndexOf(item);
                    if (dpindex >= 0)
                    {
                        cbodpcode.SelectedIndex = dpindex;

                        ListItem item2 = drpsubdpcode.Items.FindByValue(DP3);
                        int dpsubindex = drpsubdpcode.Items.IndexOf(item2);
                        if (dpsubindex >= 0)
                        {
                            drpsubdpcode.SelectedIndex = dpsubindex;
                        }
                        else
                        {
                            // An unmatched sub code leaves the main list's selection in place and
                            // keeps the text, but shows it as not valid.
                            lblMessage.Text = txtDPCode.Text + " is not valid.";
                        }
                    }
                    else
                    {
                        lblMessage.Text = txtDPCode.Text + " is not valid.";
                        cbodpcode.SelectedIndex = -1;
                        txtDPCode.Text = "";

                    }
                }
                else
                {
                    // Any length other than 0 or 15 is reported but left in the text box as typed.
                    lblMessage.Text = txtDPCode.Text + " - Incorrect DP Code";
                }
                txtDPCode.Text = txtDPCode.Text.ToUpper();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        protected void drpsubdpcode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recomposes the DP code from both list selections whenever a sub code is chosen.
            txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
            CheckDPCode();
        }
        #endregion
        #region "Tax Validation  - 26/02/2009"
        private Boolean ValidateForm()
        {
            try
            {
                //Once you get here, ddoCode and dpCode are valid. Sync'd Text and ComboBoxes

                if (CheckDPCode() == false)
                {
                    return false;
                }
               //For Tax -  For Orginial Gross & Recoviery Gross Bill 
                string DetailedHead = txtDPCode.Text.Substring(11, 3);
                string RefP2 = null;

                string billtypesn = cboBillType.SelectedItem.Text;
                
                string DPDetailedHead = txtDPCode.Text.Substring(11, 3);
                // The bill type's value must be numeric for this conversion to succeed.
                Int64 BillType = Convert.ToInt64( cboBillType.SelectedItem.Value);

                // Detailed head "013" is accepted only with bill type value 60000.
                if (BillType != 60000 && DPDetailedHead == "013")
                {
                    lblMessage.Text = billtypesn + " not allowed with Detailed Head code " + DetailedHead;
                    return false;

                }

                string refte1 = txtDPCode.Text.Substring(11, 3);
                // Takes the one character after the first "[" in the bill type's display text. If
                // there is no "[", IndexOf gives -1 and the first character is taken instead.
                RefP2 = billtypesn.Substring(billtypesn.IndexOf("[") + 1, 1);

                Boolean refp2type = counter.doRefp2Check(RefP2, DetailedHead);
                if (refp2type == false)
                {
                    lblMessage.Text = billtypesn + " not allowed with Detailed Head code " + refte1;
                    return false;
                }
                // To validate according to control master
                String Budgetflag = counter.CheckBillBudgeted(cboBillType.SelectedItem.Value);
                Boolean status = false;
                Boolean dobudcheck = false;

                // When the budget check is switched off for the session, validation passes as soon
                // as the detailed head checks succeed.
                if (Session["gBudgetCheckflg"].ToString().Trim().ToLower() == "n")
                    return true;
                //If DO budget check globally enabled and DO Budget check from do mas is enabled, the flag var will be true

                dobudcheck = counter.DOBudgetCheck(txtDOCode.Text, txtDPCode.Text, Session["TOCode"].ToString());
                // A budget flag of "Y" requires a budget check, "N" skips it, and any other value
                // fails validation.
                if (Budgetflag == "Y")
                {
                    if (dobudcheck)
                        status = counter.CheckBudgetAmount1(txtDOCode.Text, txtDPCode.Text, DateTime.Now, Convert.ToDouble(txtBillAmount.Text), Convert.ToInt64(txtTokenNo.Text), Session["TOCode"].ToString());
                    else
                    {
                        // If the DO's own budget check is disabled, a notice is shown but the bill
                        // still passes.
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = "[" + txtDOCode.Text + "] - DO Budget Check is Disabled by Super User";
                        status = true;
                    }

                    if (status)
                    {
                        return true;
                    }
                    else
                    {
                        // A failed budget check clears the DO code, so the user must pick the
                        // drawing officer again.
                        txtDOCode.Text = "";
                        return false;
                    }
                }
                else if (Budgetflag == "N")
                    return true;
                else
                {
                    lblMessage.Text = "Budget type value should be [Y/N]";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any lookup or conversion error fails validation and is shown in both the message
                // label and ErrorLabel1.
                lblMessage.Text = ex.Message;
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return false;
            }
        }

        #endregion

        protected void CboEcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ECS values "1" and "2" lock the amount; choosing another value does not unlock it
            // again.
            if (CboEcs.SelectedItem.Value == "1" || CboEcs.SelectedItem.Value == "2" )
            {
                txtBillAmount.Enabled = false;
            }
        }

        //To get fineanciel year from DB and use the same
        #region : To get fineanciel year from DB and use the same
      
        private void GetFinyear()
        {
            // Selects the token year stored in the control master for the Session's TOCode; a year
            // missing from the list leaves the placeholder selected.
            SqlDataReader dr = bz.ControlMasGet(Session["TOCode"].ToString());
            if (dr.Read())
            {
                string f_year = dr["tokenyear"].ToString().Length > 0 ? dr["tokenyear"].ToString() : "";

                ListItem item = CboTokenYear.Items.FindByValue(f_year.ToString());
                int Findex = CboTokenYear.Items.IndexOf(item);
                if (Findex >= 0)
                {
                    CboTokenYear.SelectedIndex = Findex;
                }
                else
                    lblMessage.Text = "Financial Year not Found";

            }
            // The reader is closed whether or not a row was found.
            dr.Close();
        }

        //To Bind the financial year

        private void BindFinancialYear()
        {
            // The placeholder is inserted after DataBind because binding replaces the list's
            // items; its empty value is what GetTokenDetails tests for.
            ListItem lstitem = new ListItem("--Tokenyear--", "");
            SqlDataReader dr = common.GetAllYear();
            CboTokenYear.DataSource = dr;
            CboTokenYear.DataValueField = "Fin_year";
            CboTokenYear.DataTextField = "Fin_year";
            CboTokenYear.DataBind();
            dr.Close();
            CboTokenYear.Items.Insert(0, lstitem);
        }
        #endregion

    }
}
