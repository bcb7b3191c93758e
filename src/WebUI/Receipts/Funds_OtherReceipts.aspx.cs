/*
 * Runs an ASP.NET Web Forms page for entering, looking up, updating, deleting and accepting
 * receipt challans. The session value gReceiptType picks the kind of challan: "F" shows
 * funds-remittance fields, "C" is a CR challan, and any other value gives other receipts.
 * Page_Load reads the receipt type, receipt date, amendment date and application mode from session
 * state and binds the drop-downs on the first request. In amendment mode it also loads the challan
 * named in session. A lookup builds a full challan number from the year, the STO code and the
 * padded entry, then fills the controls from the first row of a data reader. The Save button's
 * caption decides whether a save inserts or updates. TextChanged handlers keep each code text box
 * in step with its drop-down and check DP, SA and SR codes through ReceiptsBZ, CounterBZ and a
 * check-digit routine.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Data.SqlClient;

using bravoDor.BusinessRules;
using baseApp = bravoDor.WebUI;



namespace bravoDor.WebUI.Receipts
{
    /// <summary>
    /// Each request gets a new page instance, so the fields below last only for one request; values
    /// that must survive a postback live in session state or in control view state.
    /// </summary>
    public class Funds_OtherReceipts : System.Web.UI.Page
    {
        private ReceiptsBZ receipts = new ReceiptsBZ();
        private CounterBZ counter = new CounterBZ();
        /// <summary>
        /// Unboxed from Session["appmode"] on every load, so that session entry must hold an
        /// AppGlobal.APP_MODE value or the cast throws.
        /// </summary>
        AppGlobal.APP_MODE formMode;

        private CRDetailsInputBZ crDtlsInput = new CRDetailsInputBZ();
        private CommonBZ common = new CommonBZ();
        private bravoDor.SystemFrameworks.Security sec = new bravoDor.SystemFrameworks.Security();

        string PAY_NATURE;
        /// <summary>
        /// Set only when the session amendment date is empty; otherwise it stays null and is passed
        /// as null to the insert and update calls.
        /// </summary>
        string ReceiptDate;
        /// <summary>
        /// Assigned only by a challan lookup, which stores the full year-STO-number value built by
        /// GetFullChallanNo.
        /// </summary>
        long ChallanNo;
        /// <summary>
        /// A separate CounterBZ instance; in this page it is used only to accept a challan at
        /// creation.
        /// </summary>
        CounterBZ objbank = new CounterBZ();

        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected Label lblHeader;
        protected System.Web.UI.HtmlControls.HtmlGenericControl pnlChallanEntry;
        protected Label lblChallanNo;
        protected DropDownList CboChallanYear;
        protected DropDownList DrpStocode;
        protected TextBox txtChallanNo;
        protected ImageButton ibtnTokenGo;
        protected Label lblDateofTr;
        protected TextBox txtDateofTr;
        protected Label lblDoType;
        protected DropDownList cboDOType;
        protected Label lblDoCode;
        protected TextBox txtDOCode;
        protected DropDownList cboDrawingOfficer;
        protected Label lblName;
        protected TextBox txtName;
        protected RequiredFieldValidator rfvName;
        protected Label lblType;
        protected DropDownList cboType;
        protected Label lblFundsCode;
        protected TextBox txtfundscode;
        protected DropDownList cboFundsCode;
        protected Label lblDPCode;
        protected TextBox txtDPCode;
        protected RequiredFieldValidator rfvDPCode;
        protected Label lblSaNo;
        protected TextBox txtSANo;
        protected Label lblSRCode;
        protected TextBox txtSRCode;
        protected Label lblDPDescription;
        protected Label lblRemarks;
        protected TextBox txtRemarks;
        protected Label lblAmount;
        protected TextBox txtAmount;
        protected RequiredFieldValidator rfvAmount;
        protected RangeValidator rngAmount;
        protected Button btnSave;
        protected Button btnDelete;
        protected Button btnclear;
        protected Button btnAcceptChallan;
        protected Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlTable pnlChallanAccept;
        protected bravoDor.WebUI.UserControls.BankChallanAccept BankChallanAccept1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        protected void Page_Load(object sender, System.EventArgs e)
        {

            // These session reads run outside the try block, so gReceiptType and AMDate must be
            // set before the page is requested; a missing key makes ToString throw a
            // NullReferenceException that nothing here catches.
            this.PAY_NATURE = Session["gReceiptType"].ToString();

            // With no amendment date, the page works on the current receipt date from session and
            // shows it; in amendment mode the date is filled from the loaded challan instead.
            if (Session["AMDate"].ToString().Length == 0)
            {
                this.ReceiptDate = Session["gReceiptDate"].ToString();
                txtDateofTr.Text = Session["gReceiptDate"].ToString();
            }
            this.formMode = (AppGlobal.APP_MODE)Session["appmode"];
            // Hidden on every request; PopulateForm4Funds_OtherReceipts shows it again only when a
            // challan is found.
            ErrorLabel1.Visible = false;
            btnDelete.Visible = false;
            try
            {
                // Lists are bound only on the first request and keep their items through view
                // state on postbacks.
                if (!Page.IsPostBack)
                {
                    // Order matters: the drawing-officer list must be bound before
                    // FillChallanDetails searches it, and the year and STO lists must be bound
                    // before GetTokenYearStocode selects items in them.
                    BindDDOCodes();
                    this.BindDOType();
                    
                    this.BindFinancialYear();
                    this.BindSTOCode();
                    this.GetTokenYearStocode();
                    BindReceiptSubTypeCode();

                    // In amendment mode the token number from session is used as the challan
                    // number as it is, without the year and STO prefix that GetFullChallanNo adds.
                    if (Session["AMDate"].ToString().Length != 0)
                    {
                        txtChallanNo.Text = Session["tokenno"].ToString();
                        FillChallanDetails();
                    }

                    
                    // For funds remittance the first funds code becomes the selection, and it is
                    // mirrored into the text box and its DP code fetched, before the funds-only
                    // fields are shown.
                    if (PAY_NATURE == "F")
                    {
                        this.BindFundsCode();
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
                        // Only the header changes here; the funds fields keep whatever visibility
                        // the markup gives them.
                        lblHeader.Text = "CR Challan";
                    }
                    else
                    {
                        // Other receipts hide the funds fields and blank the SA and SR values, so
                        // no leftover values reach the insert or update.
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

                this.formMode = (AppGlobal.APP_MODE)Session["appmode"];
                // The caption is set only on the first request; after that it persists in view
                // state and decides what btnSave_Click does.
                if (!Page.IsPostBack && (formMode == AppGlobal.APP_MODE.BILL_UPDATE || formMode == AppGlobal.APP_MODE.BILL_PASSING))
                {
                    this.SetSaveButtonCaption();
                }
                // The SR code is filled from the SA number lookup rather than typed, so its box
                // stays locked.
                txtSRCode.Enabled = false;
                cboType.Enabled = true;

                // These lines run after SetSaveButtonCaption, which enables both controls, so they
                // have the final say. For funds the DP code comes from the chosen funds code; for
                // other kinds the DP code is typed and the funds list is locked.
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
                // Any failure while loading is shown in the error label instead of ending the
                // request.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Binds two fixed strings whose text and value are the same, so the sub type sent to the
        /// insert and update calls is the full word. The item-count check stops a second binding
        /// from adding duplicates.
        /// </summary>
        private void BindReceiptSubTypeCode()
        {
            if (this.cboType.Items.Count < 1)
            {
                System.Collections.ArrayList lstSubType = new System.Collections.ArrayList(2);
                lstSubType.Add("Cash");
                lstSubType.Add("Departmental Transfer");
                cboType.DataSource = lstSubType;
                cboType.DataBind();                
           }
        }

        /// <summary>
        /// Works like the sub-type list; a stored "G" later maps to index 1 (Gazetted), and any
        /// other value maps to index 0.
        /// </summary>
        public void BindDOType()
        {
            if (this.cboDOType.Items.Count < 1)
            {
                System.Collections.ArrayList lstDOType = new System.Collections.ArrayList(2);
                lstDOType.Add("Non-Gazetted");
                lstDOType.Add("Gazetted");
                cboDOType.DataSource = lstDOType;
                cboDOType.DataBind();
                cboDOType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shows the SACode column and keeps the Code column as the value that the funds code text
        /// box and the save calls use.
        /// </summary>
        private void BindFundsCode()
        {

            cboFundsCode.DataSource = this.receipts.ReceiptFundsCodeGet();
            cboFundsCode.DataTextField = "SACode";
            cboFundsCode.DataValueField = "Code";
            this.cboFundsCode.DataBind();
        }

        /// <summary>
        /// The selected STOCode value becomes the middle part of the full challan number built by
        /// GetFullChallanNo.
        /// </summary>
        private void BindSTOCode()
        {
            this.DrpStocode.DataSource = this.receipts.STOCodeGet();
            this.DrpStocode.DataTextField = "StoName";
            this.DrpStocode.DataValueField = "STOCode";
            this.DrpStocode.DataBind();
        }

        /// <summary>
        /// Passing mode locks the challan number and saves new data. Update mode leaves the challan
        /// number editable so an existing challan can be looked up. Both modes enable the entry
        /// fields.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            AppGlobal.APP_MODE mode = (AppGlobal.APP_MODE)Session["appmode"];
            if (mode == AppGlobal.APP_MODE.BILL_PASSING)
            {
                this.txtChallanNo.Enabled = false;
                this.btnSave.Text = "Save";
                MakeControlsReadOnly(false);
            }
            else if (mode == AppGlobal.APP_MODE.BILL_UPDATE)
            {
                this.btnSave.Text = "Update";
                this.txtChallanNo.Enabled = true;
                MakeControlsReadOnly(false);
            }
        }
 
        /// <summary>
        /// Loads the challan whose number is in the text box and reads only the first row. Columns:
        /// 1 sub type, 2 name, 3 DP code, 4 SA number, 5 SR code, 6 remarks, 7 amount, 8 DO type, 9
        /// funds code, 10 transaction date, 11 DO code. Non-numeric text makes Convert.ToInt64
        /// throw, and the catch below shows the error.
        /// </summary>
        private void PopulateForm4Funds_OtherReceipts()
        {
            SqlDataReader rs = null;
            try
            {
                rs = this.receipts.ReceiptsFundsGet(Convert.ToInt64(this.txtChallanNo.Text));
                if (rs.Read())
                {
                    long serialNo = Convert.ToInt64(rs.GetValue(0));
                    serialNo--;
                    string subType = rs.IsDBNull(1) ? "" : rs.GetString(1).ToString();
                    // A stored "D" selects Departmental Transfer; any other value, including null
                    // read as "", selects Cash.
                    if (subType == "D")
                    {
                        this.cboType.SelectedIndex = 1;
                    }
                    else
                    {
                        this.cboType.SelectedIndex = 0;
                    }
                    this.txtName.Text = rs.IsDBNull(2) ? "" : rs.GetValue(2).ToString();
                    this.txtDOCode.Text = rs.IsDBNull(11) ? "" : rs.GetValue(11).ToString();
                    string docode = rs.IsDBNull(11) ? "" : rs.GetValue(11).ToString();
                    // FindByValue returns null when the code is not in the list, and IndexOf(null)
                    // gives -1, which clears the selection.
                    ListItem DOItem = cboDrawingOfficer.Items.FindByValue(docode);
                    cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(DOItem);

                    this.txtDPCode.Text = rs.IsDBNull(3) ? "" : rs.GetValue(3).ToString();                    
                    this.txtSANo.Text = rs.IsDBNull(4) ? "" : rs.GetValue(4).ToString();
                    this.txtSRCode.Text = rs.IsDBNull(5) ? "" : rs.GetValue(5).ToString();
                    this.txtRemarks.Text = rs.IsDBNull(6) ? "" : rs.GetValue(6).ToString();
                    this.txtAmount.Text = rs.IsDBNull(7) ? "" : rs.GetValue(7).ToString();
                    // GetString on columns 1, 8, 9 and 10 requires character data there; any other
                    // column type raises an InvalidCastException that the catch below reports.
                    txtDateofTr.Text = rs.IsDBNull(10) ? "" : rs.GetString(10).ToString();
                    string dotype = rs.IsDBNull(8) ? "" : rs.GetString(8).ToString();
                    if (dotype == "G")
                    {
                        this.cboDOType.SelectedIndex = 1;
                    }
                    else
                    {
                        this.cboDOType.SelectedIndex = 0;
                    }

                    string fundscode = rs.IsDBNull(9) ? "" : rs.GetString(9).ToString();
                    ListItem li = cboFundsCode.Items.FindByValue(fundscode);
                    cboFundsCode.SelectedIndex = cboFundsCode.Items.IndexOf(li);
                    this.txtfundscode.Text =fundscode;


                    // A found challan switches the page to update and allows deletion.
                    this.btnSave.Text = "Update";
                    btnDelete.Visible = true;

                    // An empty transaction date means the challan has not been accepted yet, so
                    // the accept button is offered.
                    if (txtDateofTr.Text.Trim() == "")
                    {
                        btnAcceptChallan.Visible = true;
                    }
                }
                else
                {
                    // When nothing is found, only a message is set; the controls keep whatever
                    // they held before.
                    this.lblMessage.Text = "Challan Number not found";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // The reader is disposed on every path, including after an exception.
                if (rs != null)
                {
                    rs.Dispose();
                }   
            }
        }

        /// <summary>
        /// Toggles Enabled on seven entry controls; in this page it is only called with false.
        /// Page_Load's later DP code and funds code settings override this on the same request.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                this.cboType.Enabled = false;
                this.txtName.Enabled = false;
                this.cboFundsCode.Enabled = false;
                this.txtDPCode.Enabled = false;
                this.txtSANo.Enabled = false;
                this.txtRemarks.Enabled = false;
                this.txtAmount.Enabled = false;
            }
            else
            {
                this.cboType.Enabled = true;
                this.txtName.Enabled = true;
                this.cboFundsCode.Enabled = true;
                this.txtDPCode.Enabled = true;
                this.txtSANo.Enabled = true;
                this.txtRemarks.Enabled = true;
                this.txtAmount.Enabled = true;
            }
        }
        
        /// <summary>
        /// The funds code is sent only for funds remittance. The challan number reported comes from
        /// a separate GetNextChallanNo call made before the insert, because ReceiptsFundsIns is
        /// given no number. An amount with a decimal point, such as "10.50", fails Convert.ToInt64
        /// and is reported through the catch.
        /// </summary>
        private void SaveBill()
        {
            string Fundscode ;
            if (this.PAY_NATURE == "F")
            {
                Fundscode = this.cboFundsCode.SelectedItem.Value;
            }
            else
            {
                Fundscode = "";
            }
            
            Session["gDPCode_RR"] = txtDPCode.Text;

            bool blnResult = false;
            try
            {
                long challanNo = receipts.GetNextChallanNo(Session["TOCode"].ToString());
                // The argument order differs from ReceiptsFundsUpt: here the sub type and DO type
                // come first, so each call must be matched to its own signature.
                blnResult = this.receipts.ReceiptsFundsIns(cboType.SelectedItem.Value, cboDOType.SelectedItem.Value,
                                                           this.txtName.Text, this.txtDPCode.Text, this.txtSANo.Text,
                                                           this.txtSRCode.Text, this.txtRemarks.Text, Convert.ToInt64(this.txtAmount.Text),
                                                           this.PAY_NATURE, this.ReceiptDate,
                                                           Session["userid"].ToString(), Fundscode, Session["TOCode"].ToString(),
                                                           this.txtDOCode.Text);

                if (blnResult)
                {
                    // The caption stays "Save" after a successful insert, and the new number is
                    // shown so the challan can then be accepted.
                    lblMessage.Text = "Data Saved. Challan Number is " + challanNo.ToString();
                    this.txtChallanNo.Text = challanNo.ToString();
                    btnAcceptChallan.Visible = true;
                }
                else
                {
                    lblMessage.Text = "Bill Saving failed.";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }  
        }

        private void UpdateBill()
        {
            string FundsCode;
            if (this.PAY_NATURE == "F")
            {
                FundsCode = this.cboFundsCode.SelectedItem.Value;
            }
            else
            {
                FundsCode = "";
            }

            // The DP code is kept in session before the update, just as in SaveBill.
            Session["gDPCode_RR"] = txtDPCode.Text;

            string AMDate;
            string AMStatus;
            // Without an amendment date in session, empty strings are sent as the amendment date
            // and status.
            if (Session["AMDate"] == null)
            {
                AMDate = "";
                AMStatus = "";
            }
            else
            {
                AMDate = Session["AMDate"].ToString();
                AMStatus = Session["AMSign"].ToString();
            }

            bool blnResult = false;
            try
            {
                blnResult = this.receipts.ReceiptsFundsUpt(Convert.ToInt64(this.txtChallanNo.Text), cboType.SelectedItem.Value,
                                                            this.txtName.Text, this.txtDPCode.Text, this.txtSANo.Text,
                                                            this.txtSRCode.Text, this.txtRemarks.Text, Convert.ToInt64(this.txtAmount.Text),
                                                            this.PAY_NATURE, this.ReceiptDate, 
                                                            Session["userid"].ToString(), cboDOType.SelectedItem.Value,
                                                           FundsCode, AMDate, AMStatus,this.txtDOCode.Text);
                if (blnResult)
                {
                    this.lblMessage.Text = "Data Updated";
                    // Clearing the amendment date takes later loads out of amendment mode, so
                    // Page_Load goes back to using gReceiptDate.
                    if (Session["AMDate"].ToString() != "")
                    {
                        Session["AMDate"] = "";
                    }
                }
                else
                {
                    this.lblMessage.Text = "Updation failed...";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }  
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
        /// Keeps the DP code and the funds code text box in step with the newly chosen funds code.
        /// </summary>
        protected void cboFundsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
             ReceiptFundsCodeDetailsGet(this.cboFundsCode.SelectedItem.Value);
            txtfundscode.Text = this.cboFundsCode.SelectedItem.Value;
        }

        /// <summary>
        /// Copies the first column of the first row into the DP code box; when no row comes back,
        /// the DP code keeps its previous value.
        /// </summary>
        private void ReceiptFundsCodeDetailsGet(string TypeCode)
        {
            SqlDataReader rs = null;
            try
            {
                rs = this.receipts.ReceiptFundsCodeGet(TypeCode);
                if (rs.Read())
                {
                    this.txtDPCode.Text = rs.GetValue(0).ToString();
                      
                }
              }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (rs != null)
                {
                    rs.Dispose();
                }   
            }
        }

        protected void txtSANo_TextChanged(object sender, EventArgs e)
        {
            ReceiptSACodeDetailsGet(this.txtSANo.Text);
        }

        /// <summary>
        /// A valid SA number fills the SR code and enables Save; an invalid one disables Save until
        /// a valid number is entered. The message is cleared first so an earlier error does not
        /// linger.
        /// </summary>
        private void ReceiptSACodeDetailsGet(string SANo)
        {
            SqlDataReader rs = null;
            try
            {
                lblMessage.Text = "";
                rs = this.receipts.ReceiptSACodeGet(SANo);
                if (rs.Read())
                {
                    this.txtSRCode.Text = rs.GetValue(0).ToString();
                    this.btnSave.Enabled = true;
                }
                else
                {
                    this.lblMessage.Text = "Invalid SA Number";
                    this.btnSave.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (rs != null)
                {
                    rs.Dispose();
                }
            }
        }


        /// <summary>
        /// The caption is set to Update before loading, so it stays Update even when the challan is
        /// not found.
        /// </summary>
        private void btnGet_Click(System.Object sender, System.EventArgs e)
        {
            this.btnSave.Text = "Update";
            this.PopulateForm4Funds_OtherReceipts();
            this.MakeControlsReadOnly(false);
        }
        
       /// <summary>
       /// Upper-cases the SR code and looks up its DP description. A null or empty description
       /// rejects the code: it is HTML-encoded into the message and then cleared.
       /// </summary>
       protected void txtSRCode_TextChanged(object sender, EventArgs e)
       {
           this.txtSRCode.Text = this.txtSRCode.Text.ToUpper();
           try
           {
               string DPDescription = null;
               DPDescription = this.receipts.GetDPCode(this.txtSRCode.Text);
               if ((DPDescription == null) || (DPDescription == ""))
               {
                   this.lblMessage.Text = HttpUtility.HtmlEncode(this.txtSRCode.Text) + " not valid.";
                   this.txtSRCode.Text = "";
               }
               else if (DPDescription != null)
               {
                   this.lblDPDescription.Text = DPDescription;
                   this.lblMessage.Text = "";
               }

           }
           catch (Exception ex)
           {
               ErrorLabel1.Visible = true;
               ErrorLabel1.ErrorText = ex.Message;
           }
       }

        protected void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Joins the selected year value, the STO value and the entry left-padded with zeros to
        /// nine digits. For example, year "12", STO "345" and entry "45" give "12" + "345" +
        /// "000000045", which becomes 12345000000045. Entries longer than nine characters are not
        /// cut, and text that is not a number or exceeds the range of long throws, which the caller
        /// catches.
        /// </summary>
        private long GetFullChallanNo()
        {
            string full = null;
            full = txtChallanNo.Text;
            full = full.PadLeft(9, '0');
            full = this.CboChallanYear.SelectedItem.Value.ToString() + this.DrpStocode.SelectedItem.Value.ToString() + full;
            return Convert.ToInt64(full);
        }
        /// <summary>
        /// Checks in this order: length exactly 15, then upper-case, then existence through
        /// CheckDPCode, then the check digit. The result of ValidateDPCode is not used here; its
        /// outcome shows only through the message.
        /// </summary>
        protected void txtDPCode_TextChanged(object sender, EventArgs e)
        {
            if (this.txtDPCode.Text.Length != 15 )
            {
                this.lblMessage.Text = "DPcode must be of 15 digit length";
                return;
            }
            else
            {
                this.lblMessage.Text = "";
            }

            this.txtDPCode.Text = this.txtDPCode.Text.ToUpper();
            if(!CheckDPCode())
            {
                return;
            }
            ValidateDPCode();
        }


        /// <summary>
        /// Picks the nature passed to the check digit from the first four digits. Below 2000 gives
        /// "R". Above 6000 gives "R" if the last character is a letter, otherwise "P". From 2000 to
        /// 6000 inclusive gives "P". For example, a code starting "7000" and ending "A" gives "R",
        /// and one ending "5" gives "P".
        /// </summary>
        private bool ValidateDPCode() 
        {
            string DPCode;
            DPCode  = this.txtDPCode.Text;
            string receiptIndicator = DPCode.Substring(0, 4);
            string SubCode = DPCode.Substring(11, 3);
            bool retValue;
            string nature ="";
            string spstring = DPCode.Substring((DPCode.Length - 1), 1);


            if ((Convert.ToInt32(receiptIndicator) < 2000))
            {
                nature = "R";

            }
            else if (Convert.ToInt32(receiptIndicator) > 6000)
            {
                if (IsAlpha(spstring.ToUpper()))
                {
                    nature = "R";
                }
                else
                {
                    nature = "P";
                }

                    
                 
            }
            else 
            {
                nature = "P";
            }

            retValue = doCheckDigit(DPCode, nature);
            if (!retValue)
            {
                this.lblMessage.Text = "Pl. verify your 15digit DP Code" + HttpUtility.HtmlEncode(DPCode);

                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when no character falls outside a-z and A-Z, so an empty string also counts
        /// as alphabetic.
        /// </summary>
        public Boolean IsAlpha(string strToCheck)
        {
            System.Text.RegularExpressions.Regex objAlphaPattern = new
            System.Text.RegularExpressions.Regex("[^a-zA-Z]");
            //base on the regular expression,
            //IsMatch method checks whether there are any non letter character
            return !(objAlphaPattern.IsMatch(strToCheck));

        }

        /// <summary>
        /// Hands the code and nature to the framework's CheckDigit, which decides whether the code
        /// is accepted.
        /// </summary>
        private bool doCheckDigit(string DPCode, string nature)
        {
            bravoDor.SystemFrameworks.CheckDigit objCkD = new bravoDor.SystemFrameworks.CheckDigit();
            return objCkD.DoCheckDigit(DPCode, nature);
        }

        /// <summary>
        /// Besides clearing the fields, this removes the message and hides the accept button so no
        /// earlier challan can be accepted.
        /// </summary>
        protected void btnclear_Click(object sender, EventArgs e)
        {
            Clsscr();
            this.lblMessage.Text = "";
            btnAcceptChallan.Visible = false;
        }
        /// <summary>
        /// Single quotes become double quotes so the message cannot end the JavaScript string
        /// literal early. Under the key "change", only the first such script registered in a
        /// request is emitted.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");

            StringBuilder jscript = new StringBuilder();
            jscript.Append("<script language='JavaScript'>\n");
            jscript.Append("alert('");
            jscript.Append(errMessage);
            jscript.Append("');");
            jscript.Append("\n </script>");

            ClientScript.RegisterStartupScript(this.GetType(), "change", jscript.ToString());
        }

        private void FillChallanDetails()
        {
            this.PopulateForm4Funds_OtherReceipts();
        }

        /// <summary>
        /// The entry is screened before use; an empty entry does nothing. After a lookup the box
        /// holds the full number and is disabled, so a second lookup cannot add the prefix again.
        /// </summary>
        protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (!sec.PreventSqlInjection(this.txtChallanNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }

            try
            {
                if (this.txtChallanNo.Text.Trim().Length > 0)
                {
                    ChallanNo = this.GetFullChallanNo();
                    this.txtChallanNo.Text = ChallanNo.ToString();
                    this.FillChallanDetails();
                    txtChallanNo.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Deletes the challan whose number is in the text box, which is the full number after a
        /// lookup, and leaves the form as it is.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
             try
            {
                if (this.txtChallanNo.Text.Trim().Length > 0)
                {
                    crDtlsInput.CRDetailsInputDelete(Convert.ToInt64(this.txtChallanNo.Text));
                    ErrorAlert("Challan is Deleted Successfully");

                   
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// All text inputs are joined and screened in one check. The caption is upper-cased and
        /// compared, so any caption other than Save or Update does nothing. After an update, Clsscr
        /// resets the caption to Save whatever the result.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtAmount.Text + txtChallanNo.Text + txtDateofTr.Text + txtDPCode.Text +
                        txtfundscode.Text + txtName.Text + txtRemarks.Text + txtSANo.Text + txtSRCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                lblMessage.Text = "";
                string BtnCaption = null;
                BtnCaption = this.btnSave.Text.ToUpper();
                if (BtnCaption == "Save".ToUpper())
                {
                    this.SaveBill();

                }
                else if (BtnCaption == "Update".ToUpper())
                {
                    UpdateBill();
                    Clsscr();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Resets the entry fields, re-enables the challan number and sets the drawing officer back
        /// to the placeholder at index 0. The DP code, funds code and transaction date keep their
        /// values.
        /// </summary>
        private void Clsscr()
        {
            this.txtChallanNo.Text = "";
            this.txtName.Text = "";
            this.txtSANo.Text = "";
            this.txtSRCode.Text = "";
            this.txtRemarks.Text = "";
            this.txtAmount.Text = "";
            this.txtChallanNo.Enabled = true;
            btnSave.Text = "Save";
            cboDrawingOfficer.SelectedIndex = 0;
            txtDOCode.Text = "";
        }

        /// <summary>
        /// Syncing runs first, so an unknown code is cleared before the DP code lookup and that
        /// lookup then receives an empty code.
        /// </summary>
        protected void txtfundscode_TextChanged(object sender, EventArgs e)
        {
            Syncfundscode();
            ReceiptFundsCodeDetailsGet(txtfundscode.Text.Trim());
        }

        /// <summary>
        /// An empty box takes the selected funds code. Otherwise the upper-cased text must match an
        /// item value: a match selects it, and no match clears the selection and the box and shows
        /// a message. The final value is always upper-cased.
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
                ListItem li = cboFundsCode.Items.FindByValue(txtfundscode.Text.ToUpper());

                int index = cboFundsCode.Items.IndexOf(li);

                if (index >= 0)
                {
                    cboFundsCode.SelectedIndex = index;
                }
                else
                {
                    lblMessage.Text = (HttpUtility.HtmlEncode(txtfundscode.Text) + " is not valid.");

                    cboFundsCode.SelectedIndex = -1;
                    txtfundscode.Text = "";
                }
            }
            txtfundscode.Text = txtfundscode.Text.ToUpper();
        }

        /// <summary>
        /// Returns true only when the DP code lookup returns a non-empty result. Exceptions are
        /// shown in the message label and count as false.
        /// </summary>
        private bool CheckDPCode()
        {
            try
            {
                string dpdes = null;

                string DPCode = txtDPCode.Text;
                dpdes = counter.GetDPCodecheck(DPCode);
                if ((dpdes == null) || (dpdes == ""))
                {
                    lblMessage.Text = "Dpcode is not available in BudSub Table";
                    return false;
                }
               
                    return true;
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
            return false;

        }

        #region Methods

        /// <summary>
        /// Binding the Fin year to the drop down box.
        /// </summary>
        private void BindFinancialYear()
        {
            // The placeholder is inserted after DataBind, because binding replaces the list items;
            // its value is empty.
            ListItem emptyItem = new ListItem("--Tokenyear--", "");

            SqlDataReader finYear = common.GetAllYear();
           
            this.CboChallanYear.DataSource = finYear;
            this.CboChallanYear.DataValueField = "Fin_year";
            this.CboChallanYear.DataTextField = "Fin_year";
            this.CboChallanYear.DataBind();
            finYear.Close();
            this.CboChallanYear.Items.Insert(0, emptyItem);

        }

        /// <summary>
        /// Preselects the year (column 0) and STO code (column 1) from the first row returned for
        /// the treasury code. A value missing from either list makes FindByValue return null, and
        /// the resulting exception reaches the catch in Page_Load.
        /// </summary>
        private void GetTokenYearStocode()
        {
            SqlDataReader rs = null;
            rs = this.common.GetChallanFirstPart(Session["TOCode"].ToString());
            if (rs.Read())
            {
                string getFinyear = rs.GetValue(0).ToString();
                string getstocode = rs.GetValue(1).ToString();

                this.CboChallanYear.Items.FindByValue(getFinyear.ToString()).Selected = true;
                this.DrpStocode.Items.FindByValue(getstocode.ToString()).Selected = true;
            }
            rs.Close();
        }
        
        /// <summary>
        /// Swaps the day and month of a DD/MM/YYYY string by position to give MM/DD/YYYY. Input
        /// that is not blank but shorter than ten characters makes Substring throw, and a blank
        /// input returns "".
        /// </summary>
        private String FormateGivenDate(String _strDate)
        {
            //Convert the Given date from dd/MM/yyyy to MM/dd/yyyy  format

            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else
            {
                return "";
            }
        }
        #endregion
        /// <summary>
        /// Acceptance needs a transaction date, which is reordered to MM/DD/YYYY before it is
        /// passed along with the challan number text.
        /// </summary>
        protected void btnAcceptChallan_Click(object sender, EventArgs e)
        {
            if (txtDateofTr.Text.Trim() != "")
            {
                objbank.ChallanAcceptAtCreation(this.txtChallanNo.Text, FormateGivenDate(txtDateofTr.Text), "0");
                ShowAlert("Challan Accepted Successfully...");
                btnAcceptChallan.Visible = false;
            }
            else
            {
                ShowAlert("Date Not Valid, Date of Transaction is empty...");
            }
        }

        /// <summary>
        /// Same escaping as ErrorAlert but under the key "click", so one alert of each kind can be
        /// registered in the same request.
        /// </summary>
        private void ShowAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");

            StringBuilder jscript = new StringBuilder();
            jscript.Append("<script language='JavaScript'>\n");
            jscript.Append("alert('");
            jscript.Append(errMessage);
            jscript.Append("');");
            jscript.Append("\n </script>");


            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "click", jscript.ToString());
        }

        /// <summary>
        /// Binds the drawing officers for the session treasury code and then inserts a "--select--"
        /// placeholder with value "0" at index 0. Failures show as a browser alert rather than in
        /// the error label.
        /// </summary>
        private void BindDDOCodes()
        {
            SqlDataReader rs = null;
            try
            {
                rs = this.receipts.GetAllDOCodesforReceipt(Session["TOCOde"].ToString());
                this.cboDrawingOfficer.DataSource = rs;
                this.cboDrawingOfficer.DataValueField = "DOCode";
                this.cboDrawingOfficer.DataTextField = "DODesc";
                this.cboDrawingOfficer.DataBind();
                this.cboDrawingOfficer.Items.Insert(0, new ListItem("--select--", "0"));
            }
            catch (Exception ex)
            {
                ErrorAlert(ex.Message);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Dispose();
                }
            }
        }

        /// <summary>
        /// Clearing the code first forces SyncDOCodeAndDOCombo to copy from the list into the text
        /// box.
        /// </summary>
        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txtDOCode.Text = "";
            SyncDOCodeAndDOCombo();
            
        }

        /// <summary>
        /// Syncs in two directions. An empty code box takes the selected value. A typed code is
        /// upper-cased and looked up; no match clears the selection and the box and shows a red
        /// message. In both cases the name is the item text after its first six characters:
        /// "XY123-Accounts" gives "Accounts", and text shorter than six characters throws.
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            lblMessage.Text = "";

            if (this.txtDOCode.Text == "" || this.txtDOCode.Text == null)
            {
                this.txtDOCode.Text = this.cboDrawingOfficer.SelectedItem.Value;
                this.txtName.Text = this.cboDrawingOfficer.SelectedItem.Text.ToString().Substring(6, this.cboDrawingOfficer.SelectedItem.Text.Length - 6);
            }
            else
            {
                ListItem li = cboDrawingOfficer.Items.FindByValue(this.txtDOCode.Text.ToUpper());

                int index = this.cboDrawingOfficer.Items.IndexOf(li);

                if (index >= 0)
                {
                    this.cboDrawingOfficer.SelectedIndex = index;
                    this.txtName.Text = this.cboDrawingOfficer.SelectedItem.Text.ToString().Substring(6, this.cboDrawingOfficer.SelectedItem.Text.Length - 6);
                  }
                else
                {
                    lblMessage.Text = (HttpUtility.HtmlEncode(this.txtDOCode.Text) + " is not valid.");
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    this.cboDrawingOfficer.SelectedIndex = -1;
                    this.txtDOCode.Text = "";
                }
            }
            this.txtDOCode.Text = this.txtDOCode.Text.ToUpper();
          }

        /// <summary>
        /// A typed code goes through the text-to-list branch; if the box is emptied, it refills
        /// from the current selection.
        /// </summary>
        protected void txtDOCode_TextChanged(object sender, EventArgs e)
        {
            SyncDOCodeAndDOCombo();
        }

        
        
}
}
