/*
 * Handles entry and editing of a pay bill on one page. On first load it either clears the breakup
 * and deduction user controls or reloads all three controls and the Input header from the stored
 * bill for the session token number, depending on the app mode and the edit flag. On save,
 * btnSave_Click checks the SA number. saveprocess then runs the budget, total, sub-account and
 * per-row code checks, and dispatches on the button caption. SaveBill and UpdateBill build header
 * XML with getP1Xml, add the controls' DataSet XML and pass all three parts to PayInputBZ. appMode
 * and PAY_NATURE are refreshed from session on every load and read throughout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Web.SessionState;

using System.IO;

using System.Text;

using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using bravoDor.WebUI.UserControls;


namespace bravoDor.WebUI.Input
{
    public class PayBillInput : System.Web.UI.Page
    {
        /// <summary>
        /// Set by DoFormInit from Session["appmode"] on every request. It decides whether first
        /// load clears or reloads the controls and which caption the save button gets, and that
        /// caption picks the save path.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        PayInputBZ payInput = new PayInputBZ();
        CommonBZ common = new CommonBZ();
        CounterBZ counter = new CounterBZ();
        /// <summary>
        /// Bill nature copied from Session["gbillnature"] on each load. "O" turns on the
        /// sub-account checks and the suffix updates, and "U" skips check-digit validation.
        /// </summary>
        string PAY_NATURE;
        /// <summary>
        /// Holds the check digit read from the 15th character of the pay breakup row code currently
        /// being validated.
        /// </summary>
        int mydigit;

        protected bravoDor.WebUI.UserControls.Input Input1;
        protected Panel pnlControls;
        protected PayBreakup PayBreakup1;
        protected PayDeductions PayDeductions1;
        protected PayCR_OR PayCR_OR1;
        protected Label lblNet;
        protected TotalDeduLabel TotalDeduLabel1;
        protected Label lblTotal;
        protected Label lblMessage;
        protected Button btnSave;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        protected GPFNumber GPFNumber1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden at the start of every request so an error from an earlier postback does not
            // stay shown; the catch below makes it visible again.
            ErrorLabel1.Visible = false;
            try
            {
                // Must run first because it sets appMode, which every branch below reads; with no
                // app mode in session it redirects to login.
                DoFormInit();
                if (!IsPostBack)
                {
                   // The bill type is handed to the breakup control only on first load; a missing
                   // session value throws and lands in the catch below.
                   PayBreakup1.BillType = Session["gbillnature"].ToString();
                }

                PAY_NATURE = Session["gbillnature"].ToString();
                if (!this.Page.IsPostBack)
                {
                    // Bill passing without the edit flag starts a fresh bill, so breakup and
                    // deduction rows left in session from an earlier bill are dropped; the CR_OR
                    // control is not cleared on this path.
                    if (appMode == AppGlobal.APP_MODE.BILL_PASSING && Session["InputEditMode"].ToString() != "1")
                    {
                        PayBreakup1.ClearSessionVars();
                        PayDeductions1.ClearSessionVars();
                    }
                    else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE || Session["InputEditMode"].ToString() == "1")
                    {
                        // Update mode or edit flag "1" reloads an existing bill: each control
                        // clears its session state, then repopulates from the token number held in
                        // session.
                        long tokenNo = Convert.ToInt64(Session["tokenno"]);

                        PayBreakup1.ClearSessionVars();
                        PayBreakup1.PopulatPayBreakups(tokenNo);

                        PayDeductions1.ClearSessionVars();
                        PayDeductions1.PopulatPayDeductions(tokenNo);

                        PayCR_OR1.ClearSessionVars();
                        PayCR_OR1.PopulatPayCR_OR(tokenNo);

                        // The first three columns give payment type, DO type and account part. The
                        // lists are bound before the values are assigned so the selections have
                        // items to match. DBNull becomes "" or 0, and with no row the header keeps
                        // its defaults.
                        using (SqlDataReader dr = payInput.PayBillP1Get(tokenNo))
                        {
                            if (dr.Read())
                            {
                                Input1.BindPaymentTypes();
                                Input1.BindDOType();
                                Input1.BindAccountsPart();

                                Input1.PaymentType = dr.IsDBNull(0) ? "" : dr.GetValue(0).ToString();
                                Input1.DOType = dr.IsDBNull(1) ? "" : dr.GetValue(1).ToString();
                                Input1.AccountPart = dr.IsDBNull(2) ? 0 : Convert.ToInt32(dr.GetValue(2));
                            }
                        }
                    }
                    // Sum of the two control totals, for example 1200 in deductions plus 300 in
                    // CR_OR gives 1500; saveprocess and the save methods write this key again.
                    Session["deductionamt"] = Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount);
                }

                // Rebuilt on every request, postbacks included, from the controls' current totals.
                lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount));

                if (!this.Page.IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE) || ((appMode == AppGlobal.APP_MODE.BILL_PASSING) || Session["InputEditMode"].ToString() == "1"))
                {
                    // The caption set here is what saveprocess upper-cases and compares with SAVE,
                    // UPDATE and PASS to choose the save path.
                    SetSaveButtonCaption();
                }

                if (!this.Page.IsPostBack)
                {
                    // Only PAO sessions on first load apply the Auditor4 rule, which has AppGlobal
                    // hide controls inside pnlControls for that user type.
                    if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                    {
                        AppGlobal.USER_TYPE userType = (AppGlobal.USER_TYPE) Session["userTypeid"];
                        if (AppGlobal.USER_TYPE.Auditor4 == userType)
                        {
                            AppGlobal appGlobal = new AppGlobal();
                            appGlobal.HideControls4Auditor4(pnlControls);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure while loading, including a missing session key, is reported in the
                // error label instead of ending the request.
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
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // A non-blank SA number must be found by GetMHCODE before saving; a blank one skips
            // the lookup and saves directly.
            if (Input1.SANumber.Trim() != "")
            {
                // The reader from the lookup is disposed before the save; the SA number is
                // only checked for existence before the save continues.
                using (SqlDataReader dr = common.GetMHCODE(Input1.SANumber))
                {
                    if (!dr.Read())
                    {
                        lblMessage.Text = "Invalid SA Number";
                        return;
                    }
                }
                saveprocess();
            }
            else
            {
                saveprocess();
            }
        }
        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure with a message in
        /// lblMessage: budget, bill total tally, sub-account format for nature "O", pay breakup
        /// code existence, check digits, then deduction codes. Only after all of them pass does it
        /// dispatch on the button caption.
        /// </summary>
        public void saveprocess()
        {
            lblMessage.Text = null;
            lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount));
            // The totals go into the label and session first, because the next two lines reset
            // both control totals to "0".
            Session["deductionamt"] = Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount);
            PayDeductions1.TotalPayDeductionAmount = "0";
            PayCR_OR1.TotalCRORAmount = "0";
            // These casts expect a Label and TextBoxes with these IDs inside Input1; FindControl
            // returns null when an ID is absent.
            Label docode = (Label)(Input1.FindControl("txtDOCode"));

            TextBox dpCode = (TextBox)(Input1.FindControl("txtDPCode"));
            TextBox txtbillamt = (TextBox)(Input1.FindControl("txtBillAmount"));
            
            List<string> roh = new List<string> { "160", "170", "180", "181", "182", "189", "183","184" };
          
            bool chk = true;
            // Characters 12-14 of the DP code (zero-based 11..13) pick the heads in roh; a code
            // shorter than 14 characters has no head there and skips the budget check.
            if (dpCode.Text.Length >= 14 && roh.Contains(dpCode.Text.Substring(11, 3)))
            {
                // The budget check receives the first 5 characters of the DO code, at most 15
                // characters of the DP code (a 17-character code is cut to 15), the current time,
                // the breakup total as a double, the token number and the session TO code.
                chk = counter.CheckBudgetAmount1(docode.Text.Substring(0, 5), dpCode.Text.Substring(0, Math.Min(15, dpCode.Text.Length)), DateTime.Now, Convert.ToDouble(PayBreakup1.PayBreakupTotal), Input1.tokenNo, Session["TOCode"].ToString());

            }

            // A passed budget check still requires the totals to tally. A failed one reports the
            // overrun without checking the tally.
            if (chk)
            {
                if (!BillTotalTally())
                {
                    lblMessage.Text = "Bill Amount should match with Sum of Pay Breakup,Deductions and CR_OR.";
                    return;
                }
            }
            else
            {
                lblMessage.Text = "Bill Amount exceeds the Budget allotment.Kindly Audit the Bill.";
                return;
            }
            
            string sAction = null;
            sAction = btnSave.Text.ToUpper();
            // The first four characters of the DP code decide whether a sub-account number is
            // required; Substring(0, 4) needs at least four characters.
            string fgdp1 = Input1.DPCode.Substring(0, 4);
            if (PAY_NATURE == "O")
            {
                if (fgdp1.ToString() == "7610" || fgdp1.ToString() == "7615" || fgdp1.ToString() == "8009" || fgdp1.ToString() == "8342" || fgdp1.ToString() == "8658" || fgdp1.ToString() == "8031" || fgdp1.ToString() == "8443" || fgdp1.ToString() == "8672")
                {
                    // For the listed prefixes, a three-character value must be two digits followed
                    // by a letter, so "12A" passes and "1AB" fails because Checknum("1A") counts
                    // one digit. A two-character value must be two digits, fewer than two
                    // characters is reported as missing, and longer values are not checked here.
                    if (Input1.SANo.ToString().Trim().Length == 3)
                    {
                        char rss1;
                        rss1 = Input1.SANo[2];
                        if (!Checknum(Input1.SANo.ToString().Substring(0, 2)) | !(char.IsLetter(rss1)))
                        {
                            lblMessage.Text = "Enter Valid Sub Account Number";
                            return;
                        }
                    }
                    else if (Input1.SANo.ToString().Trim().Length == 2)
                    {
                        if (!Checknum(Input1.SANo.ToString().Substring(0, 2)))
                        {
                            lblMessage.Text = "Enter Valid Sub Account Number";
                            return;
                        }
                    }
                    else if (Input1.SANo.ToString().Trim().Length < 2)
                    {
                        lblMessage.Text = "Enter Sub Account Number";
                        return;
                    }
                }
            }
            try
            {
                // The three control XML strings are parsed into DataSets only for validation; the
                // save methods fetch the same strings again and wrap them.
                string p2xml = getP2Xml();
                string p3xml = getP3Xml();
                string p4xml = getP4Xml();

                // read values from XML string 
                XmlReader theReader = XmlReader.Create(new StringReader(p2xml));
                DataSet theDataSet = new DataSet();
                theDataSet.ReadXml(theReader);

                XmlReader theReader1 = XmlReader.Create(new StringReader(p3xml));
                DataSet theDataSet1 = new DataSet();
                theDataSet1.ReadXml(theReader1);


                XmlReader theReader2 = XmlReader.Create(new StringReader(p4xml));
                DataSet theDataSet2 = new DataSet();
                theDataSet2.ReadXml(theReader2);

                // The first 11 characters of each pay breakup row code must be found by
                // GetMHCodebudsub. A code shorter than 11 characters throws, and the catch below
                // reports it as a validation error.
                if (theDataSet.Tables.Count >= 1)
                {
                    if (theDataSet.Tables[0].Rows.Count >= 1)
                    {
                        for (int i = 0; i < theDataSet.Tables[0].Rows.Count; i++)
                        {
                            using (SqlDataReader dr = counter.GetMHCodebudsub(theDataSet.Tables[0].Rows[i]["Code"].ToString().Substring(0, 11)))
                            {
                                if (!dr.Read())
                                {
                                    lblMessage.Text = "Pay Breakup - DPCode (11) Digit  " + theDataSet.Tables[0].Rows[i]["Code"].ToString().Substring(0, 11) + " Not Valid (BudSub)";
                                    return;
                                }
                            }

                        }
                        
                    }
                }
                    // Second pass over the same rows. The 15th character (index 14) is the stated
                    // check digit and must equal ReturnCheckDigit of the whole code unless the
                    // nature is "U". For example, a code ending in "7" passes only if 7 comes
                    // back. A non-digit there makes Convert.ToInt16 throw into the catch.
                    if (theDataSet.Tables.Count >= 1)
                    {
                        if (theDataSet.Tables[0].Rows.Count >= 1)
                        {
                            for (int i = 0; i < theDataSet.Tables[0].Rows.Count; i++)
                            {
                                mydigit = Convert.ToInt16(theDataSet.Tables[0].Rows[i]["Code"].ToString().Substring(14, 1));
                                if (PAY_NATURE != "U")
                                {
                                if (ReturnCheckDigit(theDataSet.Tables[0].Rows[i]["Code"].ToString()) != mydigit)
                                {
                                    lblMessage.Text = "Pay Breakup - Check Digit Not Valid" + theDataSet.Tables[0].Rows[i]["Code"].ToString().Substring(0, 14) + " Correct check digit is " + ReturnCheckDigit(theDataSet.Tables[0].Rows[i]["Code"].ToString());
                                    return;
                                }
                            }
                        }
                    }
                }

                        // Each deduction row code must exist according to GetDPCodeRefP3; the full
                        // code is passed, not a prefix.
                        if (theDataSet1.Tables.Count >= 1)
                        {
                            if (theDataSet1.Tables[0].Rows.Count >= 1)
                            {
                                for (int i = 0; i < theDataSet1.Tables[0].Rows.Count; i++)
                                {
                                    using (SqlDataReader dr = counter.GetDPCodeRefP3(theDataSet1.Tables[0].Rows[i]["Code"].ToString()))
                                    {
                                        if (!dr.Read())
                                        {
                                            lblMessage.Text = "Deductions - DPCode  " + theDataSet1.Tables[0].Rows[i]["Code"].ToString() + " Not Valid (RefP3)";
                                            return;
                                        }
                                    }

                                }
                            }
                        }
                    }

                
            catch (Exception EEE)
            {
                // Any exception from parsing or the lookups stops the save and shows its message.
                lblMessage.Text = "Error in Validation of DPCode - " + EEE.Message;
                return;
            }

            // The captions compared here are those SetSaveButtonCaption assigns; a caption
            // matching none of them saves nothing.
            if (sAction == "Save".ToUpper())
            {
                        SaveBill();
            }

            if (sAction == "Update".ToUpper())
            {
                UpdateBill();
            }
            if (sAction == "Pass".ToUpper())
            {
                PassBill();
            }
        }
        /// <summary>
        /// The session bill type code selects mode "R" for one value and "P" for every other;
        /// CheckDigit computes the digit itself.
        /// </summary>
        private int ReturnCheckDigit(string DPCode)
        {
            CheckDigit objCheckDigit = new CheckDigit();
            if (Session["sBillTypecode"].ToString() == "160000")
            {
                return objCheckDigit.ReturnCheckDigit(DPCode, "R");
            }
            else
            {
                return objCheckDigit.ReturnCheckDigit(DPCode, "P");
            }
        }
        /// <summary>
        /// Builds three payloads: the unclosed &lt;root&gt; header from getP1Xml, followed by the
        /// breakup XML and "&lt;/root&gt;"; the deductions wrapped in p3root with the token and DP
        /// code; and CR_OR wrapped in p4root with the token and nature. PayBillInputIns receives
        /// all three.
        /// </summary>
        private void SaveBill()
        {
            try
            {
                string p1xml = getP1Xml();
                string p2xml = getP2Xml();
                string xml = p1xml + p2xml + "</root>";
                long tokenno = Input1.tokenNo;
                string MISHeadCode = Input1.DPCode;
                // String values placed in attributes go through XmlAttr so quotes or angle
                // brackets in them cannot break the markup; the numeric token is appended as is.
                string p3xml = "<p3root tokenno=\"" + tokenno + "\" " + "mhcode=\"" + XmlAttr(MISHeadCode) + "\">";
                p3xml += getP3Xml() + "</p3root>";

                string p4xml = "<p4root tokenno=\"" + tokenno + "\" " + "nature=\"" + XmlAttr(PAY_NATURE) + "\">";
                p4xml += getP4Xml() + "</p4root>";
                bool Status = payInput.PayBillInputIns(xml, p3xml, p4xml);
                // The label adds Session["nsd"] while the stored deductionamt does not; a missing
                // nsd converts to 0.
                lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.PayBreakupTotal) + Convert.ToInt64(PayCR_OR1.PayBreakupTotal) + Convert.ToInt64(Session["nsd"]));
                Session["deductionamt"] = Convert.ToInt64(PayDeductions1.PayBreakupTotal) + Convert.ToInt64(PayCR_OR1.PayBreakupTotal);
                if (Status == true)
                {
                    // On success, nature "O" with one of the four listed prefixes links the
                    // sub-account number to the token with suffix flag "S"; UpdateBill uses "U"
                    // and accepts a fifth prefix.
                    if (PAY_NATURE == "O")
                    {
                        if (Input1.DPCode.Substring(0, 4) == "7610" || Input1.DPCode.Substring(0, 4) == "8009" || Input1.DPCode.Substring(0, 4) == "8658" || Input1.DPCode.Substring(0, 4) == "8443")
                        {
                            string cnnumber = Input1.SANo;
                            string snos = "S";
                            payInput.UpdateCnforSuffix(cnnumber, tokenno, snos);
                        }

                    }
                    // Control session state is cleared only after a successful insert, so when
                    // Status is false the entered rows stay for another attempt.
                    PayBreakup1.ClearSessionVars();
                    PayDeductions1.ClearSessionVars();
                    PayCR_OR1.ClearSessionVars();
                    ErrorAlert("Update Successfully");
                }
            }
            catch (Exception exc)
            {
                // Exceptions from building the XML or from the insert are shown here, and no
                // session state is cleared.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
            
        }
        /// <summary>
        /// Builds the same three payloads as SaveBill but sends them to PayBillInputUpt.
        /// </summary>
        private void UpdateBill()
        {
            try
            {
                string p1xml = getP1Xml();
                string p2xml = getP2Xml();
                string xml = p1xml + p2xml + "</root>";

                long tokenno = Input1.tokenNo;
                string MISHeadCode = Input1.DPCode;
                string p3xml = "<p3root tokenno=\"" + tokenno + "\" " + "mhcode=\"" + XmlAttr(MISHeadCode) + "\">";
                p3xml += getP3Xml() + "</p3root>";

                string p4xml = "<p4root tokenno=\"" + tokenno + "\" " + "nature=\"" + XmlAttr(PAY_NATURE) + "\">";
                p4xml += getP4Xml() + "</p4root>";
                bool Status = payInput.PayBillInputUpt(xml, p3xml, p4xml);
                lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.PayBreakupTotal) + Convert.ToInt64(PayCR_OR1.PayBreakupTotal) + Convert.ToInt64(Session["nsd"]));
                Session["deductionamt"] = Convert.ToInt64(PayDeductions1.PayBreakupTotal) + Convert.ToInt64(PayCR_OR1.PayBreakupTotal);
                if (Status == true)
                {
                    if (PAY_NATURE == "O")
                    {
                        if (Input1.DPCode.Substring(0, 4) == "7610" ||Input1.DPCode.Substring(0, 4) == "8009" || Input1.DPCode.Substring(0, 4) == "8658" || Input1.DPCode.Substring(0, 4) == "8443" || Input1.DPCode.Substring(0, 4) == "8672")
                        {
                            string cnnumber = Input1.SANo;
                            string snos = "U";
                            payInput.UpdateCnforSuffix(cnnumber, tokenno, snos);
                        }

                    }

                    PayBreakup1.ClearSessionVars();
                    PayDeductions1.ClearSessionVars();
                    PayCR_OR1.ClearSessionVars();
                    ErrorAlert("Update Successfully");

                    // When AMDate holds a value, it is emptied and the response redirects to the
                    // AM main form; a missing AMDate key throws into the catch below.
                    if (Session["AMDate"].ToString() != "")
                    {
                        Session["AMDate"] = "";
                        Response.Redirect("../Admin/AMMainForm.aspx");
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
        }
        
        private void PassBill()
        {
        }

        /// <summary>
        /// Returns only the opening &lt;root&gt; element with the header attributes, left unclosed,
        /// so callers must append the breakup XML and "&lt;/root&gt;". Net pay is gross minus
        /// deductions when Session["Adjbudget"] is "y" in any case, otherwise the entered bill
        /// amount. For example, gross 50000 and deductions 8000 give netpay 42000 under "y".
        /// </summary>
        private string getP1Xml()
        {
            long _tokenNo = Input1.tokenNo;
            string _paynature = PAY_NATURE;
            string _paymenttype = Input1.PaymentType;
            string _dotype = Input1.DOType;
            string _docode = Input1.DOCode;
            string _dpcode = Input1.DPCode;
            long _grosspay = PayBreakup1.PayBreakupTotal;
            long _deduction = (PayDeductions1.PayBreakupTotal + PayCR_OR1.PayBreakupTotal);
            string billno = Input1.SANo;
            long netAmt;
            if (Session["Adjbudget"] != null)
            {
                if (Session["Adjbudget"].ToString().ToLower() == "y")
                {
                    netAmt = _grosspay - _deduction;
                }
                else
                {
                    netAmt = Input1.billAmount;
                }
            }
            else
            {
                netAmt = Input1.billAmount;
            }
            int _nop = PayBreakup1.RowsCount;
            int _nod = PayDeductions1.RowsCount; 
            int _noc = PayCR_OR1.RowsCount;
            int _part = Input1.AccountPart;
            string _inputby = Session["userid"].ToString();

            StringBuilder billheadaudit = new StringBuilder();
      
            // Attribute of billhead Element 
            billheadaudit.Append("<root tokenno=\"" + _tokenNo + "\"");
            billheadaudit.Append(" billNature=\"" + XmlAttr(_paynature) + "\"");
            billheadaudit.Append(" paymentType=\"" + XmlAttr(_paymenttype) + "\"");
            billheadaudit.Append(" dotype=\"" + XmlAttr(_dotype) + "\"");
            billheadaudit.Append(" docode=\"" + XmlAttr(_docode) + "\"");
            // Only the first 11 characters of the DP code are stored in the header, so a shorter
            // code throws.
            billheadaudit.Append(" dpcode=\"" + XmlAttr(_dpcode.Substring(0, 11)) + "\"");
            billheadaudit.Append(" grosspay=\"" + _grosspay + "\"");
            billheadaudit.Append(" deduction=\"" + _deduction + "\"");
            billheadaudit.Append(" netpay=\"" + netAmt + "\"");
            billheadaudit.Append(" nop=\"" + _nop + "\"");
            billheadaudit.Append(" nod=\"" + _nod + "\"");
            billheadaudit.Append(" noc=\"" + _noc + "\"");
            billheadaudit.Append(" part=\"" + _part + "\"");
            billheadaudit.Append(" inputby=\"" + XmlAttr(_inputby) + "\"");

            string gpf_no="";
           
            string subno = "";
            // Without the GPF control, both GPF attributes are written as empty strings.
            if (GPFNumber1 != null)
            {
                gpf_no = GPFNumber1.GpfNo;
                subno = GPFNumber1.GpfSuffix;
            }
            // The chequeno attribute carries Input1.chequeNo.
            string budfrom = Input1.chequeNo;
            billheadaudit.Append(" gpf_ppo=\"" + XmlAttr(gpf_no) + "\"");
           
            billheadaudit.Append(" gpfsuffix=\"" + XmlAttr(subno) + "\"");
           
            billheadaudit.Append(" chequeno=\"" + XmlAttr(budfrom) + "\"");
            // AMDate and AMSign must be present in session, since ToString on a missing key
            // throws.
            billheadaudit.Append(" AMDate=\"" + XmlAttr(Session["AMDate"].ToString()) + "\"");
            billheadaudit.Append(" AMSign=\"" + XmlAttr(Session["AMSign"].ToString()) + "\"");
            billheadaudit.Append(">");
           
            return billheadaudit.ToString();
        }

        /// <summary>
        /// SecurityElement.Escape turns &amp;, &lt;, &gt;, " and ' into entity references. Null is
        /// returned unchanged, and concatenating it adds nothing, which gives an empty attribute.
        /// </summary>
        private static string XmlAttr(string value)
        {
            return value == null ? null : System.Security.SecurityElement.Escape(value);
        }


        private string getP2Xml()
        {
            // Each of the three getters returns a control's DataSet XML unchanged; saveprocess
            // parses these strings and the save methods wrap them.
            return PayBreakup1.DataSetXml;
        }
        private string getP3Xml()
        {
            return PayDeductions1.DataSetXml;
        }

        private string getP4Xml()
        {
            return PayCR_OR1.DataSetXml;
            
        }

        /// <summary>
        /// Bill amount must equal gross minus deductions: bill 42000, gross 50000 and deductions
        /// 8000 give a difference of 0 and show "Net:42000". On a mismatch, chkbilltype for the
        /// token decides, and true lets the bill through while false fails it. chkbilltype is
        /// called even when the amounts match.
        /// </summary>
        private bool BillTotalTally()
        {
            long grosAmt;
            long billAmt = Input1.billAmount;
            long _grosspay = PayBreakup1.PayBreakupTotal;
            long _deduction = PayDeductions1.PayBreakupTotal + PayCR_OR1.PayBreakupTotal;
            bool chkamt = payInput.chkbilltype(Input1.tokenNo);

            if ((billAmt - (_grosspay - _deduction)) != 0) {
                if ((chkamt) == false)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                grosAmt = _grosspay - _deduction;
                lblMessage.Text = "Net:" + grosAmt.ToString();
            }
            return true;
        }

        private void SetSaveButtonCaption()
        {
            // Bill passing, whether from the field or from the session value, gets "Save"; every
            // other mode gets "Update".
            if (appMode == AppGlobal.APP_MODE.BILL_PASSING || (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING)))
            {
                btnSave.Text = "Save";
            }
            else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
            {
                btnSave.Text = "Update";
            }
            else
            {
                btnSave.Text = "Update";
            }
        }

        private void DoFormInit()
        {
            // A lost session has no app mode, so the user is sent to login with a message in the
            // query string.
            object appModeVar = Session["appmode"];
            if (appModeVar == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            // The session value must be a boxed APP_MODE or its underlying integer type; any other
            // type throws InvalidCastException.
            appMode = (AppGlobal.APP_MODE)appModeVar;
        }

        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot end the JavaScript string
            // literal early.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder errorMessage = new StringBuilder();
            errorMessage.Append("<script language='JavaScript'>\n");
            errorMessage.Append("alert('");
            errorMessage.Append(errMessage);
            errorMessage.Append("');");

            errorMessage.Append("\n </script>");
            // Registered under the fixed key "change", so a page gets at most one such alert per
            // request.
            ClientScript.RegisterStartupScript(this.GetType(), "change", errorMessage.ToString());

        }

        /// <summary>
        /// Counts digit characters and returns true only when there are exactly two. Callers pass
        /// two-character strings, so "12" is true and "1A" is false; a longer string with exactly
        /// two digits anywhere would also return true.
        /// </summary>
        public bool Checknum(String Number)
        {
            Int32 Numericno = 0;
            char j;

            for (Int32 i = 0; i < Number.Length; i++)
            {
                j = Number[i];
                if (char.IsDigit(j))
                {

                    Numericno = Numericno + 1;
                }

            }
            if (Numericno == 2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
