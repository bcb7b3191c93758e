/*
 * Runs a web page for entering, finding, updating and deleting an AM CR challan, whose pay breakup
 * rows live in the CRDetails1 user control. On first load it fills the lookup dropdowns and
 * preselects the challan year and STO code returned for the session's TOCode. The Go button joins
 * year, STO code and a six-digit padded number into the full challan number, then loads the stored
 * header into the form and the rows into CRDetails1. Save and Update first require the entered
 * amount to equal CRDetails1.PayBreakupTotal. They then send one XML string made of a root element
 * with header attributes, the control's row XML and a closing tag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using Microsoft.Reporting.WebForms;
using System.Web.Configuration;

namespace bravoDor.WebUI.AMReports 
{
    public partial class AMCRChallanInput : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer objects are created anew with each page instance, and ASP.NET builds a
        /// new page instance for every request.
        /// </summary>
        CommonBZ common = new CommonBZ();
        ReceiptsBZ receipts = new ReceiptsBZ();
        MasterBZ bz = new MasterBZ();
        CRDetailsInputBZ crDtlsInput = new CRDetailsInputBZ();
        private string DPCode2;
        /// <summary>
        /// Sent unchanged as the billNature attribute by getR1Xml.
        /// </summary>
        string PAY_NATURE = "C";
        SystemFrameworks.Security objSec = new SystemFrameworks.Security();
        AppGlobal.APP_MODE formMode;
        string ReceiptDate;
        /// <summary>
        /// Holds the full challan number for the current request only, because the page object is
        /// rebuilt on each postback. SaveBill, UpdateBill or ibtnTokenGo_Click must assign it
        /// before getR1Xml reads it.
        /// </summary>
        long ChallanNo;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Both are hidden on every request. Page_Load runs before click handlers, so the
            // delete button shows only in the response to a Go click.
            ErrorLabel1.Visible = false;
            btnDelete.Visible = false;
            
            // Lists are bound only on the first request; on postbacks view state keeps their items
            // and selections, and rebinding would reset them.
            if (!this.Page.IsPostBack)
            {
                BindSTOCode();
                BindPaymentTypes();
                BindDOType();
                BindDDOCodes();
                BindFinancialYear();
                // Must follow BindSTOCode and BindFinancialYear, because it selects items among
                // those already bound.
                GetTokenYearStocode();
                // Returning false from the browser confirm cancels the postback, so the delete
                // handler runs only when the user agrees.
                btnDelete.Attributes.Add("onclick", "return confirm('Do You want to delete this Challan Entry');");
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
        /// Fills the drawing officer dropdown from a reader for the session's TOCode, then inserts
        /// the placeholder at index 0 after DataBind so it stays first. Any failure, including a
        /// missing TOCode in session, is shown in ErrorLabel1, and the reader is disposed in every
        /// case.
        /// </summary>
        private void BindDDOCodes()
        {
            SqlDataReader o_orders = null;
            try
            {
                string str = Session["TOCode"].ToString();

                o_orders = common.GetAllDOCodes(Session["TOCode"].ToString());
                cboDrawingOfficer.DataSource = o_orders;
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
                if (o_orders != null)
                    o_orders.Dispose();
            }
        }
        /// <summary>
        /// Clearing the text first makes the sync copy the newly chosen combo value into the text
        /// box, rather than looking up the old text.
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
        /// Syncs the text box and the dropdown in either direction. An empty box takes the selected
        /// item's value; since the placeholder was built from text only, its value is "[Drawing
        /// Officer]". Otherwise the uppercased text is looked up by value: "ab123" selects the item
        /// valued "AB123", and an unknown code shows a message and clears both.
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
                li = this.cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
                int i = this.cboDrawingOfficer.Items.IndexOf(li);
                if (i >= 0)
                {
                    cboDrawingOfficer.SelectedIndex = i;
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
        /// The count guard keeps repeated calls from adding the items twice. Text and value are the
        /// same, so getR1Xml sends "Cash" or "Departmental" as paymentType, while a loaded type "C"
        /// maps to index 0.
        /// </summary>
        public void BindPaymentTypes()
        {
            if (cboPaymentType.Items.Count < 1)
            {
                ArrayList PaymentTypeArray = new ArrayList(2);
                PaymentTypeArray.Add("Cash");
                PaymentTypeArray.Add("Departmental");
                cboPaymentType.DataSource = PaymentTypeArray;
                cboPaymentType.DataBind();
            }
        }
        /// <summary>
        /// Defaults to Non-Gazetted at index 1; GetChallanDetails selects index 0 only for a stored
        /// "G".
        /// </summary>
        public void BindDOType()
        {
            if (cboDOType.Items.Count < 1)
            {
                System.Collections.ArrayList DOTypesArray = new System.Collections.ArrayList(2);
                DOTypesArray.Add("Gazetted");
                DOTypesArray.Add("Non-Gazetted");
                cboDOType.DataSource = DOTypesArray;
                cboDOType.DataBind();
                cboDOType.SelectedIndex = 1;
            }
        }
        /// <summary>
        /// Reads the challan number from txtChallanNo, which ibtnTokenGo_Click has just set to the
        /// full number. It resets CRDetails1 session state before loading the rows, then fills the
        /// header from the first returned row. Setting the caption to "Update" sends the next save
        /// click down the update path.
        /// </summary>
        private void GetChallanDetails(long ChallanNo)
        {
            SqlDataReader dsText = null;
            try
            {
                long intToken;
                intToken = Convert.ToInt64(txtChallanNo.Text);
                CRDetails1.ClearSessionVars();
                CRDetails1.PopulateAMCRChallan(intToken);

                dsText = common.AMChallanGet(Convert.ToInt64(txtChallanNo.Text));
                DataTable dtBill = new DataTable();
                dtBill.Load(dsText);
                if (dtBill.Rows.Count != 0)
                {
                    string TypeVal = dtBill.Rows[0]["Type"].ToString();
                    if (TypeVal=="C")
                    {
                        cboPaymentType.SelectedIndex = 0;
                    }
                    else
                    {
                        cboPaymentType.SelectedIndex = 1;
                    }
                   txtDOCode.Text = dtBill.Rows[0]["Docode"].ToString();
                    string DOTypeVal = dtBill.Rows[0]["DoType"].ToString();
                    if (DOTypeVal == "G")
                    {
                        cboDOType.SelectedIndex = 0;
                    }
                    else{
                        cboDOType.SelectedIndex = 1;
                    }
                    txtDPCode.Text = dtBill.Rows[0]["DPCode"].ToString();
                    // Same session key that txtDPCode_TextChanged writes.
                    Session["gDPCode_CR"] = txtDPCode.Text;
                   txtBillAmount.Text = dtBill.Rows[0]["Amt"].ToString();
                   txtDateofTr.Text = dtBill.Rows[0]["Transdate"].ToString();
                    // Keeps the stored transaction date across postbacks in view state.
                    ViewState["billTrdate"] = dtBill.Rows[0]["Transdate"].ToString();

                    string strDOCode = dtBill.Rows[0]["Docode"].ToString();
                    //note that pading zero is not needed as it is DDO combo is already in 5 digit format
                    ListItem li = cboDrawingOfficer.Items.FindByValue(strDOCode);
                    cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(li);
                    // SelectedValue throws if the stored value is not in the list; the catch below
                    // reports it.
                    DDLAMSign.SelectedValue = dtBill.Rows[0]["AMSign"].ToString();
                    btnSave.Text = "Update";
                }
                else
                {
                    lblMessage.Text = "Challan Number not found";
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dsText != null)
                    dsText.Dispose();
            }
        }

        /// <summary>
        /// The button caption selects insert or update. In both paths the amount must parse as an
        /// int and equal the breakup total: 1500 against a total of 1500 proceeds, while "1500.50"
        /// or 1400 stops with a message. Payment type is reset to Cash only when no early return
        /// happened.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {            
            if ((objSec.PreventSqlInjection((txtChallanNo.Text + txtDOCode.Text + txtDPCode.Text + txtBillAmount.Text + txtDateofTr.Text))))
            {
                string _Save;
                _Save = btnSave.Text.ToUpper();
                int billAmount;
                if (_Save == "Save".ToUpper())
                {
                    if (!int.TryParse(txtBillAmount.Text, out billAmount) || billAmount != CRDetails1.PayBreakupTotal)
                    {
                        lblMessage.Text = "PayBreakup is not matching Challan Amount";
                        return;
                    }
                    else
                        SaveBill();
                }
                else if (_Save == "Update".ToUpper())
                {
                    if (!int.TryParse(txtBillAmount.Text, out billAmount) || billAmount != CRDetails1.PayBreakupTotal)
                    {
                        lblMessage.Text = "PayBreakup is not matching Challan Amount";
                        return;
                    }
                    else
                        UpdateBill();
                }

                cboPaymentType.SelectedIndex = 0;
            }
            else
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
            }
        }

        /// <summary>
        /// The new number is built before the insert, because getR1Xml writes ChallanNo into the
        /// root element. On success the number is shown, and it stays in txtChallanNo because
        /// ClearFields leaves that box alone. A false result sets no message.
        /// </summary>
        private void SaveBill()
        {
            try
            {
                
               // Concatenates year value, STO code and the next number padded to six digits. For
               // example year 12, STO 345 and next number 42 give "12345000042", parsed as
               // 12345000042.
               ChallanNo = Convert.ToInt64(CboChallanYear.SelectedValue + DrpStocode.SelectedValue + common.GetNextAMChallanNo(Session["TOCode"].ToString()).ToString().PadLeft(6, '0'));
                string _r1Xml;
                string _r4Xml;
                string _xmlStr=null;

                _r1Xml = getR1Xml();
                _r4Xml = getR4Xml();
                _xmlStr = _r1Xml + _r4Xml + "</root>";

                bool bln_SavedSucsess = crDtlsInput.AMCRDetailsInputIns(_xmlStr, Session["TOCode"].ToString());
                if (bln_SavedSucsess)
                {
                    txtChallanNo.Text = ChallanNo.ToString();
                    lblMessage.Text = "Challan Number is " + ChallanNo.ToString();
                    ClearFields();
                }
                
            }
            catch (Exception ex)
            {
                lblMessage.Text = "Saving failed. ";
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        /// <summary>
        /// Swaps the first two slash-separated fields of a ten-character date, so "ab/cd/efgh"
        /// becomes "cd/ab/efgh". Blank input returns "". Non-blank input shorter than ten
        /// characters makes Substring throw.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return (_strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4));
            }
            return "";
        }
        /// <summary>
        /// Returns only the opening root tag with header attributes, left unclosed; callers append
        /// the row XML and "&lt;/root&gt;". billPassedDate carries the date text as typed, while
        /// AMDate carries the field-swapped form.
        /// </summary>
        private string getR1Xml()
        {
            string strPayNat = PAY_NATURE;

            string strPayType = cboPaymentType.SelectedItem.Value;
            string strDoType = cboDOType.SelectedItem.Value;
            // Substring needs at least five characters for the DO code and four for the DP code,
            // and any extra characters are dropped. Shorter input throws, and the failure is
            // reported by the calling save or update.
            string strDOCode = (txtDOCode.Text.Substring(0, 5));
            string strDP = (txtDPCode.Text.Substring(0, 4));
            string strAMSign = DDLAMSign.SelectedItem.Text;
            
            string strAMDate = FormateGivenDate(txtDateofTr.Text);
            string strTrn = null;
            strTrn = txtDateofTr.Text;
            if (strTrn == null)
            {
               strTrn = FormateGivenDate(ViewState["billTrdate"].ToString());
            }
            // Net pay equals gross pay here; the amount has already passed int.TryParse in
            // btnSave_Click.
            long nGrosspay = Convert.ToInt64(txtBillAmount.Text);
            long nNPay = nGrosspay ;
            long nNOC = CRDetails1.RowsCount;
            int nNoc = CRDetails1.RowsCount;
            string strInputBy = Session["userid"].ToString();

            StringBuilder sb = new StringBuilder();
            sb.Append("<root challanNo=\"" + ChallanNo + "\"");
            sb.Append(" billNature=\"" + strPayNat + "\"");
            sb.Append(" paymentType=\"" + strPayType + "\"");
            sb.Append(" dotype=\"" + strDoType + "\"");
            sb.Append(" docode=\"" + strDOCode + "\"");
            sb.Append(" dpcode=\"" + strDP + "\"");
            sb.Append(" billPassedDate=\"" + strTrn + "\"");
            sb.Append(" grosspay=\"" + nGrosspay + "\"");
            sb.Append(" npay=\"" + nNPay + "\"");
            sb.Append(" noc=\"" + nNoc + "\"");
            sb.Append(" inputby=\"" + strInputBy + "\"");
            sb.Append(" AMDate=\"" + strAMDate + "\"");
            sb.Append(" AMSign=\"" + strAMSign + "\"");
            sb.Append(">");

            return sb.ToString();
        }
        /// <summary>
        /// Row XML from CRDetails1, placed between the opening root tag and the closing tag.
        /// </summary>
        private string getR4Xml()
        {
            return CRDetails1.DataSetXml;
        }
        /// <summary>
        /// Treats txtChallanNo as the full challan number, as written there by the Go handler. On
        /// success it blanks a non-empty Session["AMDate"] and clears the breakup fields.
        /// </summary>
        private void UpdateBill()
        {
            try
            {
                string _r1Xml;
                string _r4Xml;
                string _xmlStr = null;

                ChallanNo = Convert.ToInt64(txtChallanNo.Text);
                _r1Xml = getR1Xml();
                _r4Xml = getR4Xml();
                _xmlStr = _r1Xml + _r4Xml + "</root>";
                bool bln_SavedSucsess = crDtlsInput.AMCRDetailsInputUpt(_xmlStr);
                if (bln_SavedSucsess)
                {
                    lblMessage.Text = "Updated Successfully...";
                    if (Session["AMDate"].ToString() != "")
                    {
                        Session["AMDate"] = "";
                    }
                    ClearFields();

                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = "Updation failed.";
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        
        private void btnupd_Click(object sender, System.EventArgs e)
        {
            UpdateBill();
        }
        /// <summary>
        /// Picks the save caption from Session["appmode"]. btnSave_Click acts only on the captions
        /// "Save" and "Update".
        /// </summary>
        private void SetSaveButtonCaption()
        {
            AppGlobal.APP_MODE tmode = (AppGlobal.APP_MODE)Session["appmode"];
            if (tmode == AppGlobal.APP_MODE.BILL_PROCESS)
            {
                btnSave.Text = "Save";
            }
            else if (tmode == AppGlobal.APP_MODE.BILL_UPDATE)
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
        /// Response.Redirect with only a URL ends the response by throwing, so a missing appmode
        /// never reaches the cast below.
        /// </summary>
        private void DoFormInit()
        {
            if ((Session["appmode"]) == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
            }
            formMode = (AppGlobal.APP_MODE)Session["appmode"];

        }
        /// <summary>
        /// The session gets the text as typed, before uppercasing and validation. A null or empty
        /// lookup result, or any exception, clears the box.
        /// </summary>
        protected void txtDPCode_TextChanged(object sender, System.EventArgs e)
        {
            Session["gDPCode_CR"] = txtDPCode.Text;
            txtDPCode.Text = txtDPCode.Text.ToUpper();
            try
            {
                string temp = "";
                lblMessage.Text = "";
                    temp = common.GetRefdppDPCode(txtDPCode.Text);
                if (temp == "" || temp == null)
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
        /// Single quotes become double quotes so the message cannot close the JavaScript string
        /// literal early. Scripts registered under the same key in one request keep only the first.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder jsBuilder = new StringBuilder();
            jsBuilder.Append("<script language='JavaScript'>\n");
            jsBuilder.Append("alert('");
            jsBuilder.Append(errMessage);
            jsBuilder.Append("');");
            jsBuilder.Append("\n </script>");

            RegisterStartupScript("change", jsBuilder.ToString());
        }
        /// <summary>
        /// Resets only the amount, the DP code, the caption and the breakup control; btnClear_Click
        /// also clears the other inputs. The caption goes back to "Save" so the next click inserts.
        /// </summary>
        private void ClearFields()
        {            
            txtBillAmount.Text = "";
            txtDPCode.Text = "";
            btnSave.Text = "Save";
            // Resets the control's session state before rebinding it, and zeroes the total that
            // btnSave_Click compares against.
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
            cboDrawingOfficer.SelectedIndex = 0;
            txtDOCode.Text = "";
            DDLAMSign.SelectedIndex = 0;
            txtChallanNo.Text = "";
            txtDateofTr.Text = "";
        }

        /// <summary>
        /// Pads the typed number to six digits and prefixes year and STO code, so "42" with year 12
        /// and STO 345 gives 12345000042. PadLeft never shortens, so longer input is prefixed
        /// whole. On failure it reports the error and returns 0, which the Go handler then displays
        /// and looks up.
        /// </summary>
        private long GetFullChallanNo()
        {
            try
            {
                string _ChallanNo = null;
                _ChallanNo = txtChallanNo.Text;
                _ChallanNo = _ChallanNo.PadLeft(6, '0');

                _ChallanNo = (CboChallanYear.SelectedItem.Value.ToString()) + (DrpStocode.SelectedItem.Value.ToString()) + _ChallanNo;

                return Convert.ToInt64(_ChallanNo);
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
                return 0;
            }
        }

        /// <summary>
        /// Checks the input, then shows the delete button and replaces the typed number with the
        /// full one before loading, so later save, update and delete clicks read the full number.
        /// </summary>
        protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (!(objSec.PreventSqlInjection((txtChallanNo.Text))))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }     

            try
            {
                lblMessage.Text = "";
                btnDelete.Visible = true ;
                ChallanNo = GetFullChallanNo();
                txtChallanNo.Text = ChallanNo.ToString();
                GetChallanDetails(ChallanNo);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Deletes by the full number in txtChallanNo and confirms with a browser alert; the form
        /// fields stay as they were.
        /// </summary>
        protected void btnDelete_Click(object sender, System.EventArgs e)
        {
                if ((objSec.PreventSqlInjection((txtChallanNo.Text + txtDOCode.Text + txtDPCode.Text + txtBillAmount.Text + txtDateofTr.Text))))
            {
                try
                {
                    if (txtChallanNo.Text.Trim().Length > 0)
                    {
                        crDtlsInput.AMCRDetailsInputDelete(Convert.ToInt64(txtChallanNo.Text));
                        ErrorAlert("Challan is Deleted Successfully");
                    }
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
            else
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
            }

        }

        /// <summary>
        /// Bound without a placeholder, so the first STO code is selected until GetTokenYearStocode
        /// overrides it.
        /// </summary>
        private void BindSTOCode()
        {
            DrpStocode.DataSource = receipts.STOCodeGet();
            DrpStocode.DataTextField = "StoName";
            DrpStocode.DataValueField = "STOCode";
            DrpStocode.DataBind();
        }
        /// <summary>
        /// Reads the year and STO code from the first row's first two columns. If either value is
        /// missing from its dropdown, FindByValue returns null and setting Selected throws. With no
        /// catch here, the exception leaves Page_Load.
        /// </summary>
        private void GetTokenYearStocode()
        {
            SqlDataReader dt = null;

            dt = common.GetChallanFirstPart(Session["TOCode"].ToString());
            try
            {
                if (dt.Read())
                {
                    string Year = dt.GetValue(0).ToString();
                    string Stocode = dt.GetValue(1).ToString();
                    CboChallanYear.Items.FindByValue(Year.ToString()).Selected = true;
                   DrpStocode.Items.FindByValue(Stocode.ToString()).Selected = true;
                }
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
            }
        }
        /// <summary>
        /// The placeholder with an empty value is inserted after DataBind, so it sits above the
        /// bound years; value and text both come from Fin_year.
        /// </summary>
        private void BindFinancialYear()
        {
            ListItem li = new ListItem("--Tokenyear--", "");
            SqlDataReader o_year;
            o_year = common.GetAllYear();
            CboChallanYear.DataSource = o_year; //Year list needs to be changed while differnt year comes
            CboChallanYear.DataValueField = "Fin_year";
            CboChallanYear.DataTextField = "Fin_year";
            try
            {
                CboChallanYear.DataBind();
            }
            finally
            {
                if (o_year != null)
                    o_year.Dispose();
            }
            CboChallanYear.Items.Insert(0, li);
        }

    }
}
