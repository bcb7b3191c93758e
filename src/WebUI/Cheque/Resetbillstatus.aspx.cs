/*
 * Lets a user look up a counter bill by a partial token number and, if its status is 11, send a
 * new bill status for it to the business layer. On the first request, Page_Load fills the lookup
 * lists (bill statuses, target statuses for the session's user type, bill types, DO codes and
 * token years) and restores the DO code, DP code and bill type from session. A lookup builds a
 * full numeric token from the selected token year, a year value read for the session's TO code and
 * the zero-padded partial number, then fills fields from the matching row. The DO code text drives
 * the DP code list, whose selection drives the sub-DP list, and the two selections make up the DP
 * code text. Most handlers catch errors and show them on ErrorLabel1.
 */
#region USING DIRECTIVES

using System;

#endregion

#region WEBUI

namespace bravoDor.WebUI.Cheque
{
    public partial class Resetbillstatus : System.Web.UI.Page
    {
        #region MEMBER VARIABLES

        /// <summary>
        /// Business-layer objects are created once per page instance, so each request gets fresh
        /// ones; bz serves status and counter lookups, common serves year data and counter serves
        /// bill type, DO and DP code data.
        /// </summary>
        private bravoDor.BusinessRules.MasterBZ bz = new bravoDor.BusinessRules.MasterBZ();
        private bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
        private bravoDor.BusinessRules.CounterBZ counter = new bravoDor.BusinessRules.CounterBZ();

        #endregion

        #region PRIVATE VARIABLES

        private int oldbillstatus = new int();

        #endregion
                
        #region PROTECTED METHODS

        /// <summary>
        /// Binding runs only on the first request because the lists keep their items and selections
        /// across postbacks through view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!(IsPostBack))
            {
                // Bill types and DO codes are bound before the DP code steps below, because
                // PopulateDPCode and SelectDPCodes read cboBillType.SelectedItem and
                // SyncDOCodeAndDOCombo reads cboDrawingOfficer.
                BindBillStatus();
                BindSetBillStatus(Convert.ToInt16(Session["userTypeid"]));
                BindBillTypes();
                BindDDOCodes();

                txtDOCode.Text = (Session["gDOCode"]) == null ? "" : Session["gDOCode"].ToString();
                txtDPCode.Text = (Session["gDPCode"]) == null ? "" : Session["gDPCode"].ToString();

                // The order matters: the DO code must be settled first, the DP list is filled from
                // it, the sub-DP list from the DP selection, and SelectDPCodes then builds the DP
                // code text from both lists.
                SyncDOCodeAndDOCombo();
                PopulateDPCode();
                PopulateSubDPCode();
                SelectDPCodes();
                // BindFinancialYear must run before GetFinyear, which searches the items this call
                // binds.
                BindFinancialYear();
                GetFinyear();
            }
        }

        #endregion

        #region PRIVATE METHODS

        private void BindBillStatus()
        {
            drpBillStatus.DataSource = bz.BillStatusMasGet();
            drpBillStatus.DataTextField = "BillStatusDesc";
            drpBillStatus.DataValueField = "BillStatus";
            drpBillStatus.DataBind();
        }

        /// <summary>
        /// The target statuses offered depend on the user type held in session; GetTokenDetails
        /// calls this again, which rebinds the list and drops any earlier choice.
        /// </summary>
        private void BindSetBillStatus(Int16 UserTypeID)
        {
            drpSetBillStatus.DataSource = bz.AvailableBillStatus(UserTypeID);
            drpSetBillStatus.DataTextField = "BillStatusDesc";
            drpSetBillStatus.DataValueField = "BillStatus";
            drpSetBillStatus.DataBind();
        }

        private void BindBillTypes()
        {
            using (System.Data.SqlClient.SqlDataReader objBillType = counter.GetBillType())
            {
                cboBillType.DataSource = objBillType;
                cboBillType.DataValueField = "BillType";
                cboBillType.DataTextField = "BillDesc";
                cboBillType.DataBind();
            }
            // Restores the bill type remembered in session by cboBillType_SelectedIndexChanged, so
            // the choice carries over to later visits of the page.
            SelectItem();
        }

