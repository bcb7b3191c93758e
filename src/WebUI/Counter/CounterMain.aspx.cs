/*
 * Runs a counter form where the user picks a bill type, a DO code, a DP code, a serial number and
 * a bill amount, then validates them and reveals a checklist. The DP code is an 11-character main
 * code from cbodpcode joined to a 4-character sub code from drpsubdpcode. On first load the bill
 * types and DO codes are bound and the DO and DP codes are restored from session. Then
 * SyncDOCodeAndDOCombo, PopulateDPCode, PopulateSubDPCode, SelectDPCodes and FillSerialNo run in
 * that order, and the DO change handlers repeat the same chain. Session carries selections between
 * requests and hands ValidateForm's query ids and texts, the amount, the serial number and the ecs
 * flag on to the checklist. Most failures are caught and shown in ErrorLabel1 rather than
 * propagated.
 */
#region NameSpaces

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Data.SqlTypes;
using bravoDor.SystemFrameworks;


#endregion

namespace bravoDor.WebUI.Counter
{
    /// <summary>
    /// Counter Main
    /// </summary>
    public partial class CounterMain : System.Web.UI.Page
    {
        #region Constants
        /// <summary>
        /// Business-rule object behind every lookup and budget check on this page; btnSave_Click
        /// also reads its m_budgetflg after ValidateForm has run.
        /// </summary>
        CounterBZ counter = new CounterBZ();
        CheckListBZ check = new CheckListBZ();

        

        #endregion

        /// <summary>
        /// Is read only by DisplayTokenNo, which shows it only when it is positive.
        /// </summary>
        long mTokenNo;

        /// <summary>
        /// Used only by btnSave_Click to screen the bill amount, DO, DP and link code text as one
        /// joined string.
        /// </summary>
        Security sec = new Security();

        /// <summary>
        /// Holds the system checklist loaded with GetSystemCheckList("99", "S"). Both callers load
        /// it right before ValidateForm because FormSystemQuery reads its rows.
        /// </summary>
        protected System.Data.DataTable dtsyschecklist;

        #region Web Controls
        protected bravoDor.WebUI.UserControls.CounterMenus CounterMenus1;

        protected System.Web.UI.WebControls.Label lblBillType;
        protected System.Web.UI.WebControls.DropDownList cboBillType;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtLinkCode;
        protected System.Web.UI.WebControls.Button btnLinkCodeGet;
        protected System.Web.UI.WebControls.Label lblDrawingOfficer;
        protected System.Web.UI.WebControls.TextBox txtDOCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDOCode;
        protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
        protected System.Web.UI.WebControls.DropDownList cboSerialNo;
        protected System.Web.UI.WebControls.Label lblDPCode;

        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
       
        protected System.Web.UI.WebControls.TextBox txtDPCode;

