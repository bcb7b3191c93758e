/*
 * Lets an audit user look up a counter bill by the short part of its token number and record a new
 * bill status for it. On first load it fills the status, bill type, drawing-officer, DP-code and
 * token-year lists, and restores the DO code, DP code and bill type kept in session. A search, or
 * a change in the token box, builds the full token number from the selected year, a value read for
 * the session's TOCode and the typed part. It then loads the counter row and enables Save only
 * when the user type may reset that row's status. Save re-reads the row, repeats the permission
 * check and writes a status history row, while the DO, DP and sub-DP boxes and lists are kept in
 * step by handlers that rebuild the dependent lists in a fixed order.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data.SqlClient;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.audit
{
    public partial class AuditResetBillStatus : System.Web.UI.Page
    {
        /// <summary>
        /// Business-rule objects created per page instance: bz serves the bill status lists,
        /// counter rows and the status history insert; counter serves the bill type, DO and DP code
        /// lookups; common supplies the token-year parts.
        /// </summary>
        MasterBZ bz = new MasterBZ();
        CommonBZ common = new CommonBZ();
        CounterBZ counter = new CounterBZ();
        Int32 oldbillstatus;
        protected void Page_Load(object sender, EventArgs e)
        {
            AppGlobal.APP_MODE appmode = (AppGlobal.APP_MODE)Session["appmode"];

            // Reset on every request, postbacks included, so only messages raised by the current
            // request are shown.
            ErrorLabel1.Visible = false;
            lblMessage.Text = "";
            // Lists are bound only on the first request; on postbacks the event handlers rebuild
            // just the lists that depend on the changed value.
            if (!IsPostBack)
            {
                BindBillStatus();
                // The target-status list depends on the user type, while drpBillStatus lists every
                // status for display.
                BindSetBillStatus(Convert.ToInt16(Session["userTypeid"]));
                // Bill types are bound before the DO and DP steps, because PopulateDPCode,
                // PopulateSubDPCode and SelectDPCodes read cboBillType.SelectedItem.
                BindBillTypes();
                
                // The DO list must be filled before SyncDOCodeAndDOCombo, which either copies the
                // combo's selected value into an empty txtDOCode or looks the typed code up in the
                // combo.
                BindDDOCodes();
                txtDOCode.Text = (Session["gDOCode"] == null ? "" : Session["gDOCode"].ToString());
                txtDPCode.Text = (Session["gDPCode"] == null ? "" : Session["gDPCode"].ToString());
                // Order matters: the DO code is settled first, the DP list is filtered by it, the
                // sub-DP list by the DP selection, and SelectDPCodes then overwrites txtDPCode,
                // either with the two selections joined or with an empty string and a message when
                // no DP entry exists.
                SyncDOCodeAndDOCombo();
                PopulateDPCode();
                PopulateSubDPCode();
                SelectDPCodes();

                // The year list is bound before GetFinyear, which can only select an item already
                // in the list.
                BindFinancialYear();
                GetFinyear();
            }
        }
        /// <summary>
        /// Lists every bill status; GetTokenDetails selects the loaded bill's current status here,
        /// while the new status comes from drpSetBillStatus.
        /// </summary>
        private void BindBillStatus()
        {
            drpBillStatus.DataSource = bz.BillStatusMasGet();
            drpBillStatus.DataTextField = "BillStatusDesc";
            drpBillStatus.DataValueField = "BillStatus";
            drpBillStatus.DataBind();
        }
        /// <summary>
        /// Fills the target-status choices with what bz.AvailableBillStatus returns for the given
        /// user type; SaveRecord writes the selected value as the new status.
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
            // DataBind reads the reader to the end, so it can be disposed as soon as binding
            // returns; the session's bill type is then reselected.
            using (SqlDataReader oR = counter.GetBillType())
            {
                this.cboBillType.DataSource = oR;
                this.cboBillType.DataValueField = "BillType";
                this.cboBillType.DataTextField = "BillDesc";
                cboBillType.DataBind();
            }
            SelectItem();
        }
        /// <summary>
        /// Restores the bill type last chosen in this session. If that code is not in the list,
        /// FindByValue gives null, IndexOf gives -1 and the selection is cleared.
        /// </summary>
        private void SelectItem()
        {

            if (this.cboBillType.Items.Count > 0 && Session["gBillTypeCode"] != null)
            {
                ListItem li = cboBillType.Items.FindByValue((String)Session["gBillTypeCode"]);
                int SelectedIndex = cboBillType.Items.IndexOf(li);
                this.cboBillType.SelectedIndex = SelectedIndex;
            }
        }
        private void BindDDOCodes()
        {
            // Drawing officers are limited to the session's TOCode; Session["TOCode"] must be set,
            // or ToString throws.
            using (SqlDataReader orDDO = counter.GetAllDOCodes(Session["TOCode"].ToString()))
            {
                this.cboDrawingOfficer.DataSource = orDDO;
                this.cboDrawingOfficer.DataValueField = "DOCode";
                this.cboDrawingOfficer.DataTextField = "DODesc";
                this.cboDrawingOfficer.DataBind();
            }
        }
        /// <summary>
        /// Decides whether the user type may reset a bill in the given status. Because of the
        /// leading BillStatus &lt; 7 test, the pairs that pass are type 2 with 1 or 2, type 3 with
        /// 3 or 4, and type 4 with 5 or 6; any other user type gets false.
        /// </summary>
        private Boolean CanResetBillStatus(Int32 UserType, Int32 BillStatus)
        {
            return BillStatus < 7 &&
                ((UserType == 2 && (BillStatus == 1 || BillStatus == 2)) || (UserType == 3 && (BillStatus == 3 || BillStatus == 4 || BillStatus == 20)) || (UserType == 4 && (BillStatus == 5 || BillStatus == 6 || BillStatus == 21)));
        }
        /// <summary>
        /// Writes the status change for the token shown on the form. txtTokenNo is parsed as the
        /// full number, which holds once GetTokenDetails has written column 0 of the counter row
        /// back into it; conversion errors from empty or non-numeric boxes propagate to
        /// btnSave_Click.
        /// </summary>
        public void SaveRecord()
        {
            Int64 tokenNo = Convert.ToInt64(txtTokenNo.Text);
            Int16 currentStatus;
            // The row is read again and the permission test repeated, so a bill whose status
            // changed after the search, or a token typed without a search, is refused and Save is
            // disabled.
            using (SqlDataReader oR = bz.CounterGet(tokenNo))
            {
                if (!oR.Read() || !CanResetBillStatus(Convert.ToInt16(Session["userTypeid"]), Convert.ToInt16(oR["billstatus"])))
                {
                    lblMessage.Text = "You can not access this tokenno, Check Bill Status";
                    btnSave.Enabled = false;
                    return;
                }
                currentStatus = Convert.ToInt16(oR["billstatus"]);
            }

            // The insert receives the status read just now as the old value and the
            // drpSetBillStatus choice as the new one, together with the user, TOCode and the
            // form's DP, DO, bill type, amount, counter ID and ECS values.
            if (bz.CounterBillStatusHistoryIns(tokenNo, currentStatus, Convert.ToInt16(this.drpSetBillStatus.SelectedValue), Session["UserId"].ToString(), Session["TOCode"].ToString(), this.txtDPCode.Text, this.txtDOCode.Text, this.cboBillType.SelectedItem.Value, Convert.ToInt64(this.txtBillAmount.Text), Convert.ToInt32(this.txtCounterID.Text),this.CboEcs.SelectedItem.Value))
            {
                lblMessage.Text = "Bill Status Updated successfully.";
                // On success the whole form is cleared, token number included, so a further save
                // needs a new search.
                ClearForm();
                this.txtTokenNo.Enabled = true;
                btnSave.Enabled = false;
            }
            else
                lblMessage.Text = "Updation failed...";

        }
        /// <summary>
        /// Any exception from SaveRecord, such as a failed number conversion or a database error,
        /// is shown in ErrorLabel1 instead of ending the request.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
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
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            GetTokenDetails();

        }
        /// <summary>
        /// Clears the form and keeps Save disabled until another successful search enables it.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
            this.txtTokenNo.Enabled = true;
            this.lblMessage.Text = "";
            btnSave.Enabled = false;
        }

        /// <summary>
        /// Empties the token box as well and clears the ECS selection; ClrForm below keeps both.
        /// </summary>
        private void ClearForm()
        {
            this.txtTokenNo.Text = null;
            this.txtDPCode.Text = null;
            this.txtDOCode.Text = null;
            this.txtBillType.Text = null;
            this.txtBillAmount.Text = null;
            this.txtCounterID.Text = null;
            this.CboEcs.SelectedIndex = -1;

        }
        protected void txtTokenNo_TextChanged(object sender, EventArgs e)
        {
            GetTokenDetails();
           
        }
        /// <summary>
        /// Shared by the search button and the token box's TextChanged handler. Save is enabled up
        /// front and turned off again on each refusal path, so it stays on only when a row is found
        /// and the user type may reset its status.
        /// </summary>
        private void GetTokenDetails()
        {
            // Only the short part of the token, up to seven characters, is accepted, so
            // GetFullTokenNo's padding always yields exactly seven characters.
            if (txtTokenNo.Text.Length > 7)
            {
                lblMessage.Text = "Enter only Part of the Token Number";
                return;
            }
            else
                lblMessage.Text = "";
            // The empty value belongs to the placeholder inserted by BindFinancialYear.
            if (CboTokenYear.SelectedValue == "")
            {
                lblMessage.Text = "Select the Token Year";
                return;
            }
            // Clears the details but keeps the typed token part, which GetFullTokenNo still reads.
            ClrForm();
            btnSave.Enabled = true;
            Int64 TotalTokenNumber = 0;
            TotalTokenNumber = GetFullTokenNo(); //10000000018
            using (SqlDataReader oR = bz.CounterGet(TotalTokenNumber))
            {
            if (oR.Read())
            {
                // Statuses of 7 or more take the already-passed branch for every user type.
                if (Convert.ToInt16(oR["billstatus"].ToString()) < 7)
                {
                    Int32 UserType = Convert.ToInt16( Session["userTypeid"]);
                    Int32 BillStatus = Convert.ToInt16(oR["billstatus"]);
                    // Same rule as CanResetBillStatus, applied here before the form is filled.
                    if ((UserType == 2 && (BillStatus == 1 || BillStatus == 2)) || (UserType == 3 && (BillStatus == 3 || BillStatus == 4 || BillStatus == 20)) || (UserType == 4 && (BillStatus == 5 || BillStatus == 6 || BillStatus == 21)))
                    {
                        // Column 0 replaces the typed short part, which is what lets SaveRecord
                        // parse txtTokenNo as the full token number.
                        this.txtTokenNo.Text = oR.IsDBNull(0) ? "" : oR.GetValue(0).ToString();
                        this.txtDPCode.Text = oR.IsDBNull(1) ? "" : oR.GetString(1);
                        this.txtDOCode.Text = oR.IsDBNull(2) ? "" : oR.GetString(2);
                        this.txtBillType.Text = oR.IsDBNull(3) ? "" : oR.GetString(3);
                        this.txtBillAmount.Text = oR.IsDBNull(4) ? "" : oR.GetValue(4).ToString();
                        this.txtCounterID.Text = oR.IsDBNull(5) ? "" : oR.GetValue(5).ToString();
                        // Clearing the selection first leaves just one selected item; a
                        // DropDownList with more than one selected item throws when rendered.
                        this.CboEcs.SelectedIndex = -1;
                        this.CboEcs.Items.FindByValue(oR["ecs"].ToString()).Selected = true;
                        // The bill type code from column 3 selects cboBillType; an unlisted code
                        // gives index -1 and clears the selection.
                        String BillTypecode = oR.IsDBNull(3) ? "" : oR.GetString(3);
                        ListItem li1 = cboBillType.Items.FindByValue(BillTypecode);
                        int SelectedIndex1 = cboBillType.Items.IndexOf(li1);
                        this.cboBillType.SelectedIndex = SelectedIndex1;


                        // The DO, DP and sub-DP lists are rebuilt for the loaded bill's DO code
                        // and bill type; SelectDPCodes is not called, so txtDPCode keeps the row's
                        // own DP code from column 1.
                        SyncDOCodeAndDOCombo();
                        PopulateDPCode();
                        PopulateSubDPCode();
                        // Shows the bill's current status from column 6 in drpBillStatus.
                        this.drpBillStatus.SelectedValue = oR.IsDBNull(6) ? "" : oR.GetValue(6).ToString();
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
        /// <summary>
        /// Clears only the detail boxes, so a failed lookup leaves no details from an earlier token
        /// on screen.
        /// </summary>
        private void ClrForm()
        {
            this.txtDPCode.Text = null;
            this.txtDOCode.Text = null;
            this.txtBillType.Text = null;
            this.txtBillAmount.Text = null;
            this.txtCounterID.Text = null;

        }
        /// <summary>
        /// Joins three texts into the full token number: the selected year text, the first column
        /// read by common.GetFullTokenNo for the TOCode, and the typed part left-padded with zeros
        /// to seven characters. For example, list text 12, a read value 34 and typed 18 give
        /// 12340000018. If no row is read, TokenYear stays null and adds nothing to the
        /// concatenation.
        /// </summary>
        private Int64 GetFullTokenNo()
        {
            String DistrictCode = null; String TokenYear = null;
            DistrictCode = txtTokenNo.Text; //10000018
            using (SqlDataReader oR = common.GetFullTokenNo(Session["TOCode"].ToString()))
            if (oR.Read())
            {
                TokenYear = oR.IsDBNull(0) ? "" : oR.GetString(0);
            }
            DistrictCode = DistrictCode.PadLeft(7, '0'); //0000018
            // The year comes from the list text; GetTokenDetails has refused the "--Tokenyear--"
            // placeholder.
            DistrictCode = CboTokenYear.SelectedItem.Text + TokenYear + DistrictCode; ///10 +10+ 0000018          
            // Non-digit characters in the typed part make Convert.ToInt64 throw a FormatException.
            return Convert.ToInt64(DistrictCode);
        }
        /// <summary>
        /// Keeps the typed DO code in session so Page_Load restores it on a later first load, then
        /// rebuilds the DO, DP and sub-DP selections for it.
        /// </summary>
        protected void txtDOCode_TextChanged(object sender, EventArgs e)
        {
            Session["gDOCode"] = this.txtDOCode.Text;
            SyncDOCodeAndDOCombo();
            PopulateDPCode();
            PopulateSubDPCode();
            SelectDPCodes();
        }
        /// <summary>
        /// Emptying txtDOCode makes SyncDOCodeAndDOCombo copy the drawing-officer combo's selected
        /// value into the box and into session before the DP lists are rebuilt.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtDOCode.Text = "";
            SyncDOCodeAndDOCombo();
            PopulateDPCode();
            PopulateSubDPCode();
            SelectDPCodes();
        }
        /// <summary>
        /// Fills cbodpcode with the DP codes for the selected bill type, the DO code in txtDOCode
        /// and the TOCode; the reader is disposed in finally even if binding fails, and errors go
        /// to ErrorLabel1.
        /// </summary>
        private void PopulateDPCode()
        {
            SqlDataReader sqlrdrResult = null;
            try
            {
                sqlrdrResult = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, txtDOCode.Text, Session["TOCode"].ToString());
                cbodpcode.DataSource = sqlrdrResult;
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
                if (sqlrdrResult != null)
                    sqlrdrResult.Dispose();
            }
        }
        private void PopulateSubDPCode()
        {
            SqlDataReader sqlrdrResult = null;
            try
            {
                // Sends an empty DP code when nothing is selected in cbodpcode, so this must run
                // after PopulateDPCode for the sub list to follow the new DP list.
                sqlrdrResult = counter.GetSubDPCode(cboBillType.SelectedItem.Value,
                                            (cbodpcode.SelectedIndex.ToString() != "-1" ? cbodpcode.SelectedItem.Value : ""),
                                             txtDOCode.Text, Session["TOCode"].ToString());
                drpsubdpcode.DataSource = sqlrdrResult;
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
                if (sqlrdrResult != null)
                    sqlrdrResult.Dispose();
            }
        }
        /// <summary>
        /// Runs the same query as PopulateDPCode only to test that it yields a row. When it does
        /// and the sub list has items, txtDPCode becomes the trimmed DP text followed by the
        /// trimmed sub-DP text and is validated; otherwise txtDPCode is emptied and the message
        /// names the DO code.
        /// </summary>
        private void SelectDPCodes()
        {
            SqlDataReader sqlrdrResult = null;
            try
            {
                sqlrdrResult = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, txtDOCode.Text, Session["TOCode"].ToString());
                if (sqlrdrResult.Read() && drpsubdpcode.Items.Count > 0)
                {
                    this.txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() +
                                            drpsubdpcode.SelectedItem.Text.Trim();
                    CheckDPCode();
                }
                else
                {
                    String Srs; Srs = txtDOCode.Text; txtDPCode.Text = "";
                    lblMessage.Text = "DPCodes Master Entry for " + Srs + " not entered";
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
                if (sqlrdrResult != null)
                    sqlrdrResult.Dispose();
            }
        }
        /// <summary>
        /// Returns true only when counter.GetDPCode gives a non-empty string for the text in
        /// txtDPCode; null or empty sets the invalid message, and an exception is shown and also
        /// yields false.
        /// </summary>
        private Boolean CheckDPCode()
        {
            try
            {
                string strdictcount = null;
                string strprmDPCode = txtDPCode.Text;
                strdictcount = counter.GetDPCode(strprmDPCode);
                if (strdictcount == null || strdictcount == "")
                {
                    lblMessage.Text = "DP Code " + txtDPCode.Text + " is not valid.";
                    return false;
                }
                else if (strdictcount != null)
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
        /// Makes txtDOCode and cboDrawingOfficer agree. An empty box takes the combo's value and
        /// saves it in session; a typed code is matched in uppercase, and an unknown code clears
        /// both the box and the combo selection with a message. lblMessage is cleared first, so
        /// messages set before this call are lost.
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            lblMessage.Text = "";
            if (this.txtDOCode.Text == "" || this.txtDOCode.Text == null)
            {
                this.txtDOCode.Text = this.cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = this.txtDOCode.Text;
            }
            else
            {
                ListItem li1 = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
                int SelectedIndex = cboDrawingOfficer.Items.IndexOf(li1);
                if (SelectedIndex >= 0)
                {
                    this.cboDrawingOfficer.SelectedIndex = SelectedIndex;
                }
                else
                {
                    lblMessage.Text = this.txtDOCode.Text + " is not valid.";
                    this.cboDrawingOfficer.SelectedIndex = -1;
                    this.txtDOCode.Text = "";
                }
            }
            // The box is uppercased on every path, matching the uppercase lookup above.
            this.txtDOCode.Text = txtDOCode.Text.ToUpper();
        }
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sbScript = new StringBuilder();
            sbScript.Append("<script language='JavaScript'>\n");
            sbScript.Append("alert('");
            sbScript.Append(errMessage);
            sbScript.Append("');");
            sbScript.Append("\n </script>");
            this.RegisterStartupScript("change", sbScript.ToString());
        }
        /// <summary>
        /// Remembers the bill type for SelectItem and rebuilds the DP choices, which are filtered
        /// by bill type.
        /// </summary>
        protected void cboBillType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session["gBillTypeCode"] = cboBillType.SelectedItem.Value;
            PopulateDPCode();
            PopulateSubDPCode();
            SelectDPCodes();
        }
        /// <summary>
        /// Reloads sub-DP codes for the new DP code, composes and checks txtDPCode, then lines the
        /// two lists up with it.
        /// </summary>
        protected void cbodpcode_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateSubDPCode();
                this.txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() +
                                        drpsubdpcode.SelectedItem.Text.Trim();
                CheckDPCode();
            SyncDPCodeAndDPCombo();
        }
        /// <summary>
        /// Makes txtDPCode and the DP and sub-DP lists agree. An empty box is filled from the two
        /// selections and saved in session. A 15-character code is split at index 11: characters 0
        /// to 10 must match a cbodpcode value (uppercased) and 11 to 14 a drpsubdpcode value; a
        /// missing DP part clears the box and the DP selection, while a missing sub part only sets
        /// a message. Any other length gets an incorrect-code message.
        /// </summary>
        private void SyncDPCodeAndDPCombo()
        {
            string strdpc = "";
            string strcode1 = ""; string strcode2 = "";
            try
            {
                lblMessage.Text = "";

                if (this.txtDPCode.Text == "" || this.txtDPCode.Text == null)
                {

                    this.txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() +
                                            drpsubdpcode.SelectedItem.Text.Trim();
                    Session["gDPCode"] = this.txtDPCode.Text;
                }
                else if (this.txtDPCode.Text.Length == 15)
                {
                    strdpc = txtDPCode.Text.Trim(); //01202020115-1556 //
                    strcode1 = strdpc.Substring(0, 11);
                    strcode2 = strdpc.Substring(11, 4);
                    //Populate dpcode dropdown based on the value in text box
                    ListItem li1 = cbodpcode.Items.FindByValue(strcode1.ToUpper());
                    int SelectedIndex = cbodpcode.Items.IndexOf(li1);
                    if (SelectedIndex >= 0)
                    {
                        this.cbodpcode.SelectedIndex = SelectedIndex;
                        ListItem li2 = drpsubdpcode.Items.FindByValue(strcode2);
                        int l = drpsubdpcode.Items.IndexOf(li2);
                        if (l >= 0)
                        {
                            this.drpsubdpcode.SelectedIndex = l;
                        }
                        else
                        {
                            lblMessage.Text = txtDPCode.Text + " is not valid.";
                        }
                    }
                    else
                    {
                        lblMessage.Text = txtDPCode.Text + " is not valid.";
                        this.cbodpcode.SelectedIndex = -1;
                        this.txtDPCode.Text = "";
                    }
                }
                else
                {
                    lblMessage.Text = txtDPCode.Text + " - Incorrect DP Code";

                }
                this.txtDPCode.Text = txtDPCode.Text.ToUpper();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        /// <summary>
        /// Rejoins txtDPCode from the current DP and sub-DP texts and validates it.
        /// </summary>
        protected void drpsubdpcode_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() +
                                        drpsubdpcode.SelectedItem.Text.Trim();
            CheckDPCode();
        }
        private Boolean ValidateForm()
        {
            try
            {
                if (CheckDPCode() == false)
                    return false;

                string ss = txtDPCode.Text.Substring(11, 3);

                string strBillTypeRefp2 = null;
                string selectedTextRefp2 = cboBillType.SelectedItem.Text;
                string s22 = txtDPCode.Text.Substring(11, 3);
                Int64 strBType = Convert.ToInt64(cboBillType.SelectedItem.Value);

                if (strBType != 60000 && s22 == "013")
                {
                    lblMessage.Text = selectedTextRefp2 + " not allowed with Detailed Head code " + ss;
                    return false;
                }

                string s112 = txtDPCode.Text.Substring(11, 3);
                strBillTypeRefp2 = selectedTextRefp2.Substring(selectedTextRefp2.IndexOf('[') + 1, 1);
                Boolean refp2val = counter.doRefp2Check(strBillTypeRefp2, ss);
                if (refp2val != true)
                {
                    lblMessage.Text = selectedTextRefp2 + " not allowed with Detailed Head code " + s112;
                    return false;
                }

                string strbudget;
                Boolean budgeted2 = false;
                Boolean DOchck = false;
                strbudget = counter.CheckBillBudgeted(cboBillType.SelectedItem.Value);
                if (Session["gBudgetCheckflg"].ToString().Trim().ToLower() == "n")
                    return true;
                DOchck = counter.DOBudgetCheck(txtDOCode.Text, txtDPCode.Text, Session["TOCode"].ToString());

                if (strbudget == "Y")
                {
                    if (DOchck)
                        budgeted2 = counter.CheckBudgetAmount1(txtDOCode.Text, txtDPCode.Text, System.DateTime.Now, Convert.ToDouble(txtBillAmount.Text), Convert.ToInt64(txtTokenNo.Text), Session["TOCode"].ToString());
                    else
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = "[" + txtDOCode.Text + "] - DO Budget Check is Disabled by Super User";
                        budgeted2 = true;
                    }
                    if (budgeted2 == true)
                        return true;
                    else
                    {
                        txtDOCode.Text = "";
                        return false;
                    }
                }
                else if (strbudget == "N")
                    return true;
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
        /// <summary>
        /// ECS values 1 and 2 disable the bill amount box; other values leave its Enabled state as
        /// it is.
        /// </summary>
        protected void CboEcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CboEcs.SelectedItem.Value == "1" || CboEcs.SelectedItem.Value == "2")
            {
                txtBillAmount.Enabled = false;

            }
        }
        /// <summary>
        /// Selects the token year stored for the TOCode in the control row. With no row, the
        /// placeholder stays selected; a year not in the list leaves a message.
        /// </summary>
        private void GetFinyear()
        {
            using (SqlDataReader oR = bz.ControlMasGet(Session["TOCode"].ToString()))
            if (oR.Read())
            {

                String cf = oR["tokenyear"].ToString().Length > 0 ? oR["tokenyear"].ToString() : "";
                ListItem li = CboTokenYear.Items.FindByValue(cf.ToString());
                int SelectedIndex = CboTokenYear.Items.IndexOf(li);
                if (SelectedIndex >= 0)
                {
                    CboTokenYear.SelectedIndex = SelectedIndex;
                }
                else
                {
                    lblMessage.Text = "Financial Year not Found";
                }


            }
        }
        /// <summary>
        /// Binds the years, then inserts the placeholder at index 0 with an empty value, which
        /// GetTokenDetails rejects.
        /// </summary>
        private void BindFinancialYear()
        {
            ListItem li = new ListItem("--Tokenyear--", "");
            using (SqlDataReader orFin = common.GetAllYear())
            {
                this.CboTokenYear.DataSource = orFin;
                this.CboTokenYear.DataValueField = "Fin_year";
                this.CboTokenYear.DataTextField = "Fin_year";
                this.CboTokenYear.DataBind();
            }
            CboTokenYear.Items.Insert(0, li);
        }
    }
}