        private void SelectItem()
        {
            if ((cboBillType.Items.Count > 0) && (Session["gBillTypeCode"] != null))
            {
                System.Web.UI.WebControls.ListItem li;
                // If the stored value is not in the list, FindByValue returns null, IndexOf gives
                // -1 and the selection is cleared.
                li = cboBillType.Items.FindByValue((String)Session["gBillTypeCode"]);
                cboBillType.SelectedIndex = cboBillType.Items.IndexOf(li);
            }
        }

        private void BindDDOCodes()
        {
            using (System.Data.SqlClient.SqlDataReader objProcessedBy = counter.GetAllDOCodes(Session["TOCode"].ToString()))
            {
                cboDrawingOfficer.DataSource = objProcessedBy;
                cboDrawingOfficer.DataValueField = "DOCode";
                cboDrawingOfficer.DataTextField = "DODesc";
                cboDrawingOfficer.DataBind();
            }
        }

        /// <summary>
        /// The token sent is whatever txtTokenNo holds; after a lookup it holds the full token read
        /// from the row, not the partial one the user typed. Blank or non-numeric amount, counter
        /// or token text makes Convert throw, which btnSave_Click shows on ErrorLabel1.
        /// </summary>
        public void SaveRecord()
        {
            if (bz.Resetbillforcheque(Convert.ToInt64(txtTokenNo.Text), Convert.ToInt16(drpBillStatus.SelectedValue),
                                        Convert.ToInt16(drpSetBillStatus.SelectedValue), Session["UserId"].ToString(), Session["TOCode"].ToString(), txtDPCode.Text, txtDOCode.Text, cboBillType.SelectedItem.Value, Convert.ToInt64(txtBillAmount.Text), Convert.ToInt32(txtCounterID.Text), CboEcs.SelectedItem.Value))
            {
                lblMessage.Text = "Bill Status Updated successfully.";
                // Save is disabled after a successful update, so another lookup is needed before
                // the next save.
                ClearForm();
                txtTokenNo.Enabled = true;
                btnSave.Enabled = false;
            }
            else
            {
                lblMessage.Text = "Updation failed...";
            }
        }
        

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // Clears any earlier message so that only the result of this save is shown.
            lblMessage.Text = null;
            try
            {
                SaveRecord();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                GetTokenDetails();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
            txtTokenNo.Enabled = true;
            lblMessage.Text = "";
            btnSave.Enabled = false; 

        }

        /// <summary>
        /// Unlike ClrForm, this also clears the token box and the ECS selection, returning the page
        /// to its starting state.
        /// </summary>
        private void ClearForm()
        {
            txtTokenNo.Text = null;
            txtDPCode.Text = null;
            txtDOCode.Text = null;
            txtBillType.Text = null;
            txtBillAmount.Text = null;
            txtCounterID.Text = null;
            CboEcs.SelectedIndex = -1;

        }