        protected System.Web.UI.WebControls.DropDownList cbodpcode;
        protected System.Web.UI.WebControls.DropDownList drpsubdpcode;
               
              
        protected System.Web.UI.WebControls.Label lblDPDescription;
        protected System.Web.UI.WebControls.Label lblEcs;
        protected System.Web.UI.WebControls.DropDownList CboEcs;
        protected System.Web.UI.WebControls.Label lblBillAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvBillAmount;
        protected System.Web.UI.WebControls.TextBox txtBillAmount;
        protected System.Web.UI.WebControls.RangeValidator rvdBillAmount;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Label lblBudgetlabel;
        protected CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        #endregion
        #region Event Handlers

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Hidden at the start of each request so that only errors raised during this request
            // are shown.
            ErrorLabel1.Visible = false;
            try
            {
                // Session["gBudgetCheckflg"] must already be set. If it is missing, ToString
                // throws, the catch below shows the message, and the rest of the load is skipped.
                if (Session["gBudgetCheckflg"].ToString().Trim().ToLower() == "n")
                {
                    lblBudgetlabel.Text = "Note:- Budget Check is Disabled in the Current Setup";
                }

                // The order matters. The bill type and DO lists must be bound before
                // SyncDOCodeAndDOCombo selects in them, the DP lists depend on the selected bill
                // type and DO code, and SelectDPCodes reads both DP lists.
                if (!Page.IsPostBack)
                {
                    BindBillTypes();
                    
                    BindDDOCodes();

                    // A missing session value yields an empty box, which makes
                    // SyncDOCodeAndDOCombo take the DO code from the combo instead.
                    txtDOCode.Text  = (Session["gDOCode"] == null) ? "" : Session["gDOCode"].ToString();

                    txtDPCode.Text = (Session["gDPCode"] == null) ? "" : Session["gDPCode"].ToString();

                    SyncDOCodeAndDOCombo();

                    PopulateDPCode();

                    PopulateSubDPCode();

                    SelectDPCodes();

                    FillSerialNo();
                }
                

                // Runs only when the checklist is showing and the post carries an empty
                // __EVENTTARGET, as a plain button submit does; auto-postback controls set that
                // field. If no checklist item was selected, the system list is reloaded and
                // ValidateForm reruns to refresh the messages and query strings, and its result is
                // not used.
                if (CheckList1.Visible == true && Request.Form["__EVENTTARGET"] == "")
                {
                    string vallst = CheckList1.GetItemSelections4Continue();

                    if (vallst.Length < 1)
                    {
                         dtsyschecklist = check.GetSystemCheckList("99", "S");
                         ValidateForm();
                    }
                }
                // Runs on every request, including postbacks.
                DisplayTokenNo();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void FillSerialNo()
        {
            // Placeholder kept at index 0, so a SelectedIndex of 0 or less means no serial was
            // picked; ValidateForm then appends system query "100".
            ListItem item = new ListItem("-- Select SerialNo --", "");

            try
            {
                // Serial numbers depend only on the DO code, so the list is bound only when one is
                // present. The placeholder is inserted either way.
                if (txtDOCode.Text.Trim().Length > 0)
                {
                    DataTable dt = counter.FillSerialNo(txtDOCode.Text);

                    cboSerialNo.DataSource = dt;
                    cboSerialNo.DataValueField = "SerialNo";
                    cboSerialNo.DataTextField = "SerialNo";
                    cboSerialNo.DataBind();

                }
                 
                cboSerialNo.Items.Insert(0, item);
                
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void ClearForm()
        {
            // Setting SelectedIndex to -1 clears the DO combo's selection, so the combo no longer
            // points at the cleared code.
            txtDOCode.Text = "";
            cboDrawingOfficer.SelectedIndex = -1;

            txtDPCode.Text = "";
            lblDPDescription.Text = "";

            txtBillAmount.Text = "";
            CheckList1.Visible = false;

        }

        private void BindBillTypes()
        {
            SqlDataReader rdr;
            try
            {
                rdr = counter.GetBillType();

                // The reader is closed right after DataBind has copied its rows into the list
                // items.
                cboBillType.DataSource = rdr;
                cboBillType.DataValueField = "BillType";
                cboBillType.DataTextField = "BillDesc";
                cboBillType.DataBind();
                rdr.Close();
                // Must follow DataBind, because it searches the freshly bound items for the bill
                // type saved in session.
                SelectItem();
            }
            catch (Exception ex)
            {
                // Wraps the error in an ApplicationException with the same message, so the catch
                // in Page_Load shows it in ErrorLabel1.
                throw new ApplicationException(ex.Message);
            }
        }

        private void BindDDOCodes()
        {
            SqlDataReader rdr;
            try
            {
                // The DO list is filtered by Session["TOCode"]; a missing value throws here and
                // surfaces through Page_Load.
                rdr = counter.GetAllDOCodes(Session["TOCode"].ToString());

                cboDrawingOfficer.DataSource = rdr;
                cboDrawingOfficer.DataValueField = "DOCode";
                cboDrawingOfficer.DataTextField = "DODesc";
                cboDrawingOfficer.DataBind();
                rdr.Close();

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion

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

        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Clearing the box first makes SyncDOCodeAndDOCombo take its empty-text branch,
                // which copies the chosen combo value into the box and into Session["gDOCode"].
                txtDOCode.Text = "";
                SyncDOCodeAndDOCombo();

                PopulateDPCode();

                PopulateSubDPCode();

                SelectDPCodes();

                FillSerialNo();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void PopulateSubDPCode()
        {
            SqlDataReader drw = null;
            ListItem itm = new ListItem("--Select--", "");
            try
            {

                #region
                // A SelectedIndex of -1 occurs when cbodpcode has no items, and an empty main code
                // is then sent. The sub codes are otherwise filtered by bill type, main code, DO
                // code and TOCode.
                drw = counter.GetSubDPCode(cboBillType.SelectedItem.Value,
                    (cbodpcode.SelectedIndex.ToString() != "-1") ? cbodpcode.SelectedItem.Value : "",txtDOCode.Text,Session["TOCode"].ToString());
                drpsubdpcode.DataSource = drw;
                drpsubdpcode.DataValueField = "DPCode";
                drpsubdpcode.DataTextField = "DPCode";
                drpsubdpcode.DataBind();
                #endregion
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (drw != null)
                {
                    // Runs in finally so the reader is released even when binding throws.
                    drw.Dispose();
                }
            }
        }

        private void PopulateDPCode()
        {
            SqlDataReader drw = null;
            ListItem itm = new ListItem("--Select--", "");
            try
            {
                #region
                // Lists the main DP codes for the selected bill type, DO code and TOCode; the text
                // and the value are both the DPCode column. No bill type selected makes
                // SelectedItem null, and that exception is caught below.
                drw = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value,txtDOCode.Text, Session["TOCode"].ToString());
                cbodpcode.DataSource = drw;
                cbodpcode.DataValueField = "DPCode";
                cbodpcode.DataTextField = "DPCode";
                cbodpcode.DataBind();
                #endregion
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (drw != null)
                {
                    drw.Dispose();
                }
            }
        }

        private void SelectDPCodes()
        {
            SqlDataReader rdr = null;

            try
            {
                #region

                // Repeats PopulateDPCode's query only to test whether any row exists for this bill
                // type and DO code.
                rdr = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value,txtDOCode.Text, Session["TOCode"].ToString());

                if (rdr.Read() && drpsubdpcode.Items.Count > 0)
                {
                    // Joins the selected main code and sub code. For example, an 11-character main
                    // code plus a 4-character sub code gives the 15-character form that
                    // SyncDPCodeAndDPCombo splits back apart. CheckDPCode then fills in the
                    // description.
                    txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                    CheckDPCode();
                }
                else
                {
                    string lstrDOCode;
                    lstrDOCode = txtDOCode.Text;
                    txtDPCode.Text = "";
                    lblDPDescription.Text = "";
                    // No main codes, or no sub codes, for the DO code clears the DP code and
                    // description and names the DO code in the message.
                    lblMessage.Text = "DPCodes Master Entry for " + HttpUtility.HtmlEncode(lstrDOCode) + " not entered";
                    // The return still runs the finally block, so the reader is disposed.
                    return;
                }
                #endregion
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Dispose();
                }
            }


        }
        protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Stores the typed code in session before the chain runs, so later requests
                // restore it.
                Session["gDOCode"] = txtDOCode.Text;
                SyncDOCodeAndDOCombo();

                PopulateDPCode();

                PopulateSubDPCode();

                SelectDPCodes();

                FillSerialNo();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void SyncDOCodeAndDOCombo()
        {
            lblMessage.Text = "";
            // The sync works in two directions. An empty box takes the combo's value, which throws
            // when the DO list is empty and is caught by every caller shown. A filled box selects
            // the matching combo item.
            if (txtDOCode.Text == "" || txtDOCode.Text == null)
            {
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = txtDOCode.Text;
            }
            else
            {
                // FindByValue is case-sensitive, so the text is upper-cased for the lookup and
                // only stored values in upper case can match. A miss returns null, IndexOf gives
                // -1, and the invalid branch runs.
                ListItem itemDODesc = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
                int index = cboDrawingOfficer.Items.IndexOf(itemDODesc);
                if (index >= 0)
                {
                    cboDrawingOfficer.SelectedIndex = index;
                }
                else
                {
                    lblMessage.Text = HttpUtility.HtmlEncode(txtDOCode.Text) + " is not valid.";
                    // An unknown code clears both the combo selection and the box. The callers'
                    // later steps therefore work with an empty DO code.
                    cboDrawingOfficer.SelectedIndex = -1;
                    txtDOCode.Text = "";
                }
            }

            // Keeps the box upper-case whichever branch ran.
            txtDOCode.Text = txtDOCode.Text.ToUpper();

             // Builds a ShowDOSignature function that opens DOSignatureView.aspx for the current
             // DO code. It is registered as a startup script under the key "sign", and if this
             // runs twice in one request the first registration under that key is kept.
             StringBuilder stbSign = new StringBuilder();
            String strNewLine = Environment.NewLine;

            stbSign.Append("<script language='JavaScript'>" + strNewLine);
            stbSign.Append("function ShowDOSignature()" + strNewLine);
            stbSign.Append("{" + strNewLine);
            stbSign.Append("window.open('../DOSignatureView.aspx?&DOC=" + txtDOCode.Text + "', 'DOSignview','width=600,height=180,toolbar=false' );" + strNewLine);
            stbSign.Append("}" + strNewLine);

            stbSign.Append("</script>" + strNewLine);


            Page.ClientScript.RegisterStartupScript(this.GetType(), "sign", stbSign.ToString());
        }

        protected void txtDPCode_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                #region
                lblDPDescription.Text = null;
                lblMessage.Text = null;

                // Upper-cased before the sync because the combo lookups in SyncDPCodeAndDPCombo
                // are case-sensitive.
                txtDPCode.Text = txtDPCode.Text.ToUpper();

                SyncDPCodeAndDPCombo();

                // Saved after the sync, so the session gets the normalised value, or an empty one
                // when the main code was rejected.
                Session["gDPCode"] = txtDPCode.Text;

                CheckDPCode();

                SetFocus(txtBillAmount.ClientID);

                #endregion
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        private void SyncDPCodeAndDPCombo()
        {
            string lstrDPCodeMaj = "";
            string lstrDPCode1 = "";
            string lstrDPCode2 = "";
            try
            {
                #region
                // The text length picks the case. An empty box is composed from the two lists.
                // Exactly 15 characters is split and selected in the lists. Any other length only
                // sets a message and leaves the lists as they are.
                if (txtDPCode.Text == "" || txtDPCode.Text == null)
                {
                    txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                    Session["gDPCode"] = txtDPCode.Text;
                }
                else if (txtDPCode.Text.Length == 15)
                {
                    lstrDPCodeMaj = txtDPCode.Text.Trim();
                    // Characters 0–10 form the main code and characters 11–14 the sub code. For
                    // example, "AAAAAAAAAAA1234" splits into "AAAAAAAAAAA" and "1234".
                    lstrDPCode1 = lstrDPCodeMaj.Substring(0, 11);
                    lstrDPCode2 = lstrDPCodeMaj.Substring(11, 4);


                    ListItem itemDODesc = cbodpcode.Items.FindByValue(lstrDPCode1.ToUpper());
                    int index = cbodpcode.Items.IndexOf(itemDODesc);
                    if (index >= 0)
                    {
                        cbodpcode.SelectedIndex = index;

                        ListItem itmsubdp = drpsubdpcode.Items.FindByValue(lstrDPCode2);
                        int indexDSubDPCode = drpsubdpcode.Items.IndexOf(itmsubdp);
                        if (indexDSubDPCode >= 0)
                        {
                            drpsubdpcode.SelectedIndex = indexDSubDPCode;
                        }
                        else
                        {
                            // An unknown sub code only sets a message. The text and the main
                            // selection are kept, unlike the main-code miss below, which clears
                            // them.
                            lblMessage.Text = HttpUtility.HtmlEncode(txtDPCode.Text) + " is not valid.";
                        }
                    }
                    else
                    {
                        lblMessage.Text = HttpUtility.HtmlEncode(txtDPCode.Text) + " is not valid.";
                        cbodpcode.SelectedIndex = -1;
                        txtDPCode.Text = "";
                    }



                }
                else
                {
                    lblMessage.Text = HttpUtility.HtmlEncode(txtDPCode.Text) + " - Incorrect DP Code";
                }




                txtDPCode.Text = txtDPCode.Text.ToUpper();
                #endregion
            }
            catch (Exception e)
            {
                // Exceptions, such as a null SelectedItem when a list is empty, are reported in
                // lblMessage rather than ErrorLabel1.
                lblMessage.Text = "Incorrect DP Code" + e.Message;
            }

        }

        private void FormSystemQuery(string orders)
        {
            try
            {
                // Checklist rows are matched on their first column as a string. Each match appends
                // that id plus "," to Session["Queryids"] and its second column plus "<br>" to
                // Session["Querytxt"]. For example, a row ("100", "text") adds "100," and
                // "text<br>". ValidateForm resets both strings to "" first, so entries build up
                // only within one validation.
                if (dtsyschecklist.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtsyschecklist.Rows)
                    {
                        if (dr[0].ToString() == orders)
                        {
                            Session["Queryids"] += dr[0].ToString() + ",";
                            Session["Querytxt"] += dr[1].ToString() + "<br>";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;

            }
        }

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // The bill amount, DO code, DP code and link code are checked as one joined string. If
            // the check fails, nothing else runs and nothing in session changes.
            if (!sec.PreventSqlInjection(txtBillAmount.Text + txtDOCode.Text + txtDPCode.Text + txtLinkCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                lblMessage.Text = null;
                Session["budgetflag"] = "0";
                // Stores the item text, which is the placeholder text when no serial number was
                // picked.
                Session["serialno"] = cboSerialNo.SelectedItem.Text;


                string lFPCode;


                lFPCode = CboEcs.SelectedItem.Value;


                // A CboEcs value of "0" stores "N" in session, and any other value stores "E".
                if (lFPCode == "0")
                {
                    Session["ecs"] = "N";
                }
                else
                {
                    Session["ecs"] = "E";
                }



                // Loaded before ValidateForm because FormSystemQuery, which ValidateForm calls,
                // reads this table.
                dtsyschecklist = check.GetSystemCheckList("99", "S");

                // Only the exact text "0" raises the alert, so "0.00" does not. The alert does not
                // stop the save.
                if (txtBillAmount.Text.Trim() == "0")
                {
                    this.ErrorAlert("Please check the Bill Amount(Nil Bill)? ");
                }


                if (ValidateForm())
                {


                    string mBudgetFlg = counter.m_budgetflg;


                    // A flag of "1" only adds a message. The checklist is still shown because
                    // ValidateForm already passed.
                    if (mBudgetFlg == "1")
                    {
                        lblMessage.Text = "Bill amount Exceeds the quarter Amount";
                    }



                    // The checklist is keyed by the bill type value, and the bill amount is put in
                    // session before the grid is bound.
                    CheckList1.ListCode = cboBillType.SelectedItem.Value;
                    CheckList1.Visible = true;

                    Session["billamt"] = txtBillAmount.Text;

                    CheckList1.BindDataGrid();


                    CheckList1.ToHideCheckBox();


                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private bool ValidateForm()
        {
            string lstrDetailedHead;


            try
            {
                // Cleared so that FormSystemQuery builds the query ids and texts for this
                // validation only.
                Session["Queryids"] = "";
                Session["Querytxt"] = "";
               
                // A DP code with no description fails here. CheckDPCode has already written the
                // message.
                if (!CheckDPCode())
                {
                    return false;
                }

                #region
                // Characters 11–13 of the DP code form the detailed head, the first three of the
                // sub code. A code shorter than 14 characters makes Substring throw, and the catch
                // turns that into a failure that appends query "101".
                lstrDetailedHead = txtDPCode.Text.Substring(11, 3);

                string lBilltype = null;
                string lBilltypeDesc = cboBillType.SelectedItem.Text;


                // A missing serial number only records system query "100". It does not fail
                // validation.
                if (cboSerialNo.SelectedIndex<=0)
                {
                    FormSystemQuery("100");
                }
                #region
                string l13 = txtDPCode.Text.Substring(11, 3);

                long lBilType = Convert.ToInt64(cboBillType.SelectedItem.Value);

                // A detailed head of "013" is rejected unless the bill type value is 60000. A
                // non-numeric bill type value throws at the conversion above.
                if (lBilType != 60000 && l13 == "013")
                {
                    lblMessage.Text = lBilltypeDesc + " not allowed with Detailed Head code " + lstrDetailedHead;
                    return false;
                }

                #endregion

                string d12 = txtDPCode.Text.Substring(11, 3);
   
                // Takes the single character after the first "[" in the bill type text; for
                // example, "Contingent [C]" gives "C". If the text has no "[", IndexOf returns -1
                // and the first character is taken.
                lBilltype = lBilltypeDesc.Substring(lBilltypeDesc.IndexOf("[") + 1, 1);

                bool dpcheck = counter.doRefp2Check(lBilltype, lstrDetailedHead);



                if (!dpcheck)
                {
                    lblMessage.Text = lBilltypeDesc + " not allowed with Detailed Head code " + d12;
                    return false;
                }

                #endregion

                // Returns "Y" when the bill is budgeted, "N" when it is not, and anything else is
                // rejected below. The lookup runs before the global skip, so an error here still
                // fails validation even when budget checks are off.
                string lmajorhead = counter.CheckBillBudgeted(cboBillType.SelectedItem.Value);

                bool ldobudflg = false;
                bool lbudflg = false;
                //Added to skip budget check
                if (Session["gBudgetCheckflg"].ToString().Trim().ToLower()=="n")
                    return true;

                // When the DO-level budget check is off, the bill passes with a notice. When it is
                // on, the amount is checked against the budget for the current date. A bill amount
                // that does not parse as a double throws and fails validation through the catch.
                lbudflg = counter.DOBudgetCheck(txtDOCode.Text, txtDPCode.Text, Session["TOCode"].ToString());
                if (lmajorhead == "Y")
                {
                    if (lbudflg)
                    {
                        ldobudflg = counter.CheckBudgetAmount(this.txtDOCode.Text, this.txtDPCode.Text, System.DateTime.Now, System.Convert.ToDouble(txtBillAmount.Text), Session["TOCode"].ToString());
                    }
                    else
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = "[" + txtDOCode.Text + "] - DO Budget Check is Disabled by Super User";
                        ldobudflg = true;
                    }
                    
                    if (ldobudflg == true)
                    {
                        return true;
                    }
                    else
                    {
                        // A failed budget amount check clears the DO code, so the user must choose
                        // it again.
                        txtDOCode.Text = "";
                        return false;
                    }
                }
                else if (lmajorhead == "N")
                {
                    return true;//bill not budgeted
                }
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

                // Any exception records system query "101" in addition to showing the message in
                // both labels.
                FormSystemQuery("101");
                return false;
            }
        }

        private void DisplayTokenNo()
        {
            // The page object is created afresh for each request, so this field is 0 unless set
            // during the same request.
            if (mTokenNo > 0)
            {
                lblMessage.Text = mTokenNo.ToString();
            }
        }

        protected void cboBillType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Saved so that SelectItem reselects this bill type when the page next loads for
                // the first time. Serial numbers are not refilled here because they depend only on
                // the DO code.
                Session["gBillTypeCode"] = cboBillType.SelectedItem.Value;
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

        private void SelectItem()
        {
            if (cboBillType.Items.Count > 0 && Session["gBillTypeCode"] != null)
            {
                // A stored code that is no longer in the list makes FindByValue return null and
                // IndexOf return -1. That clears the selection and the list falls back to its
                // first item.
                ListItem item = cboBillType.Items.FindByValue((string)Session["gBillTypeCode"]);

                cboBillType.SelectedIndex = cboBillType.Items.IndexOf(item);
            }
        }

        private bool CheckDPCode()
        {
            try
            {
                string lstrDPDesc = null;
                string strDPCode = txtDPCode.Text;

                // Validity is judged only by whether a non-empty description comes back. The focus
                // goes to the DP box on failure and to the bill amount on success.
                lstrDPDesc = counter.GetDPCode(strDPCode);

                if ((lstrDPDesc == null) || (lstrDPDesc == ""))
                {
                    lblMessage.Text = "DP Code " + HttpUtility.HtmlEncode(txtDPCode.Text) + " is not valid.";
                    SetFocus(txtDPCode.ClientID);
                    return false;
                }
                else if (lstrDPDesc != null)
                {
                    // This branch is reached whenever the description is non-empty, so a found
                    // code always returns true.
                    lblDPDescription.Text = lstrDPDesc;
                    lblMessage.Text = "";
                    SetFocus(txtBillAmount.ClientID);
                    return true;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;

            }
            // Reached only when the lookup throws, which counts as invalid.
            return false;
        }

        protected void btnLinkCodeGet_Click(object sender, System.EventArgs e)
        {
            SqlDataReader rdr = null;

            try
            {
                #region
                lblMessage.Text = "";

                int lLinkcode;

                if (txtLinkCode.Text != null && txtLinkCode.Text != "")
                {
                    // Non-numeric text makes Convert.ToInt32 throw; the catch below shows the
                    // error. Empty text becomes 0 and is rejected by the check that follows.
                    lLinkcode = Convert.ToInt32(txtLinkCode.Text);
                }
                else
                {
                    lLinkcode = 0;
                }
                if (lLinkcode < 1)
                {
                    lblMessage.Text = "Enter a valid Link Code.";
                    return;
                }

                rdr = counter.GetECSBill(lLinkcode);

                if (rdr.Read())
                {
                    // Columns are read by position: bill type, DO code, DP code and an integer
                    // amount. An unknown bill type makes IndexOf return -1 and clears the
                    // selection.
                    ListItem itemBT = cboBillType.Items.FindByValue(rdr.GetString(0));
                    cboBillType.SelectedIndex = cboBillType.Items.IndexOf(itemBT);
                    txtDOCode.Text = rdr.GetString(1);
                    // Only the DO code goes through its sync and validation here. The DP code is
                    // put into the box and session exactly as read.
                    SyncDOCodeAndDOCombo();
                    txtDPCode.Text = rdr.GetString(2);
                    Session["gDPCode"] = txtDPCode.Text;
                    txtBillAmount.Text = rdr.GetInt32(3).ToString();

                    // Close is followed by Dispose in finally, and a second release of an already
                    // closed reader does no harm.
                    rdr.Close();
                }
                else
                {
                    lblMessage.Text = "Code " + HttpUtility.HtmlEncode(txtLinkCode.Text) + " not found.";
                }
                #endregion
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Dispose();
                }
            }
        }


        protected void txtBillAmount_TextChanged(object sender, System.EventArgs e)
        {
        }

        protected void cbodpcode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            PopulateSubDPCode();
            // The sub list is rebound first for the new main code. When it has no items,
            // SelectedItem is null and the main code alone is used.
            txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + (drpsubdpcode.SelectedItem != null ? drpsubdpcode.SelectedItem.Text.Trim() : "");
            CheckDPCode();
            // Runs after CheckDPCode, so a length or lookup error from the sync replaces the
            // message that CheckDPCode set. A valid 15-character code simply reselects the same
            // items.
            SyncDPCodeAndDPCombo();
        }

        protected void drpsubdpcode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Rebuilds the code from the current main selection and the newly chosen sub code. No
            // session or sync step runs here.
            txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
            CheckDPCode();
        }

        private void ErrorAlert(string errMessage)
        {

            // Single quotes become double quotes so that the message cannot end the single-quoted
            // JavaScript string in the alert call. The key "change" means only the first alert in
            // a request is registered.
            errMessage = errMessage.Replace("'", "\"");

            StringBuilder stb = new StringBuilder();
            stb.Append("<script language='JavaScript'>\n");
            stb.Append("alert('");
            stb.Append(errMessage);
            stb.Append("');");
            stb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", stb.ToString());
        }
        #endregion
    }


}
