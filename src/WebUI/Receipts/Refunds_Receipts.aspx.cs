/*
 * Code-behind for a page that creates, loads, updates, deletes and bank-accepts a single receipt
 * or refund challan. Page_Load reads the mode and receipt nature from session, binds the lookup
 * lists on first load, and auto-loads a challan when session AMDate is non-empty. Saving first
 * checks that the bill amount equals the breakup total minus the stamp deduction total. It then
 * builds a root XML element from the form fields, wrapped around the ReceiptDetails1 dataset XML,
 * plus a separate r3root element around the StampDeductions1 XML, and passes both to ReceiptsBZ.
 * State is shared through session keys (appmode, gReceiptType, TOCode, AMDate, userid, gDPCode_RR)
 * and through the ChallanNo and total fields, which must be set before getr1Xml reads them.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using bravoDor.BusinessRules;


using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;


namespace bravoDor.WebUI.Receipts
{
	public class Refunds_Receipts : System.Web.UI.Page
	{
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        /// <summary>
        /// ReceiptDetails1 supplies the breakup rows, their PayBreakupTotal, RowsCount and
        /// DataSetXml. StampDeductions1 supplies the same for stamp deductions; both feed
        /// BillTotalTally and the XML built on save.
        /// </summary>
        protected bravoDor.WebUI.UserControls.ReceiptDetails ReceiptDetails1;
        protected bravoDor.WebUI.UserControls.StampDeductions StampDeductions1;
        /// <summary>
        /// Business objects are created fresh with each page instance, so one set exists per
        /// request.
        /// </summary>
        ReceiptsBZ receipts = new ReceiptsBZ();
        CRDetailsInputBZ crDtlsInput = new CRDetailsInputBZ();
        CommonBZ common = new CommonBZ();
        Security sec = new Security();
        CounterBZ objbank = new CounterBZ();

        /// <summary>
        /// ChallanNo is set by SaveBill (next number from the database), UpdateBill (parsed from
        /// txtChallanNo) and ibtnTokenGo_Click, and getr1Xml writes it into the root element.
        /// getr1Xml also computes grosspay and netPay.
        /// </summary>
        long ChallanNo, grosspay, netPay;
        AppGlobal.APP_MODE formMode;
        /// <summary>
        /// PAY_NATURE is re-read from Session["gReceiptType"] on every request. "R" shows the
        /// Receipts header, and GetChallanDetails rejects challans whose stored nature differs from
        /// it.
        /// </summary>
        string PAY_NATURE,ReceiptDate;
        /// <summary>
        /// Set by BillTotalTally from the two user controls; getr1Xml reads them later in the same
        /// request to derive gross, net and deduction.
        /// </summary>
        public long PayBreakupTotal, StampDeductionTotal;

        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected Label lblHeader;
        protected HtmlGenericControl pnlChallanEntry;
        protected Label lblChallanNo;
        protected DropDownList CboChallanYear;
        protected DropDownList DrpStocode;
        protected TextBox txtChallanNo;
        protected ImageButton ibtnTokenGo;
        protected Label lblDateofTr;
        protected TextBox txtDateofTr;
        protected Label lblType;
        protected DropDownList cboType;
        protected Label lblDeposit;
        protected DropDownList cboYesNo;
        protected Label lblDoCode;
        protected TextBox txtDOCode;
        protected DropDownList cboDrawingOfficer;
        protected Label lblName;
        protected TextBox txtName;
        protected RequiredFieldValidator rfvRemitter;
        protected Label lblDOType;
        protected DropDownList cboDOType;
        protected Label lblDepositType;
        protected DropDownList cboDepositType;
        protected Label lblAuth;
        protected TextBox txtAuth;
        protected Label lblDepositPlace;
        protected TextBox txtDepositPlace;
        protected Label lblPurpose;
        protected TextBox txtPurpose;
        protected Label lblBillAmount;
        protected TextBox txtBillAmount;
        protected RequiredFieldValidator rfvAmount;
        protected RangeValidator rngAmount;
        protected Label lblDPCode;
        protected TextBox txtDPCode;
        protected RequiredFieldValidator rfvDpCode;
        protected RegularExpressionValidator revtxtDPCode;
        protected Label lblVehicleNumber;
        protected TextBox txtVehicleNumber;
        protected Label lblDepositChallanNo;
        protected TextBox txtDepositNumber;
        protected Label lblSaNo;
        protected TextBox txtSANo;
        protected Label lblSRNumber;
        protected TextBox txtSRNumber;
        protected Button btnSave;
        protected Button btnDelete;
        protected Button btnclear;
        protected Button btnAcceptChallan;
        protected HtmlTable pnlChallanAccept;
        protected bravoDor.WebUI.UserControls.BankChallanAccept BankChallanAccept1;
        protected Label lblMessage;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
 


        /// <summary>
        /// Session must hold appmode, gReceiptType and AMDate, because each is cast or ToString'd
        /// directly and a missing key throws. Page_Load runs before the postback change and click
        /// handlers, so anything those handlers set (such as lblSaNo) wins over the defaults set
        /// here.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
            formMode = (AppGlobal.APP_MODE)Session["appmode"];
                PAY_NATURE = Session["gReceiptType"].ToString();
            ErrorLabel1.Visible = false;
            btnDelete.Visible=false;
            // && binds tighter than ||, so this reads as (first load and BILL_UPDATE) or
            // BILL_PASSING on any request. SetSaveButtonCaption only acts for BILL_PROCESS and
            // BILL_UPDATE.
            if (!this.Page.IsPostBack && formMode == AppGlobal.APP_MODE.BILL_UPDATE || formMode == AppGlobal.APP_MODE.BILL_PASSING)
            {
                SetSaveButtonCaption();
            }
            
            if (!IsPostBack)
            {
                lblDepositType.Visible = false;
                lblDepositPlace.Visible = false;
                lblAuth.Visible = false;
                lblPurpose.Visible = false;
                cboDepositType.Visible = false;
                txtDepositPlace.Visible = false;
                txtAuth.Visible = false;
                txtPurpose.Visible = false;
                // The deposit-related inputs start hidden, and the session flag starts at "N"
                // until cboYesNo switches to "Y".
                Session["DepositTypeForValidation"] = "N";
                // An empty AMDate means a fresh entry, so the transaction date defaults to the
                // session receipt date.
                if (Session["AMDate"].ToString().Length == 0)
                {
                    ReceiptDate = Session["gReceiptDate"].ToString();
                    txtDateofTr.Text = Session["gReceiptDate"].ToString();
                }

            }
            if (!this.Page.IsPostBack)
            {
                BindFinancialYear();
                BindPaymentTypes();
                BindDOType();
                BindDDOCodes();
                BindSTOCode();
                GetTokenYearStocode();
                ShowDeductions();
                btnDelete.Attributes.Add("onclick", "return confirm('Do You want to delete this Challan Entry');");

                // A non-empty AMDate makes the page load the challan whose full number sits in
                // Session["tokenno"].
                if (Session["AMDate"].ToString().Length != 0)
                {
                    txtChallanNo.Text = Session["tokenno"].ToString();
                    FillChallanDetails();
                }
                // Runs after FillChallanDetails, so even a loaded challan ends with its DO code
                // cleared and the DO inputs disabled until cboYesNo is set to "Y".
                lblDepositType.Visible = false;
                lblDepositPlace.Visible = false;
                lblAuth.Visible = false;
                lblPurpose.Visible = false;
                cboDepositType.Visible = false;
                txtDepositPlace.Visible = false;
                txtAuth.Visible = false;
                txtPurpose.Visible = false;
                txtDOCode.Text = "";
                // SelectedItem is null on an empty list, so this relies on BindDDOCodes having
                // returned at least one row.
                cboDrawingOfficer.SelectedItem.Selected = false;
                cboDrawingOfficer.Enabled = false;
                txtDOCode.Enabled = false;
            }
            if (PAY_NATURE == "R")
            {
                txtSANo.Enabled = true;
                lblHeader.Text = "Receipts";
            }
            else
            {
                txtSANo.Enabled = false;
                lblHeader.Text = "Refunds";
            }


            // Runs on every request; disableenable later overwrites the label when a DP code is
            // validated in the same request.
            lblSaNo.Text = "SA No.";
            txtSRNumber.Enabled = false;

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
        /// <summary>
        /// Binds the drawing-officer list for the session TO code. DataBind consumes the reader,
        /// which is then disposed in finally. A failure is shown as a browser alert, not as an
        /// exception.
        /// </summary>
        private void BindDDOCodes()
        {
            SqlDataReader drdo = null;
            
            try
            {
                drdo = receipts.GetAllDOCodesforReceipt(Session["TOCOde"].ToString());
                cboDrawingOfficer.DataSource = drdo;
                cboDrawingOfficer.DataValueField = "DOCode";
                cboDrawingOfficer.DataTextField = "DODesc";
                cboDrawingOfficer.DataBind();
            }
            catch (Exception ex)
            {
                ErrorAlert(ex.Message);
            }
            finally
            {
                if (drdo != null)
                    drdo.Dispose();
            }
        }
        /// <summary>
        /// Clearing the text first makes SyncDOCodeAndDOCombo copy the selected combo value into
        /// the text box.
        /// </summary>
        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtDOCode.Text = "";
            SyncDOCodeAndDOCombo();
        }

        protected void txtDOCode_TextChanged(object sender, EventArgs e)
        {
            SyncDOCodeAndDOCombo();
        
        }
        protected void txtDPCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtDPCode_change();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Upper-cases the DP code, stores it in session, and validates it through GetRefdprDPCode.
        /// A null or empty result marks it invalid and clears it. "REC" fills the ReceiptDetails
        /// drop-down with matching codes. Any other value switches ReceiptDetails to its text box.
        /// The stamp deduction panel is then shown only for the exact text "0030"; a code cleared
        /// as invalid therefore hides it.
        /// </summary>
        private void txtDPCode_change()
        {
            txtDPCode.Text = txtDPCode.Text.ToUpper();
            Session["gDPCode_RR"] = txtDPCode.Text;
            try
            {
                string DPCodeValid;
                lblMessage.Text = "";
                DPCodeValid = receipts.GetRefdprDPCode(txtDPCode.Text);

                if (DPCodeValid == "" || DPCodeValid == null)
                {
                    lblMessage.Text = txtDPCode.Text + " not valid.";
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    txtDPCode.Text = "";

                }
                else
                {

                    if (DPCodeValid == "REC")
                    {
                        BindRecDPCode();

                    }
                    else
                    {
                        // The child controls are located by ID inside the ReceiptDetails1 user
                        // control; the text box is shown and the drop-down hidden for non-REC
                        // codes.
                        UserControl oReceiptDetails;
                        oReceiptDetails = (UserControl)this.FindControl("ReceiptDetails1");
                        TextBox txtDPDesc = (TextBox)oReceiptDetails.FindControl("txtDPCode");
                        txtDPDesc.Visible = true;

                        DropDownList drpDPCode = (DropDownList)oReceiptDetails.FindControl("drpDPCode");
                        drpDPCode.Visible = false;
                    }
                    // Re-applies the field enable rules for the newly accepted code.
                    disableenable();
                }

                if (txtDPCode.Text.Trim() == "0030")
                {
                    StampDeductions1.Visible = true;
                }
                else
                {
                    StampDeductions1.Visible = false;

                }



            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                lblMessage.ForeColor = System.Drawing.Color.Red;
                txtDPCode.Text = "";
            }

        }

        /// <summary>
        /// Zero rows from BindRecDPCode is treated the same as an invalid code: the message is
        /// shown and the text cleared.
        /// </summary>
        private void BindRecDPCode()
        {
            DataTable dt = new DataTable();
            dt = receipts.BindRecDPCode(txtDPCode.Text);

            if (dt.Rows.Count>0)
                ReceiptDetails1.BindRecDPCode(dt);
            else
            {
                lblMessage.Text = txtDPCode.Text + " not valid.";
                lblMessage.ForeColor = System.Drawing.Color.Red;
                txtDPCode.Text = "";
            }
            
        }

        /// <summary>
        /// With an empty text box, the combo's selected value is copied in. Otherwise the
        /// upper-cased text is looked up among the combo values. FindByValue returns null for an
        /// absent value and IndexOf(null) gives -1, so an unknown code clears both the selection
        /// and the text. Either way the text ends upper-cased.
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            lblMessage.Text = "";
            if (txtDOCode.Text == "" || txtDOCode.Text == null)
            {
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
            }
            else
            {
                ListItem li;
                li = cboDrawingOfficer.Items.FindByValue(
                    txtDOCode.Text.ToUpper());
                int index = cboDrawingOfficer.Items.IndexOf(li);
                if (index >= 0)
                {
                    cboDrawingOfficer.SelectedIndex = index;
                }
                else
                {
                    lblMessage.Text = txtDOCode.Text + " is not valid.";
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    cboDrawingOfficer.SelectedIndex = -1;
                    txtDOCode.Text = "";
                }
               
            }
            txtDOCode.Text = txtDOCode.Text.ToUpper();
        }
        /// <summary>
        /// Binds only when empty, because the items survive postbacks in view state and rebinding
        /// is not needed. Index 0 is Cash and 1 is Departmental; GetChallanDetails maps stored type
        /// "D" to index 1, and ShowDeductions tests the "Departmental" text.
        /// </summary>
        public void BindPaymentTypes()
        {
            if (cboType.Items.Count < 1)
            {
            ArrayList spacepaymentTypeArr = new ArrayList(2);
                spacepaymentTypeArr.Add("Cash");
                spacepaymentTypeArr.Add("Departmental");
                cboType.DataSource = spacepaymentTypeArr;
                cboType.DataBind();
            }
        }
        /// <summary>
        /// Index 0 is Non-Gazetted and 1 is Gazetted; GetChallanDetails maps stored "G" to index 1
        /// and anything else to 0.
        /// </summary>
        public void BindDOType()
        {
            if (cboDOType.Items.Count < 1)
            {
                ArrayList spacepaymentTypeArr = new ArrayList(3);
                spacepaymentTypeArr.Add("Non-Gazetted");
                spacepaymentTypeArr.Add("Gazetted");
                cboDOType.DataSource = spacepaymentTypeArr;
                cboDOType.DataBind();
                cboDOType.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Fills the form from the first row only, by column position: 1 type, 2 remitter, 3 DO
        /// code, 4 DO type, 5 DP code, 6 amount, 7 deposit number, 8 SA number, 9 SR number, 10
        /// vehicle, 11 nature, 12 date. A nature mismatch returns before any field is touched.
        /// </summary>
        private void GetChallanDetails(long ChallanNo)
        {
            SqlDataReader rs=null;
            try
            {
                
                rs = receipts.ReceiptsRefundsGet(ChallanNo);
                DataTable dt = new DataTable();
                dt.Load(rs);
                if (dt.Rows.Count > 0)
                {
                    string receiptNature = dt.Rows[0][11].ToString();
                    if (receiptNature != PAY_NATURE)
                    {
                        lblMessage.Text = "This Challan Number is not for this Receipt Nature";
                        lblMessage.ForeColor = System.Drawing.Color.Red;
                        return;


                    }
                    // The user controls are reset and repopulated from the same challan number,
                    // which refreshes the breakup and deduction grids used by later totals.
                    ReceiptDetails1.ClearSessionVars();
                    ReceiptDetails1.Visible = true;
                    ReceiptDetails1.PopulatRefundsReceipts(ChallanNo);

                    StampDeductions1.ClearSessionVars();
                    StampDeductions1.PopulatStampDeductions(ChallanNo);

                    string ChType = dt.Rows[0][1].ToString();
                    if (ChType == "D")
                        cboType.SelectedIndex = 1;
                    else
                        cboType.SelectedIndex = 0;

                    txtName.Text = dt.Rows[0][2].ToString();
                    txtDOCode.Text = dt.Rows[0][3].ToString();
                    string txtDo = dt.Rows[0][3].ToString();
                    ListItem li;
                    li = cboDrawingOfficer.Items.FindByValue(txtDo);
                    // If the stored DO code is not in the list, IndexOf(null) yields -1 and the
                    // selection is cleared while the text box still shows the code.
                    cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(li);


                    string DOType = dt.Rows[0][4].ToString();
                    if (DOType == "G")
                        cboDOType.SelectedIndex = 1;
                    else
                        cboDOType.SelectedIndex = 0;
                    txtDPCode.Text = dt.Rows[0][5].ToString();
                    // Re-validates the loaded DP code, which can clear it. The session copy is
                    // then rewritten with whatever remains.
                    txtDPCode_change();
                    Session["gDPCode_RR"] = txtDPCode.Text;
                    txtBillAmount.Text = dt.Rows[0][6].ToString();
                    txtDepositNumber.Text = dt.Rows[0][7].ToString();
                    txtSANo.Text = dt.Rows[0][8].ToString();
                    txtSRNumber.Text = dt.Rows[0][9].ToString();
                    txtVehicleNumber.Text = dt.Rows[0][10].ToString();
                    
                    txtDateofTr.Text = dt.Rows[0][12].ToString();
                    // Keeps the session receipt date in step with the loaded challan.
                    Session["gReceiptDate"] = txtDateofTr.Text;
                    
                    txtChallanNo.Text = ChallanNo.ToString();
                    cboType.Enabled = false;
                    cboDOType.Enabled = false;

                    disableenable();


                    // The caption becomes "UPDATE"; btnSave_Click compares upper-cased text, so
                    // "Update" and "UPDATE" route the same way.
                    btnSave.Text = "Update".ToUpper();
                    btnDelete.Visible = true;

                    // The accept button is offered only when the stored transaction date is blank.
                    if (txtDateofTr.Text.Trim() == "")
                    {
                        btnAcceptChallan.Visible= true;
                    }

                }
                else
                {
                    lblMessage.Text = "Challan Number not found";
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                ErrorAlert(ex.Message);
            }
            finally
            {
                if (rs !=null)
                    rs.Dispose();
            }
        }
     
        /// <summary>
        /// The SA lookup fires only for receipt nature "F"; other natures leave txtSRNumber
        /// untouched.
        /// </summary>
        protected void txtSANo_TextChanged(object sender, System.EventArgs e)
        {
            if(PAY_NATURE.ToString() =="F")
                ReceiptSACodeDetailsGet(txtSANo.Text);

        }
        /// <summary>
        /// The first column of the first returned row becomes the SR number. No row yields "Invalid
        /// SA Number" and a blank SR. The SR box stays disabled in every non-exception path.
        /// </summary>
        private void ReceiptSACodeDetailsGet(string SANo)
        {
            SqlDataReader rs = null;
            try
            {
                lblMessage.Text = "";
                rs = receipts.ReceiptSACodeGet(SANo);
                if (rs.Read())
                {
                    txtSRNumber.Text = rs.GetValue(0).ToString();
                }
                else
                {
                    lblMessage.Text = "Invalid SA Number";
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    txtSRNumber.Text = "";
                }
                txtSRNumber.Enabled = false;

            }
            catch (Exception ex)
            {
                ErrorAlert(ex.Message);
            }
            finally
            {
                if (rs != null)
                    rs.Dispose();

            }
           
        }
       
        /// <summary>
        /// Steps run in order: the input check, then the amount tally, then the DO code requirement
        /// for deposits, then save or update chosen by the button caption. Because SaveBill sets
        /// the caption to "Update", a second click on the same form updates instead of inserting.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            
            // All text inputs are joined into one string and passed to a single Security check;
            // any failure stops the save with a generic message.
            if (!sec.PreventSqlInjection(txtAuth.Text + txtBillAmount.Text + txtChallanNo.Text + txtDateofTr.Text + txtDepositNumber.Text
                + txtDepositPlace.Text + txtDOCode.Text + txtDPCode.Text + txtName.Text + txtPurpose.Text + txtSANo.Text + txtSRNumber.Text
                + txtVehicleNumber.Text))
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;

            }
             

            lblMessage.Text = null;
            try
            {
                // Besides checking, BillTotalTally sets PayBreakupTotal and StampDeductionTotal,
                // which getr1Xml reads, so it must run before SaveBill or UpdateBill.
                if (!BillTotalTally())
                {
                    lblMessage.Text = "Bill Amount should match with Sum of Breakups.";
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    return;
                }
                
                if(cboYesNo.SelectedValue=="Y" && txtDOCode.Text.Trim()=="")
                {
                    lblMessage.Text = "DOCode not valid";
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    return;
                    
                }
                
                string strSaveOrUpdate = null;
                strSaveOrUpdate = btnSave.Text.ToUpper();
                if (strSaveOrUpdate == "Save".ToUpper())
                {
                    SaveBill();
                }
                else if (strSaveOrUpdate == "Update".ToUpper())
                {
                    UpdateBill();
                }

                // Save and update errors are caught inside those methods, so this reset to Cash
                // runs whether or not they succeeded.
                cboType.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;

            }
        }

        /// <summary>
        /// Example: bill amount 1000, breakup total 1050 and stamp deductions 50 give 1050 - 50 =
        /// 1000, which passes; 1000 against 1040 - 50 fails. An empty or non-numeric amount throws
        /// FormatException, which btnSave_Click shows in ErrorLabel1.
        /// </summary>
        private bool BillTotalTally()
        {
            long AmountFromMaster;
            AmountFromMaster = Convert.ToInt64(txtBillAmount.Text);
            PayBreakupTotal = ReceiptDetails1.PayBreakupTotal;
            StampDeductionTotal = StampDeductions1.PayBreakupTotal;

            if (AmountFromMaster != (PayBreakupTotal - StampDeductionTotal))
                return false;

            return true;
        }
        /// <summary>
        /// The next challan number is fetched first, because getr1Xml embeds ChallanNo in the root
        /// tag. The root tag is left open by getr1Xml and closed here after the details XML. The
        /// stamp deduction XML goes in a separate r3root carrying the same number and the full DP
        /// code as mhcode.
        /// </summary>
        private void SaveBill()
		{
            try
            {
                lblMessage.Text = "";
                ChallanNo = receipts.GetNextChallanNo(Session["TOCode"].ToString());

                string r1Xml;
                r1Xml = getr1Xml();
                string r2Xml;
                r2Xml = getr2Xml();
                string AllDtlsXml = r1Xml + r2Xml + "</root>";


                string r3Xml;
                string MTCode = txtDPCode.Text;
                string STCode = txtName.Text;

                r3Xml = "<r3root challanNo=\"" + ChallanNo + "\" mhcode=\"" + EscapeXmlAttribute(MTCode) + "\">";
                r3Xml = r3Xml + getr3Xml() + "</r3root>";

                // The combined XML is also written to a local file; the empty catch ensures a
                // failure there does not stop the database call.
                try
                {
                    XmlTextWriter xtw1 = new XmlTextWriter(@"c:\temp1\t1.xml", System.Text.Encoding.UTF8);
                    xtw1.WriteString(AllDtlsXml + r3Xml);
                    xtw1.Close();
                }
                catch (Exception)
                {
                }

                bool Ret;
                Ret = receipts.RefundsReceiptsIns(AllDtlsXml, r3Xml);
                
                // Only a true result from RefundsReceiptsIns shows the success message. With
                // deposit "Y" it also inserts a deposit master row whose DP code is the typed code
                // followed by the suffix from ReceiptDetails1.GetDPCode().
                if (Ret == true)
                {
                    // code for saving of deposit master
                    if (cboYesNo.SelectedValue == "Y")
                    {
                        TextBox txt3 = (TextBox)ReceiptDetails1.Page.FindControl("txtDPCode");

                        string c = ReceiptDetails1.GetDPCode();
                        string DPCode = txtDPCode.Text + c;
                        string DateOfTransaction = txtDateofTr.Text;
                        long amount = Convert.ToInt64(txtBillAmount.Text);


                       long X= receipts.depositmasterIns(txtName.Text, cboDepositType.SelectedItem.Value,
                            DateOfTransaction, amount, ChallanNo.ToString(), DPCode
                            , txtAuth.Text, txtDepositPlace.Text, txtPurpose.Text, Session["TOCode"].ToString());
                    }
                    lblMessage.Text = "Data Saved. Challan Number is " + ChallanNo.ToString();
                    lblMessage.ForeColor = System.Drawing.Color.Green;

                    // Showing the new number, switching the caption to Update and offering
                    // acceptance lets the user correct or accept the challan just created.
                    txtChallanNo.Text = ChallanNo.ToString();
                    btnSave.Text = "Update";
                    btnAcceptChallan.Visible = true;
                    

                   
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = "Saving failed. " + ex.Message;
                lblMessage.ForeColor = System.Drawing.Color.Red;
            }
		}

        /// <summary>
        /// Swaps the first two fields of a DD/MM/YYYY string by position (characters 0-1, 3-4 and
        /// 6-9), giving MM/DD/YYYY. Blank or whitespace input returns "". Non-blank input shorter
        /// than 10 characters throws ArgumentOutOfRangeException.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + @"/" + _strDate.Substring(0, 2) + @"/" + _strDate.Substring(6, 4);
            }
            return "";
        }

        /// <summary>
        /// Builds the opening root tag only; callers append the details XML and "&lt;/root&gt;".
        /// The DP code must have at least 4 characters or Substring throws. Values from text inputs
        /// pass through EscapeXmlAttribute, while numbers, the nature and session values are
        /// inserted as they are.
        /// </summary>
        private string getr1Xml()
        {
            string PostingDate = Session["AMDate"].ToString();

            string BillNature = PAY_NATURE;
            string PaymentType = cboType.SelectedItem.Value;
            string DOType = cboDOType.SelectedItem.Value;
            string DOCode = txtDOCode.Text;
            string DPCode = txtDPCode.Text.Substring(0,4);
            string SANo, SRCode;
            SANo = txtSANo.Text;
            SRCode = txtSRNumber.Text;
            string DepositNo, VehicleNo;
            DepositNo = txtDepositNumber.Text;
            VehicleNo = txtVehicleNumber.Text;

            string BillPassedDate = null;
            int counts = StampDeductions1.RowsCount;
            long StampDedTotal = StampDeductionTotal;

            // BillPassedDate is always null at this point, so it is always taken from the
            // transaction date box.
            if (BillPassedDate == null)
                BillPassedDate = txtDateofTr.Text;
            // Without stamp deductions, gross is the bill amount and net the breakup total (equal
            // after the tally). With deductions, gross is the breakup total and net the bill
            // amount. Example: breakups 1050, stamp 50, bill 1000 gives grosspay 1050, netpay
            // 1000, deduction 50.
            if (StampDedTotal == 0)
            {
                grosspay = Convert.ToInt64(txtBillAmount.Text);
                netPay = PayBreakupTotal;

            }
            else
            {
                grosspay = PayBreakupTotal;
                netPay = Convert.ToInt64(txtBillAmount.Text);

            }
                
            string Remitter = txtName.Text;
            // noc carries the number of breakup rows in ReceiptDetails1.
            int noOfChok = ReceiptDetails1.RowsCount;
            string UserID = Session["userid"].ToString();
            System.Text.StringBuilder strXml = new System.Text.StringBuilder();
            strXml.Append("<root challanNo=" + "\"" + ChallanNo + "\"");
            strXml.Append("   billNature=" + "\"" + BillNature + "\"");
            strXml.Append(" paymentType=" + "\"" + EscapeXmlAttribute(PaymentType) + "\"");
            strXml.Append(" dotype=" + "\"" + EscapeXmlAttribute(DOType) + "\"");
            strXml.Append(" docode=" + "\"" + EscapeXmlAttribute(DOCode) + "\"");
            strXml.Append(" dpcode=" + "\"" + EscapeXmlAttribute(DPCode) + "\"");
            strXml.Append(" billPassedDate=" + "\"" + EscapeXmlAttribute(BillPassedDate) + "\"");
            strXml.Append(" grosspay=" + "\"" + grosspay + "\"");
            strXml.Append(" netpay=" + "\"" + netPay + "\"");
            strXml.Append(" deduction=" + "\"" + StampDedTotal + "\"");
            strXml.Append(" noc=" + "\"" + noOfChok + "\"");
            strXml.Append(" remitter=" + "\"" + EscapeXmlAttribute(Remitter) + "\"");
            strXml.Append(" sano=" + "\"" + EscapeXmlAttribute(SANo) + "\"");
            strXml.Append(" srcode=" + "\"" + EscapeXmlAttribute(SRCode) + "\"");
            strXml.Append(" cvno=" + "\"" + EscapeXmlAttribute(DepositNo) + "\"");
            strXml.Append(" mvno=" + "\"" + EscapeXmlAttribute(VehicleNo) + "\"");
            strXml.Append(" inputby=" + "\"" + UserID + "\"");
            strXml.Append(" AMDate=" + "\"" + Session["AMDate"].ToString() + "\"");
            strXml.Append(" AMSign=" + "\"" + Session["AMSign"].ToString() + "\"");
            strXml.Append(" CounterUserID=" + "\"" + Session["userid"].ToString() + "\"");
            strXml.Append(">");
            return strXml.ToString();
        }

        /// <summary>
        /// The user control's dataset XML becomes the inner content of the root element.
        /// </summary>
        private string getr2Xml()
        {
            //get the data set
            return ReceiptDetails1.DataSetXml;

        }

        /// <summary>
        /// The stamp deduction dataset XML becomes the inner content of r3root.
        /// </summary>
        private string getr3Xml()
        {
            return StampDeductions1.DataSetXml;
        }

        /// <summary>
        /// SecurityElement.Escape replaces &amp;, &lt;, &gt;, " and ' with entities, so "A&amp;B"
        /// becomes "A&amp;amp;B"; a null value becomes an empty string.
        /// </summary>
        private static string EscapeXmlAttribute(string value)
        {
            return value == null ? "" : System.Security.SecurityElement.Escape(value);
        }
        /// <summary>
        /// Same XML construction as SaveBill, but the challan number comes from the text box, which
        /// must already hold the full numeric number set by a load or a save. On success AMDate is
        /// cleared, so later loads of this page behave as a fresh entry and do not auto-load
        /// tokenno.
        /// </summary>
        private void UpdateBill()
        {
            try
            {
                lblMessage.Text = "";
                ChallanNo = Convert.ToInt64(txtChallanNo.Text);
                string r1Xml;
                r1Xml = getr1Xml();
                string r2Xml;
                r2Xml = getr2Xml();
                string AllDtlsXml = r1Xml + r2Xml + "</root>";


                string r3Xml;
                string MTCode = txtDPCode.Text;
                string STCode = txtName.Text;

                r3Xml = "<r3root challanNo=\"" + ChallanNo + "\" mhcode=\"" + EscapeXmlAttribute(MTCode) + "\">";
                r3Xml = r3Xml + getr3Xml() + "</r3root>";
                

                try
                {
                    XmlTextWriter xtw1 = new XmlTextWriter(@"c:\temp1\t1.xml", System.Text.Encoding.UTF8);
                    xtw1.WriteString(AllDtlsXml + r3Xml);
                    xtw1.Close();
                }
                catch (Exception)
                {
                }

                bool Ret;

                Ret = receipts.RefundsReceiptsUpt(AllDtlsXml,r3Xml);

                if (Ret == true)
                {
                    lblMessage.Text = "Data Updated";
                    lblMessage.ForeColor = System.Drawing.Color.Green;

                    if (Session["AMDate"].ToString()!="")
                    {
                        Session["AMDate"] = "";
                    }


                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = "Updation failed. " + ex.Message;
                lblMessage.ForeColor = System.Drawing.Color.Red;
            }

        }
        private void btnupd_Click(object sender, System.EventArgs e)
        {
            UpdateBill();
        }

        /// <summary>
        /// BILL_PROCESS gives a Save caption and BILL_UPDATE an Update caption, and both enable the
        /// inputs; any other mode leaves caption and inputs as they are.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            AppGlobal.APP_MODE thisMode = (AppGlobal.APP_MODE)Session["appmode"];
            if (thisMode == AppGlobal.APP_MODE.BILL_PROCESS)
            {
                btnSave.Text = "Save";
                MakeControlsReadOnly(false);
            }
            else if (thisMode == AppGlobal.APP_MODE.BILL_UPDATE)
            {
                btnSave.Text = "Update";
                MakeControlsReadOnly(false);
            }
        }

        /// <summary>
        /// Joins the selected year value, the STO code value and the typed number left-padded to 9
        /// digits. Example: year "12", STO "345", typed "67" gives "12345000000067". Typed text
        /// longer than 9 characters is kept whole, and any non-digit makes Convert.ToInt64 throw.
        /// </summary>
        private Int64 GetFullChallanNo()
        {
            string strToken;
            strToken = txtChallanNo.Text;
            strToken = strToken.PadLeft(9, '0');
            strToken = CboChallanYear.SelectedItem.Value.ToString() + DrpStocode.SelectedItem.Value.ToString() + strToken;
            return Convert.ToInt64(strToken);

        }

        /// <summary>
        /// Copies columns of the first row returned for the number in txtChallanNo into the form.
        /// Each list selection uses FindByValue plus IndexOf, so an absent value yields index -1
        /// and no selection.
        /// </summary>
        private void PopulateForm4RefundsReceipts()
        {
            SqlDataReader rs = receipts.ReceiptsRefundsGet(Convert.ToInt64(txtChallanNo.Text));
            if (rs.Read())
            {
                long challanNo = Convert.ToInt64(rs.GetValue(0));
                challanNo--;
                cboType.SelectedItem.Text = (rs.IsDBNull(1) ? "" : rs.GetString(1));
                string refnoType = (rs.IsDBNull(1) ? "" : rs.GetString(1).ToString());
                ListItem li = cboType.Items.FindByValue(refnoType);
                cboType.SelectedIndex = cboType.Items.IndexOf(li);

                txtDOCode.Text = (rs.IsDBNull(3) ? "" : rs.GetValue(3).ToString());
                
                cboDOType.SelectedItem.Text = (rs.IsDBNull(1) ? "" : rs.GetString(1));
                string DOType = (rs.IsDBNull(1) ? "" : rs.GetString(1).ToString());
                ListItem liDOType = cboDOType.Items.FindByValue(DOType);
                cboDOType.SelectedIndex = cboDOType.Items.IndexOf(liDOType);
                txtName.Text = (rs.IsDBNull(2) ? "" : rs.GetValue(2).ToString());
                txtBillAmount.Text = (rs.IsDBNull(7) ? "" : rs.GetValue(7).ToString());
                txtDPCode.Text = (rs.IsDBNull(3) ? "" : rs.GetValue(3).ToString());
                txtVehicleNumber.Text = (rs.IsDBNull(4) ? "" : rs.GetValue(4).ToString());
                txtDepositNumber.Text = (rs.IsDBNull(7) ? "" : rs.GetValue(7).ToString());
                txtSANo.Text = (rs.IsDBNull(8) ? "" : rs.GetValue(8).ToString());
                txtSRNumber.Text = (rs.IsDBNull(9) ? "" : rs.GetValue(9).ToString());
                cboDrawingOfficer.SelectedItem.Text = (rs.IsDBNull(10) ? "" : rs.GetString(1));
                string DDOCode = (rs.IsDBNull(10) ? "" : rs.GetString(1).ToString());
                ListItem li3 = cboDrawingOfficer.Items.FindByValue(DDOCode);
                cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(li3);

            }
            else
            {
                lblMessage.Text = "Challan No not found";
                lblMessage.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Redirects to the login page with an expiry message when session holds no appmode;
        /// otherwise caches the mode.
        /// </summary>
        private void DoFormInit()
        {
            object oMode = Session["appmode"];
            if (oMode == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }

            formMode = (AppGlobal.APP_MODE)Session["appmode"];
         
        }
        #region Controls ReadOnly and disable
        /// <summary>
        /// true disables the main inputs. false enables the same set except txtSRNumber, which
        /// keeps whatever state other code gave it.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                cboType.Enabled = false;
                txtDOCode.Enabled = false;
                cboDOType.Enabled = false;
                txtName.Enabled = false;
                txtDPCode.Enabled = false;
                txtSANo.Enabled = false;
                txtSRNumber.Enabled = false;
                txtVehicleNumber.Enabled = false;
                txtBillAmount.Enabled = false;
                txtDepositNumber.Enabled = false;


            }
            else
            {
                cboType.Enabled = true;
                txtDOCode.Enabled = true;
                cboDOType.Enabled = true;
                txtName.Enabled = true;
                txtDPCode.Enabled = true;
                txtSANo.Enabled = true;
                txtVehicleNumber.Enabled = true;
                txtBillAmount.Enabled = true;
                txtDepositNumber.Enabled = true;
                
             
            }

        }
        /// <summary>
        /// Applies DP-code rules. For nature "R", a code numerically between 8338 and 8782
        /// inclusive enables the deposit number and DO type; any other case clears and disables the
        /// deposit number. For nature "U" with codes 7610, 7615, 8658 or 8009, the SA label changes
        /// ("Suffix SA NO:" for 8009); otherwise the SR box is disabled. The vehicle number is
        /// enabled only for "0041".
        /// </summary>
        public void disableenable()
        {
            try
            {
               lblSaNo.Text="SA NO:";
                // Convert.ToInt32 runs only when the nature is "R", because && short-circuits. A
                // non-numeric code then throws FormatException, and the catch below shows it
                // inline. Example: "8400" enables the fields; "0041" is 41, so the deposit number
                // is disabled.
                if (PAY_NATURE == "R" && Convert.ToInt32(txtDPCode.Text) >= 8338 && Convert.ToInt32(txtDPCode.Text) <= 8782)
                {
                    
                    txtDepositNumber.Enabled = true;
                    cboDOType.Enabled = true;
                }
                else
                {
                    txtDepositNumber.Text = "";
                    txtDepositNumber.Enabled = false;
                    

                }
                // These are string comparisons, so "41" would not match "0041".
                if (PAY_NATURE == "U" && (txtDPCode.Text == "7610" || txtDPCode.Text == "7615" || txtDPCode.Text == "8658" || txtDPCode.Text == "8009"))
                {
                    if (txtDPCode.Text == "8009")
                    {
                        lblSaNo.Text = "Suffix SA NO:";
                    }
                    else
                    {
                        lblSaNo.Text = "SA NO:";
                    }
                }
                else
                {
                    txtSRNumber.Enabled = false;
                }

                if (txtDPCode.Text =="0041")
                {
                    txtVehicleNumber.Enabled = true;
                }
                else
                {
                    txtVehicleNumber.Enabled = false;

                }

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                lblMessage.ForeColor = System.Drawing.Color.Red;
            }
        }

        
        



        #endregion
        /// <summary>
        /// Single quotes become double quotes so the message cannot end the JavaScript string
        /// literal early. RegisterStartupScript ignores a second registration with the same type
        /// and key, so only the first "change" alert per response is emitted.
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

            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());

        }

        /// <summary>
        /// Re-evaluates stamp deduction visibility for the newly chosen payment type.
        /// </summary>
        protected void cboType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            
            lblMessage.Text = "";
            ShowDeductions();

           
        }

        /// <summary>
        /// Visibility here follows the payment type, while txtDPCode_change and ibtnTokenGo_Click
        /// set it from DP code "0030". Whichever runs last in a request decides.
        /// </summary>
        public void ShowDeductions()
        {
            if (cboType.SelectedItem.Text == "Departmental")
            {
                StampDeductions1.Visible = true;
            }
            else 
                StampDeductions1.Visible = false;
        }


        protected void btnclear_Click(object sender, System.EventArgs e)
        {
            ClearForm();
        }

        /// <summary>
        /// Resets the main fields and both user controls. The caption returns to "Save", so the
        /// next save creates a new challan. The three SelectedItem calls need non-empty lists.
        /// </summary>
        private void ClearForm()
        {
            txtChallanNo.Text = "";
            txtDOCode.Text = "";
            txtName.Text = "";
            txtBillAmount.Text = "";
            txtVehicleNumber.Text = "";
            cboType.SelectedItem.Selected = false;
            cboDOType.SelectedItem.Selected = false;
            cboDrawingOfficer.SelectedItem.Selected = false;
            txtDPCode.Text = "";
            txtDepositNumber.Text = "";
            txtSRNumber.Text = "";
            
            btnSave.Text = "Save";
            ReceiptDetails1.ClearSessionVars();
            StampDeductions1.ClearSessionVars();
            lblMessage.Text = "";

            btnAcceptChallan.Visible = false;


        }

        /// <summary>
        /// Treats txtChallanNo as an already complete challan number, without GetFullChallanNo. The
        /// caption becomes Update and Delete is shown whether or not a row was found.
        /// </summary>
        private void FillChallanDetails()
        {
            GetChallanDetails(Convert.ToInt64(txtChallanNo.Text));
            ShowDeductions();
            btnDelete.Visible = true;
            btnSave.Text = "Update";


        }
      

        /// <summary>
        /// Expands the typed short number to the full year+STO+9-digit form and writes it back, so
        /// later Update or Delete clicks parse the full number. After loading, DP code "0030" alone
        /// decides the stamp panel.
        /// </summary>
        protected void ibtnTokenGo_Click(object sender, ImageClickEventArgs e)
        {
           
            if (!sec.PreventSqlInjection(txtChallanNo.Text))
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
                    GetChallanDetails(ChallanNo);

                    if (txtDPCode.Text.Trim()== "0030" )
                    {
                        StampDeductions1.Visible= true;
                    }
                    else
                    {
                        StampDeductions1.Visible = false;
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
        /// Deletes by the number currently in the text box; the browser confirm attached in
        /// Page_Load runs before this postback.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            
            if (!sec.PreventSqlInjection(txtChallanNo.Text))
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
             
            try
            {
                if (txtChallanNo.Text.Trim().Length > 0)
                {
                    crDtlsInput.CRDetailsInputDelete(Convert.ToInt64(txtChallanNo.Text));
                    ErrorAlert("Challan is Deleted Successfully");


                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        #region optional entry

        

        /// <summary>
        /// Each STO is shown by name with its code as the value; GetFullChallanNo uses that value.
        /// </summary>
        private void BindSTOCode()
        {

            DrpStocode.DataSource = receipts.STOCodeGet();
            DrpStocode.DataTextField = "StoName";
            DrpStocode.DataValueField = "STOCode";
            DrpStocode.DataBind();

        }

        /// <summary>
        /// Preselects the year and STO code from the first row for the session TO code. FindByValue
        /// returns null for a value missing from the list, which would make the .Selected
        /// assignment throw.
        /// </summary>
        private void GetTokenYearStocode()
        {
            SqlDataReader rs = null;
            rs = common.GetChallanFirstPart(Session["TOCode"].ToString());
            if (rs.Read())
            {
                string tokenYear, Stocode;
                tokenYear = rs.GetValue(0).ToString();
                Stocode = rs.GetValue(1).ToString();
                CboChallanYear.Items.FindByValue(tokenYear.ToString()).Selected = true;
                DrpStocode.Items.FindByValue(Stocode.ToString()).Selected = true;
            }
            rs.Close();
        }

        protected void txtSRNumber_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The placeholder is inserted after DataBind so the bind does not remove it. Its value is
        /// empty, so it adds nothing when GetFullChallanNo joins the parts.
        /// </summary>
        private void BindFinancialYear()
        {
            ListItem li = new ListItem("--Tokenyear--", "");
            SqlDataReader FinYear;
            FinYear = common.GetAllTokenYear();
            CboChallanYear.DataSource = FinYear;

            CboChallanYear.DataValueField = "Fin_year";
            CboChallanYear.DataTextField = "Fin_year";
            CboChallanYear.DataBind();
            FinYear.Close();

            CboChallanYear.Items.Insert(0, li);
        }
      
        #endregion
       

        /// <summary>
        /// Called on every switch to "Y"; DataBind replaces the previous items before the
        /// placeholder is re-inserted, so items do not pile up.
        /// </summary>
        private void PopulateDepositType()
        {
            SqlDataReader rs = null;
            ListItem li = new ListItem("--Select--", "");
            rs = receipts.GETDDLDEPOSITTYPE();
            cboDepositType.DataSource = rs;
            cboDepositType.DataValueField = "deposittype";
            cboDepositType.DataTextField = "description";
            cboDepositType.DataBind();
            cboDepositType.Items.Insert(0, li);
        }

        /// <summary>
        /// "Y" reveals and enables the deposit inputs, loads deposit types, sets the session flag
        /// and enables DO selection; btnSave_Click then requires a DO code. Any other value hides
        /// them, sets the flag to "N" and clears and disables the DO inputs.
        /// </summary>
        protected void cboYesNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboYesNo.SelectedValue == "Y")
            {
                lblDepositType.Visible = true;
                lblDepositPlace.Visible = true;
                lblAuth.Visible = true;
                lblPurpose.Visible = true;
                cboDepositType.Visible = true;
                PopulateDepositType();
                txtDepositPlace.Visible = true;
                txtAuth.Visible = true;
                txtPurpose.Visible = true;
                txtDepositPlace.Enabled = true;
                txtAuth.Enabled = true;
                txtPurpose.Enabled = true;
                Session["DepositTypeForValidation"] = "Y";
                cboDrawingOfficer.Enabled = true;
                txtDOCode.Enabled = true;

            }
            else
            {
                lblDepositType.Visible = false;
                lblDepositPlace.Visible = false;
                lblAuth.Visible = false;
                lblPurpose.Visible = false;
                cboDepositType.Visible = false;
                txtDepositPlace.Visible = false;
                txtAuth.Visible = false;
                txtPurpose.Visible = false;
                Session["DepositTypeForValidation"] = "N";
                txtDOCode.Text = "";
                cboDrawingOfficer.SelectedItem.Selected = false;
                cboDrawingOfficer.Enabled = false;
                txtDOCode.Enabled = false;
                       
            }
        }

        /// <summary>
        /// Passes the challan number, the transaction date with day and month swapped by
        /// FormateGivenDate, and "0" to ChallanAcceptAtCreation. The button is hidden only after
        /// that call returns.
        /// </summary>
        protected void btnAcceptChallan_Click(object sender, EventArgs e)
        {
            if (txtDateofTr.Text.Trim() != "")
            {
                objbank.ChallanAcceptAtCreation(txtChallanNo.Text, FormateGivenDate(txtDateofTr.Text), "0");
                ShowAlert("Challan Accepted Successfully...");
                btnAcceptChallan.Visible = false;
            }
            else
            {
                ShowAlert("Date Not Valid, Date of Transaction is empty...");
            }
        }


        /// <summary>
        /// Same script building as ErrorAlert, but registered under the key "click", so one alert
        /// of each kind can appear in the same response.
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

            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "click", sb.ToString());


        }

	}
}
