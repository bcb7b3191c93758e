/*
 * Lets a user load an existing bill by its token number, change its DP code (a head code plus a
 * sub code picked from two dependent lists), and save the bill again. Loading starts in
 * ibtnTokenGo_Click, which builds the full token number and checks the bill status. It also
 * compares the token date's month with the current month and the accounts date before calling
 * GetTokenDetails to fill the form and the pay or pension user controls. Saving runs through
 * saveprocess or btnPensionSave_Click. Both check that the amounts tally and run the budget check
 * when the DP code changed. They then write a history record carrying the XML from getP1Xml and
 * bulk copy the grid rows held in Session into temporary tables. Many values pass between requests
 * and controls through Session keys such as TOCode, TokenNo, BillType and gbillnature, so most
 * handlers expect earlier steps to have set them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

using bravoDor.DataAccess;

namespace bravoDor.WebUI.Admin
{
    public partial class MHCodeChange : System.Web.UI.Page
    {
        /// <summary>
        /// A new page instance is built for every request, so these business-rule objects and all
        /// the fields below start fresh on each postback.
        /// </summary>
        private bravoDor.BusinessRules.PayInputBZ payInput = new bravoDor.BusinessRules.PayInputBZ();
        private bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
        private bravoDor.BusinessRules.MasterBZ bz = new bravoDor.BusinessRules.MasterBZ();
        private bravoDor.BusinessRules.CounterBZ counter = new bravoDor.BusinessRules.CounterBZ();
        /// <summary>
        /// Set only in ibtnTokenGo_Click; on any later postback it is zero again, so later handlers
        /// read the token from Session["TokenNo"] or txtTokenNo instead.
        /// </summary>
        private long tokenNo;
        /// <summary>
        /// Hold the Session datasets for the breakup, deduction and CR_OR grids during a save; the
        /// TempP*Ins methods bulk copy from these fields, so the fields must be assigned before
        /// those methods are called.
        /// </summary>
        private DataSet DsP2;
        private DataSet DsP3;
        private DataSet DsP4;
        private DataSet ds;
        private SqlDataReader drInput;
        /// <summary>
        /// Bill nature code read from the bill status lookup in GetTokenDetails; it drives the
        /// cheque, SA number and DP code checks made while the bill is loaded.
        /// </summary>
        private string mBillNature;
        /// <summary>
        /// Both DP code fields are filled in GetTokenDetails from the DPCode property: the first
        /// four characters as a number, and the full 15 characters as text for CheckCondition1.
        /// </summary>
        private int m4DigitDPCode;
        /// <summary>
        /// Row counts of the breakup, deduction and CR_OR grids; the save handlers and getP1Xml set
        /// them, and getP1Xml writes them into the XML as nop, nod and noc.
        /// </summary>
        private int nop;
        private int nod;
        private int noc;
        private string m15DigitDPCode;
        /// <summary>
        /// Whole months between the token date and now, computed in ibtnTokenGo_Click to decide
        /// whether the bill may still be loaded for change.
        /// </summary>
        private int Diffmonth;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Messages are cleared on every request, so whatever is shown afterwards comes
                // from the current postback only.
                lblMessage.Text = string.Empty;
                lblMessage0.Text = string.Empty;
                ErrorLabel1.ErrorText = string.Empty;

                if (!(Page.IsPostBack))
                {
                    // The order matters: GetTokenYearStocode selects items in the year and STO
                    // lists, so those lists must be bound first, and the DP code steps need bill
                    // types and drawing officers already bound.
                    BindFinancialYear();
                    BindSTOCode();
                    GetTokenYearStocode();
                    BindPaymentTypes();
                    BindDOType();
                    BindAccountsPart();
                    BindBillTypes();
                    // Stored right after the bill types are bound so the pension check in other
                    // handlers sees the default bill type before any token is loaded.
                    Session["BillType"] = cboBillType.SelectedValue.ToString();
                    BindDDOCodes();
                    // PopulateDPCode filters by the selected bill type and drawing officer,
                    // PopulateSubDPCode by the selected head, and SelectDPCodes joins the two
                    // selections into txtDPCode, so these three must run in this order.
                    PopulateDPCode();
                    PopulateSubDPCode();
                    SelectDPCodes();
                    txtTokenNo.Focus();
                    ds = null;
                    DsP2 = null;
                    DsP3 = null;
                    DsP4 = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure while binding is shown in the error label rather than ending the
                // request.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void BindFinancialYear()
        {
            // The placeholder is inserted after DataBind because DataBind replaces the list items
            // and would drop an item added before it.
            ListItem reqItem = new ListItem("--Tokenyear--", "");
            SqlDataReader rdrYear = common.GetAllYear();
            CboTokenYear.DataSource = rdrYear;
            CboTokenYear.DataValueField = "Fin_year";
            CboTokenYear.DataTextField = "Fin_year";
            CboTokenYear.DataBind();
            rdrYear.Close();
            CboTokenYear.Items.Insert(0, reqItem);
        }

        private void BindSTOCode()
        {
            // STO names are shown while the STO code is the value used when building the full
            // token number.
            DrpStocode.DataSource = common.STOCodeGet();
            DrpStocode.DataTextField = "StoName";
            DrpStocode.DataValueField = "Stocode";
            DrpStocode.DataBind();
        }

        /// <summary>
        /// Reads the bill for the tokenNo field and fills the form, then loads either the pension
        /// controls or the pay controls for that token. It relies on tokenNo having been set by
        /// ibtnTokenGo_Click and on the lists bound in Page_Load. Any failure is rethrown as an
        /// ApplicationException carrying only the message, which the caller shows in ErrorLabel1.
        /// </summary>
        private void GetTokenDetails()
        {
            try
            {
                string stocode = Session["TOCode"].ToString();
                SqlDataReader drd = common.GetBillDetailsByTokenNo(tokenNo);
                SqlDataReader drNSD = common.GetNSDBillDetailsByTokenNo(tokenNo);
                SqlDataReader drP1 = common.GetP1DetailsByTokenNo(tokenNo);

                // Column 0 of the status row gives the bill nature and column 2 the bill type
                // code; when no row comes back, these Session keys keep whatever an earlier token
                // left in them.
                SqlDataReader chkbilltype = common.CheckBillStatus4InputEdit(tokenNo, 5, "input");
                if (chkbilltype.Read())
                {
                    Session["gbillnature"] = chkbilltype.GetValue(0).ToString();
                    Session["sBillTypecode"] = chkbilltype.GetValue(2).ToString();
                }

                // Form filling happens only when the bill row exists; the pension or pay branch
                // further down runs either way and relies on Session["BillType"].
                if (drd.Read())
                {

                    // Columns 0 to 9 and 12 of the bill row give token, DP code, DO code, bill
                    // type, amount, DO, DP and bill type descriptions, two subject lines and the
                    // ECS flag; null amounts become zero, null descriptions become empty, and a
                    // null DP or DO code stays null.
                    ViewState["mTokenNo"] = drd.IsDBNull(0) ? (long)0 : drd.GetInt64(0);
                    ViewState["mDPCode"] = drd.IsDBNull(1) ? null : drd.GetString(1);
                    ViewState["mDOCode"] = drd.IsDBNull(2) ? null : drd.GetString(2);

                    // NSD comes from its own reader; when there is no row, Session["nsd"] falls
                    // back to "0" so the NSD box is never left empty.
                    if (drNSD.Read())
                    {
                        ViewState["mNSD"] = drNSD.IsDBNull(0) ? (Double)0 : Convert.ToDouble(drNSD.GetValue(0));
                        Session["nsd"] = ViewState["mNSD"].ToString();
                    }
                    else
                    {
                        Session["nsd"] = "0";
                    }

                    Session["gDOType"] = cboDOType.SelectedItem.Value;

                    ViewState["mBillTypeCode"] = drd.IsDBNull(3) ? null : drd.GetString(3);
                    Session["BillType"] = drd.IsDBNull(3) ? null : drd.GetString(3);

                    ViewState["mBillAmount"] = drd.IsDBNull(4) ? (Double)0 : Convert.ToDouble(drd.GetValue(4));
                    ViewState["mDODesc"] = drd.IsDBNull(5) ? "" : drd.GetString(5);
                    ViewState["mDPDesc"] = drd.IsDBNull(6) ? "" : drd.GetString(6);
                    ViewState["mBillTypeDesc"] = drd.IsDBNull(7) ? "" : drd.GetString(7);
                    ViewState["mBillSub1"] = drd.IsDBNull(8) ? "" : drd.GetString(8);
                    ViewState["mBillSub2"] = drd.IsDBNull(9) ? "" : drd.GetString(9);
                    ViewState["ecs"] = drd.IsDBNull(12) ? "" : drd.GetString(12);

                    txtTokenNo.Text = ViewState["mTokenNo"].ToString();
                    cboDrawingOfficer.SelectedValue = ViewState["mDOCode"].ToString();
                    // The box holds the code, a hyphen and the description, so the first 15
                    // characters are the 11-character head plus the 4-character sub code, which is
                    // what the DPCode property and the substrings below cut back out.
                    txtDPCode.Text = ViewState["mDPCode"] + "-" + ViewState["mDPDesc"].ToString();
                    Session["gDPCode"] = txtDPCode.Text.Substring(0, 11);
                    Session["ExistingDPCode"] = ViewState["mDPCode"].ToString();
                    txtBillAmount.Text = ViewState["mBillAmount"].ToString();
                    Session["gBillAmount"] = ViewState["mBillAmount"].ToString();
                    string chk = Session["gbillnature"].ToString();
                    cboBillType.SelectedValue = ViewState["mBillTypeCode"].ToString();
                    txtNSD.Text = Session["nsd"].ToString();
                    CboEcs.SelectedValue = ViewState["ecs"].ToString();
                    // mBillNature keeps the nature from the status lookup; the next two lines
                    // overwrite Session["gbillnature"] with the nature taken from the bill type
                    // text, while the cheque, SA number and switch steps below use mBillNature.
                    mBillNature = Session["gbillnature"].ToString();
                    // The nature is the second-to-last character of the bill type text: for a text
                    // "Salary (O)" of length 10, Substring(8, 1) gives "O".
                    PayBreakup1.BillType = cboBillType.SelectedItem.Text.Substring(cboBillType.SelectedItem.Text.Length - 2, 1);
                    Session["gbillnature"] = cboBillType.SelectedItem.Text.Substring(cboBillType.SelectedItem.Text.Length - 2, 1);
                    // Converting the first four characters throws when they are not digits; the
                    // catch at the end turns that into an ApplicationException.
                    m4DigitDPCode = Convert.ToInt32(DPCode.Substring(0, 4));
                    m15DigitDPCode = DPCode;
                    EnableChequeDetails(mBillNature);
                    // The stored SA number is loaded before EnableSANo so that method only falls
                    // back to the suffix lookup when nothing was stored for this token.
                    PopulateSANofromCn(tokenNo);
                    EnableSANo(mBillNature);

                    // The P1 row supplies DO type, payment type and accounts part; setting
                    // SelectedValue to a value that is not in a list throws.
                    if (drP1.Read())
                    {
                        cboDOType.SelectedValue = drP1.IsDBNull(0) ? "" : drP1.GetString(0);
                        cboPaymentType.SelectedValue = drP1.IsDBNull(1) ? "" : drP1.GetString(1);
                        cboAccountPart.SelectedValue = drP1.IsDBNull(2) ? "" : drP1.GetString(2);
                    }

                    // Only the O, S, C and Q natures get the DP code check in CheckCondition1; P,
                    // G and W, and any other nature, skip it.
                    switch (mBillNature)
                    {
                        case "P":
                        case "G":
                        case "W":
                            break;
                        case "O":
                        case "S":
                        case "C":
                        case "Q":
                            CheckCondition1();
                            break;
                    }

                    // The DP lists are rebound for the bill type and drawing officer just set,
                    // then the head and sub code from txtDPCode are selected; a code missing from
                    // a list makes FindByValue return null and IndexOf give -1.
                    PopulateDPCode();
                    string sDPcode = txtDPCode.Text.Substring(0, 11);
                    ListItem liDP = cbodpcode.Items.FindByValue(sDPcode);
                    cbodpcode.SelectedIndex = cbodpcode.Items.IndexOf(liDP);
                    PopulateSubDPCode();

                    string sSubDPcode = txtDPCode.Text.Substring(11, 4);
                    ListItem liSubDP = drpsubdpcode.Items.FindByValue(sSubDPcode);
                    drpsubdpcode.SelectedIndex = drpsubdpcode.Items.IndexOf(liSubDP);
                    Session["BillType"] = cboBillType.SelectedValue.ToString();

                    // Once a bill is loaded the save button reads Update, and the drawing officer
                    // and bill amount stay as loaded because their inputs are disabled.
                    btnSave.Text = "Update";
                    lblTotal.Visible = true;
                    // The total deduction is the pay deduction total plus the CR_OR total, kept in
                    // Session["deductionamt"] and shown in lblTotal.
                    Session["deductionamt"] = (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount));
                    lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount));
                    cboDrawingOfficer.Enabled = false;
                    txtBillAmount.Enabled = false;
                }
                //To check the Bill Type for Pension.

                if (Session["BillType"].ToString().Substring(0, 2) == "12")
                {
                    // The first four characters of the DP code go to Session["gDPCode_CR"] before
                    // the pension controls are populated; the pay panel is hidden and the pension
                    // panel shown.
                    Session["gDPCode_CR"] = txtDPCode.Text.Substring(0, 4);
                    pnlControls.Visible = false;
                    Panel1.Visible = true;

                    // Each pension control is cleared and then repopulated for tokenNo so it shows
                    // only this token's rows.
                    PensionBreakup1.ClearSessionVars();
                    PensionBreakup1.PopulatePensionBreakup(tokenNo);

                    PensionDeductions1.ClearSessionVars();
                    PensionDeductions1.PopulatPensionDeductions(tokenNo);

                    PayCR_OR3.ClearSessionVars();
                    PayCR_OR3.PopulatPayCR_OR(tokenNo);
                    lblTotal.Visible = true;
                    Session["deductionamt"] = (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR3.TotalCRORAmount));
                    lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR3.TotalCRORAmount));

                }
                else
                {
                    // For any other bill type the pay panel is used, and the pay breakup list is
                    // bound before the token's rows are populated into it.
                    pnlControls.Visible = true; ;
                    Panel1.Visible = false;

                    PayBreakup1.ClearSessionVars();
                    PayBreakup1.BindPayBreakups();
                    PayBreakup1.PopulatPayBreakups(tokenNo);

                    PayDeductions1.ClearSessionVars();
                    PayDeductions1.PopulatPayDeductions(tokenNo);

                    PayCR_OR1.ClearSessionVars();
                    PayCR_OR1.PopulatPayCR_OR(tokenNo);
                    lblTotal.Visible = true;
                    Session["deductionamt"] = (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount));
                    lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount));
                }


            }
            catch (Exception ex)
            {
                // Only the message is kept in the new exception, so the caller shows the text but
                // not the original exception type.
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// Builds the full token number from the text box: any entry that is not exactly 15
        /// characters long is padded to 7 digits and prefixed with the selected token year and STO
        /// code. For example, "123" becomes "0000123" with those two values placed in front. The
        /// result is stored in Session["TokenNo"] before conversion, so a non-numeric entry still
        /// reaches Session while the method shows the error and returns 0.
        /// </summary>
        private long GetFullTokenNo()
        {
            SqlDataReader tokenrdr = null;
            string tokandtokenYr = null;
            try
            {
                tokandtokenYr = txtTokenNo.Text;

                if (tokandtokenYr.Length != 15)
                {
                    string TOCode = Session["TOCode"].ToString();
                    tokandtokenYr = tokandtokenYr.PadLeft(7, '0');
                    tokandtokenYr = CboTokenYear.SelectedItem.Value.ToString() + DrpStocode.SelectedValue.ToString() + tokandtokenYr;
                }
                Session["TokenNo"] = tokandtokenYr.ToString();
                if (tokenrdr != null)
                {
                    tokenrdr.Dispose();
                }

                return Convert.ToInt64(tokandtokenYr);
            }

            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return 0;
            }
            finally
            {
                if (tokenrdr != null)
                {
                    tokenrdr.Dispose();
                }
            }
        }

        /// <summary>
        /// Single quotes become double quotes so the message cannot end the JavaScript string
        /// literal early. RegisterStartupScript ignores a second script with the same type and key,
        /// so only the first alert registered under "change" in a request is sent; ErrorAlert uses
        /// the same key.
        /// </summary>
        private void ShowAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(GetType(), "change", sb.ToString());
        }

        /// <summary>
        /// Preselects the token year and STO code from the first row returned for
        /// Session["TOCode"]; BindFinancialYear and BindSTOCode must run first. If either value is
        /// missing from its list, FindByValue returns null and setting Selected throws, which
        /// Page_Load or the caller reports.
        /// </summary>
        private void GetTokenYearStocode()
        {
            SqlDataReader rdr = null;

            rdr = common.GetChallanFirstPart(Session["TOCode"].ToString());

            if (rdr.Read())
            {
                string year = rdr.GetValue(0).ToString();
                string stocode = rdr.GetValue(1).ToString();
                CboTokenYear.Items.FindByValue(year.ToString()).Selected = true;
                DrpStocode.Items.FindByValue(stocode.ToString()).Selected = true;
            }
            rdr.Close();
        }



        /// <summary>
        /// After binding, SelectItem reapplies any bill type code held in Session.
        /// </summary>
        private void BindBillTypes()
        {
            SqlDataReader rdBillTypes = counter.GetBillType();
            cboBillType.DataSource = rdBillTypes;
            cboBillType.DataValueField = "BillType";
            cboBillType.DataTextField = "BillDesc";
            cboBillType.DataBind();
            rdBillTypes.Close();
            SelectItem();
        }

        /// <summary>
        /// Selects the bill type stored in Session["gBillTypeCode"] when that key is set; a stored
        /// code that is not in the list gives index -1.
        /// </summary>
        private void SelectItem()
        {
            if (cboBillType.Items.Count > 0)
            {
                if (Session["gBillTypeCode"] != null)
                {
                    ListItem li = cboBillType.Items.FindByValue((string)Session["gBillTypeCode"]);
                    cboBillType.SelectedIndex = cboBillType.Items.IndexOf(li);
                }
            }
        }

        /// <summary>
        /// Drawing officers are listed for the TO code in Session, so changing Session["TOCode"]
        /// must be followed by a call here.
        /// </summary>
        private void BindDDOCodes()
        {
            string stocode = Session["TOCode"].ToString();

            SqlDataReader drDOCodes = counter.GetAllDOCodes(stocode);
            cboDrawingOfficer.DataSource = drDOCodes;
            cboDrawingOfficer.DataValueField = "DOCode";
            cboDrawingOfficer.DataTextField = "DODesc";
            cboDrawingOfficer.DataBind();
            drDOCodes.Close();

        }

        /// <summary>
        /// Lists DP head codes for the selected bill type, drawing officer and TO code, with the
        /// code as both text and value. Errors are shown in ErrorLabel1 rather than thrown, so
        /// callers carry on with the next step.
        /// </summary>
        private void PopulateDPCode()
        {
            SqlDataReader drDPCode = null;


            try
            {
                drDPCode = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, cboDrawingOfficer.SelectedValue, Session["TOCode"].ToString());

                cbodpcode.DataSource = drDPCode;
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
                if (drDPCode != null)
                {
                    drDPCode.Dispose();
                }
            }
        }

        private void PopulateSubDPCode()
        {
            SqlDataReader drDPCode = null;


            try
            {
                // SelectedIndex -1 means no head is selected, as when the head list came back
                // empty; an empty string is then passed so the sub code lookup still runs.
                drDPCode = counter.GetSubDPCode(cboBillType.SelectedItem.Value, (cbodpcode.SelectedIndex.ToString() != "-1" ? cbodpcode.SelectedItem.Value : ""), cboDrawingOfficer.SelectedValue, Session["TOCode"].ToString());
                drpsubdpcode.DataSource = drDPCode;
                drpsubdpcode.DataValueField = "dpcode";
                drpsubdpcode.DataTextField = "dpcode";
                drpsubdpcode.DataBind();

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (drDPCode != null)
                {
                    drDPCode.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads the DP code source again only to see whether any row exists. With a row and a
        /// non-empty sub code list, it joins the selected head and sub code into txtDPCode and
        /// validates the result; otherwise it clears txtDPCode and reports that the master entry
        /// for the selected drawing officer is missing.
        /// </summary>
        private void SelectDPCodes()
        {
            SqlDataReader drDPCode = null;
            try
            {
                drDPCode = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, cboDrawingOfficer.SelectedValue, Session["TOCode"].ToString());

                if (drDPCode.Read())
                {
                    if (drpsubdpcode.Items.Count > 0)
                    {
                        // Head and sub code are trimmed and joined without a separator, so the
                        // first 11 characters are the head and the next 4 the sub code, as the
                        // Substring calls elsewhere expect.
                        txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                        CheckDPCode();
                    }
                    else
                    {
                        string drNotEnteredDO = cboDrawingOfficer.SelectedValue;
                        txtDPCode.Text = "";
                        lblMessage.Text = "DPCodes Master Entry for " + drNotEnteredDO + " not entered";
                    }
                }
                else
                {
                    string drNotEnteredDO = cboDrawingOfficer.SelectedValue;
                    txtDPCode.Text = "";
                    lblMessage.Text = "DPCodes Master Entry for " + drNotEnteredDO + " not entered";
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
                if (drDPCode != null)
                {
                    drDPCode.Dispose();
                }
            }
        }

        /// <summary>
        /// Validates txtDPCode through GetDPCode: a null or empty result shows "not valid" and
        /// returns false, any other result clears the message and returns true, and an exception is
        /// shown in ErrorLabel1 and also gives false.
        /// </summary>
        private bool CheckDPCode()
        {
            string drTemp = null;
            try
            {
                string dpCode = txtDPCode.Text;
                drTemp = counter.GetDPCode(dpCode);
                if (drTemp == null || drTemp == "")
                {
                    lblMessage.Text = "DP Code " + txtDPCode.Text + " is not valid.";
                    return false;
                }

                if (drTemp != null)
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
        /// Builds the same alert script as ShowAlert under the same key, so only one of them takes
        /// effect per request.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(GetType(), "change", sb.ToString());
        }

        /// <summary>
        /// Loads a bill for editing only when it is still open. The full token must have a status
        /// row, and a token with no date or a blank date loads at once. Otherwise a token from the
        /// current month loads, one from the previous month loads only if its date is after the
        /// accounts date, and any other gap is refused as already tallied.
        /// </summary>
        protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                // Token and accounts dates are parsed as day/month/year with this format, whatever
                // the server culture.
                System.Globalization.DateTimeFormatInfo dft = new System.Globalization.DateTimeFormatInfo();
                dft.ShortDatePattern = "dd/MM/yyyy";
                // GetFullTokenNo returns 0 after showing its own error, and the lookups below then
                // run with 0.
                tokenNo = GetFullTokenNo();
                txtTokenNo.Text = tokenNo.ToString();
                DataSet dsBillStatus = common.GetBillStatusFromTokenNo(Convert.ToInt64(tokenNo));
                // No status row means the token cannot be changed at this level; the message is
                // shown both on the page and as an alert.
                if (dsBillStatus.Tables[0].Rows.Count < 1)
                {
                    lblMessage.Text = "TokenNo not Correct in this level";
                    ShowAlert("TokenNo not Correct in this level");
                    return;
                }
                DataSet dsp1 = bz.TNDate(tokenNo);
                if (dsp1.Tables[0].Rows.Count == 0)
                {
                    GetTokenDetails();
                    txtTokenNo.Text = tokenNo.ToString();
                }
                else if (dsp1.Tables[0].Rows[0]["TNDate"].ToString() == null || dsp1.Tables[0].Rows[0]["TNDate"].ToString() == "")
                {
                    GetTokenDetails();
                    txtTokenNo.Text = tokenNo.ToString();
                }
                else
                {
                    string tndate = dsp1.Tables[0].Rows[0]["TNDate"].ToString();

                    DateTime Date1 = Convert.ToDateTime(tndate, dft);
                    // The month is cut from characters 3 and 4 of the date text, which matches the
                    // dd/MM/yyyy layout where those positions hold MM.
                    int tnMonth = Convert.ToInt32(dsp1.Tables[0].Rows[0]["TNDate"].ToString().Substring(3, 2));
                    int currMonth = System.DateTime.Now.Month;
                    // Month 12 of last year against month 1 now gives 1. Otherwise the general
                    // count applies: a token in month 11 with the current date in month 2 of the
                    // next year gives 1 × 12 + 2 - 11 = 3, which is refused below.
                    if (currMonth == 1 && tnMonth == 12 && System.DateTime.Now.Year - Date1.Year == 1)
                    {
                        Diffmonth = 1;
                    }
                    else
                        Diffmonth = (System.DateTime.Now.Year - Date1.Year) * 12 + currMonth - tnMonth;

                    if (Diffmonth == 0)
                    {
                        GetTokenDetails();
                        txtTokenNo.Text = tokenNo.ToString();
                    }
                    else if (Diffmonth == 1)
                    {

                        // A previous-month token depends on the accounts date in the control
                        // master for the TO code; if the control master returns no rows, nothing
                        // is loaded and no message is shown.
                        SqlDataReader drC = bz.ControlMasGet(Session["TOCode"].ToString());
                        DataTable acctdate = new DataTable();
                        acctdate.Load(drC);
                        if (acctdate.Rows.Count != 0)
                        {
                            if (acctdate.Rows[0]["AcctDate"].ToString() == null || acctdate.Rows[0]["AcctDate"].ToString() == "")
                            {
                                lblMessage.Text = "Enter Accounts Date";
                                return;
                            }
                            else
                            {
                                DateTime acctMonth = Convert.ToDateTime(acctdate.Rows[0]["AcctDate"].ToString(), dft);
                                // A token dated after the accounts date has not yet been tallied,
                                // so it may still be loaded; an equal or earlier date is refused.
                                if (Date1 > acctMonth)
                                {
                                    GetTokenDetails();
                                    txtTokenNo.Text = tokenNo.ToString();
                                }
                                else
                                {
                                    lblMessage.Text = "Already account talied";
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other gap, including a negative one, is treated as already tallied.
                        lblMessage.Text = "Already account talied";
                        return;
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
        /// Changing the head rebinds the sub codes, recomposes txtDPCode from both selections,
        /// validates it, and keeps the first four characters and the head in Session.
        /// </summary>
        protected void cbodpcode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                PopulateSubDPCode();
                txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                Session["gDPCode_CR"] = txtDPCode.Text.Substring(0, 4);
                CheckDPCode();
                // Session["gDPCode"] receives the head value only, while txtDPCode holds head plus
                // sub code.
                Session["gDPCode"] = cbodpcode.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Changing only the sub code keeps the head, so the list of sub codes is not rebound here.
        /// </summary>
        protected void drpsubdpcode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                Session["gDPCode_CR"] = txtDPCode.Text.Substring(0, 4);
                CheckDPCode();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Decides whether the bill passes the budget check. It passes when
        /// Session["gBudgetCheckflg"] is "n" or when the bill type is marked "N". For "Y" it passes
        /// when the drawing officer's budget capture is off, otherwise only if CheckBudgetAmount
        /// accepts the amount. Any other marker fails with a message, and any exception, including
        /// a missing Session flag, fails as well.
        /// </summary>
        private bool CheckBudget()
        {
            try
            {
                string budget = counter.CheckBillBudgeted(cboBillType.SelectedItem.Value);
                Boolean BudgetAmountcaptured = false;
                Boolean BudgetCapturedflag = false;

                //if Budcheck is N
                if (Session["gBudgetCheckflg"].ToString().Trim().ToLower() == "n")
                {
                    return true;
                }

                // Asks whether budget capture is switched on for this drawing officer and DP code
                // under the current TO code.
                BudgetCapturedflag = counter.DOBudgetCheck(cboDrawingOfficer.SelectedValue, txtDPCode.Text, Session["TOCode"].ToString());

                if (budget == "Y")
                {
                    if (BudgetCapturedflag)
                    {
                        // The amount check uses today's date and the bill amount; a non-numeric
                        // bill amount throws and the catch returns false.
                        BudgetAmountcaptured = counter.CheckBudgetAmount(cboDrawingOfficer.SelectedValue, txtDPCode.Text, System.DateTime.Now, Convert.ToDouble(txtBillAmount.Text), Session["TOCode"].ToString());
                    }
                    else
                    {
                        // With capture switched off, a notice is shown but the check is counted as
                        // passed.
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = "[" + cboDrawingOfficer.SelectedValue + "] - DO Budget Check is Disabled by Super User";
                        BudgetAmountcaptured = true;
                    }
                    if (BudgetAmountcaptured == true)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (budget == "N")
                    {
                        return true;
                    }
                    else
                    {
                        // The budget marker for the bill type must be exactly "Y" or "N"; anything
                        // else, including an empty value, fails here.
                        lblMessage.Text = "Budget type value should be [Y/N]";
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return false;
            }
        }

        protected void cboBillType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The result is not used here; only the messages that CheckBudget sets reach the
                // page.
                CheckBudget();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Checks that the bill amount equals gross pay minus deductions (deductions plus CR_OR).
        /// For example, a bill of 1000 with gross 1200, deductions 150 and CR_OR 50 gives 1000 -
        /// (1200 - 200) = 0, so "Net:1000" is shown and true returned. On a mismatch the result is
        /// the flag from chkbilltype for the token.
        /// </summary>
        private bool BillTotalTally()
        {
            Int64 BillDifference;
            Int64 grosspay;
            Int64 deduction;

            Int64 billamt = Convert.ToInt64(txtBillAmount.Text);

            // Pension bills, whose type code begins with "12", take their totals from the pension
            // controls and PayCR_OR3; all others use the pay controls and PayCR_OR1.
            if (Session["BillType"].ToString().Substring(0, 2) == "12")
            {
                grosspay = PensionBreakup1.PensionBreakupTotal;
                deduction = PensionDeductions1.PensionDeductionTotal + PayCR_OR3.PayBreakupTotal;
            }
            else
            {
                grosspay = PayBreakup1.PayBreakupTotal;
                deduction = PayDeductions1.PayBreakupTotal + PayCR_OR1.PayBreakupTotal;
            }

            // Converting txtTokenNo throws when the box is not numeric; the save handlers catch
            // that and show it.
            Boolean AudFlag = payInput.chkbilltype(Convert.ToInt64(txtTokenNo.Text));

            if ((billamt - (grosspay - deduction)) != 0)
            {
                if (AudFlag == false)
                {
                    return false;
                }
                else
                    return true;
            }
            else
            {
                BillDifference = grosspay - deduction;
                lblMessage.Text = "Net:" + BillDifference.ToString();
                return true;
            }
        }

        /// <summary>
        /// Bulk copies the first table of the DsP2 field into TempP2, mapping source columns to
        /// destination columns by name: Code to DPCode, SlNo to Slno, and remarks kept as remarks.
        /// The same copy is used for pay bills except that it carries remarks instead of Part.
        /// Errors are shown and rethrown, so the calling save handler stops; rows written by
        /// earlier copies stay written, as each copy opens its own connection.
        /// </summary>
        public void TempP2InsPension(DataSet ds)
        {

            try
            {
                string strConnString = SqlHelper.GetConnectionString;
                using (SqlBulkCopy objBulk = new SqlBulkCopy(strConnString))
                {
                    objBulk.ColumnMappings.Add("TokenNo", "TokenNo");
                    objBulk.ColumnMappings.Add("Code", "DPCode");
                    objBulk.ColumnMappings.Add("Amount", "Amount");
                    objBulk.ColumnMappings.Add("remarks", "remarks");
                    objBulk.ColumnMappings.Add("SlNo", "Slno");
                    objBulk.DestinationTableName = "TempP2";
                    objBulk.WriteToServer(DsP2.Tables[0]);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                throw;
            }
        }


        /// <summary>
        /// Same copy into TempP2 as the pension version, but it carries the Part column instead of
        /// remarks.
        /// </summary>
        public void TempP2Ins(DataSet ds)
        {


            try
            {

                string strConnString = SqlHelper.GetConnectionString;
                using (SqlBulkCopy objBulk = new SqlBulkCopy(strConnString))
                {
                    objBulk.ColumnMappings.Add("TokenNo", "TokenNo");
                    objBulk.ColumnMappings.Add("Code", "DPCode");
                    objBulk.ColumnMappings.Add("Amount", "Amount");
                    objBulk.ColumnMappings.Add("Part", "Part");
                    objBulk.ColumnMappings.Add("SlNo", "Slno");
                    objBulk.DestinationTableName = "TempP2";
                    objBulk.WriteToServer(DsP2.Tables[0]);
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Copies the deduction rows from the DsP3 field into TempP3 by column name; TokenNo and
        /// MHCode are the columns the save handlers add before calling this.
        /// </summary>
        public void TempP3Ins(DataSet ds)
        {

            try
            {
                string strConnString = SqlHelper.GetConnectionString;
                using (SqlBulkCopy objBulk = new SqlBulkCopy(strConnString))
                {
                    objBulk.ColumnMappings.Add("TokenNo", "TokenNo");
                    objBulk.ColumnMappings.Add("MHCode", "MHCode");
                    objBulk.ColumnMappings.Add("Code", "DPCode");
                    objBulk.ColumnMappings.Add("Amount", "Amount");
                    objBulk.ColumnMappings.Add("RSANo", "RSANo");
                    objBulk.ColumnMappings.Add("SlNo", "SlNo");
                    objBulk.DestinationTableName = "TempP3";
                    objBulk.WriteToServer(DsP3.Tables[0]);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Like TempP3Ins, with two more mappings: ServiceCode goes to SRCode and SANo to SANo, so
        /// the pension deduction table must contain both columns.
        /// </summary>
        public void TempP3InsPension(DataSet ds)
        {
            try
            {
                string strConnString = SqlHelper.GetConnectionString;
                using (SqlBulkCopy objBulk = new SqlBulkCopy(strConnString))
                {
                    objBulk.ColumnMappings.Add("TokenNo", "TokenNo");
                    objBulk.ColumnMappings.Add("MHCode", "MHCode");
                    objBulk.ColumnMappings.Add("Code", "DPCode");
                    objBulk.ColumnMappings.Add("Amount", "Amount");
                    objBulk.ColumnMappings.Add("RSANo", "RSANo");
                    objBulk.ColumnMappings.Add("SlNo", "SlNo");
                    objBulk.ColumnMappings.Add("ServiceCode", "SRCode");
                    objBulk.ColumnMappings.Add("SANo", "SANo");
                    objBulk.DestinationTableName = "TempP3";
                    objBulk.WriteToServer(DsP3.Tables[0]);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Copies the CR_OR rows from the DsP4 field into tempP4, including the Nature column that
        /// the save handlers add and fill with the bill nature.
        /// </summary>
        public void TempP4Ins(DataSet ds)
        {
            try
            {
                string strConnString = SqlHelper.GetConnectionString;
                using (SqlBulkCopy objBulk = new SqlBulkCopy(strConnString))
                {
                    objBulk.ColumnMappings.Add("TokenNo", "TokenNo");
                    objBulk.ColumnMappings.Add("Nature", "Nature");
                    objBulk.ColumnMappings.Add("Code", "DPCode");
                    objBulk.ColumnMappings.Add("Amount", "Amount");
                    objBulk.ColumnMappings.Add("SlNo", "SlNo");
                    objBulk.DestinationTableName = "tempP4";
                    objBulk.WriteToServer(DsP4.Tables[0]);
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Returns the page to its first-load state, rebinding the lists in the same order as
        /// Page_Load and clearing the text boxes, the controls' Session data and the pay grids. DO
        /// type goes back to index 1 to match the default set in BindDOType.
        /// </summary>
        public void ClearForm()
        {
            BindFinancialYear();
            BindSTOCode();
            GetTokenYearStocode();
            BindBillTypes();
            BindDDOCodes();
            PopulateDPCode();
            PopulateSubDPCode();
            SelectDPCodes();
            txtTokenNo.Text = string.Empty;
            txtDPCode.Text = string.Empty;
            txtBillAmount.Text = string.Empty;
            cboDrawingOfficer.Enabled = true;
            CboEcs.Enabled = true;
            pnlControls.Visible = true;
            PayBreakup1.ClearSessionVars();
            PayDeductions1.ClearSessionVars();
            PensionBreakup1.ClearSessionVars();
            PensionDeductions1.ClearSessionVars();
            PayCR_OR3.ClearSessionVars();
            PayCR_OR1.ClearSessionVars();
            // Only the pay grids are cleared here; the pension panel is simply hidden.
            PayBreakup1.ClearGrid();
            PayDeductions1.ClearGrid();
            PayCR_OR1.ClearGrid();
            lblTotal.Visible = false;
            pnlControls.Visible = true;
            Panel1.Visible = false;
            cboAccountPart.SelectedIndex = 0;
            cboDOType.SelectedIndex = 1;
            cboPaymentType.SelectedIndex = 0;
            // Clearing these fields matters only within this request, since a new page instance
            // starts with them empty.
            ds = null;
            DsP2 = null;
            DsP3 = null;
            DsP4 = null;
        }

        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
        }

        protected void txtSANo_TextChanged(object sender, System.EventArgs e)
        {
            // Flags an SA number that GetMHCODE does not find; a valid number leaves the SANO
            // label unchanged.
            CheckSANO();
        }

        protected void cboAccountPart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen accounts part is kept in view state and in Session["gPaymentType"] for
            // other controls to read.
            ViewState["paymentType"] = cboAccountPart.SelectedItem.Value;
            Session["gPaymentType"] = ViewState["paymentType"].ToString();
        }

        /// <summary>
        /// The getter returns the first letter of the selected DO type text, "G" or "N" for the two
        /// bound items. The setter selects the item whose text starts with the given letter; with
        /// several matches the last one wins because the loop does not stop early, and with none
        /// the selection is left as it was.
        /// </summary>
        public string DOType
        {
            get
            {
                return cboDOType.SelectedItem.Text.Substring(0, 1);
            }
            set
            {

                for (int i = 0; i < cboDOType.Items.Count; i++)
                {
                    if (cboDOType.Items[i].Text.Substring(0, 1) == value)
                    {
                        cboDOType.SelectedIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Binds the fixed payment types only when the list is empty, so calling it again leaves an
        /// existing list and its selection untouched.
        /// </summary>
        public void BindPaymentTypes()
        {
            if (cboPaymentType.Items.Count < 1)
            {
                System.Collections.ArrayList objListPay = new System.Collections.ArrayList(2);
                objListPay.Add("Cash");
                objListPay.Add("Departmental");
                cboPaymentType.DataSource = objListPay;
                cboPaymentType.DataBind();
            }
        }

        public void BindDOType()
        {
            if (cboDOType.Items.Count < 1)
            {
                System.Collections.ArrayList objListPay = new System.Collections.ArrayList(2);
                objListPay.Add("Gazetted");
                objListPay.Add("Non-Gazetted");
                cboDOType.DataSource = objListPay;
                cboDOType.DataBind();
                // Non-Gazetted, at index 1, is the default DO type; ClearForm restores the same
                // index.
                cboDOType.SelectedIndex = 1;
            }
        }

        public void BindAccountsPart()
        {
            if (cboAccountPart.Items.Count < 1)
            {
                System.Collections.ArrayList objListPay = new System.Collections.ArrayList(2);
                // getP1Xml compares the selected value with "Part-I" to write part 1, and writes 2
                // for anything else.
                objListPay.Add("Part-I");
                objListPay.Add("Part-II");
                cboAccountPart.DataSource = objListPay;
                cboAccountPart.DataBind();
            }
        }


        /// <summary>
        /// Fills txtSANo from the first row for the token, blank when the value is null; with no
        /// row the box keeps its current text.
        /// </summary>
        private void PopulateSANofromCn(long tokenNo)
        {

            SqlDataReader rdr = common.GetSANofromCn(tokenNo);

            if (rdr.Read())
            {
                txtSANo.Text = rdr.IsDBNull(0) ? "" : rdr.GetValue(0).ToString();
            }
        }

        /// <summary>
        /// Applies only to the O and Q natures: the SA number box is enabled for the listed DP code
        /// prefixes and disabled for others. Other natures leave the box as it was.
        /// </summary>
        private void EnableSANo(string natr)
        {
            if (natr == "O" || natr == "Q")
            {
                // For these prefixes a blank SA number is filled from fnGetSANofrmSuffix for the
                // token before the box is enabled.
                if (DPCode.Substring(0, 4) == "8672" || DPCode.Substring(0, 4) == "8009" || DPCode.Substring(0, 4) == "7610" || DPCode.Substring(0, 4) == "8011" || DPCode.Substring(0, 4) == "8031" || DPCode.Substring(0, 4) == "7615" || DPCode.Substring(0, 4) == "8001" || DPCode.Substring(0, 4) == "8658" || DPCode.Substring(0, 4) == "8443" || DPCode.Substring(0, 4) == "8342")
                {
                    if (txtSANo.Text.Trim() == "")
                    {
                        txtSANo.Text = common.fnGetSANofrmSuffix(Convert.ToInt64(txtTokenNo.Text));
                    }
                    txtSANo.Enabled = true;
                }
                else
                {
                    txtSANo.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns the first 15 characters of txtDPCode, the head plus sub code; text shorter than
        /// 15 characters makes Substring throw. The setter discards its value.
        /// </summary>
        public string DPCode
        {
            get
            {

                return txtDPCode.Text.Substring(0, 15);
            }
            set
            {

            }
        }

        private void EnableChequeDetails(String nature)
        {
            // Only the Q nature takes a cheque number; for every other nature the box is disabled.
            if (nature == "Q")
            {
                txtChequNo.Enabled = true;
            }
            else
            {
                txtChequNo.Enabled = false;
            }
        }


        /// <summary>
        /// For drawing officers whose DO type starts with "G", the two characters after the
        /// 11-character head must be "04"; otherwise a message is written to lblChequeNo. It only
        /// warns and does not block the save.
        /// </summary>
        private void CheckCondition1()
        {
            {
                if (DOType == "G")
                {
                    if (m15DigitDPCode.Substring(11, 2) != "04")
                    {
                        lblChequeNo.Text = "Invalid dp code";
                    }
                }
            }
        }


        /// <summary>
        /// Works like DOType over the payment type list, so "C" and "D" pick Cash and Departmental,
        /// and the last matching item wins.
        /// </summary>
        public string PaymentType
        {
            get
            {
                return cboPaymentType.SelectedItem.Text.Substring(0, 1);
            }
            set
            {

                for (int i = 0; i < cboPaymentType.Items.Count; i++)
                {
                    string mtemp = cboPaymentType.Items[i].Text;
                    string mSelItemValue = mtemp.Substring(0, 1);
                    if (mSelItemValue == value)
                    {
                        cboPaymentType.SelectedIndex = i;
                    }
                }
            }
        }



        /// <summary>
        /// On a bill type change the DP lists are rebound for the new type, the nature is taken
        /// from the new type text, and the pension or pay controls are reloaded. The tokenNo field
        /// is zero on this postback, so Session["TokenNo"] supplies the token.
        /// </summary>
        protected void cboBillType_SelectedIndexChanged1(object sender, System.EventArgs e)
        {
            try
            {
                PopulateDPCode();
                PopulateSubDPCode();
                SelectDPCodes();

                Session["BillType"] = cboBillType.SelectedValue.ToString();
                string billTypechar = cboBillType.SelectedItem.Text.Substring(cboBillType.SelectedItem.Text.Length - 2, 1);
                Session["gbillnature"] = billTypechar.ToString();
                PayBreakup1.BillType = billTypechar;

                //To check the Bill Type for Pension.

                if (Session["BillType"].ToString().Substring(0, 2) == "12")
                {
                    Session["gDPCode_CR"] = txtDPCode.Text.Substring(0, 4);
                    pnlControls.Visible = false;
                    Panel1.Visible = true;

                    PensionBreakup1.ClearSessionVars();
                    PensionBreakup1.PopulatePensionBreakup(Convert.ToInt64(Session["TokenNo"]));

                    PensionDeductions1.ClearSessionVars();
                    PensionDeductions1.PopulatPensionDeductions(Convert.ToInt64(Session["TokenNo"]));

                    PayCR_OR3.ClearSessionVars();
                    PayCR_OR3.PopulatPayCR_OR(Convert.ToInt64(Session["TokenNo"]));
                    lblTotal.Visible = true;
                    Session["deductionamt"] = (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR3.TotalCRORAmount));
                    lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR3.TotalCRORAmount));
                }
                else
                {
                    pnlControls.Visible = true; ;
                    Panel1.Visible = false;

                    PayBreakup1.ClearSessionVars();
                    PayBreakup1.BindPayBreakups();

                    PayBreakup1.PopulatPayBreakups(Convert.ToInt64(Session["TokenNo"]));

                    PayDeductions1.ClearSessionVars();
                    PayDeductions1.PopulatPayDeductions(Convert.ToInt64(Session["TokenNo"]));

                    PayCR_OR1.ClearSessionVars();
                    PayCR_OR1.PopulatPayCR_OR(Convert.ToInt64(Session["TokenNo"]));
                    lblTotal.Visible = true;
                    Session["deductionamt"] = (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount));
                    lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount));
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Returns true when exactly two characters of the string are digits, whatever its length:
        /// "12" gives true, "1A" gives false, and "a1b2" also gives true.
        /// </summary>
        public Boolean Checknum(string Number)
        {
            int count = 0;
            char letter;

            string instr = Number;
            for (int i = 0; i < instr.Length; i++)
            {
                letter = instr[i];
                if (Char.IsDigit(letter))
                    count++;
            }
            if (count == 2)
            {
                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// A non-blank SA number must exist in GetMHCODE before saveprocess runs; a blank one skips
        /// that lookup.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            if (txtSANo.Text.Trim() != "")
            {
                SqlDataReader drMHCode = common.GetMHCODE(txtSANo.Text);
                if (drMHCode.Read())
                {
                    saveprocess();
                }
                else
                {
                    lblMessage.Text = "Invalid SA Number";
                    return;
                }
            }
            else
                saveprocess();
        }

        /// <summary>
        /// Builds a single self-closing root element that carries the bill summary as attributes.
        /// It holds token, nature, payment type, DO type and code, the 11-character DP head, gross,
        /// deduction and net pay, row counts, SA number, part, user and cheque number. Text values
        /// go through XmlAttr, while numbers are appended as they are. As a side effect it sets the
        /// nop, nod and noc fields.
        /// </summary>
        private string getP1Xml()
        {

            Int64 grosspay;
            Int64 deduction;

            Int64 tokennumber = Convert.ToInt64(txtTokenNo.Text);
            string natur = Session["gbillnature"].ToString();
            string paymentType = cboPaymentType.SelectedValue;
            string DOTypeP1 = cboDOType.SelectedValue;
            string docode = cboDrawingOfficer.SelectedValue;
            string dpcode = txtDPCode.Text;
            string sano = txtSANo.Text;
            // Pension bills, whose type code begins with "12", count rows and take totals from the
            // pension controls and PayCR_OR3. For example, gross 1200 with deductions 150 and
            // CR_OR 50 gives a net pay of 1000.
            if (Session["BillType"].ToString().Substring(0, 2) == "12")
            {
                nop = PensionBreakup1.RowsCount;
                nod = PensionDeductions1.RowsCount;
                noc = PayCR_OR3.RowsCount;

                grosspay = PensionBreakup1.PensionBreakupTotal;
                deduction = PensionDeductions1.PensionDeductionTotal + PayCR_OR3.PayBreakupTotal;
            }
            else
            {
                nop = PayBreakup1.RowsCount;
                nod = PayDeductions1.RowsCount;
                noc = PayCR_OR1.RowsCount;

                grosspay = PayBreakup1.PayBreakupTotal;
                deduction = PayDeductions1.PayBreakupTotal + PayCR_OR1.PayBreakupTotal;
            }
            Int64 netpay = grosspay - deduction;


            int part = Convert.ToInt32(cboAccountPart.SelectedValue == "Part-I" ? 1 : 2);
            string inputby = Session["userid"].ToString();
            string chequeno = txtChequNo.Text;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<root tokenno=\"" + tokennumber + "\"");
            sb.Append(" billNature=\"" + XmlAttr(natur) + "\"");
            sb.Append(" paymentType=\"" + XmlAttr(paymentType) + "\"");
            sb.Append(" dotype=\"" + XmlAttr(DOTypeP1) + "\"");
            sb.Append(" docode=\"" + XmlAttr(docode) + "\"");
            sb.Append(" dpcode=\"" + XmlAttr(dpcode.Substring(0, 11)) + "\"");
            sb.Append(" grosspay=\"" + grosspay + "\"");
            sb.Append(" deduction=\"" + deduction + "\"");
            sb.Append(" netpay=\"" + netpay + "\"");
            sb.Append(" nop=\"" + nop + "\"");
            sb.Append(" nod=\"" + nod + "\"");
            sb.Append(" noc=\"" + noc + "\"");
            sb.Append(" sano=\"" + XmlAttr(sano) + "\"");
            sb.Append(" part=\"" + part + "\"");
            sb.Append(" inputby=\"" + XmlAttr(inputby) + "\"");
            sb.Append(" chequeno=\"" + XmlAttr(chequeno) + "\"");
            sb.Append("/>");

            return sb.ToString();
        }

        /// <summary>
        /// SecurityElement.Escape replaces &amp;, &lt;, &gt;, " and ' with XML entities, so user
        /// text cannot break the attribute quoting; null becomes an empty string.
        /// </summary>
        private static string XmlAttr(string value)
        {
            return value == null ? string.Empty : System.Security.SecurityElement.Escape(value);
        }

        public void CheckSANO()
        {
            if ((this.txtSANo.Text != null) && (this.txtSANo.Text != ""))
            {
                SqlDataReader drMHCode = common.GetMHCODE(this.txtSANo.Text);

                if (!(drMHCode.Read()))
                {
                    // Only an unknown number is flagged; the label is not cleared when a valid
                    // number is entered later.
                    this.SANO.Text = "Invalid SA Number";
                }

            }
        }
        /// <summary>
        /// Saves a pension bill. It checks the tally, runs the budget check only when the DP code
        /// differs from the one loaded, and writes the history record. When that record succeeds,
        /// it adds token columns to the pension datasets held in Session and bulk copies them into
        /// the temporary tables.
        /// </summary>
        protected void btnPensionSave_Click(object sender, System.EventArgs e)
        {
            try
            {

                lblMessage.Text = null;

                lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PensionDeductions1.PensionDeductionTotal) + Convert.ToInt64(PayCR_OR3.TotalCRORAmount));
                Session["deductionamt"] = (Convert.ToInt64(PensionDeductions1.PensionDeductionTotal) + Convert.ToInt64(PayCR_OR3.TotalCRORAmount));

                if (BillTotalTally() == false)
                {
                    lblMessage.Text = "Bill Amount should match with Sum of Pay Breakup,Deductions and CR_OR.";
                    return;
                }

                Boolean BudCheck = true;
                // ExistingDPCode was stored when the bill was loaded, so an unchanged 15-character
                // DP code skips the budget check.
                if (Session["ExistingDPCode"].ToString() != (this.txtDPCode.Text.Substring(0, 15)))
                {
                    BudCheck = CheckBudget();
                }
                if (BudCheck == true)
                {
                    nop = PensionBreakup1.RowsCount;
                    nod = PensionDeductions1.RowsCount;
                    noc = PayCR_OR3.RowsCount;
                    String inputby = Session["userid"].ToString();

                    // The history record is written first, and rows are copied only when it
                    // reports success; when it returns false, nothing further happens and no
                    // message is set.
                    if (common.MHCodeChangeHistoryIns(getP1Xml(), Convert.ToInt64(txtTokenNo.Text), cboDrawingOfficer.SelectedValue, txtDPCode.Text, cboBillType.SelectedValue, Convert.ToInt64(txtBillAmount.Text), Session["userid"].ToString(), ""))
                    {
                        DsP2 = (DataSet)Session["PensionBreakup"];
                        DsP3 = (DataSet)Session["Pensdeductions"];
                        DsP4 = (DataSet)Session["payCR_OR"];

                        // The new column is placed first and filled from txtTokenNo, whose text is
                        // converted to the column's Int64 type on assignment.
                        DataColumn col = DsP2.Tables[0].Columns.Add("TokenNo", Type.GetType("System.Int64"));
                        col.SetOrdinal(0);

                        for (int i = 0; i <= DsP2.Tables[0].Rows.Count - 1; i++)
                        {
                            DsP2.Tables[0].Rows[i]["TokenNo"] = txtTokenNo.Text;
                        }

                        // The P2 column mapping follows the bill type prefix: "12" uses the
                        // remarks mapping, and any other type uses the Part mapping.
                        if (Session["BillType"].ToString().Substring(0, 2) == "12")
                        {
                            TempP2InsPension(DsP2);
                        }
                        else
                        {
                            TempP2Ins(DsP2);
                        }

                        DataColumn col1 = DsP3.Tables[0].Columns.Add("TokenNo", Type.GetType("System.Int64"));
                        col1.SetOrdinal(0);

                        DataColumn col2 = DsP3.Tables[0].Columns.Add("MHCode", Type.GetType("System.String"));
                        col2.SetOrdinal(1);


                        for (int j = 0; j <= DsP3.Tables[0].Rows.Count - 1; j++)
                        {
                            DsP3.Tables[0].Rows[j]["TokenNo"] = txtTokenNo.Text;
                            // Every deduction row gets the selected DP head as its MHCode, which
                            // carries the changed code into the temporary table.
                            DsP3.Tables[0].Rows[j]["MHCode"] = cbodpcode.SelectedValue;
                        }

                        TempP3InsPension(DsP3);



                        DataColumn col3 = DsP4.Tables[0].Columns.Add("TokenNo", Type.GetType("System.Int64"));
                        col3.SetOrdinal(0);

                        DataColumn col4 = DsP4.Tables[0].Columns.Add("Nature", Type.GetType("System.String"));
                        // Nature is also placed at ordinal 0, which moves TokenNo to 1; this does
                        // not matter because the bulk copy maps columns by name.
                        col4.SetOrdinal(0);


                        for (int k = 0; k <= DsP4.Tables[0].Rows.Count - 1; k++)
                        {
                            DsP4.Tables[0].Rows[k]["TokenNo"] = txtTokenNo.Text;
                            DsP4.Tables[0].Rows[k]["Nature"] = Session["gbillnature"].ToString();
                        }
                        TempP4Ins(DsP4);

                        lblMessage.Text = "Saved successfully.";
                        ShowAlert("Saved successfully.");
                    }

                }
                else
                {
                    lblMessage.Text = "Saving failed...";

                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        /// <summary>
        /// Saves a pay bill. It checks the tally and, when the DP code changed, the budget. For
        /// nature O with certain DP prefixes it validates the SA number format, then writes the
        /// history record. When that record succeeds, it bulk copies the pay rows, deductions and
        /// CR_OR rows and, for some prefixes, updates the suffix record for the SA number.
        /// </summary>
        public void saveprocess()
        {
            try
            {
                lblMessage.Text = null;

                lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount));
                Session["deductionamt"] = (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount));
                // The label and Session["deductionamt"] take the totals first; the two totals are
                // then reset to "0" before the tally runs.
                PayDeductions1.TotalPayDeductionAmount = "0";
                PayCR_OR1.TotalCRORAmount = "0";
                if (BillTotalTally() == false)
                {
                    lblMessage.Text = "Bill Amount should match with Sum of Pay Breakup,Deductions and CR_OR.";
                    return;
                }

                Boolean BudCheck = true;
                if (Session["ExistingDPCode"].ToString() != (this.txtDPCode.Text.Substring(0, 15)))
                {
                    BudCheck = CheckBudget();
                }
                if (BudCheck == true)
                {
                    nop = PayBreakup1.RowsCount;
                    nod = PayDeductions1.RowsCount;
                    noc = PayCR_OR1.RowsCount;
                    String inputby = Session["userid"].ToString();

                    string dpcode_CR = txtDPCode.Text.Substring(0, 4);
                    // For nature O with the listed prefixes, a 3-character SA number needs two
                    // digits and then a letter, such as "12A". A 2-character one needs both
                    // characters to be digits, and a shorter one is rejected as missing. Longer
                    // numbers pass this check.
                    if (Session["gbillnature"].ToString() == "O") // On grant only
                    {
                        if (dpcode_CR.ToString() == "7610" || dpcode_CR.ToString() == "7615" || dpcode_CR.ToString() == "8009" || dpcode_CR.ToString() == "8342" || dpcode_CR.ToString() == "8658" || dpcode_CR.ToString() == "8031" || dpcode_CR.ToString() == "8443" || dpcode_CR.ToString() == "8672")
                        {
                            if (txtSANo.Text.ToString().Trim().Length == 3)
                            {
                                // The length is measured on trimmed text, but the third character
                                // and the substring are read from the untrimmed text.
                                char letter = txtSANo.Text[2];
                                if (Checknum(txtSANo.Text.ToString().Substring(0, 2)) == false || Char.IsLetter(letter) == false)
                                {
                                    lblMessage.Text = "Enter Valid Sub Account Number";
                                    return;
                                }

                            }
                            else if (txtSANo.Text.ToString().Trim().Length == 2)
                            {
                                if (Checknum(txtSANo.Text.ToString().Substring(0, 2)) == false)
                                {
                                    lblMessage.Text = "Enter Valid Sub Account Number";
                                    return;
                                }
                            }
                            else if ((txtSANo.Text.ToString().Trim().Length < 2))
                            {
                                lblMessage.Text = "Enter Sub Account Number";
                                return;
                            }
                        }
                    }
                    if (common.MHCodeChangeHistoryIns(getP1Xml(), Convert.ToInt64(txtTokenNo.Text), cboDrawingOfficer.SelectedValue, txtDPCode.Text, cboBillType.SelectedValue, Convert.ToInt64(txtBillAmount.Text), Session["userid"].ToString(), ""))
                    {
                        DsP2 = (DataSet)Session["entries"];
                        DataColumn col = DsP2.Tables[0].Columns.Add("TokenNo", Type.GetType("System.Int64"));
                        col.SetOrdinal(0);
                        for (int i = 0; i <= DsP2.Tables[0].Rows.Count - 1; i++)
                        {
                            DsP2.Tables[0].Rows[i]["TokenNo"] = txtTokenNo.Text;
                        }
                        TempP2Ins(DsP2);

                        DsP3 = (DataSet)Session["deductions"];
                        DataColumn col1 = DsP3.Tables[0].Columns.Add("TokenNo", Type.GetType("System.Int64"));
                        col1.SetOrdinal(0);

                        DataColumn col2 = DsP3.Tables[0].Columns.Add("MHCode", Type.GetType("System.String"));
                        col2.SetOrdinal(1);
                        for (int j = 0; j <= DsP3.Tables[0].Rows.Count - 1; j++)
                        {
                            DsP3.Tables[0].Rows[j]["TokenNo"] = txtTokenNo.Text;
                            DsP3.Tables[0].Rows[j]["MHCode"] = cbodpcode.SelectedValue;
                        }
                        TempP3Ins(DsP3);

                        DsP4 = (DataSet)Session["payCR_OR"];

                        DataColumn col3 = DsP4.Tables[0].Columns.Add("TokenNo", Type.GetType("System.Int64"));
                        col3.SetOrdinal(0);

                        DataColumn col4 = DsP4.Tables[0].Columns.Add("Nature", Type.GetType("System.String"));
                        col4.SetOrdinal(0);

                        for (int k = 0; k <= DsP4.Tables[0].Rows.Count - 1; k++)
                        {
                            DsP4.Tables[0].Rows[k]["TokenNo"] = txtTokenNo.Text;
                            DsP4.Tables[0].Rows[k]["Nature"] = Session["gbillnature"].ToString();
                        }
                        TempP4Ins(DsP4);

                        // After a successful save, nature O bills with these five prefixes have
                        // their SA number marked with "U" through UpdateCnforSuffix for the token
                        // in Session.
                        if (Session["gbillnature"].ToString() == "O") // On grant only
                        {

                            if (txtDPCode.Text.Substring(0, 4) == "7610" || txtDPCode.Text.Substring(0, 4) == "8009" || txtDPCode.Text.Substring(0, 4) == "8658" || txtDPCode.Text.Substring(0, 4) == "8443" || txtDPCode.Text.Substring(0, 4) == "8672")
                            {
                                string SA_No = txtSANo.Text;
                                string SANOUPD = "U";
                                // The token is read from Session["TokenNo"], which GetFullTokenNo
                                // set when the bill was looked up.
                                payInput.UpdateCnforSuffix(SA_No, Convert.ToInt64(Session["TokenNo"].ToString()), SANOUPD);
                            }
                        }

                        lblMessage.Text = "Saved successfully.";
                        ShowAlert("Saved successfully.");
                    }

                }
                else
                {
                    lblMessage.Text = "Saving failed...";

                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void DrpStocode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the STO code replaces Session["TOCode"], and the drawing officer and DP
                // lists that depend on it are rebound in the same order as on first load.
                Session["TOCode"] = DrpStocode.SelectedValue.ToString();
                BindDDOCodes();
                PopulateDPCode();
                PopulateSubDPCode();
                SelectDPCodes();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
    }
}