        /// <summary>
        /// Typing in the token box starts the same lookup as the search button, with the same error
        /// handling.
        /// </summary>
        protected void txtTokenNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                GetTokenDetails();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void GetTokenDetails()
        {
            // Only the partial token of up to seven characters is accepted, because GetFullTokenNo
            // pads it to seven digits. Once a lookup succeeds, the box holds the full token, so a
            // new search without Cancel stops here.
            if (txtTokenNo.Text.Length > 7)
            {
                lblMessage.Text = "Enter only Part of the Token Number";
            }
            else
            {
                lblMessage.Text = "";
                // ClrForm leaves the token box alone, because GetFullTokenNo reads it next.
                ClrForm();
                // Save is enabled before the lookup, and each branch that finds nothing to edit
                // disables it again.
                btnSave.Enabled = true;
                long fulltoken = GetFullTokenNo();
                using (System.Data.SqlClient.SqlDataReader objItemMaster = bz.CounterGet(fulltoken))
                if (objItemMaster.Read())
                {
                    // Only a row whose billstatus is 11 is loaded for editing; any other status
                    // ends with a message and Save disabled.
                    if(Convert.ToInt16(objItemMaster["billstatus"].ToString()) == 11)
                    {
                        // Columns are read by position: 0 token, 1 DP code, 2 DO code, 3 bill
                        // type, 4 amount, 5 counter ID; a DBNull column becomes an empty string.
                        txtTokenNo.Text = objItemMaster.IsDBNull(0) ? "" : objItemMaster.GetValue(0).ToString();
                        txtDPCode.Text = objItemMaster.IsDBNull(1) ? "" : objItemMaster.GetString(1);
                        txtDOCode.Text = objItemMaster.IsDBNull(2) ? "" : objItemMaster.GetString(2);
                        txtBillType.Text = objItemMaster.IsDBNull(3) ? "" : objItemMaster.GetString(3);
                        txtBillAmount.Text = objItemMaster.IsDBNull(4) ? "" : objItemMaster.GetValue(4).ToString();
                        txtCounterID.Text = objItemMaster.IsDBNull(5) ? "" : objItemMaster.GetValue(5).ToString();

                        // The selection is cleared first because a DropDownList with two items
                        // marked Selected throws when rendered.
                        CboEcs.SelectedIndex = -1;
                        CboEcs.Items.FindByValue(objItemMaster["ecs"].ToString()).Selected = true;                  

                        string BillType = objItemMaster.IsDBNull(3) ? "" : objItemMaster.GetString(3);
                        string BillStatus = objItemMaster["Billstatus"].ToString();
                        

                        System.Web.UI.WebControls.ListItem li;
                        li = cboBillType.Items.FindByValue(BillType);
                        cboBillType.SelectedIndex = cboBillType.Items.IndexOf(li);

                        System.Web.UI.WebControls.ListItem dom;
                        dom = drpBillStatus.Items.FindByValue(BillStatus);
                        drpBillStatus.SelectedIndex = drpBillStatus.Items.IndexOf(dom);

                        // Rebinding here resets the target status list to what the session's user
                        // type may set.
                        BindSetBillStatus(Convert.ToInt16(Session["userTypeid"]));

                        // The DO and DP lists are refreshed to match the codes just loaded, so the
                        // form stays consistent with the row.
                        SyncDOCodeAndDOCombo();
                        PopulateDPCode();
                        PopulateSubDPCode();

                        // The loaded fields are locked so that only the status choice changes
                        // before saving.
                        txtDPCode.Enabled = false;
                        txtDOCode.Enabled = false;
                        txtBillType.Enabled = false;
                        txtBillAmount.Enabled = false;
                        txtCounterID.Enabled = false;
                        CboEcs.Enabled = false;
                    }
                    else
                    {
                        lblMessage.Text = "You can modify only Cheque Amount not tallied bills";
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


        /// <summary>
        /// Clears only the fields that a lookup fills, keeping the token and the ECS selection.
        /// </summary>
        private void ClrForm()
        {
            txtDPCode.Text = null;
            txtDOCode.Text = null;
            txtBillType.Text = null;
            txtBillAmount.Text = null;
            txtCounterID.Text = null;
        }


        /// <summary>
        /// Builds the full token as token-year text, then year value, then the seven-digit padded
        /// partial token. For example, partial token "45" becomes "0000045" and is appended to the
        /// selected year text and the year string from the first column. If the reader returns no
        /// row, the year part is left out; any non-digit text makes Convert.ToInt64 throw.
        /// </summary>
        private long GetFullTokenNo()
        {
            //txtTokenNo.Text - Partial token given by the user
            //TOCode - Treasury Code
            string tok = null;
            string finYear = null;
            tok = txtTokenNo.Text;
            using (System.Data.SqlClient.SqlDataReader objFin = common.GetFullTokenNo(Session["TOCode"].ToString()))
            if (objFin.Read())
            {
                finYear = objFin.IsDBNull(0) ? "" : objFin.GetString(0);
            }
            // Padding to a fixed width keeps the digits of the partial token in the same positions
            // of the final number whatever its length.
            tok = tok.PadLeft(7, '0');
            tok = CboTokenYear.SelectedItem.Text + finYear + tok;
            return Convert.ToInt64(tok);
        }


        protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
        {
            // Stores the typed DO code in session so Page_Load can restore it on a later visit.
            Session["gDOCode"] = txtDOCode.Text;
            SyncDOCodeAndDOCombo();
            PopulateDPCode();
            PopulateSubDPCode();
            SelectDPCodes();
        }

        protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clearing the text makes SyncDOCodeAndDOCombo take the DO code from the newly
            // selected combo item instead of checking the old text.
            txtDOCode.Text = "";
            SyncDOCodeAndDOCombo();
            PopulateDPCode();
            PopulateSubDPCode();
            SelectDPCodes();
        }

        /// <summary>
        /// Fills the DP code list for the current bill type, DO code and session TO code; the
        /// reader is disposed in finally, whether binding succeeds or not.
        /// </summary>
        private void PopulateDPCode()
        {
            System.Data.SqlClient.SqlDataReader objDPCode = null;
            try
            {
                objDPCode = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, txtDOCode.Text, Session["TOCode"].ToString());
                cbodpcode.DataSource = objDPCode;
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
                if (objDPCode != null)
                    objDPCode.Dispose();
            }
        }

        private void PopulateSubDPCode()
        {
            System.Data.SqlClient.SqlDataReader objSubDPCode = null;
            try
            {
                // When no DP code is selected, SelectedIndex is -1 and an empty DP code is passed
                // on to the lookup.
                objSubDPCode = counter.GetSubDPCode(cboBillType.SelectedItem.Value, (cbodpcode.SelectedIndex.ToString() != "-1" ? cbodpcode.SelectedItem.Value : ""), txtDOCode.Text, Session["TOCode"].ToString());
                drpsubdpcode.DataSource = objSubDPCode;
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
                if (objSubDPCode != null)
                    objSubDPCode.Dispose();
            }
        }

        /// <summary>
        /// Queries the same DP code data as PopulateDPCode just to test whether any row exists. The
        /// DP code text is built from the two lists only when there is a row and the sub-DP list is
        /// not empty; otherwise the text is cleared and a missing-entry message is shown.
        /// </summary>
        private void SelectDPCodes()
        {
            System.Data.SqlClient.SqlDataReader objDPCode = null;
            try
            {
                objDPCode = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, txtDOCode.Text, Session["TOCode"].ToString());
                if ((objDPCode.Read()) && (drpsubdpcode.Items.Count > 0))
                {
                    txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                    CheckDPCode();
                }

                else
                {
                    string DOCode;
                    DOCode = txtDOCode.Text;
                    txtDPCode.Text = "";
                    // The DO code is HTML-encoded because the label renders its text as markup, so
                    // typed text is shown literally.
                    lblMessage.Text = "DPCodes Master Entry for " + System.Web.HttpUtility.HtmlEncode(DOCode) + " not entered";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (objDPCode != null)
                    objDPCode.Dispose();
            }

        }

        /// <summary>
        /// A DP code is valid when counter.GetDPCode returns a non-empty DO code for it. A null or
        /// empty result, or an exception, gives false, and the message or the error label says why.
        /// </summary>
        private bool CheckDPCode()
        {
            try
            {
                string doCode = null;
                string dpCode = txtDPCode.Text;
                doCode = counter.GetDPCode(dpCode); //Check if the DPCode is valid.Gets the DOCode corresponding to the DPCode

                if ((doCode == null) || (doCode == ""))
                {
                    lblMessage.Text = "DP Code " + System.Web.HttpUtility.HtmlEncode(txtDPCode.Text) + " is not valid.";
                    return false;
                }
                else if (doCode != null)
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
            return false;
        }

        /// <summary>
        /// An empty DO code text is filled from the drawing officer combo and saved in session. A
        /// typed code is matched in upper case against the combo values: a match selects that item,
        /// and no match clears both the selection and the text.
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            lblMessage.Text = "";

            if ((txtDOCode.Text == "") || (txtDOCode.Text == null))
            {
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = txtDOCode.Text;
            }
            else
            {
                System.Web.UI.WebControls.ListItem li;
                li = cboDrawingOfficer.Items.FindByValue((txtDOCode.Text.ToUpper()));
                int i = cboDrawingOfficer.Items.IndexOf(li);
                if (i >= 0)
                {
                    cboDrawingOfficer.SelectedIndex = i;
                }
                else
                {
                    lblMessage.Text = System.Web.HttpUtility.HtmlEncode(txtDOCode.Text) + " is not valid.";
                    cboDrawingOfficer.SelectedIndex = -1;
                    txtDOCode.Text = "";
                }
            }
            // The text is upper-cased after the lookup, so a code typed in lower case matches and
            // is shown in upper case.
            txtDOCode.Text = txtDOCode.Text.ToUpper();
        }

        private void ErrorAlert(string errMessage)
        {
            // Single quotes are swapped for double quotes so that the message cannot end the
            // single-quoted JavaScript string in alert('...').
            errMessage = errMessage.Replace("'", "\"");

            System.Text.StringBuilder msg = new System.Text.StringBuilder();
            msg.Append("<script language='JavaScript'>\n");
            msg.Append("alert('");
            msg.Append(errMessage);
            msg.Append("');");
            msg.Append("\n </script>");

            // Scripts are registered under the key "change", so a second registration with that
            // key in the same request is ignored.
            this.RegisterStartupScript("change", msg.ToString());
        }

        protected void cboBillType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Remembered in session so SelectItem can reselect this bill type on a later first
            // load.
            Session["gBillTypeCode"] = cboBillType.SelectedItem.Value;
            PopulateDPCode();
            PopulateSubDPCode();
            SelectDPCodes();

        }

        /// <summary>
        /// The sub-DP list is rebound before composing, so the composed code uses a sub code that
        /// belongs to the newly chosen DP code.
        /// </summary>
        protected void cbodpcode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            PopulateSubDPCode();
            txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
            CheckDPCode();
            SyncDPCodeAndDPCombo();
        }

