/*
 * Lets the user enter or update a bill for a token number, where the amounts in a breakup control
 * must add up to the bill amount. Every request reads the app mode and bill nature from Session,
 * and the page redirects to login if the mode is missing. The first request loads the token's
 * details into ViewState and the text boxes, and in update mode it also loads the existing P1
 * record and breakup. The save button's caption, set from the mode, decides whether a click
 * inserts or updates. Both paths join an attribute-only root tag, the breakup XML and "</root>"
 * into one document for PensionInputBZ, then redirect on success.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI.WebControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using bravoDor.WebUI.UserControls;
using System.Xml;

namespace bravoDor.WebUI.Input
{
    public class OtherBillInput : System.Web.UI.Page
    {
        /// <summary>
        /// Screens the joined field values in btnSave_Click.
        /// </summary>
        private Security sec = new Security(); 
        /// <summary>
        /// Stays 0 unless Session["tokenno"] holds a value; it is used only to load token details
        /// on the first request.
        /// </summary>
        private long mTokenNo;
        private CommonBZ common = new CommonBZ();
        private PensionInputBZ penInput = new PensionInputBZ();
        /// <summary>
        /// Set from Session by DoFormInit on every request.
        /// </summary>
        AppGlobal.APP_MODE appMode;
        /// <summary>
        /// Copied from Session["gbillnature"] on each load and sent as the billNature attribute.
        /// </summary>
        private string PAY_NATURE;
        protected TopHeader TopHeader1;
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
        protected OtherBillBreakup OtherBillBreakup1;
        protected Button btnSave;
        protected Label lblMessage;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
    
        protected void Page_Load(object sender, System.EventArgs e)
        {
            SqlDataReader pensionP1 = null;
            ErrorLabel1.Visible = false;
            
            try
            {
                // Runs first so appMode is set before the mode checks below.
                DoFormInit();
                // A missing "gbillnature" throws here; the catch shows the message.
                PAY_NATURE = Session["gbillnature"].ToString();

                if (!IsPostBack)
                {
                    if ((Session["tokenno"]) != null)
                    {
                        // The unboxing cast needs a long in Session; any other stored type throws
                        // InvalidCastException.
                        mTokenNo = (long)Session["tokenno"];
                    }
                    // Fills the payment list only if it is empty, so the later call with a payment
                    // type just changes the selection.
                    BindPaymentTypes();
                    GetTokenDetails(mTokenNo);     
                }
                if (!IsPostBack)
                {
                    if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                    {
                        // A new bill starts from a cleared breakup.
                        OtherBillBreakup1.ClearSessionVars();

                    }
                    else if (AppGlobal.APP_MODE.BILL_UPDATE == appMode)
                    {
                        // Convert.ToInt64 turns a missing token into 0.
                        long tokenNo = System.Convert.ToInt64(Session["tokenno"]);
                        pensionP1 = penInput.PensionP1Get(tokenNo);
                        if (pensionP1.Read())
                        {
                            OtherBillBreakup1.ClearSessionVars();
                            OtherBillBreakup1.PopulatePensionBreakup(tokenNo);
                            // Column 0 holds the stored payment type code and column 2 the PPO
                            // number; DBNull becomes an empty string.
                            string paymentType = (pensionP1.IsDBNull(0) ? "" : pensionP1.GetValue(0).ToString());
                            BindPaymentTypes(paymentType);
                            txtPPO.Text = (pensionP1.IsDBNull(2) ? "" : pensionP1.GetValue(2).ToString());
                        }
                    }
                }
        
                // Because && binds tighter than ||, the caption is set on the first request in
                // update mode and on every request in passing mode. In any other mode, btnSave
                // keeps its existing text.
                if (!IsPostBack && appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING)
                {
                    SetSaveButtonCaption();
                }
                
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // Disposes the P1 reader whether or not loading succeeded.
                if (pensionP1 != null)
                { pensionP1.Dispose(); }
            }
        }

        #region Web Form Designer generated code

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        #endregion

        /// <summary>
        /// Binding plain strings makes each item's value equal its text. getP1Xml therefore sends
        /// "Cash" or "Departmental" as paymentType.
        /// </summary>
        public void BindPaymentTypes()
        {
            if (cboPaymentType.Items.Count < 1)
            {
                ArrayList payTypes = new ArrayList(2);
                payTypes.Add("Cash");
                payTypes.Add("Departmental");
             
                cboPaymentType.DataSource = payTypes;
                cboPaymentType.DataBind();
                
            }
        }
        public void BindPaymentTypes(string ptype)
        {
            if (cboPaymentType.Items.Count < 1)
            {
                ArrayList payTypes = new ArrayList(2);
                payTypes.Add("Cash");
                payTypes.Add("Departmental");
            
                cboPaymentType.DataSource = payTypes;
                cboPaymentType.DataBind();
               
            }
            // Only "C" selects Cash (index 0). Any other code, including the empty string from
            // DBNull, selects Departmental.
            if (ptype == "C")
            {
                cboPaymentType.SelectedIndex = 0 ;
            }
            else
            {
                cboPaymentType.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Copies columns 0 to 9 of the token's bill row into ViewState and shows the codes as
        /// "code-desc". A null DO or DP code leaves null in ViewState, so the ToString calls throw
        /// and the catch shows the message.
        /// </summary>
        private void GetTokenDetails(long tokenNo)
        {
            SqlDataReader billDetails = null;
            try
            {
                billDetails = common.GetBillDetailsByTokenNo(tokenNo);
                if (billDetails.Read())
                {
                    ViewState["mTokenNo"] = (billDetails.IsDBNull(0) ? 0 : billDetails.GetInt64(0));
                    ViewState["mDPCode"] = (billDetails.IsDBNull(1) ? null : billDetails.GetString(1));
                    ViewState["mDOCode"] = (billDetails.IsDBNull(2) ? null : billDetails.GetString(2));
                    ViewState["mBillTypeCode"] = (billDetails.IsDBNull(3) ? null : billDetails.GetString(3));
                    ViewState["mBillAmount"] = (billDetails.IsDBNull(4) ? 0 : System.Convert.ToDouble(billDetails.GetValue(4)));
                    ViewState["mDODesc"] = (billDetails.IsDBNull(5) ? "" : billDetails.GetString(5));
                    ViewState["mDPDesc"] = (billDetails.IsDBNull(6) ? "" : billDetails.GetString(6));
                    ViewState["mBillTypeDesc"] = (billDetails.IsDBNull(7) ? "" : billDetails.GetString(7));
                    ViewState["mBillSub1"] = (billDetails.IsDBNull(8) ? "" : billDetails.GetString(8));
                    ViewState["mBillSub2"] = (billDetails.IsDBNull(9) ? "" : billDetails.GetString(9));
                    txtTokenNo.Text = ViewState["mTokenNo"].ToString();
                    txtDOCode.Text = ViewState["mDOCode"].ToString() + "-" + ViewState["mDODesc"].ToString();
                    txtDPCode.Text = ViewState["mDPCode"].ToString() + "-" + ViewState["mDPDesc"].ToString();
                    txtBillAmount.Text = ViewState["mBillAmount"].ToString();
                    // Takes the first four characters of "code-desc", which throws if that text is
                    // shorter than four characters.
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
                if (billDetails != null)
                { billDetails.Dispose(); }
            }
        }
       
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // All the field texts are joined and checked together; a rejected value stops the
            // click with a message.
            if (!sec.PreventSqlInjection(txtBillAmount.Text+txtDOCode.Text+txtDPCode .Text +txtPPO .Text +txtTokenNo .Text ) )
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }

            string str = null;
            str = btnSave.Text.ToUpper();
            long billAmount;
            // The amount must parse as a whole number equal to the breakup total. For example,
            // 1500 against a breakup of 1450 fails, and "1500.5" fails to parse.
            if (!long.TryParse(txtBillAmount.Text, out billAmount) || System.Convert.ToInt64(OtherBillBreakup1.PensionBreakupTotal) != billAmount)
            {
                lblMessage.Text = "Bill Amount Should tally with the breakups given";
                return;
            }
            // The caption set by SetSaveButtonCaption chooses the action; the comparison is
            // case-insensitive through ToUpper.
            if (str == ("Save".ToUpper()))
            {
                SaveBill();
            }
            else if (str == ("Update".ToUpper()))
            {
                UpdateBill();
            }
            else if (str == ("Pass".ToUpper()))
            {
            }

        }
        /// <summary>
        /// Builds the full XML document and passes it to PensionBillInputIns. On true it clears the
        /// breakup's session values and redirects with the save message appended to the URL. On
        /// false the page stays as it is.
        /// </summary>
        private void SaveBill()
        {
            try 
            {                
                string strP1Xml = getP1Xml();
                string strP2Xml = getP2Xml();
                string strXml;
                strXml = strP1Xml + strP2Xml + "</root>";

                long tokenNo = System.Convert.ToInt64(txtTokenNo.Text);
                string dpCode = txtDPCode.Text;


                // Any failure writing the file copy is swallowed, so the insert below still runs.
                try
                {
                    System.Xml.XmlTextWriter xmlwrite = new System.Xml.XmlTextWriter(@"c:\temp1\t1.xml", System.Text.Encoding.UTF8);
                    xmlwrite.WriteString(strXml);
                    xmlwrite.Close();
                }
                catch (Exception)
                {
                }

                Boolean rtn = false;
                rtn = penInput.PensionBillInputIns(strXml, "", "");
                if (rtn)
                {

                    OtherBillBreakup1.ClearSessionVars(); 
                    Response.Redirect("../Input/InputDefault.aspx" + AppGlobal.GetBillSaveMessage());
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
        /// Same steps as SaveBill, but calls PensionBillInputUpt and redirects with the update
        /// message.
        /// </summary>
        private void UpdateBill()
        {
            try
            { 
                string strP1Xml = getP1Xml();
                string strP2Xml = getP2Xml();
                string strXml;
                strXml = strP1Xml + strP2Xml + "</root>";

                long tokenNo = System.Convert.ToInt64(txtTokenNo.Text);
                string dpCode = txtDPCode.Text;

                try
                {
                    System.Xml.XmlTextWriter xmlwrite = new System.Xml.XmlTextWriter(@"c:\temp1\t1.xml", System.Text.Encoding.UTF8);
                    xmlwrite.WriteString(strXml);
                    xmlwrite.Close();
                }
                catch (Exception)
                {
                }

                Boolean rtn = false;
                rtn = penInput.PensionBillInputUpt(strXml, "", "");
                if (rtn)
                {

                    OtherBillBreakup1.ClearSessionVars(); 
                    Response.Redirect("../Input/InputDefault.aspx" + AppGlobal.GetBillUpdateMessage());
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
        /// Returns only the opening root tag, left unclosed; the callers append the breakup XML and
        /// "&lt;/root&gt;". The DO and DP codes are the first 5 and 4 characters of the "code-desc"
        /// texts. String attributes pass through SecurityElement.Escape, while numeric ones go in
        /// as is, e.g. tokenno="123" grosspay="1500".
        /// </summary>
        private string getP1Xml()
        {
            long tokenNo = System.Convert.ToInt64(txtTokenNo.Text);

            string billNature = PAY_NATURE;
            string paymentType = cboPaymentType.SelectedItem.Value;

            string docode = txtDOCode.Text.Substring (0,5);
            string dpcode = txtDPCode.Text.Substring (0,4);


                     
            long grossPay = OtherBillBreakup1.PensionBreakupTotal;
            long netPay = System.Convert.ToInt64(txtBillAmount.Text);
            // Number of breakup rows, sent as the nop attribute.
            int nop = OtherBillBreakup1.RowsCount;
            // A missing "userid" throws here, and the caller's catch reports the save as failed.
            string by = Session["userid"].ToString();
            string ppoNo;
            ppoNo = txtPPO.Text;

            StringBuilder xmlstr = new StringBuilder();
            xmlstr.Append("<root tokenno=\"" + tokenNo + "\"");
            xmlstr.Append(" billNature=\"" + System.Security.SecurityElement.Escape(billNature) + "\"");
            xmlstr.Append(" paymentType=\"" + System.Security.SecurityElement.Escape(paymentType) + "\"");
            xmlstr.Append(" docode=\"" + System.Security.SecurityElement.Escape(docode) + "\"");
            xmlstr.Append(" dpcode=\"" + System.Security.SecurityElement.Escape(dpcode) + "\"");
            xmlstr.Append(" grosspay=\"" + grossPay + "\"");
            xmlstr.Append(" netpay=\"" + netPay + "\"");
            xmlstr.Append(" nop=\"" + nop + "\"");
            xmlstr.Append(" inputby=\"" + System.Security.SecurityElement.Escape(by) + "\"");
            xmlstr.Append(" gpf_ppo=\"" + System.Security.SecurityElement.Escape(ppoNo) + "\"");
            xmlstr.Append(">");

            return xmlstr.ToString();
        }
        private string getP2Xml()
        {
            // This XML is placed between the opening tag from getP1Xml and the closing "</root>".
            return OtherBillBreakup1.DataSetXml;
            
        }
        private void SetSaveButtonCaption()
        {

            // The cast throws if Session["appmode"] is missing or holds another type. A mode
            // matching no branch leaves the caption unchanged.
            AppGlobal.APP_MODE mode = (AppGlobal.APP_MODE)Session["appmode"];
            if (mode == AppGlobal.APP_MODE.BILL_PROCESS)
            {
                btnSave.Text = "Save";
                return;
            }
            else if (mode == AppGlobal.APP_MODE.BILL_UPDATE)
            {
                btnSave.Text = "Update";
                return;
            }
            else if (System.Convert.ToInt32((Session["appmode"])) == System.Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
            {
                btnSave.Text = "Pass";
                return;
            }

        }
        private void DoFormInit()
        {
            object obj = Session["appmode"];
            if (obj == null)
            {
                // Without an app mode the page cannot choose between save and update, so the user
                // is sent back to login with a message.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }

            appMode = (AppGlobal.APP_MODE)Session["appmode"];
        }


        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot end the alert's string
            // literal early.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder errorMsg = new System.Text.StringBuilder();
            errorMsg.Append("<script language='JavaScript'>\n");
            errorMsg.Append("alert('");
            errorMsg.Append(errMessage);
            errorMsg.Append("');");
            errorMsg.Append("\n </script>");
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", errorMsg.ToString());
        }
    }
}
