/*
 * Handles a receipt challan entry form: looking up, saving, updating and deleting one challan made
 * of a header, a set of pay breakups and optional stamp deductions. On first load, Page_Load fills
 * the year, STO, payment type and DO type lists and preselects the year and STO for the session's
 * TOCode. A save builds two XML strings and hands both to ReceiptsBZ: a root element with header
 * attributes wrapping the breakup rows, and an r3root element wrapping the deduction rows.
 * BillTotalTally must run before getr1Xml, because it sets the two total fields that getr1Xml
 * reads. The Save button's caption, Save or Update, decides which write path a click takes.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Xml;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.WebUI;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.AMReports
{
    /// <summary>
    /// Page state lives in controls and Session; the fields below start fresh on every request, so
    /// values such as ChallanNo and the totals last only for one postback.
    /// </summary>
    public class Recipt : System.Web.UI.Page
    {
        protected HtmlForm Refunds_Receipts;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected System.Web.UI.WebControls.Label lblHeader;
        protected System.Web.UI.WebControls.Label lblChallanNo;
        protected System.Web.UI.WebControls.DropDownList CboChallanYear;
        protected System.Web.UI.WebControls.DropDownList DrpStocode;
        protected System.Web.UI.WebControls.TextBox txtChallanNo;
        protected System.Web.UI.WebControls.ImageButton ibtnTokenGo;
        protected System.Web.UI.WebControls.Label lblBillAmount;
        protected System.Web.UI.WebControls.TextBox txtBillAmount;

        protected System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;
        protected System.Web.UI.WebControls.RangeValidator rngAmount;
        protected System.Web.UI.WebControls.Label lblDateofTr;
        protected System.Web.UI.WebControls.TextBox txtDateofTr;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Label lblSaNo;
        protected System.Web.UI.WebControls.TextBox txtSANo;
        protected System.Web.UI.WebControls.Label lblType;
        protected System.Web.UI.WebControls.DropDownList cboType;
        protected System.Web.UI.WebControls.Label lblSRNumber;
        protected System.Web.UI.WebControls.TextBox txtSRNumber;
        protected System.Web.UI.WebControls.Label lblDOType;
        protected System.Web.UI.WebControls.DropDownList cboDOType;
        protected System.Web.UI.WebControls.Label lblDPCode;
        protected System.Web.UI.WebControls.TextBox txtDPCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDpCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator revtxtDPCode;
        protected System.Web.UI.WebControls.Label lblDeposit;
        protected bravoDor.WebUI.UserControls.YesNo YesNo1;
        protected System.Web.UI.WebControls.Label lblAMSign;
        protected System.Web.UI.WebControls.DropDownList DDLAMSign;
        protected System.Web.UI.WebControls.RequiredFieldValidator rvDDLAMSign;
        protected bravoDor.WebUI.UserControls.ReceiptDetails AMReciptDetails1;
        protected bravoDor.WebUI.UserControls.StampDeductions AMStampDeductions1;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected System.Web.UI.WebControls.Button btnclear;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        ReceiptsBZ receipts = new ReceiptsBZ();
        CRDetailsInputBZ crDtlsInput = new CRDetailsInputBZ();
        /// <summary>
        /// ChallanNo is set by SaveBill, UpdateBill or ibtnTokenGo_Click before getr1Xml writes it
        /// into the XML; getr1Xml fills grosspay and netPay itself.
        /// </summary>
        private long ChallanNo, grosspay, netPay;
        private string AMSign;
        private AppGlobal.APP_MODE formMode;
        private string ReceiptDate;
        CommonBZ common = new CommonBZ();
        /// <summary>
        /// Set by BillTotalTally from the two user controls and read by getr1Xml; both stay 0 until
        /// BillTotalTally runs in the same request.
        /// </summary>
        public long PayBreakupTotal = 0;
        public long StampDeductionTotal = 0;
        Security objsec = new Security();
        /// <summary>
        /// Receipt nature code: a loaded challan whose nature column differs is refused, and this
        /// value is written as billNature in the saved XML.
        /// </summary>
        string PAY_NATURE = "R";

        #region Page Events
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Direct cast, so the session must already hold an APP_MODE value.
            formMode = (AppGlobal.APP_MODE)Session["appmode"];
            ErrorLabel1.Visible = false;

            btnDelete.Visible = false;
            // Because && binds tighter than ||, this runs on first load in BILL_UPDATE mode and on
            // every request in BILL_PASSING mode; SetSaveButtonCaption itself changes the caption
            // only for BILL_PROCESS and BILL_UPDATE.
            if (!Page.IsPostBack &&
                formMode == AppGlobal.APP_MODE.BILL_UPDATE ||
                formMode == AppGlobal.APP_MODE.BILL_PASSING)
            {
                SetSaveButtonCaption();
            }
            if (!Page.IsPostBack)
            {


                Session["DepositTypeForValidation"] = "N";

                BindFinancialYear();
                BindPaymentTypes();
                BindDOType();
                BindSTOCode();
                // Must follow BindFinancialYear and BindSTOCode, because it selects items in those
                // lists by value.
                GetTokenYearStocode();
                // Payment type starts at Cash, so the stamp deductions start hidden.
                ShowDeductions();
                // Browser-side confirmation; returning false cancels the postback.
                btnDelete.Attributes.Add("onclick", "return confirm('Do You want to delete this Challan Entry');");
            }

            lblSaNo.Text = "SA No.";
            // The SR number comes from the SA number lookup rather than being typed, so its box is
            // disabled on every request.
            txtSRNumber.Enabled = false;
        }


        #endregion
        #region Private Methods

        protected void txtDPCode_TextChanged(object sender, System.EventArgs e)
        {
            // The code is kept upper-case, both in the box and in Session["gDPCode_RR"].
            txtDPCode.Text = txtDPCode.Text.ToUpper();
            Session["gDPCode_RR"] = txtDPCode.Text;
            try
            {
                string docode;
                lblMessage.Text = "";
                docode = receipts.GetRefdprDPCode(txtDPCode.Text);
                // A blank or null lookup result means the code is unknown; the box is cleared so
                // later steps see an empty code.
                if (docode == "" || docode == null)
                {
                    lblMessage.Text = txtDPCode.Text + " not valid.";
                    txtDPCode.Text = "";
                }
                else
                    disableenable();


                // Tests the text after any clearing above, so an invalid code always hides the
                // deductions; the result can differ from what ShowDeductions sets from the payment
                // type.
                if (txtDPCode.Text.Trim() == "0030")
                    AMStampDeductions1.Visible = true;
                else
                    AMStampDeductions1.Visible = false;
            }

            catch (System.Exception exc)
            {
                lblMessage.Text = exc.Message;
                txtDPCode.Text = "";
            }
        }

        public void BindPaymentTypes()
        {
            // Binding only when the list is empty keeps its items and the user's selection across
            // postbacks. Index order matters: GetChallanDetails selects index 1 for type D, and
            // ShowDeductions tests the text Departmental.
            if (cboType.Items.Count < 1)
            {
                ArrayList al = new ArrayList(2);
                al.Add("Cash");
                al.Add("Departmental");
                cboType.DataSource = al;
                cboType.DataBind();

            }
        }

        public void BindDOType()
        {
            if (cboDOType.Items.Count < 1)
            {
                // Index 1 is Gazetted, which GetChallanDetails selects when DoType is G; the item
                // text doubles as the value sent as dotype.
                ArrayList al = new ArrayList(3);
                al.Add("Non-Gazetted");
                al.Add("Gazetted");
                cboDOType.DataSource = al;
                cboDOType.DataBind();
                cboDOType.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Loads a stored challan by its full number into the form and the two user controls, and
        /// switches the page to Update mode. Nothing is filled when no row comes back or the nature
        /// column differs from PAY_NATURE; exceptions are shown as a browser alert.
        /// </summary>
        private void GetChallanDetails(long ChallanNo)
        {
            SqlDataReader dr = null;
            try
            {
                dr = receipts.AMReceiptsRefundsGet(ChallanNo);
                DataTable objTable = new DataTable();
                // Copying the reader into a DataTable lets columns be read by name; only the first
                // row is used.
                objTable.Load(dr);

                if (objTable.Rows.Count != 0)
                {
                    string Nature = objTable.Rows[0]["nature"].ToString();
                    if (Nature != PAY_NATURE)
                    {
                        lblMessage.Text = "This Challan Number is not for this Receipt Nature";
                        return;
                    }
                    // Clearing each control's session rows before populating keeps rows of a
                    // previously loaded challan from mixing in.
                    AMReciptDetails1.ClearSessionVars();
                    AMReciptDetails1.Visible = true;
                    AMReciptDetails1.PopulatAMRefundsReceipts(ChallanNo);
                    AMStampDeductions1.ClearSessionVars();
                    AMStampDeductions1.PopulatAMStampDeductions(ChallanNo);
                    string PayType = objTable.Rows[0]["Type"].ToString();
                    // Stored codes map to list positions: D selects Departmental (1), and anything
                    // else selects Cash (0).
                    if (PayType == "D")
                        cboType.SelectedIndex = 1;
                    else
                        cboType.SelectedIndex = 0;
                    string DoCode = objTable.Rows[0]["Docode"].ToString();
                    string DoType = objTable.Rows[0]["DoType"].ToString();
                    if (DoType == "G")
                        cboDOType.SelectedIndex = 1;
                    else
                        cboDOType.SelectedIndex = 0;
                    txtDPCode.Text = objTable.Rows[0]["DPCode"].ToString();
                    Session["gDPCode_RR"] = txtDPCode.Text;
                    txtBillAmount.Text = objTable.Rows[0]["Amt"].ToString();

                    DDLAMSign.SelectedValue = objTable.Rows[0]["AMSign"].ToString();
                    txtSANo.Text = objTable.Rows[0]["sano"].ToString();
                    txtSRNumber.Text = objTable.Rows[0]["Srcode"].ToString();
                    Session["DPCode"] = objTable.Rows[0]["DPSub"].ToString();
                    txtDateofTr.Text = objTable.Rows[0]["Transdate"].ToString();
                    Session["gReceiptDate"] = txtDateofTr.Text;
                    txtChallanNo.Text = ChallanNo.ToString();
                    // With this caption, the next Save click goes to UpdateBill.
                    btnSave.Text = "Update";
                    btnDelete.Visible = true;
                    disableenable();

                }
                else
                {
                    lblMessage.Text = "Challan Number not found";
                    return;
                }
            }
            catch (System.Exception exc)
            {
                ErrorAlert(exc.Message);
            }
            finally
            {
                // The reader is disposed on every path, including the early returns.
                if ((dr != null)) dr.Dispose();
            }
        }


        #endregion
        protected void txtSANo_TextChanged(object sender, System.EventArgs e)
        {
            ReceiptSACodeDetailsGet(txtSANo.Text);
        }

        /// <summary>
        /// Looks up an SA number and puts the first column of the first returned row into the SR
        /// number box; when there is no row, the box is cleared and an error message is shown.
        /// </summary>
        private void ReceiptSACodeDetailsGet(string SANo)
        {
            SqlDataReader dr = null;
            try
            {
                lblMessage.Text = "";
                dr = receipts.ReceiptSACodeGet(SANo);
                if (dr.Read())
                {
                    txtSRNumber.Text = dr.GetValue(0).ToString();
                }
                else
                {
                    lblMessage.Text = "Invalid SA Number";
                    txtSRNumber.Text = "";
                }

                txtSRNumber.Enabled = false;
            }
            catch (System.Exception exc)
            {
                ErrorAlert(exc.Message);
            }
            finally
            {
                if ((dr != null)) dr.Dispose();
            }
        }

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = null;
            // All six text inputs are checked as one concatenated string; a rejection stops the
            // save before anything is written.
            if (objsec.PreventSqlInjection(txtChallanNo.Text + txtDateofTr.Text + txtBillAmount.Text + txtSANo.Text + txtSRNumber.Text + txtDPCode.Text) == false)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // Must come before SaveBill and UpdateBill: it sets PayBreakupTotal and
                // StampDeductionTotal, which getr1Xml uses to pick gross and net pay. A
                // non-numeric bill amount throws here and lands in the catch below.
                if (!BillTotalTally())
                {
                    lblMessage.Text = "Bill Amount should match with Sum of Breakups.";
                    return;
                }
                string strMode = null;
                strMode = btnSave.Text.ToUpper();
                // The caption is compared ignoring case; a caption matching neither label does
                // nothing.
                if (strMode == AppGlobal.SAVE_LABEL.ToUpper())
                    SaveBill();
                else if (strMode == AppGlobal.UPDATE_LABEL.ToUpper())
                    UpdateBill();
                // Runs after either write path, whether or not that path succeeded, since both
                // catch their own errors.
                cboType.SelectedIndex = 0;
            }
            catch (System.Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
        }

        private bool BillTotalTally()
        {
            // Example: breakups totalling 1000 with stamp deductions of 150 pass only when the
            // bill amount is 850. With no deductions, the bill amount must equal the breakup
            // total.
            long txtamt = Convert.ToInt64(txtBillAmount.Text);
            PayBreakupTotal = AMReciptDetails1.PayBreakupTotal;
            StampDeductionTotal = AMStampDeductions1.PayBreakupTotal;
            if (txtamt != PayBreakupTotal - StampDeductionTotal)
            {
                return false;
            }
            return true;
        }

        private void SaveBill()
        {
            try
            {
                lblMessage.Text = "";
                // The new number is the year value, then the STO value, then the next serial
                // padded to six digits, parsed as one long. Example: year "21", STO "3", serial 42
                // gives "21" + "3" + "000042" = 213000042. A serial longer than six digits is not
                // cut, and a leading zero in the year is lost in the long.
                ChallanNo = Convert.ToInt64(CboChallanYear.SelectedValue + DrpStocode.SelectedValue + receipts.GetNextAMChallanNo(Session["TOCode"].ToString()).ToString().PadLeft(6, '0'));

                string r1Xml = getr1Xml();
                string r2Xml = getr2Xml();

                // getr1Xml returns an unclosed root start tag; the breakup rows go inside it and
                // the tag is closed here.
                string xml = r1Xml + r2Xml + "</root>";
                string r3Xml;
                string DpCode = txtDPCode.Text;
                // The deduction XML carries the full DP code text as mhcode, while the header
                // carries only its first four characters.
                r3Xml = "<r3root challanNo=\"" + ChallanNo + "\" mhcode=\"" + XmlAttr(DpCode) + "\">";
                r3Xml = r3Xml + getr3Xml() + "</r3root>";

                try
                {
                    // Writes a copy of both XML strings to a local file; any failure here is
                    // swallowed, so the database call still runs.
                    using (XmlTextWriter xr = new XmlTextWriter(@"c:\temp1\t1.xml", System.Text.Encoding.UTF8))
                    {
                        xr.WriteString(xml + r3Xml);
                        xr.Close();
                    }
                }
                catch (System.Exception)
                {
                }
                // A false result leaves the form as it was with no message; the new number is
                // shown and the caption switched only on success.
                bool retVal = receipts.AMRefundsReceiptsIns(xml, r3Xml, Session["TOCode"].ToString());

                if (retVal)
                {
                    lblMessage.Text = "Data Saved. Challan Number is " + ChallanNo.ToString();
                    txtChallanNo.Text = ChallanNo.ToString();
                    btnSave.Text = "Update";
                }
            }
            catch (System.Exception exc)
            {
                lblMessage.Text = "Saving failed. " + exc.Message;
            }
        }

        /// <summary>
        /// Turns dd/mm/yyyy text into mm/dd/yyyy by swapping the first two fields. Non-blank input
        /// needs at least ten characters; blank input returns an empty string.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            return "";
        }

        private static string XmlAttr(string value)
        {
            // SecurityElement.Escape replaces <, >, &, " and ' with entities, so a value cannot
            // break out of a double-quoted attribute; null becomes an empty string.
            return value == null ? "" : System.Security.SecurityElement.Escape(value);
        }


        /// <summary>
        /// Builds the unclosed root start tag with the header attributes; callers append the
        /// breakup rows and the closing tag. It reads ChallanNo and the two totals from fields, so
        /// it must follow BillTotalTally and the ChallanNo assignment.
        /// </summary>
        private string getr1Xml()
        {
            string billnature = PAY_NATURE;
            string PaymentType = cboType.SelectedItem.Text;
            string DOType = cboDOType.SelectedItem.Value;
            // Only the first four characters are sent; a code shorter than four characters throws,
            // and the calling method reports the failure.
            string DPCode = txtDPCode.Text.Substring(0, 4);
            string SANO = txtSANo.Text;
            string SrCode = txtSRNumber.Text;
            string AMDate = FormateGivenDate(txtDateofTr.Text);

            string AMSign = DDLAMSign.SelectedItem.Text;

            string BillPassedDate = null;
            long NetPayableAmt = 0;
            NetPayableAmt = AMStampDeductions1.RowsCount;
            long PayableAmount = StampDeductionTotal;

            // BillPassedDate starts as null, so it always takes the raw date text, unlike AMDate,
            // which is reformatted.
            if (BillPassedDate == null)
                BillPassedDate = txtDateofTr.Text;

            // Example: breakups 1000, deductions 150 and bill 850 give gross 1000, net 850 and
            // deduction 150. With no deductions, gross is the bill amount and net is the breakup
            // total, which are equal after the tally.
            if (PayableAmount == 0)
            {
                grosspay = Convert.ToInt64(txtBillAmount.Text);
                netPay = PayBreakupTotal;
            }
            else
            {
                grosspay = PayBreakupTotal;
                netPay = Convert.ToInt64(txtBillAmount.Text);
            }

            // Both counts are the breakup row count; only NoOfCheques is written, as noc.
            int NoOfChequesArrears = AMReciptDetails1.RowsCount;
            int NoOfCheques = AMReciptDetails1.RowsCount;
            // Throws if the session has no userid; SaveBill and UpdateBill catch it.
            string strInputBy = Session["userid"].ToString();
            StringBuilder sbXml = new System.Text.StringBuilder();

            sbXml.Append("<root challanNo=\"" + ChallanNo + "\"");
            sbXml.Append("   billNature=\"" + billnature + "\"");
            sbXml.Append(" paymentType=\"" + XmlAttr(PaymentType) + "\"");
            sbXml.Append(" dotype=\"" + XmlAttr(DOType) + "\"");
            sbXml.Append(" dpcode=\"" + XmlAttr(DPCode) + "\"");
            sbXml.Append(" billPassedDate=\"" + XmlAttr(BillPassedDate) + "\"");
            // Numbers are written as they are; text values go through XmlAttr.
            sbXml.Append(" grosspay=\"" + grosspay + "\"");
            sbXml.Append(" netpay=\"" + netPay + "\"");
            sbXml.Append(" deduction=\"" + PayableAmount + "\"");
            sbXml.Append(" noc=\"" + NoOfCheques + "\"");
            sbXml.Append(" sano=\"" + XmlAttr(SANO) + "\"");
            sbXml.Append(" srcode=\"" + XmlAttr(SrCode) + "\"");
            sbXml.Append(" inputby=\"" + XmlAttr(strInputBy) + "\"");
            sbXml.Append(" AMDate=\"" + XmlAttr(AMDate) + "\"");
            sbXml.Append(" AMSign=\"" + XmlAttr(AMSign) + "\"");
            sbXml.Append(">");



            return sbXml.ToString();
        }

        private string getr2Xml()
        {
            // Returns the XML that the control builds for its rows; it is inserted inside root
            // unchanged.
            return AMReciptDetails1.DataSetXml;
        }
        private string getr3Xml()
        {
            return AMStampDeductions1.DataSetXml;
        }

        /// <summary>
        /// Builds the same XML as SaveBill, but takes the challan number from the text box, which
        /// holds the full number after a lookup or save, and calls the update routine without a
        /// TOCode.
        /// </summary>
        private void UpdateBill()
        {
            try
            {
                lblMessage.Text = "";
                ChallanNo = Convert.ToInt64(txtChallanNo.Text);
                string r1Xml = getr1Xml();
                string r2Xml = getr2Xml();
                string xml = r1Xml + r2Xml + "</root>";
                string r3Xml;
                string DpCode = txtDPCode.Text;
                r3Xml = "<r3root challanNo=\"" + ChallanNo + "\" mhcode=\"" + XmlAttr(DpCode) + "\">";
                r3Xml = r3Xml + getr3Xml() + "</r3root>";

                try
                {
                    using (XmlTextWriter xr = new XmlTextWriter(@"c:\temp1\t1.xml", System.Text.Encoding.UTF8))
                    {
                        xr.WriteString(xml + r3Xml);
                        xr.Close();
                    }
                }
                catch (System.Exception)
                {
                }
                bool retVal = receipts.AMRefundsReceiptsUpt(xml, r3Xml);



                if (retVal)
                {
                    lblMessage.Text = "Data Updated";
                    if (Session["AMDate"].ToString() != "")
                        Session["AMDate"] = "";
                }
            }
            catch (System.Exception exc)
            {
                lblMessage.Text = "Updation failed. " + exc.Message;
            }
        }

        /// <summary>
        /// Calls UpdateBill without BillTotalTally, so the two total fields still hold their
        /// initial zeros when getr1Xml reads them.
        /// </summary>
        private void btnupd_Click(object sender, System.EventArgs e)
        {
            UpdateBill();
        }

        /// <summary>
        /// Records received by Audit 1 Auditor are saved with the button text
        /// set as "Save".Similarly records sent for update are set with "Update"
        /// text, so that same form will be used to both save and update records.
        /// By this method, this button text is set based on the Application mode.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            // Reads the mode from the session again; both handled modes leave the controls
            // editable and differ only in caption.
            AppGlobal.APP_MODE RecMode = (AppGlobal.APP_MODE)Session["appmode"];
            if (RecMode == AppGlobal.APP_MODE.BILL_PROCESS)
            {
                btnSave.Text = AppGlobal.SAVE_LABEL;
                MakeControlsReadOnly(false);
            }
            else if (RecMode == AppGlobal.APP_MODE.BILL_UPDATE)
            {
                btnSave.Text = AppGlobal.UPDATE_LABEL;
                MakeControlsReadOnly(false);
            }
        }
        /// <summary>
        /// Prefixes the typed number, padded to six digits, with the selected year and STO values,
        /// as SaveBill does. Example: year "21", STO "3" and typed 42 give 213000042. Input longer
        /// than six characters is kept whole and still gets the prefix.
        /// </summary>
        private long GetFullChallanNo()
        {
            string strChallan = null;
            strChallan = txtChallanNo.Text;
            strChallan = strChallan.PadLeft(6, '0');
            strChallan = CboChallanYear.SelectedItem.Value.ToString() + DrpStocode.SelectedItem.Value.ToString() + strChallan;
            return Convert.ToInt64(strChallan);
        }

        /// <summary>
        /// Reads a challan by the number in the text box and fills controls by column position;
        /// with no row, it sets a not-found message.
        /// </summary>
        private void PopulateForm4RefundsReceipts()
        {
            SqlDataReader dr;
            dr = receipts.ReceiptsRefundsGet(Convert.ToInt64(txtChallanNo.Text));
            if (dr.Read())
            {
                long SrlNo = Convert.ToInt64(dr.GetValue(0));
                SrlNo--;
                cboType.SelectedItem.Text = dr.IsDBNull(1) ? "" : dr.GetString(1);
                string strType = dr.IsDBNull(1) ? "" : dr.GetString(1).ToString();
                ListItem liType = cboType.Items.FindByValue(strType);
                cboType.SelectedIndex = cboType.Items.IndexOf(liType);

                cboDOType.SelectedItem.Text = dr.IsDBNull(1) ? "" : dr.GetString(1);
                string strType2 = dr.IsDBNull(1) ? "" : dr.GetString(1).ToString();
                ListItem liType2 = cboDOType.Items.FindByValue(strType2);
                cboDOType.SelectedIndex = cboDOType.Items.IndexOf(liType2);
                txtBillAmount.Text = dr.IsDBNull(7) ? "" : dr.GetValue(7).ToString();
                txtDPCode.Text = dr.IsDBNull(3) ? "" : dr.GetValue(3).ToString();
                txtSANo.Text = dr.IsDBNull(8) ? "" : dr.GetValue(8).ToString();
                txtSRNumber.Text = dr.IsDBNull(9) ? "" : dr.GetValue(9).ToString();
                if (!dr.IsDBNull(10))
                {
                    string AMSign = dr.GetString(1).ToString();
                }
            }
            else
            {
                lblMessage.Text = "Challan No not found";
                return;
            }
        }

        /// <summary>
        /// Redirects to the login page with the session-expired message when the session holds no
        /// mode; otherwise it stores the mode in formMode.
        /// </summary>
        private void DoFormInit()
        {
            object varMode = this.Session["appmode"];
            if (varMode == null)
            {
                this.Response.Redirect(AppGlobal.LOGIN_DEFAULT_PAGE + AppGlobal.SESSION_EXPIRED);
                return;
            }
            formMode = (AppGlobal.APP_MODE)this.Session["appmode"];
        }


        /// <summary>
        /// Passing true also disables the SR number box; passing false leaves that box as it is.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                cboType.Enabled = false;
                cboDOType.Enabled = false;
                YesNo1.Enable = false;
                txtDPCode.Enabled = false;
                txtSANo.Enabled = false;
                txtSRNumber.Enabled = false;
                txtBillAmount.Enabled = false;

            }
            else
            {
                cboType.Enabled = true;
                cboDOType.Enabled = true;
                YesNo1.Enable = true;
                txtDPCode.Enabled = true;
                txtSANo.Enabled = true;
                txtBillAmount.Enabled = true;
            }
        }



        /// <summary>
        /// Sets which controls are usable for the current DP code. A non-numeric code makes
        /// Convert.ToInt32 throw, and the message is shown in lblMessage.
        /// </summary>
        public void disableenable()
        {
            try
            {
                lblSaNo.Text = "SA NO:";
                // Codes 8338 to 8782 inclusive enable the yes/no control and the DO type; for
                // example, 8400 enables them, while 0030 (30) disables the yes/no control.
                if (PAY_NATURE == "R" && Convert.ToInt32(txtDPCode.Text) >= 8338 && Convert.ToInt32(txtDPCode.Text) <= 8782)
                {
                    YesNo1.Enable = true;
                    cboDOType.Enabled = true;
                }
                else
                {
                    YesNo1.Enable = false;
                }
                // Applies only for nature U with one of the four listed codes, where 8009 relabels
                // the SA field; in every other case the SR number box is disabled.
                if (PAY_NATURE == "U" &&
                    (txtDPCode.Text == "7610" || txtDPCode.Text == "7615" || txtDPCode.Text == "8658" || txtDPCode.Text == "8009"))
                {
                    if (txtDPCode.Text == "8009")
                        lblSaNo.Text = "Suffix SA NO:";
                    else
                        lblSaNo.Text = "SA NO:";

                }
                else
                {
                    txtSRNumber.Enabled = false;
                }
            }
            catch (System.Exception e)
            {
                lblMessage.Text = e.Message;
            }
        }

        private void ErrorAlert(string errMessage)
        {
            // A single quote would end the JavaScript string literal, so each one becomes a double
            // quote.
            errMessage = errMessage.Replace("'", ("\""));
            StringBuilder sbSript = new StringBuilder();
            sbSript.Append("<script language='JavaScript'>\n");
            sbSript.Append("alert('");
            sbSript.Append(errMessage);
            sbSript.Append("');");
            sbSript.Append("\n </script>");
            // Registered under the key change; a second call with that key in the same request is
            // ignored, so only the first alert shows.
            this.RegisterStartupScript("change", sbSript.ToString());
        }

        protected void cboType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            ShowDeductions();
        }

        /// <summary>
        /// Shows the stamp deductions control only for the Departmental payment type; this can
        /// override the visibility that txtDPCode_TextChanged set from the DP code.
        /// </summary>
        public void ShowDeductions()
        {
            if (cboType.SelectedItem.Text == "Departmental")
            {
                AMStampDeductions1.Visible = true;
            }
            else
            {
                AMStampDeductions1.Visible = false;
            }
        }

        /// <summary>
        /// Resets the form for a new entry: the caption returns to Save, each control's session
        /// rows are cleared, and the challan box and lists become editable again after a lookup
        /// disabled them.
        /// </summary>
        protected void btnclear_Click(object sender, System.EventArgs e)
        {
            txtChallanNo.Text = "";
            DDLAMSign.SelectedIndex = 0;
            txtBillAmount.Text = "";
            txtSANo.Text = "";
            cboType.SelectedIndex = 0;
            cboDOType.SelectedIndex = 0;
            txtSANo.Text = "";
            txtDPCode.Text = "";
            txtDateofTr.Text = "";
            txtSRNumber.Text = "";
            btnSave.Text = "Save";
            AMReciptDetails1.ClearSessionVars();
            AMStampDeductions1.ClearSessionVars();
            lblMessage.Text = "";
            YesNo1.Enable = true;

            txtChallanNo.Enabled = true;
            cboType.Enabled = true;
            cboDOType.Enabled = true;
        }

        private void FillChallanDetails()
        {
            GetChallanDetails(Convert.ToInt64(txtChallanNo.Text));
            ShowDeductions();
        }

        /// <summary>
        /// Expands the typed number with the year and STO prefix, loads that challan, and locks the
        /// challan box so the loaded number stays fixed until Clear re-enables it.
        /// </summary>
        protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (objsec.PreventSqlInjection(txtChallanNo.Text) == false)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // Blank input does nothing.
                if (txtChallanNo.Text.Trim().Length > 0)
                {
                    ChallanNo = GetFullChallanNo();
                    txtChallanNo.Text = ChallanNo.ToString();
                    FillChallanDetails();
                    txtChallanNo.Enabled = false;
                }
            }
            catch (System.Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
        }

        protected void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (objsec.PreventSqlInjection(txtChallanNo.Text + txtDateofTr.Text + txtBillAmount.Text + txtSANo.Text + txtSRNumber.Text + txtDPCode.Text) == false)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                if (txtChallanNo.Text.Trim().Length > 0)
                {
                    // Deletes through CRDetailsInputBZ by the number in the box; the form fields
                    // are left as they were.
                    crDtlsInput.AMCRDetailsInputDelete(Convert.ToInt64(txtChallanNo.Text));
                    ErrorAlert("Challan is Deleted Successfully");
                }
            }
            catch (System.Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
        }

        private void BindSTOCode()
        {
            DrpStocode.DataSource = receipts.STOCodeGet();
            DrpStocode.DataTextField = "StoName";
            DrpStocode.DataValueField = "STOCode";
            DrpStocode.DataBind();
        }

        /// <summary>
        /// Preselects the year and STO for the session's TOCode. Both values must exist in the
        /// bound lists: FindByValue returns null otherwise, and the Selected access then throws,
        /// with no catch here.
        /// </summary>
        private void GetTokenYearStocode()
        {
            SqlDataReader dr = null;

            dr = null;
            try
            {
                dr = common.GetChallanFirstPart(Session["TOCode"].ToString());

                if (dr.Read())
                {
                    string tokenyear = dr.GetValue(0).ToString();
                    string stocode = dr.GetValue(1).ToString();
                    CboChallanYear.Items.FindByValue(tokenyear.ToString()).Selected = true;
                    DrpStocode.Items.FindByValue(stocode.ToString()).Selected = true;
                }
            }
            finally
            {
                if ((dr != null)) dr.Dispose();
            }
        }

        private void BindFinancialYear()
        {
            ListItem litem = new ListItem("--Tokenyear--", "");
            SqlDataReader dr = common.GetAllYear();
            try
            {
                CboChallanYear.DataSource = dr;
                CboChallanYear.DataValueField = "Fin_year";
                CboChallanYear.DataTextField = "Fin_year";
                CboChallanYear.DataBind();
            }
            finally
            {
                if ((dr != null)) dr.Dispose();
            }
            // Inserted after DataBind, which replaces the list's items, so the placeholder stays
            // at index 0.
            CboChallanYear.Items.Insert(0, litem);
        }
    }

}