        /// <summary>
        /// A 15-character DP code is split into its first 11 characters, matched against cbodpcode
        /// values, and its last 4, matched against drpsubdpcode values. An empty text is rebuilt
        /// from the two lists and stored in session; any other length only shows an "Incorrect DP
        /// Code" message.
        /// </summary>
        private void SyncDPCodeAndDPCombo()
        {
            string fullDPcode = "";
            string subdpcode = "";
            string dpcode = "";
            try
            {
                lblMessage.Text = "";
                if ((txtDPCode.Text == "") || (txtDPCode.Text == null))
                {
                    txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                    Session["gDPCode"] = txtDPCode.Text;
                }
                else if (txtDPCode.Text.Length == 15)
                {
                    fullDPcode = txtDPCode.Text.Trim();
                    // For a 15-character code, Substring(0, 11) takes characters 0 to 10 and
                    // Substring(11, 4) takes characters 11 to 14.
                    subdpcode = fullDPcode.Substring(0, 11);
                    dpcode = fullDPcode.Substring(11, 4);
                    int index;
                    System.Web.UI.WebControls.ListItem li;
                    li = cbodpcode.Items.FindByValue((subdpcode.ToUpper()));
                    index = cbodpcode.Items.IndexOf(li);
                    if (index >= 0)
                    {
                        cbodpcode.SelectedIndex = index;
                        System.Web.UI.WebControls.ListItem liCode;
                        liCode = drpsubdpcode.Items.FindByValue(dpcode);
                        int indexCode = drpsubdpcode.Items.IndexOf(liCode);
                        if (indexCode >= 0)
                        {
                            drpsubdpcode.SelectedIndex = indexCode;
                        }
                        else
                        {
                            lblMessage.Text = System.Web.HttpUtility.HtmlEncode(txtDPCode.Text) + " is not valid.";
                        }
                    }
                    else
                    {
                        lblMessage.Text = System.Web.HttpUtility.HtmlEncode(txtDPCode.Text) + " is not valid.";
                        // An unknown first part clears both the DP selection and the text; an
                        // unknown last part keeps the DP selection and only shows a message.
                        cbodpcode.SelectedIndex = -1;
                        txtDPCode.Text = "";
                    }
                }
                else
                {
                    lblMessage.Text = System.Web.HttpUtility.HtmlEncode(txtDPCode.Text) + " - Incorrect DP Code";
                }

                txtDPCode.Text = txtDPCode.Text.ToUpper();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void drpsubdpcode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
            CheckDPCode();
        }


        /// <summary>
        /// Checks, in order, that the DP code is valid, that the detail head code allows the bill
        /// type, that the RBI check passes, and then the budget rules.
        /// </summary>
        private bool ValidateForm()
        {
            try
            {
                if (!CheckDPCode())
                    return false;

                string detailHeadCode;
                // The detail head code is the three characters at positions 11 to 13 of the DP
                // code, the first three of the four-character sub code.
                detailHeadCode = txtDPCode.Text.Substring(11, 3);

                string BillDesc;
                string RBIFlag = null;
                BillDesc = cboBillType.SelectedItem.Text;
                string code = txtDPCode.Text.Substring(11, 3);
                long BillTypeCode = Convert.ToInt64(cboBillType.SelectedItem.Value);

                // Detail head code "013" is accepted only with bill type code 60000.
                if ((BillTypeCode != 60000) && (code == "013"))
                {
                    lblMessage.Text = BillDesc + " not allowed with Detailed Head code " + System.Web.HttpUtility.HtmlEncode(detailHeadCode);
                    return false;
                }

                string RBICode = txtDPCode.Text.Substring(11, 3);
                // The RBI flag is the character just after the first "[" in the bill description;
                // if there is no "[", IndexOf returns -1, so the index becomes 0 and the first
                // character is taken.
                RBIFlag = BillDesc.Substring(BillDesc.IndexOf("[") + 1, 1);


                bool RBIStatus;

                RBIStatus = counter.doRefp2Check(RBIFlag, detailHeadCode);
                if (RBIStatus == false)
                {
                    {
                        lblMessage.Text = BillDesc + " not allowed with Detailed Head code " + System.Web.HttpUtility.HtmlEncode(RBICode);
                    }
                    return false;

                }

                string BudgetFlag = counter.CheckBillBudgeted(cboBillType.SelectedItem.Value);

                bool bStatus = false;
                bool DOBudgetCheckStatus = false;


                // A session budget flag of "n" (any case, spaces trimmed) skips every budget check
                // once the earlier checks have passed.
                if (Session["gBudgetCheckflg"].ToString().Trim().ToLower() == "n")
                    return true;

                DOBudgetCheckStatus = counter.DOBudgetCheck(txtDOCode.Text, txtDPCode.Text, Session["TOCode"].ToString());

                // Bill types with budget flag "Y" go through the DO budget check: if it is
                // enabled, the amount is checked against the budget; if it is disabled, a notice
                // is shown and the bill passes. Flag "N" passes, and any other value fails.
                if (BudgetFlag == "Y")
                {
                    if (DOBudgetCheckStatus == true)
                    {                        
                        bStatus = counter.CheckBudgetAmount1(txtDOCode.Text, txtDPCode.Text, DateTime.Now, Convert.ToDouble(txtBillAmount.Text), Convert.ToInt64(txtTokenNo.Text), Session["TOCode"].ToString());                                               
                        
                    }                    
                    else
                    {                        
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = "[" + txtDOCode.Text + "]" + " - DO Budget Check is Disabled by Super User";
                        
                        bStatus = true;
                        
                    }

                    if (bStatus == true)
                    {
                        return true;
                    }
                    else
                    {
                        // A failed amount check clears the DO code text, so the DO code must be
                        // entered again.
                        txtDOCode.Text = "";
                        return false;
                    }

                }
                else if (BudgetFlag == "N")
                {
                    return true;
                }
                else
                {
                    lblMessage.Text = "Budget type value should be [Y/N]";
                    return false;
                }



            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return true;
            }

        }

        protected void CboEcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ECS values "1" and "2" lock the amount box; choosing any other value does not unlock
            // it here.
            if (CboEcs.SelectedItem.Value == "1" || CboEcs.SelectedItem.Value == "2")
                txtBillAmount.Enabled = false;
        }

