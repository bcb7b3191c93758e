/*
 * Code-behind for a page that enters or updates a pension bill against a token number. On first
 * load it reads the token's bill header into the text boxes. In update or edit mode it then loads
 * the stored breakup, deduction and CR/OR rows into three user controls; otherwise it clears their
 * session state. On save it checks that the breakup total minus deductions equals the bill amount,
 * builds four XML fragments from the header fields and the controls' DataSetXml, and passes them
 * to PensionInputBZ to insert or update. The page reads session keys such as appmode, tokenno,
 * InputEditMode, gbillnature, TOCode, userid, AMDate and AMSign.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using bravoDor.WebUI.UserControls;
using System.Xml;
using System.Text;
using System.Data.SqlClient;

namespace bravoDor.WebUI.Input
{
    public class PensionBillInput : System.Web.UI.Page
    {
        /// <summary>
        /// Helpers are built fresh for every request, since ASP.NET creates a new page object each
        /// time.
        /// </summary>
        Security sec = new Security();
        CommonBZ common = new CommonBZ();
        PensionInputBZ penInput = new PensionInputBZ();

        /// <summary>
        /// Filled from Session["tokenno"] only on the first load; on postbacks it stays 0 and the
        /// token is read back from txtTokenNo instead.
        /// </summary>
        private long mTokenNo;
        /// <summary>
        /// Set by DoFormInit from Session["appmode"] at the start of each Page_Load; every mode
        /// check below reads it.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        /// <summary>
        /// Bill nature from Session["gbillnature"], read on every load; written into the billNature
        /// attribute of the root XML and the nature attribute of p4root.
        /// </summary>
        private string PAY_NATURE;

        protected TopHeader TopHeader1;
        protected Panel pnlControls;
        protected Label lblTokenNo;
        protected TextBox txtTokenNo;
        protected Label lblDOCode;
        protected Label txtDOCode;
        protected Label lblDPCode;
        protected TextBox txtDPCode;
        protected Label lblBillAmount;
        protected TextBox txtBillAmount;
        protected Label lblPPO;
        protected TextBox txtPPO;
        protected Label lblTransType;
        protected DropDownList cboPaymentType;
        protected PensionBreakup PensionBreakup1;
        protected PensionDeductions PensionDeductions1;
        protected PayCR_OR PayCR_OR1;
        protected Button btnSave;
        protected Label lblMessage;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        
        /// <summary>
        /// Order matters: DoFormInit must run first, because it redirects to login when the session
        /// has no appmode, before any other session value is read.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            DoFormInit();
            // Expects the session to hold a bill nature; ToString on a missing key throws.
            PAY_NATURE = Session["gbillnature"].ToString();
            ErrorLabel1.Visible = false;
            if (!IsPostBack)
            {
               
                // Without a session token, mTokenNo stays 0 and GetTokenDetails reads bill details
                // for token 0.
                if (Session["tokenno"] != null)
                {
                    mTokenNo = (long)Session["tokenno"];
                }
                // Binding here first means the later BindPaymentTypes(paymentType) call finds the
                // list already filled and only sets the selection.
                BindPaymentTypes();
                GetTokenDetails(mTokenNo);
            }
            if (!IsPostBack)
            {
                // For a fresh bill entry, the three controls' session state is cleared so rows
                // from an earlier bill are not carried over.
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS && Session["InputEditMode"].ToString() != "1")
                {
                    this.PensionBreakup1.ClearSessionVars();
                    this.PensionDeductions1.ClearSessionVars();
                    this.PayCR_OR1.ClearSessionVars();
                }
                else
                {
                    if (appMode == AppGlobal.APP_MODE.BILL_UPDATE || Session["InputEditMode"].ToString() == "1")
                    {
                        long tokenNo = Convert.ToInt64(Session["tokenno"]);
                        // Column 0 of this reader is the stored payment type code and column 2 the
                        // PPO number.
                        SqlDataReader dr = penInput.PensionP1Get(tokenNo);
                        if (dr.Read())
                        {
                            // Each control is cleared before it is repopulated, so the stored rows
                            // replace what is in session rather than adding to it.
                            this.PensionBreakup1.ClearSessionVars();
                            this.PensionBreakup1.PopulatePensionBreakup(tokenNo);
                            this.PensionDeductions1.ClearSessionVars();
                            this.PensionDeductions1.PopulatPensionDeductions(tokenNo);
                            this.PayCR_OR1.ClearSessionVars();
                            this.PayCR_OR1.PopulatPayCR_OR(tokenNo);
                            string paymentType = dr.IsDBNull(0) ? "" : dr.GetValue(0).ToString();
                            BindPaymentTypes(paymentType);
                            this.txtPPO.Text = dr.IsDBNull(2) ? "" : dr.GetValue(2).ToString();
                        }
                        dr.Close();
                    }
                }
                // Seeds Session["deductionamt"] with the deduction total plus the CR/OR amount;
                // for example, 1500 + 500 stores 2000.
                Session["deductionamt"] = (Convert.ToInt64(PensionDeductions1.PensionDeductionTotal)+ Convert.ToInt64(PayCR_OR1.TotalCRORAmount));
            }
            if (!IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE) || (appMode == AppGlobal.APP_MODE.BILL_PASSING || Session["InputEditMode"].ToString() == "1"))
            {
                // The button caption decides what btnSave_Click does, so it has to match the
                // current mode.
                SetSaveButtonCaption();
            }
            // This runs on postbacks too, so a PPO number held in session always overwrites
            // whatever was typed.
            if (Session["USRPPONO"] != null && Session["USRPPONO"].ToString().Length > 0)
            {
                this.txtPPO.Text = Session["USRPPONO"].ToString();
                // Inside this branch the session value is non-empty, so the box is always disabled
                // here.
                this.txtPPO.Enabled = Session["USRPPONO"].ToString().Length > 0 ? false : true;
            }
            if (!IsPostBack)
            {
                // For PAO logins by an Auditor4 user, AppGlobal hides the controls inside the
                // panel.
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    AppGlobal.USER_TYPE UserTypeid = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == UserTypeid)
                    {
                        AppGlobal appGlobal = new AppGlobal();
                        appGlobal.HideControls4Auditor4(pnlControls);
                    }
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
        
        /// <summary>
        /// Fills the payment type list with Cash and Departmental only when it is empty, so
        /// repeated calls never duplicate items.
        /// </summary>
        public void BindPaymentTypes()
        {
            if (cboPaymentType.Items.Count < 1)
            {
                ArrayList dataitems = new ArrayList(2);
                dataitems.Add("Cash");
                dataitems.Add("Departmental");
                cboPaymentType.DataSource = dataitems;
                cboPaymentType.DataBind();
            }
        }

        /// <summary>
        /// Binds the same items as the overload above, then selects by stored code: "C" picks Cash
        /// at index 0, and any other value, including an empty one, picks Departmental.
        /// </summary>
        public void BindPaymentTypes(String ptype)
        {
            if (cboPaymentType.Items.Count < 1)
            {
                ArrayList dataitems = new ArrayList(2);
                dataitems.Add("Cash");
                dataitems.Add("Departmental");
                this.cboPaymentType.DataSource = dataitems;
                cboPaymentType.DataBind();
            }
            if (ptype == "C")
                cboPaymentType.SelectedIndex = 0;
            else
                cboPaymentType.SelectedIndex = 1;
        }

        /// <summary>
        /// Reads the bill header for the token, keeps each column in ViewState and shows the token,
        /// DO, DP and amount. A null column becomes 0, null or an empty string. Any failure,
        /// including a DP text too short for the Substring below, is shown on the error label, and
        /// the reader is closed in finally.
        /// </summary>
        private void GetTokenDetails(long tokenNo)
        {
            SqlDataReader dr = null;
            try
            {
                string toCode = Session["TOCode"].ToString();

                dr = common.GetBillDetailsByTokenNo(tokenNo);
                if (dr.Read())
                {
                    ViewState["mTokenNo"] = dr.IsDBNull(0) ? 0 : dr.GetInt64(0);
                    ViewState["mDPCode"] = dr.IsDBNull(1) ? null : dr.GetString(1);
                    ViewState["mDOCode"] = dr.IsDBNull(2) ? null : dr.GetString(2);
                    ViewState["mBillTypeCode"] = dr.IsDBNull(3) ? null : dr.GetString(3);
                    ViewState["mBillAmount"] = dr.IsDBNull(4) ? 0 : Convert.ToDouble(dr.GetValue(4));
                    ViewState["mDODesc"] = dr.IsDBNull(5) ? "" : dr.GetString(5);
                    ViewState["mDPDesc"] = dr.IsDBNull(6) ? "" : dr.GetString(6);
                    ViewState["mBillTypeDesc"] = dr.IsDBNull(7) ? "" : dr.GetString(7);
                    ViewState["mBillSub1"] = dr.IsDBNull(8) ? "" : dr.GetString(8);
                    ViewState["mBillSub2"] = dr.IsDBNull(9) ? "" : dr.GetString(9);

                    txtTokenNo.Text = ViewState["mTokenNo"].ToString();
                    // Shown as code-description, so code 12345 with description X gives "12345-X";
                    // getP1Xml later cuts the code back out by position.
                    txtDOCode.Text = ViewState["mDOCode"].ToString() + "-" + ViewState["mDODesc"].ToString();
                    txtDPCode.Text = ViewState["mDPCode"].ToString() + "-" + ViewState["mDPDesc"].ToString();

                    Session["gDPcode"] = ViewState["mDPCode"].ToString();
                    txtBillAmount.Text = ViewState["mBillAmount"].ToString();
                    // Stores the first four characters of the displayed DP text, which are the DP
                    // code when that code has at least four characters.
                    Session["gDPCode_CR"] = txtDPCode.Text.Substring(0, 4);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }

        /// <summary>
        /// Checks the combined text fields with Security.PreventSqlInjection, then checks the
        /// totals, then saves or updates according to the button caption. The deduction and CR/OR
        /// totals are reset to zero on every path that gets past the input check.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtBillAmount.Text + txtDOCode.Text + txtDPCode.Text + txtPPO.Text + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            string btnText = null;
            btnText = btnSave.Text.ToUpper();
            // Deductions here are the deduction total plus PayCR_OR1.PayBreakupTotal.
            Session["deductionamt"] = (Convert.ToInt64(PensionDeductions1.PensionDeductionTotal) + Convert.ToInt64(PayCR_OR1.PayBreakupTotal));
            // A blank or non-numeric bill amount does not tally either.
            long billAmount;
            // Worked example: a breakup total of 10000, deductions of 1500 and CR/OR of 500 give
            // 10000 - 2000 = 8000, so the bill amount must be exactly 8000.
            if (  !long.TryParse(this.txtBillAmount.Text, out billAmount) || (Convert.ToInt64(this.PensionBreakup1.PensionBreakupTotal) - Convert.ToInt64(Session["deductionamt"].ToString()))
                  != billAmount)
            {
                this.lblMessage.Text = "BillAmount is not equal Breakups entered";
                PensionDeductions1.PensionDeductionTotal = 0;
                PayCR_OR1.TotalCRORAmount = "0";
                return;
            }
            else
            {
                // The comparison is on the upper-cased caption set by SetSaveButtonCaption; the
                // Pass caption leads to no call.
                if (btnText == "Save".ToUpper())
                {
                    this.SaveBill();
                }
                else if (btnText == "Update".ToUpper())
                {
                    this.UpdateBill();
                }
                else if (btnText == "Pass".ToUpper())
                {
                }               
            }
            PensionDeductions1.PensionDeductionTotal = 0;
            PayCR_OR1.TotalCRORAmount = "0";
        }

        /// <summary>
        /// Builds the four XML payloads and inserts them through PensionBillInputIns; on success it
        /// clears the controls' session state and shows an alert. Any exception, such as a
        /// non-numeric token or a DP text shorter than four characters, is reported on the labels
        /// instead.
        /// </summary>
        private void SaveBill()
        {
            try
            {
                string p1 = getP1Xml();
                string p2 = getP2Xml();
                string p1p2;
                // getP1Xml returns an unclosed root start tag; the breakup XML goes inside it, and
                // this closing tag completes the document.
                p1p2 = p1 + p2 + "</root>";
                string p3, p4;

                long tokenNo = Convert.ToInt64(this.txtTokenNo.Text);
                string dpcode = this.txtDPCode.Text;
                // The first four characters of the displayed DP text become the mhcode attribute.
                p3 = "<p3root tokenno=\"" + tokenNo + "\" mhcode=\"" + EscapeAttribute(dpcode.Substring(0, 4)) + "\">";
                p3 = p3 + getP3Xml() + "</p3root>";

                p4 = "<p4root tokenno=\"" + tokenNo + "\" nature=\"" + EscapeAttribute(PAY_NATURE) + "\">";
                p4 = p4 + getP4Xml() + "</p4root>";

                // The combined XML is also written to a fixed local path; if it cannot be written
                // there, the save still goes ahead.
                try
                {
                    // Only IOException is swallowed here; any other exception from the writer goes
                    // to the outer catch, and the insert below does not run.
                    using (XmlTextWriter writer = new XmlTextWriter("c:\\temp1\\t1.xml", Encoding.UTF8))
                    {
                        // WriteString escapes the markup, so the file holds the XML as escaped
                        // text rather than as elements.
                        writer.WriteString(p1p2 + p3+p4);
                        writer.Close();
                    }
                }
                catch (System.IO.IOException)
                {
                }

                // On a false result nothing is cleared and no message is shown.
                bool status = penInput.PensionBillInputIns(p1p2, p3,p4);
                Session["deductionamt"] = (Convert.ToInt64(PensionDeductions1.PensionDeductionTotal) + Convert.ToInt64(PayCR_OR1.PayBreakupTotal));
                if (status)
                {
                    this.PensionBreakup1.ClearSessionVars();
                    this.PensionDeductions1.ClearSessionVars();
                    this.PayCR_OR1.ClearSessionVars();
                    this.lblMessage.Text = "";
                    // The same alert text is used for both insert and update.
                    ErrorAlert("Update Successfully");

                }
            }
            catch (Exception ex)
            {
                this.lblMessage.Text = "Saving failed. ";
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Builds the same payloads as SaveBill but sends them to PensionBillInputUpt; on success
        /// it also moves to the AM main form when an AMDate is held in session.
        /// </summary>
        private void UpdateBill()
        {
            try
            {
                string p1 = getP1Xml();
                string p2 = getP2Xml();
                string p1p2;
                p1p2 = p1 + p2 + "</root>";
                string p3,p4;

                long tokenNo = Convert.ToInt64(this.txtTokenNo.Text);
                string dpcode = this.txtDPCode.Text;
                p3 = "<p3root tokenno=\"" + tokenNo + "\" mhcode=\"" + EscapeAttribute(dpcode.Substring(0, 4)) + "\">";
                p3 = p3 + getP3Xml() + "</p3root>";

                p4 = "<p4root tokenno=\"" + tokenNo + "\" nature=\"" + EscapeAttribute(PAY_NATURE) + "\">";
                p4 = p4 + getP4Xml() + "</p4root>";


                try
                {
                    using (XmlTextWriter writer = new XmlTextWriter("c:\\temp1\\t1.xml", Encoding.UTF8))
                    {
                        writer.WriteString(p1p2 + p3+p4);
                        writer.Close();
                    }
                }
                catch (System.IO.IOException)
                {
                }

                bool status = penInput.PensionBillInputUpt(p1p2, p3,p4);
                Session["deductionamt"] = (Convert.ToInt64(PensionDeductions1.PensionDeductionTotal) + Convert.ToInt64(PayCR_OR1.PayBreakupTotal));
                
                if (status)
                {
                    this.PensionBreakup1.ClearSessionVars();
                    this.PensionDeductions1.ClearSessionVars();
                    this.PayCR_OR1.ClearSessionVars();
                    ErrorAlert("Update Successfully");
                    // A non-empty AMDate is cleared before the redirect, so the next update does
                    // not redirect again.
                    if (Session["AMDate"].ToString() != "")
                    {
                        Session["AMDate"] = "";
                        Response.Redirect("../Admin/AMMainForm.aspx");
                    }
                }
            }
            catch (Exception ex)
            {
                this.lblMessage.Text = "Saving failed";
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;  
            }
        }

        /// <summary>
        /// Shows the message in a browser alert through a startup script registered under the key
        /// "change"; only the first script registered under that key in a request is emitted.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            // A single quote would end the JavaScript string literal, so each one becomes a double
            // quote.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder ss = new StringBuilder();
            ss.Append("<script language='JavaScript'>\n");
            ss.Append("alert('");
            ss.Append(errMessage);
            ss.Append("');");
            ss.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", ss.ToString());
        }

        /// <summary>
        /// Builds the opening root tag with the bill header as attributes. String values pass
        /// through EscapeAttribute, numbers are written as they are, and the caller closes the tag.
        /// </summary>
        private string getP1Xml()
        {
            long tokenno = Convert.ToInt64(this.txtTokenNo.Text);
            string nature = this.PAY_NATURE; 
            string paymentType = cboPaymentType.SelectedItem.Value;
            // The DO code is the first five characters of the displayed code-description text and
            // the DP code the first four; shorter text throws.
            string docode = this.txtDOCode.Text.Substring(0, 5); 
            string dpcode = this.txtDPCode.Text.Substring(0, 4); 
            long gpayamt = PensionBreakup1.PensionBreakupTotal; 
            // The deduction attribute is the deduction total plus the CR/OR breakup total, the
            // same sum checked in btnSave_Click.
            long dedamt = PensionDeductions1.PensionDeductionTotal + PayCR_OR1.PayBreakupTotal ; 
            // netpay is the bill amount as typed, which btnSave_Click has already found numeric
            // and equal to the breakup balance.
            long netpay = Convert.ToInt64(this.txtBillAmount.Text);
            // The nop, nod and noc attributes carry the row counts of the breakups, deductions and
            // CR/OR entries.
            int count1 = PensionBreakup1.RowsCount; 
            int count2 = PensionDeductions1.RowsCount;
            int count3 = PayCR_OR1.RowsCount;
            string inputby = Session["userid"].ToString();
            string gpfppono = this.txtPPO.Text;

            StringBuilder builder = new StringBuilder();
            builder.Append("<root tokenno=\"" + tokenno + "\"");
            builder.Append(" billNature=\"" + EscapeAttribute(nature) + "\"");
            builder.Append(" paymentType=\"" + EscapeAttribute(paymentType) + "\"");
            builder.Append(" docode=\"" + EscapeAttribute(docode) + "\"");
            builder.Append(" dpcode=\"" + EscapeAttribute(dpcode) + "\"");
            builder.Append(" grosspay=\"" + gpayamt + "\"");
            builder.Append(" deduction=\"" + dedamt + "\"");
            builder.Append(" netpay=\"" + netpay + "\"");
            builder.Append(" nop=\"" + count1 + "\"");
            builder.Append(" nod=\"" + count2 + "\"");
            builder.Append(" noc=\"" + count3 + "\""); 
            builder.Append(" inputby=\"" + EscapeAttribute(inputby) + "\"");
            builder.Append(" gpf_ppo=\"" + EscapeAttribute(gpfppono) + "\"");
            builder.Append(" AMDate=\"" + EscapeAttribute(Session["AMDate"].ToString()) + "\"");
            builder.Append(" AMSign=\"" + EscapeAttribute(Session["AMSign"].ToString()) + "\"");
            builder.Append(">");
            return builder.ToString();
        }

        /// <summary>
        /// SecurityElement.Escape replaces &lt;, &gt;, &amp;, quotes and apostrophes with XML
        /// entities, so a value cannot end the attribute early.
        /// </summary>
        private static string EscapeAttribute(string value)
        {
            return System.Security.SecurityElement.Escape(value);
        }

        /// <summary>
        /// Breakup, deduction and CR/OR rows come straight from each control's DataSetXml.
        /// </summary>
        private string getP2Xml()
        {
            return PensionBreakup1.DataSetXml;
        }

        private string getP3Xml()
        {
            return PensionDeductions1.DataSetXml;
        }
        private string getP4Xml()
        {
            return PayCR_OR1.DataSetXml;
        }

        /// <summary>
        /// Maps the session mode to the caption that btnSave_Click acts on: Save, Update or Pass.
        /// Any other mode leaves the caption unchanged.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            AppGlobal.APP_MODE mode = (AppGlobal.APP_MODE)Session["appmode"];
            if (mode == AppGlobal.APP_MODE.BILL_PROCESS)
            {
                this.btnSave.Text = "Save";
            }
            else if (mode == AppGlobal.APP_MODE.BILL_UPDATE)
            {
                this.btnSave.Text = "Update";
            }
            else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
            {
                this.btnSave.Text = "Pass";
            }
        }

        /// <summary>
        /// Response.Redirect ends the response, so with no appmode in session nothing after this
        /// call in Page_Load runs.
        /// </summary>
        private void DoFormInit()
        {
            object o = Session["appmode"];

            if (o == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=" + "Session expired, Please login again");
            }
            else
            {
                appMode = (AppGlobal.APP_MODE)Session["appmode"];
            }
        }

        protected void txtTokenNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
