/*
 * Drives a web form for entering, finding, updating, deleting and accepting receipt challans.
 * Page_Load reads the receipt type, receipt date and mode from session and fills the lookup lists
 * on the first request. When session holds an AMDate, it loads an existing challan from session.
 * Lookups and saves pass through the CommonBZ, ReceiptsBZ, CRDetailsInputBZ and CounterBZ objects.
 * Saves and updates build one XML document: a root element whose attributes hold the header
 * fields, with the CRDetails1 dataset XML inside it. CRDetails1 keeps the pay-breakup rows, and
 * its total must equal the challan amount before any write.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
namespace bravoDor.WebUI.Input
{
    public class CRChallanInput : System.Web.UI.Page
    {
        /// <summary>
        /// Page instances are rebuilt on every request, so formMode, PAY_NATURE, ReceiptDate and
        /// ChallanNo hold nothing between postbacks and are set again in Page_Load or the handler
        /// that needs them.
        /// </summary>
        AppGlobal.APP_MODE formMode;
        string PAY_NATURE;
        bravoDor.BusinessRules.CommonBZ common = new CommonBZ();
        bravoDor.BusinessRules.ReceiptsBZ receipts = new ReceiptsBZ();
        bravoDor.BusinessRules.MasterBZ bz = new MasterBZ();
        bravoDor.SystemFrameworks.Security sec = new Security();
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        /// <summary>
        /// Set only when Session["AMDate"] is empty; otherwise it stays null, and getR1Xml falls
        /// back to the transaction date kept in ViewState.
        /// </summary>
        String ReceiptDate;
        long ChallanNo;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected System.Web.UI.WebControls.Label lblHeader;
        bravoDor.BusinessRules.CRDetailsInputBZ crDtlsInput = new CRDetailsInputBZ();
        protected System.Web.UI.HtmlControls.HtmlGenericControl pnlChallanEntry;
        protected System.Web.UI.WebControls.Label lblChallanNo;
        protected System.Web.UI.WebControls.DropDownList CboChallanYear;
        protected System.Web.UI.WebControls.DropDownList DrpStocode;
        protected System.Web.UI.WebControls.TextBox txtChallanNo;
        protected System.Web.UI.WebControls.ImageButton ibtnTokenGo;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DropDownList cboPaymentType;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtDOCode;
        protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.DropDownList cboDOType;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox txtDPCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator revDPCode;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.TextBox txtRName;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.TextBox txtBillAmount;
        protected System.Web.UI.WebControls.Label lblDateofTr;
        protected System.Web.UI.WebControls.TextBox txtDateofTr;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected bravoDor.WebUI.UserControls.CRDetails CRDetails1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected System.Web.UI.WebControls.Button btnClear;
        protected System.Web.UI.WebControls.Button btnAcceptChallan;
        protected System.Web.UI.HtmlControls.HtmlTable pnlChallanAccept;
        protected bravoDor.WebUI.UserControls.BankChallanAccept BankChallanAccept1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        bravoDor.BusinessRules.CounterBZ objbank = new CounterBZ();
        /// <summary>
        /// Each Session value read here must be present, because ToString on a missing entry throws
        /// before any control is filled.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
            btnDelete.Visible = false;
            PAY_NATURE = Session["gReceiptType"].ToString();
            if (Session["AMDate"].ToString().Length == 0)
            {
                ReceiptDate = Session["gReceiptDate"].ToString();
            }
            formMode = (AppGlobal.APP_MODE)(Session["appmode"]);
            // Because && binds tighter than ||, this runs on first load in BILL_UPDATE mode, and
            // on every request, postbacks included, in BILL_PASSING mode.
            if ((!this.Page.IsPostBack) && (formMode == AppGlobal.APP_MODE.BILL_UPDATE) || formMode == AppGlobal.APP_MODE.BILL_PASSING)
            {
                SetSaveButtonCaption();
            }
            if (!this.Page.IsPostBack)
            {
                // STO codes and financial years must be bound before GetTokenYearStocode, which
                // selects items in those two lists by value.
                BindSTOCode();
                BindPaymentTypes();
                BindDOType();
                BindDDOCodes();
                BindFinancialYear();
                GetTokenYearStocode();
                btnDelete.Attributes.Add("onclick", "return confirm('Do You want to delete this Challan Entry');");
                // A non-empty AMDate means an existing challan is edited: its number comes from
                // Session["tokenno"], and its fields and breakup rows are loaded from the
                // database.
                if (Session["AMDate"].ToString().Length != 0)
                {
                    //Form Edit Mode
                    txtChallanNo.Text = Session["tokenno"].ToString();
                    GetChallanDetails(Convert.ToInt64(Session["tokenno"]));
                    btnSave.Text = "Update";
                }
                if (Session["AMDate"].ToString().Length == 0)
                {
                    txtDateofTr.Text = (Session["gReceiptDate"].ToString());
                }
            }

        }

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
        /// <summary>
        /// Fills the drawing officer list from the reader for the current TO code. A placeholder
        /// goes at index 0 after binding. A ListItem built from text alone takes that text as its
        /// value too, so SyncDOCodeAndDOCombo copies that text into the code box when the
        /// placeholder is selected.
        /// </summary>
        private void BindDDOCodes()
        {
            SqlDataReader dr = null;
            try
            {
                dr = receipts.GetAllDOCodesforReceipt(Session["TOCOde"].ToString());

                cboDrawingOfficer.DataSource = dr;
                cboDrawingOfficer.DataValueField = "DOCode";
                cboDrawingOfficer.DataTextField = "DODesc";
                cboDrawingOfficer.DataBind();

                ListItem li = new ListItem("[Drawing Officer]");
                cboDrawingOfficer.Items.Insert(0, li);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Dispose();
                }
            }
        }

        /// <summary>
        /// Clearing the code box first makes SyncDOCodeAndDOCombo copy the chosen list value into
        /// it, instead of matching the old text against the list.
        /// </summary>
        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtDOCode.Text = "";
            SyncDOCodeAndDOCombo();
        }

        protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
        {
            SyncDOCodeAndDOCombo();
        }
        /// <summary>
        /// Keeps the DO code text box and the drop-down in step. If the box is empty, it takes the
        /// selected item's value. Otherwise the upper-cased text is looked up by value: a match
        /// selects that item, and no match shows a message, clears the selection and empties the
        /// box. The box always ends upper-cased.
        /// </summary>
        void SyncDOCodeAndDOCombo()
        {
            lblMessage.Text = "";
            if (txtDOCode.Text == "" || txtDOCode.Text == null)
            {
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
            }
            else
            {
                ListItem li = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
                int index = cboDrawingOfficer.Items.IndexOf(li);
                if (index >= 0)
                {
                    cboDrawingOfficer.SelectedIndex = index;
                }
                else
                {
                    lblMessage.Text = txtDOCode.Text + " is not valid.";
                    cboDrawingOfficer.SelectedIndex = -1;
                    txtDOCode.Text = "";
                }
            }
            txtDOCode.Text = txtDOCode.Text.ToUpper();
        }

        /// <summary>
        /// The items survive postbacks through ViewState, so binding happens only while the list is
        /// empty. Each item's value equals its text, which means paymentType in the XML carries
        /// "Cash" or "Departmental". GetChallanDetails maps a stored "C" to index 0 and anything
        /// else to index 1.
        /// </summary>
        public void BindPaymentTypes()
        {
            if (cboPaymentType.Items.Count < 1)
            {
                ArrayList paymentTypeArrayList = new ArrayList(2);
                paymentTypeArrayList.Add("Cash");
                paymentTypeArrayList.Add("Departmental");
                cboPaymentType.DataSource = paymentTypeArrayList;
                cboPaymentType.DataBind();
            }
        }

        /// <summary>
        /// Same bind-once rule as the payment types; on first bind the default is index 1,
        /// Non-Gazetted.
        /// </summary>
        public void BindDOType()
        {
            if (cboDOType.Items.Count < 1)
            {
                ArrayList listStrings = new ArrayList(2);
                listStrings.Add("Gazetted");
                listStrings.Add("Non-Gazetted");
                cboDOType.DataSource = listStrings;
                cboDOType.DataBind();
                cboDOType.SelectedIndex = 1;
            }

        }

        protected void txtChallanNo_TextChanged(object sender, System.EventArgs e)
        {
            // The six text fields are joined and checked together, so any one field failing the
            // check stops the lookup.
            if (!sec.PreventSqlInjection(txtChallanNo.Text + txtBillAmount.Text + txtDateofTr.Text + txtDOCode.Text + txtDPCode.Text + txtRName.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            ChallanNo = GetFullChallanNo();
            GetChallanDetails(ChallanNo);
        }

        /// <summary>
        /// Clears and reloads the CRDetails1 breakup rows for the number before reading the header.
        /// The header columns are read by position: 1 payment type, 2 remitter, 3 DO code, 4 DO
        /// type, 5 DP code, 6 amount and 7 transaction date. A NULL in any column becomes an empty
        /// string. When no row is found, only a message is shown, and the breakup control has
        /// already been reloaded for that number.
        /// </summary>
        private void GetChallanDetails(long ChallanNo)
        {
            SqlDataReader dr = null;
            try
            {
                long _Chln;
                _Chln = ChallanNo;
                //New instance created. Previous datatable values were retained
                CRDetails1.ClearSessionVars();
                CRDetails1.PopulateCRChallan(_Chln);

                dr = common.ChallanGet(ChallanNo);
                if (dr.Read())
                {
                    string pt;
                    pt = (dr.IsDBNull(1) ? "" : dr.GetString(1).ToString());
                    if (pt == "C")
                    {
                        cboPaymentType.SelectedIndex = 0;
                    }
                    else
                    {
                        cboPaymentType.SelectedIndex = 1;
                    }
                    txtRName.Text = (dr.IsDBNull(2) ? "" : dr.GetString(2));
                    txtDOCode.Text = (dr.IsDBNull(3) ? "" : dr.GetValue(3).ToString());
                    // If the stored DO code is not in the list, FindByValue gives null, IndexOf
                    // returns -1, and the drop-down ends with no selection.
                    ListItem li = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text);
                    cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(li);
                    string dt;
                    dt = (dr.IsDBNull(4) ? "" : dr.GetString(4).ToString());
                    if (dt == "G")
                    {
                        cboDOType.SelectedIndex = 0;
                    }
                    else
                    {
                        cboDOType.SelectedIndex = 1;
                    }
                    txtDPCode.Text = (dr.IsDBNull(5) ? "" : dr.GetValue(5).ToString());
                    // The DP code is copied to session under the same key that
                    // txtDPCode_TextChanged writes.
                    Session["gDPCode_CR"] = txtDPCode.Text;
                    txtBillAmount.Text = (dr.IsDBNull(6) ? "" : dr.GetValue(6).ToString());
                    txtDateofTr.Text = (dr.IsDBNull(7) ? "" : dr.GetString(7));
                    // Kept in ViewState so that a later postback can still supply the bill date to
                    // getR1Xml when ReceiptDate is null.
                    ViewState["billTrdate"] = dr.IsDBNull(7) ? "" : dr.GetString(7);
                    btnSave.Text = "Update";
                    // A challan with no transaction date has not been accepted yet, so the Accept
                    // button is offered.
                    if (txtDateofTr.Text.Trim() == "")
                        btnAcceptChallan.Visible = true;
                }
                else
                {
                    lblMessage.Text = "Challan Number not found";
                }
            }
            catch (Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Dispose();
                }
            }
        }

        /// <summary>
        /// The action depends on the Save button's caption: "SAVE" inserts and "UPDATE" updates.
        /// Any other caption, such as "Pass", writes nothing. In the insert and update branches, a
        /// non-integer amount makes Convert.ToInt32 throw, and the message is shown by the catch
        /// below.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtChallanNo.Text + txtBillAmount.Text + txtDateofTr.Text + txtDOCode.Text + txtDPCode.Text + txtRName.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }

            try
            {
                string mode = null;
                mode = btnSave.Text.ToUpper();
                if (mode == ("Save").ToUpper())
                {
                    // The whole-number challan amount must equal the CRDetails1 breakup total
                    // exactly. For example, an amount of 500 against rows that add up to 450 is
                    // rejected, and nothing is saved.
                    if (Convert.ToInt32(txtBillAmount.Text) != CRDetails1.PayBreakupTotal)
                    {
                        lblMessage.Text = "PayBreakup is not matching Challan Amount";
                    }
                    else
                    {
                        SaveBill();
                    }
                }
                else if (mode == ("Update").ToUpper())
                {
                    if (Convert.ToInt32(txtBillAmount.Text) != CRDetails1.PayBreakupTotal)
                    {
                        lblMessage.Text = "PayBreakup is not matching Challan Amount";
                    }
                    else
                    {
                        UpdateBill();
                    }
                }
                // Runs after either branch, including a rejected amount, so the payment type
                // always returns to Cash.
                cboPaymentType.SelectedIndex = 0;
            }
            catch (Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
        }

        /// <summary>
        /// The new challan number is taken from GetNextChallanNo first and stored in the ChallanNo
        /// field, because getR1Xml writes that field into the challanNo attribute. On success the
        /// page switches to update mode for this number and offers acceptance.
        /// </summary>
        private void SaveBill()
        {
            try
            {
                string R1XML, R4XML;
                string FinalXML = null;
                ChallanNo = common.GetNextChallanNo(Session["TOCode"].ToString());
                R1XML = getR1Xml();
                R4XML = getR4Xml();
                // The opening root tag from getR1Xml is left unclosed so that the breakup dataset
                // XML nests inside it; the closing tag is appended last.
                FinalXML = R1XML + R4XML + "</root>";
                Boolean Retval = crDtlsInput.CRDetailsInputIns(FinalXML);
                if (Retval == true)
                {
                    txtChallanNo.Text = ChallanNo.ToString();
                    lblMessage.Text = "Challan Number is " + ChallanNo.ToString();
                    btnSave.Text = "Update";
                    btnAcceptChallan.Visible = true;
                }
            }
            catch (Exception exc)
            {
                lblMessage.Text = "Saving failed. ";
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
                return;
            }
        }

        /// <summary>
        /// Swaps the first two parts of a fixed-position date, so "AB/CD/EFGH" becomes
        /// "CD/AB/EFGH". An empty or blank string gives "", and any other string shorter than ten
        /// characters makes Substring throw.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
                return (_strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4));
            else
                return "";
        }

        /// <summary>
        /// Builds the opening root element with one attribute per header field. Text values are
        /// escaped through XmlAttr, while numbers are written as they are.
        /// </summary>
        private string getR1Xml()           
        {
            string BillNature = PAY_NATURE;
            string paytype = cboPaymentType.SelectedItem.Value;
            string drweType = cboDOType.SelectedItem.Value;
            // Substring needs the DO code to have at least five characters and the DP code at
            // least four, or it throws, and the calling Save or Update reports a failure. Only
            // those leading characters are sent.
            string doCode = txtDOCode.Text.Substring(0, 5);
            string dpCode = txtDPCode.Text.Substring(0, 4);
            string billDate = null;
            billDate = ReceiptDate;
            // On edits ReceiptDate is null, so the date loaded from the database is reordered with
            // FormateGivenDate. ViewState["billTrdate"] must therefore have been set by
            // GetChallanDetails, or ToString on null throws.
            if (billDate == null)
                billDate = FormateGivenDate(ViewState["billTrdate"].ToString());
            long GrossPay = Convert.ToInt64(txtBillAmount.Text);


            String Remitter = txtRName.Text;
            // Net pay is always sent equal to gross pay, and noc is the number of breakup rows in
            // CRDetails1.
            long NetPay = GrossPay;
            long NOC = CRDetails1.RowsCount;
            int nocInt = CRDetails1.RowsCount;
            string userid = Session["userid"].ToString();
            StringBuilder sb = new StringBuilder();
            sb.Append("<root challanNo=\"" + ChallanNo + "\"");
            sb.Append(" billNature=\"" + XmlAttr(BillNature) + "\"");
            sb.Append(" paymentType=\"" + XmlAttr(paytype) + "\"");
            sb.Append(" dotype=\"" + XmlAttr(drweType) + "\"");
            sb.Append(" docode=\"" + XmlAttr(doCode) + "\"");
            sb.Append(" dpcode=\"" + XmlAttr(dpCode) + "\"");
            sb.Append(" billPassedDate=\"" + XmlAttr(billDate) + "\"");
            sb.Append(" grosspay=\"" + GrossPay + "\"");
            sb.Append(" npay=\"" + NetPay + "\"");
            sb.Append(" noc=\"" + nocInt + "\"");
            sb.Append(" inputby=\"" + XmlAttr(userid) + "\"");
            sb.Append(" remitter=\"" + XmlAttr(Remitter) + "\"");
            sb.Append(" AMDate=\"" + XmlAttr(Session["AMDate"].ToString()) + "\"");
            sb.Append(" AMSign=\"" + XmlAttr(Session["AMSign"].ToString()) + "\"");
            sb.Append(" CounterUserID=\"" + XmlAttr(Session["userid"].ToString()) + "\"");
            sb.Append(">");
            return sb.ToString();
        }
        /// <summary>
        /// SecurityElement.Escape replaces &amp;, &lt;, &gt;, " and ' with XML entities, so a
        /// remitter name containing a quote cannot end the attribute early. A null value becomes an
        /// empty attribute.
        /// </summary>
        private static string XmlAttr(string value)
        {
            return value == null ? "" : System.Security.SecurityElement.Escape(value);
        }
        private string getR4Xml()
        {
            string R4xml = CRDetails1.DataSetXml;
            return (R4xml);
        }
        /// <summary>
        /// Unlike SaveBill, this uses the number already in the challan box, which must parse as
        /// Int64. After a successful update the AMDate session value is cleared, so later requests
        /// treat the page as a new entry and take ReceiptDate from gReceiptDate.
        /// </summary>
        private void UpdateBill()
        {
            try
            {
                string R1XML, R4XML;
                string FinalXML = null;
                ChallanNo = Convert.ToInt64(txtChallanNo.Text);
                R1XML = getR1Xml();
                R4XML = getR4Xml();
                FinalXML = R1XML + R4XML + "</root>";
                Boolean Retval = crDtlsInput.CRDetailsInputUpt(FinalXML);
                if (Retval == true)
                {
                    lblMessage.Text = "Updated Successfully...";
                    if (Session["AMDate"].ToString() != "")
                        Session["AMDate"] = "";
                }
            }
            catch (Exception exc)
            {
                lblMessage.Text = "Updation failed.";
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
                return;
            }
        }
        private void btnupd_Click(object sender, System.EventArgs e)
        {
            UpdateBill();
        }


        /// <summary>
        /// Sets the caption that btnSave_Click later branches on. The BILL_PASSING check compares
        /// the numeric values of the session entry and the enum member, not the enum values
        /// directly.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            AppGlobal.APP_MODE mode = (AppGlobal.APP_MODE)Session["appmode"];
            if (mode == AppGlobal.APP_MODE.BILL_PROCESS)
            {
                btnSave.Text = "Save";
            }
            else if (mode == AppGlobal.APP_MODE.BILL_UPDATE)
            {
                txtChallanNo.Enabled = true;
                btnSave.Text = "Update";
            }
            else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
            {
                btnSave.Text = "Pass";
            }
        }

        /// <summary>
        /// Sends the user to the login page with a message when the mode is missing from session;
        /// otherwise it stores the mode in formMode.
        /// </summary>
        private void DoFormInit()
        {
            object tmp = Session["appmode"];
            if (tmp == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            formMode = (AppGlobal.APP_MODE)(Session["appmode"]);
        }

        protected void txtDPCode_TextChanged(object sender, System.EventArgs e)
        {
            // The session copy is taken before upper-casing and before validation, so it keeps the
            // text as typed even when the code is then rejected and cleared.
            Session["gDPCode_CR"] = txtDPCode.Text;
            txtDPCode.Text = txtDPCode.Text.ToUpper();

            try
            {
                string outVal = "";
                lblMessage.Text = "";
                outVal = common.GetRefdppDPCode(txtDPCode.Text);
                // An empty or null answer from GetRefdppDPCode means the code is not known, so the
                // box is cleared and a message names the rejected code.
                if (outVal == "" || outVal == null)
                {
                    lblMessage.Text = txtDPCode.Text + " not valid.";
                    txtDPCode.Text = "";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                txtDPCode.Text = "";
            }
        }

        /// <summary>
        /// Single quotes are turned into double quotes so that the text cannot close the JavaScript
        /// string literal it is placed in. The script is registered under the key "change", and a
        /// second call with the same type and key in one response is not added again.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder script = new StringBuilder();
            script.Append("<script language='JavaScript'>\n");
            script.Append("alert('");
            script.Append(errMessage);
            script.Append("');");
            script.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", script.ToString());
        }

        /// <summary>
        /// Empties the number, amount, DP code and remitter boxes and resets the breakup control
        /// and its total. The DO code, DO type and transaction date are left as they are.
        /// </summary>
        private void ClearFields()
        {
            txtBillAmount.Text = "";
            txtChallanNo.Text = "";

            txtDPCode.Text = "";
            txtRName.Text = "";
            btnSave.Text = "Save";

            CRDetails1.InitSessionVars();
            CRDetails1.ClearSessionVars();
            CRDetails1.DataBind();
            CRDetails1.PayBreakupTotal = 0;
        }

        protected void btnClear_Click(object sender, System.EventArgs e)
        {
            ClearFields();
            lblMessage.Text = "";
            cboPaymentType.SelectedIndex = 0;
            btnAcceptChallan.Visible = false;
        }

        /// <summary>
        /// Builds the full challan number by joining the selected year value, the selected STO
        /// value and the typed number left-padded with zeros to nine digits. For example, year
        /// "11", STO "7" and typed "123" give "11" + "7" + "000000123", which is 117000000123. Text
        /// already longer than nine characters is not cut. A parse failure or an Int64 overflow
        /// shows the error and returns 0.
        /// </summary>
        private long GetFullChallanNo()
        {
            try
            {
                string temp = null;
                temp = txtChallanNo.Text;
                temp = temp.PadLeft(9, '0');
                temp = CboChallanYear.SelectedItem.Value.ToString() + DrpStocode.SelectedItem.Value.ToString() + temp;
                return Convert.ToInt64(temp);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return 0;
            }
        }

        protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (!sec.PreventSqlInjection(txtChallanNo.Text + txtBillAmount.Text + txtDateofTr.Text + txtDOCode.Text + txtDPCode.Text + txtRName.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }

            try
            {
                lblMessage.Text = "";
                // The Delete button is shown only on the response to this lookup, because
                // Page_Load hides it again on every request.
                btnDelete.Visible = true;
                ChallanNo = GetFullChallanNo();
                // The box now holds the full number, which SaveBill/UpdateBill and the delete
                // handler parse directly.
                txtChallanNo.Text = ChallanNo.ToString();
                GetChallanDetails(ChallanNo);
            }
            catch (Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
        }

        protected void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtChallanNo.Text + txtBillAmount.Text + txtDateofTr.Text + txtDOCode.Text + txtDPCode.Text + txtRName.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }

            try
            {
                // Records the deletion first, with action "D", table "R1", the amount passed
                // twice, and the receipt date reordered, and only then deletes the challan and its
                // details. If the first call throws, nothing is deleted.
                if (txtChallanNo.Text.Trim().Length > 0)
                {
                    string AA = "D";
                    string R = "R1";
                    string userid = Session["userid"].ToString();
                    crDtlsInput.InsertRecordinAATable_R1(AA, R, txtChallanNo.Text, ReceiptDate, txtBillAmount.Text, txtBillAmount.Text,
                        FormateGivenDate(Session["gReceiptDate"].ToString()), userid);

                    crDtlsInput.CRDetailsInputDelete(Convert.ToInt64(txtChallanNo.Text));
                    ErrorAlert("Challan is Deleted Successfully");
                }
            }
            catch (Exception exc)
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
        /// Preselects the year and STO parts of the challan number for the current TO code. If
        /// either value is not in its list, FindByValue returns null and setting Selected throws.
        /// No catch is present here, so the exception rises to Page_Load.
        /// </summary>
        private void GetTokenYearStocode()
        {
            SqlDataReader dr = null;
            try
            {
                dr = common.GetChallanFirstPart(Session["TOCode"].ToString());
                if (dr.Read())
                {
                    string year = dr.GetValue(0).ToString();
                    string stocode = dr.GetValue(1).ToString();
                    CboChallanYear.Items.FindByValue(year.ToString()).Selected = true;
                    DrpStocode.Items.FindByValue(stocode.ToString()).Selected = true;
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Dispose();
                }
            }
        }

        /// <summary>
        /// The placeholder with an empty value is inserted only after binding and after the reader
        /// is disposed; binding afterwards would rebuild the items without it.
        /// </summary>
        private void BindFinancialYear()
        {
            ListItem li = new ListItem("--Tokenyear--", "");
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
                if (dr != null)
                {
                    dr.Dispose();
                }
            }

            CboChallanYear.Items.Insert(0, li);
        }

        /// <summary>
        /// Accepts the challan only when a transaction date is present. The date is reordered with
        /// FormateGivenDate before it is passed on, and the button is hidden once the call returns.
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
                ShowAlert("Date Not Valid, Date of Transaction is empty...");
        }

        /// <summary>
        /// Same quote handling as ErrorAlert, but registered under the key "click", so both alerts
        /// can appear in the same response.
        /// </summary>
        private void ShowAlert(string errMessage)
        {

            errMessage = errMessage.Replace("'", "\"");
            StringBuilder script = new StringBuilder();
            script.Append("<script language='JavaScript'>\n");
            script.Append("alert('");
            script.Append(errMessage);
            script.Append("');");
            script.Append("\n </script>");
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "click", script.ToString());
        }
    }
}