        /// <summary>
        /// Selects the token year recorded for the session's TO code. An empty tokenyear matches
        /// the placeholder item, whose value is "", and a value that is not in the list leaves the
        /// selection alone and shows a message.
        /// </summary>
        private void GetFinyear()
        {
            using (System.Data.SqlClient.SqlDataReader objContMasL = bz.ControlMasGet(Session["TOCode"].ToString()))
            if (objContMasL.Read())
            {
                string FinYear = (objContMasL["tokenyear"].ToString().Length > 0) ? objContMasL["tokenyear"].ToString() : "";
                System.Web.UI.WebControls.ListItem Liitem;
                Liitem = CboTokenYear.Items.FindByValue(FinYear.ToString());
                int idex = CboTokenYear.Items.IndexOf(Liitem);
                if (idex >= 0)
                {
                    CboTokenYear.SelectedIndex = idex;
                }
                else
                {
                    lblMessage.Text = "Financial Year not Found";
                }
            }

        }

        private void BindFinancialYear()
        {
            System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("--Tokenyear--", "");
            using (System.Data.SqlClient.SqlDataReader objTokenYear = common.GetAllYear())
            {
                CboTokenYear.DataSource = objTokenYear;
                CboTokenYear.DataValueField = "Fin_year";
                CboTokenYear.DataTextField = "Fin_year";
                CboTokenYear.DataBind();
            }
            // The placeholder is inserted after DataBind, because binding replaces the items
            // already in the list.
            CboTokenYear.Items.Insert(0, li);
        }
        #endregion
    }
}
#endregion
