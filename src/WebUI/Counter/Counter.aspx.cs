/*
 * Counter-stage entry screen: it looks up a bill by token number and shows its drawing-officer
 * code, DP code, bill type, ECS flag, amount and counter ID. The user can correct these fields and
 * write the change back through MasterBZ. Several chained helpers keep the DO code text box, the
 * drawing-officer combo, the DP code text box and the two DP combos (main and sub part) in step,
 * each reading what the previous helper selected. The last DO code, DP code and bill type are kept
 * in Session for the next visit. The Save button's caption doubles as the mode: a successful
 * lookup or grid edit turns it into "Update", which routes saving through ValidateForm and then
 * the update call.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;

namespace bravoDor.WebUI.Counter
{
    public class Counter : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm Counter3;
        protected bravoDor.WebUI.UserControls.CounterMenus CounterMenus1;
        protected System.Web.UI.WebControls.Label lblFormTitle;		
        protected System.Web.UI.WebControls.Label lblTokenNo;
        /// <summary>
        /// Token year combo: it is bound from the year list with a placeholder at index 0, and its
        /// selected text becomes the leading digits of the full token number.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList CboTokenYear;
        protected System.Web.UI.WebControls.TextBox txtTokenNo;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredVal_TokenNo;
        protected System.Web.UI.WebControls.RegularExpressionValidator	RegxV_TokenNo;
		
        protected System.Web.UI.WebControls.Label lblDOCode;
        protected System.Web.UI.WebControls.TextBox txtDOCode;
        protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
		
        protected System.Web.UI.WebControls.Label lblDPCode;
        protected System.Web.UI.WebControls.TextBox txtDPCode;

        /// <summary>
        /// Main part of the DP code, listed per bill type and DO code; drpsubdpcode holds the sub
        /// part, and the two item texts joined together form txtDPCode.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList cbodpcode;
        protected System.Web.UI.WebControls.DropDownList drpsubdpcode;

        protected System.Web.UI.WebControls.RegularExpressionValidator RegxV_DPCode;
		
        protected System.Web.UI.WebControls.Label lblBillType;
        protected System.Web.UI.WebControls.TextBox txtBillType;
        protected System.Web.UI.WebControls.DropDownList cboBillType;

        protected System.Web.UI.WebControls.Label lblEcs;
        protected System.Web.UI.WebControls.DropDownList CboEcs;

        protected System.Web.UI.WebControls.Label lblBillAmount;
        protected System.Web.UI.WebControls.TextBox txtBillAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredVal_BillAmount;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegxV_BillAmount;

        protected System.Web.UI.WebControls.Label lblCounterID;
        protected System.Web.UI.WebControls.TextBox txtCounterID;

        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;

        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.DataGrid dgItems;

        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        //Local variables
 
        MasterBZ bz = new MasterBZ();
        CommonBZ common = new CommonBZ();
        /// <summary>
        /// Business objects created per page instance; ASP.NET builds a new page object for each
        /// request, so nothing kept in them, such as counter.m_budgetflg, carries over between
        /// postbacks.
        /// </summary>
        CounterBZ counter = new CounterBZ();

        Security sec = new Security();
        /// <summary>
        /// Supplies the regex patterns and messages that FormValidationInitialization copies onto
        /// the validators.
        /// </summary>
        FormValidation fv = new FormValidation();

        /// <summary>
        /// Resets the message areas on every request; on the first request only, it fills the
        /// combos and restores the last DO code, DP code and bill type from Session.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                //Loading the application mode
                AppGlobal.APP_MODE appmode = (AppGlobal.APP_MODE)Session["appmode"];
                                
                // Hidden on each request so that an error shows only for the request that raised
                // it.
                ErrorLabel1.Visible = false;
                lblMessage.Text = "";

                //on first time loading the web page.
                if (!IsPostBack)
                {
                    // Bill types must be bound before the DP helpers run, because PopulateDPCode,
                    // PopulateSubDPCode and SelectDPCodes all read cboBillType.SelectedItem; the
                    // drawing-officer combo likewise has to be filled before SyncDOCodeAndDOCombo
                    // looks the DO code up in it.
                    FormValidationInitialization();
                    BindBillTypes();
                    BindDDOCodes();
                    
                    //DOCode and DPCode values fetched from Session
                    txtDOCode.Text		= (Session["gDOCode"] == null)?"": Session["gDOCode"].ToString();
                    txtDPCode.Text		= (Session["gDPCode"] == null)?"": Session["gDPCode"].ToString();						 

                    // Order matters: the DO code is settled first, then the main DP list is built
                    // for it, then the sub list for the selected main code, and only then can
                    // SelectDPCodes compose txtDPCode from both selections, replacing the session
                    // value restored above.
                    SyncDOCodeAndDOCombo();
                    PopulateDPCode();
                    PopulateSubDPCode();
                    SelectDPCodes();

					// The placeholder is inserted before GetFinyear searches for the controlling
					// year, so when no year matches, the placeholder at index 0 stays selected.
					BindFinancialYear();
                    GetFinyear();
                }
            }
            catch (Exception Ex)	
            {
                lblMessage.Text = Ex.Message;
            }
        }

        /// <summary>
        /// Copies the patterns and messages from FormValidation onto the three validators; it runs
        /// only on the first request and relies on view state to keep these settings across
        /// postbacks.
        /// </summary>
        private void FormValidationInitialization()
        {
            //initialize the regular expressions

            RegxV_TokenNo.ValidationExpression =  fv.TokenNoRegx;
            RegxV_TokenNo.Text = fv.TokenNoRegxMsg;

            RegxV_BillAmount.ValidationExpression = fv.AmountRegx;
            RegxV_BillAmount.Text = fv.AmountRegxMsg;

            RegxV_DPCode.ValidationExpression = fv.DPCodRegx;
            RegxV_DPCode.Text = fv.DPCodRegxMsg;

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
            this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);

        }
        #endregion
		
        /// <summary>
        /// Load the combo with the bill types fetched from DB
        /// </summary>
        private void BindBillTypes()
        {
            // The reader is closed right after DataBind, which has already copied every row into
            // the list items.
            SqlDataReader dr = counter.GetBillType();
            cboBillType.DataSource = dr;
            cboBillType.DataValueField = "BillType";
            cboBillType.DataTextField = "BillDesc";
            cboBillType.DataBind();
            dr.Close();
            
            // Restores the bill type chosen on an earlier visit, which
            // cboBillType_SelectedIndexChanged stores in Session.
            SelectItem();						
        }

        /// <summary>
        /// Selects the item whose value equals Session["gBillTypeCode"]. When that code is not in
        /// the list, FindByValue returns null, IndexOf gives -1 and the selection is cleared. It
        /// does nothing on an empty list or when the session value is missing.
        /// </summary>
        private void SelectItem()
        {
            if(cboBillType.Items.Count > 0)
            {
                if(Session["gBillTypeCode"] != null)
                {
                    ListItem li = cboBillType.Items.FindByValue((string)Session["gBillTypeCode"]);
                    cboBillType.SelectedIndex = cboBillType.Items.IndexOf(li);
                }
            }
        }
		
        //Bind DodCode
        private void BindDDOCodes()
        {
            // Lists only the DO codes for the TOCode held in Session.
            SqlDataReader dr = counter.GetAllDOCodes(Session["TOCode"].ToString());
            cboDrawingOfficer.DataSource = dr;
            cboDrawingOfficer.DataValueField = "DOCode";
            cboDrawingOfficer.DataTextField = "DODesc";
            cboDrawingOfficer.DataBind();
            dr.Close();
        }
		
        #region Button Methods
        /// <summary>
        /// Inserts a counter-stage row from the text boxes; each Convert call throws
        /// FormatException on empty or non-numeric text, so callers need a catch around it.
        /// </summary>
        public void SaveRecord()
        {            
            bool flg = bz.CounterStageIns(Convert.ToInt64(txtTokenNo.Text),
                txtDPCode.Text,
                txtDOCode.Text,
                txtBillType.Text,
                Convert.ToInt64(txtBillAmount.Text),
                Convert.ToInt32(txtCounterID.Text) );

            if(flg == true)
                lblMessage.Text = "Saved successfully.";
            else
                lblMessage.Text = "Saving failed...";
        }		

        public void UpdateRecord()
        {
            // ValidateForm runs the DP code, bill-type and budget checks and writes its own
            // message on failure, so a false result simply ends the update.
            if(ValidateForm())
            {
                // m_budgetflg is read from the same CounterBZ instance that ValidateForm's budget
                // calls used in this request; the value "1" stops the update with the
                // quarter-amount message.
                string budgetflag = counter.m_budgetflg;
                if(budgetflag == "1")
                {
                    lblMessage.Text = "Bill amount Exeeds the quarter Amount";
                }
                else
                {
                    // txtTokenNo holds the full token number at this point, because
                    // GetTokenDetails overwrites the typed part with column 0 of the lookup; the
                    // bill type is taken from the combo, not from txtBillType.
                    bool flg = bz.CounterStageUpt(Convert.ToInt64(txtTokenNo.Text),
                        txtDPCode.Text,
                        txtDOCode.Text,
                        cboBillType.SelectedItem.Value,
                        Convert.ToInt64(txtBillAmount.Text),
                        Convert.ToInt32(txtCounterID.Text),
                        CboEcs.SelectedItem.Value);

                    if(flg == true)
                        lblMessage.Text = "If you changed DOCODE/DPCODE/BILLAMOUNT Process Bill from Auditor-1";
                    else
                        lblMessage.Text = "Updating failed...";
                }

                // Stored after validation has passed, whether or not the update call itself
                // succeeded.
                Session["billamt"] =  txtBillAmount.Text;
            }
        }

        /// <summary>
        /// Routes on the button caption, which ASP.NET keeps in view state: a successful lookup or
        /// grid edit sets it to "Update", and Cancel resets it to "Save". Page.IsValid reflects the
        /// validators that the button's postback has already run.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = null;
            try
            {
                if(this.Page.IsValid)
                {
                    if(btnSave.Text.ToUpper() == "SAVE")
                    {
                    }			
                    else if(btnSave.Text.ToUpper() == "UPDATE")			
                    {
                        UpdateRecord();
                    }
                }
                else
                {
                    lblMessage.Text = "(V)Input Not Valid, Check All Inputs....";
                }
            }
            catch(Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText  = Ex.Message;
            }
        }

        protected void btnSearch_Click(object sender, System.EventArgs e)
        {

            lblMessage.Text = null;
            try
            {
                // GetTokenDetails writes its own messages; only unexpected errors, such as token
                // text that Convert.ToInt64 rejects, reach this catch.
                GetTokenDetails();
            }
            catch(Exception Ex)
            {
                lblMessage.Text = Ex.Message;
            }

        }
		
        /// <summary>
        /// Loads the clicked grid row into the text boxes. The non-breaking-space entity that a
        /// DataGrid renders for empty cells is turned back into an empty string. Cells 1–4, 7 and 8
        /// are read; cells 0, 5 and 6 are not.
        /// </summary>
        private void dgItems_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {           
            try
            {
                txtTokenNo.Text		=	(e.Item.Cells[1].Text == "&nbsp;")?"":e.Item.Cells[1].Text;
                txtDPCode.Text		=	(e.Item.Cells[2].Text == "&nbsp;")?"":e.Item.Cells[2].Text;						 
                txtDOCode.Text	=	(e.Item.Cells[3].Text == "&nbsp;")?"":e.Item.Cells[3].Text;
                txtBillType.Text	=	(e.Item.Cells[4].Text == "&nbsp;")?"":e.Item.Cells[4].Text;

                txtBillAmount.Text	=	(e.Item.Cells[7].Text == "&nbsp;")?"":e.Item.Cells[7].Text;						 
                txtCounterID.Text	=	(e.Item.Cells[8].Text == "&nbsp;")?"":e.Item.Cells[8].Text;						  
				
                //disable modification of Tokenno
                txtTokenNo.Enabled =	false;
                // The token box is locked and the caption switched, so the next Save click sends
                // this same token to UpdateRecord.
                btnSave.Text		=	"Update";
            }
            catch(Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
        }
		
		
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // ClearForm wipes every field including the token, and the following lines unlock
                // the box and reset the caption so the page returns to lookup mode.
                ClearForm();
                //allow tokenno modification
                txtTokenNo.Enabled =	true;
                btnSave.Text = "Save";
                lblMessage.Text = "";
            }
            catch(Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        /// <summary>
        /// Sets each text box to null, which a TextBox renders as empty, and clears the ECS
        /// selection; unlike ClrForm, it also clears the token number.
        /// </summary>
        private void ClearForm()
        {
            txtTokenNo.Text		=	null;
            txtDPCode.Text		=	null;
            txtDOCode.Text		=	null;
            txtBillType.Text	=	null;
            txtBillAmount.Text	=	null;
            txtCounterID.Text	=	null;
            CboEcs.SelectedIndex =	-1;
        }

        #endregion


        /// <summary>
        /// Only moves the grid to the requested page; no data is bound again here.
        /// </summary>
        private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            try
            {
                dgItems.CurrentPageIndex = e.NewPageIndex;
            }
            catch(Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }

        }

        protected void dgItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// Runs only the two token validators rather than the whole page, so other empty or invalid
        /// fields don't block a lookup when the token box changes.
        /// </summary>
        protected void txtTokenNo_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                //reset message
                lblMessage.Text ="";

                RequiredVal_TokenNo.Validate();
                RegxV_TokenNo.Validate();
                if(RequiredVal_TokenNo.IsValid && RegxV_TokenNo.IsValid)
                {
                    GetTokenDetails();
                }
                else
                    lblMessage.Text = "(V)Input Not Valid, Check All Inputs....";
            }
            catch(Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }			
        }

        /// <summary>
        /// Looks up a token from its typed part, fills the form from the first row returned and
        /// switches to update mode, but only while billstatus is below 7. Values of 7 and above are
        /// refused with the already-passed message.
        /// </summary>
        private void GetTokenDetails()
        {
            //if the length of the txtTokenNo greater than 7 means error
            if(txtTokenNo.Text.Length > 7)
            {
                // The typed part can have at most 7 characters, because GetFullTokenNo pads it to
                // exactly 7 digits.
                lblMessage.Text = "Enter only Part of the Token Number";
                return;
            }
            lblMessage.Text = "";

            //if there is ane changes previously, clear it
            ClrForm();



            // Built as year prefix + TOCode token year + padded digits; non-numeric input makes
            // this call throw to the caller.
            long tokenno = GetFullTokenNo();

            // The reader is disposed when the using statement ends, including on the early return
            // below.
            using(SqlDataReader dr = bz.CounterGet(tokenno))
            if(dr.Read())
            {
                if(Convert.ToInt16(dr["billstatus"].ToString()) < 7)
                {
                    //Tokenno
                    txtTokenNo.Text = (dr.IsDBNull(0))? "" : dr.GetValue(0).ToString();
                    //DPCode
                    txtDPCode.Text	= (dr.IsDBNull(1))? "" : dr.GetString(1);
                    //DOCode
                    txtDOCode.Text = (dr.IsDBNull(2))? "" : dr.GetString(2);
                    //BillType
                    txtBillType.Text = (dr.IsDBNull(3))? "" : dr.GetString(3);
                    //BillAmount
                    txtBillAmount.Text = (dr.IsDBNull(4))? "" : dr.GetValue(4).ToString();
                    //CounterID
                    txtCounterID.Text = (dr.IsDBNull(5))? "" : dr.GetValue(5).ToString();

                    // The selection is cleared first because a DropDownList allows only one
                    // selected item, and marking a second item Selected would throw at render; the
                    // ecs value has to match one of the item values.
                    CboEcs.SelectedIndex = -1;
                    CboEcs.Items.FindByValue(dr["ecs"].ToString()).Selected = true;
                    //Sync BillTypeText ==> cboBillType

                    string strBillTypeText = (dr.IsDBNull(3))? "" : dr.GetString(3);
                    // Column 3 is both shown in txtBillType and used to select the matching combo
                    // item; an unknown code gives IndexOf -1, which clears the selection.
                    ListItem li = cboBillType.Items.FindByValue(strBillTypeText);
                    cboBillType.SelectedIndex = cboBillType.Items.IndexOf(li);

                    //Sync DOCode ==> cboDrawingOfficer
                    SyncDOCodeAndDOCombo();
                    // Rebuilds both DP lists for the loaded bill type and DO code. SelectDPCodes
                    // is not called, so the DP code loaded into txtDPCode is kept rather than
                    // recomposed from the combos.
                    PopulateDPCode();
                    PopulateSubDPCode();
                    

                    //change Save button to Update
                    btnSave.Text = "Update";
                }
                else
                {
                    lblMessage.Text = "Bill is already Passed ,You can't modify the bill";
                    return;
                }
            }
            else
            {
                lblMessage.Text = "Token Number not found";
            }
        }

        /// <summary>
        /// Clears the detail fields before a lookup but keeps the token text, which GetFullTokenNo
        /// still has to read.
        /// </summary>
        private void ClrForm()
        {
            //DPCode
            txtDPCode.Text	= "";
            //DOCode
            txtDOCode.Text	= "";
                
            txtBillType.Text	= "";
            txtBillAmount.Text	= "";
            txtCounterID.Text	= "";
        }

        /// <summary>
        /// Joins three numeric strings and parses the result. Example: year combo text "12",
        /// tokenyear "34" and typed "56" padded to "0000056" give 12340000056. If the reader
        /// returns no row, tokenyear stays null, and string concatenation treats it as empty.
        /// </summary>
        private Int64 GetFullTokenNo()
        {
            string tokendigit = null;
            string tokenyear = null;

            //get tokendigit (part of tokenno) entered by the user.
            tokendigit	= txtTokenNo.Text;

			
            using(SqlDataReader dr = common.GetFullTokenNo(Session["TOCode"].ToString()))
            if(dr.Read())
            {
                tokenyear = (dr.IsDBNull(0))? "" : dr.GetString(0);
            }
            // computing full tokenno
            string fulltokenno  = null;
            // PadLeft leaves input of 7 or more characters unchanged; GetTokenDetails has already
            // rejected anything longer than 7.
            tokendigit	= tokendigit.PadLeft(7,'0');
            // If the placeholder year is selected, its text is not numeric, so Convert.ToInt64
            // throws and the caller's catch shows the message.
            fulltokenno = CboTokenYear.SelectedItem.Text  + tokenyear + tokendigit;
            return Convert.ToInt64(fulltokenno);
        }

        #region Drawing Officer and DP Code versions 2
		
        /// <summary>
        /// A typed DO code is saved to Session and matched in the combo, and it then drives a fresh
        /// DP list, a fresh sub list and a recomposed DP code.
        /// </summary>
        protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            try
            {		
                Session["gDOCode"] = txtDOCode.Text;
                SyncDOCodeAndDOCombo();
                PopulateDPCode();
                PopulateSubDPCode();
                SelectDPCodes();
            }
            catch(Exception Ex)
            {
                lblMessage.Text = Ex.Message;
            }
        }

        protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            try
            {
                // Clearing the text box first makes SyncDOCodeAndDOCombo take the code from the
                // combo's new selection instead of looking up the old text.
                txtDOCode.Text = "";
                SyncDOCodeAndDOCombo();
                PopulateDPCode();
                PopulateSubDPCode();
                SelectDPCodes();
            }
            catch(Exception Ex)
            {
                lblMessage.Text = Ex.Message;
            }
        }

        /// <summary>
        /// Fills the main DP combo for the selected bill type, the DO code and the session TOCode,
        /// using the DPCode column for both text and value. Failures go to ErrorLabel1, and the
        /// reader is disposed in finally on every path.
        /// </summary>
        private  void PopulateDPCode()
        {
            SqlDataReader dr = null;
            try
            {
                dr = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value,txtDOCode.Text,Session["TOCode"].ToString());

                cbodpcode.DataSource = dr;
                cbodpcode.DataValueField = "DPCode";
                cbodpcode.DataTextField = "DPCode";
                cbodpcode.DataBind();
            }
            catch(Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
            finally
            {
                if( dr != null)
                    dr.Dispose();
            }
        }

        private void PopulateSubDPCode()
        {
            SqlDataReader srdr = null;
            try
            {
                // When no main DP code is selected (SelectedIndex -1), an empty string is passed
                // as the main code.
                srdr = counter.GetSubDPCode(cboBillType.SelectedItem.Value,
                    cbodpcode.SelectedIndex.ToString() != "-1" ? cbodpcode.SelectedItem.Value : "",
                    txtDOCode.Text,
                    Session["TOCode"].ToString());


                drpsubdpcode.DataSource = srdr;
                drpsubdpcode.DataValueField = "DPCode";
                drpsubdpcode.DataTextField = "DPCode";
                drpsubdpcode.DataBind();
            }
            catch(Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
            finally
            {
                if( srdr != null)
                    srdr.Dispose();
            }
        }

        /// <summary>
        /// Runs the main DP query again only to see whether any row exists. With a row and a
        /// non-empty sub list, txtDPCode becomes the main text plus the sub text and is checked;
        /// otherwise the box is cleared and the missing master entry is reported.
        /// </summary>
        private void SelectDPCodes()
        {
            SqlDataReader dr = null;
            try
            {
                dr = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value,txtDOCode.Text,Session["TOCode"].ToString());

                if(dr.Read() == true && drpsubdpcode.Items.Count > 0)
                {
                    txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                    CheckDPCode();
                }
                else
                {
                    string dotemp = txtDOCode.Text;
                    txtDPCode.Text = "";
                    lblMessage.Text = "DPCodes Master Entry for " + dotemp + " not entered";
                }	
            }
            catch(Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
            finally
            {
                if( dr != null)
                    dr.Dispose();
            }
        }

        /// <summary>
        /// Asks the DP master for the code in txtDPCode. Null or empty counts as invalid: it sets
        /// the message and returns false. Anything else clears the message and returns true. An
        /// exception is shown in ErrorLabel1 and also ends in false.
        /// </summary>
        private bool CheckDPCode()
        {
            try
            {
                string dpcodemaster  = null;
                string dpcodeccntrmaster = txtDPCode.Text;		
					
                dpcodemaster = counter.GetDPCode(dpcodeccntrmaster);
                if(dpcodemaster == null || dpcodemaster == "" )
                {
                    lblMessage.Text = "DP Code "+txtDPCode.Text+" is not valid.";						
                    return false;				
                }
                else if(dpcodemaster != null)
                {
                    lblMessage.Text = "";
                    return true;
                }
            }
            catch(Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
            return false;
        }

        #endregion

        #region Drawing Officer and DP Code routines

        /// <summary>
        /// With an empty text box, the combo's selected value becomes the DO code and is stored in
        /// Session. Otherwise the upper-cased text is looked up in the combo; an unknown code is
        /// reported, the combo selection cleared and the text emptied. The text is upper-cased at
        /// the end.
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            lblMessage.Text = "";
            //if there is no value in txtboxDOCode, get it from combo
            if(txtDOCode.Text == null || txtDOCode.Text == "")
            {
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = txtDOCode.Text;
            }
            //if there is some value in the txtboxDOCode find the index in the combo for that value
            //if value is present select that index otherwise -1
            else
            {
                ListItem li = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
                int cboindex = cboDrawingOfficer.Items.IndexOf(li);
                if(cboindex >=0)
                {
                    cboDrawingOfficer.SelectedIndex = cboindex;
                }
                else
                {
                    lblMessage.Text = txtDOCode.Text + " is not valid."; 
                    cboDrawingOfficer.SelectedIndex = -1; 
                    txtDOCode.Text = "";
                }
            }
            //changing to the upper case
            txtDOCode.Text = txtDOCode.Text.ToUpper();
        }

        /// <summary>
        /// Shows a browser alert with the message. Single quotes become double quotes so the text
        /// cannot close the JavaScript string literal it sits in; registering under the key
        /// "change" keeps at most one such script per page.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'" , "\"");

            System.Text.StringBuilder jscript = new System.Text.StringBuilder();
            jscript.Append("<script language='JavaScript'>\n");
            jscript.Append("alert('");
            jscript.Append(errMessage);
            jscript.Append("');");
            jscript.Append("\n </script>");
            RegisterStartupScript("change" , jscript.ToString());
        }

        protected void cboBillType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            try
            {
                // Storing the code in Session lets SelectItem restore it on the next first load;
                // because the DP lists depend on the bill type, they are rebuilt and the DP code
                // is recomposed.
                Session["gBillTypeCode"]	= cboBillType.SelectedItem.Value;
                PopulateDPCode();
                PopulateSubDPCode();
                SelectDPCodes();
            }
            catch(Exception Ex)
            {
                lblMessage.Text = Ex.Message;
            }
        }

        protected void cbodpcode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            try
            {
                // The sub list depends on the main code, so it is rebuilt before composing;
                // SyncDPCodeAndDPCombo then selects both combos again from the composed code when
                // it is 15 characters long.
                PopulateSubDPCode();
                txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                CheckDPCode();
                SyncDPCodeAndDPCombo();
            }
            catch(Exception Ex)
            {
                lblMessage.Text = Ex.Message;
            }
        }

        /// <summary>
        /// Keeps txtDPCode and the two DP combos in step. An empty box is filled from the main and
        /// sub selections and stored in Session. A 15-character code is split into its first 11
        /// characters, matched upper-cased in the main combo, and its last 4, matched as typed in
        /// the sub combo. Any other length only gets the Incorrect DP Code message.
        /// </summary>
        private void SyncDPCodeAndDPCombo()
        {
            string dpcodeinput = "";
            string dpcodenew = "";
            string dpcodesub = "";
            try
            {
                lblMessage.Text = "";

                //if there is no data in the txtDPCode then get the value from cbodpcode
                if(txtDPCode.Text == "" || txtDPCode.Text == null)
                {
                    txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                    Session["gDPCode"]	= txtDPCode.Text;	
                }
                else
                {
                    if( txtDPCode.Text.Length == 15)
                    {
                        dpcodeinput = txtDPCode.Text.Trim(); 
                        dpcodenew = dpcodeinput.Substring(0,11);
                        dpcodesub = dpcodeinput.Substring(11,4);
                        int iIndexDPCode, iIndexSub;
                        ListItem li = cbodpcode.Items.FindByValue(dpcodenew.ToUpper());
                        iIndexDPCode = cbodpcode.Items.IndexOf(li);
                        if(iIndexDPCode >=0)
                        {
                            cbodpcode.SelectedIndex = iIndexDPCode;
                            ListItem li1 = drpsubdpcode.Items.FindByValue(dpcodesub);
                            iIndexSub = drpsubdpcode.Items.IndexOf(li1);
                            if(iIndexSub >=0)
                            {
                                drpsubdpcode.SelectedIndex = iIndexSub;
                            }
                            else
                            {
                                // An unknown sub part is reported, but unlike an unknown main
                                // part, the text and the main selection are kept.
                                lblMessage.Text = txtDPCode.Text + " is not valid."; 
                            }
                        }
                        else
                        {
                            lblMessage.Text = txtDPCode.Text + " is not valid."; 
                            cbodpcode.SelectedIndex = -1; 
                            txtDPCode.Text = "";
                        }

                    }
                    else
                        lblMessage.Text = txtDPCode.Text + " - Incorrect DP Code"; 

                }
                //changing to the upper case
                txtDPCode.Text = txtDPCode.Text.ToUpper();
            }
            catch(Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        /// <summary>
        /// Recomposes the DP code from the current main and sub selections and checks it against
        /// the master.
        /// </summary>
        protected void drpsubdpcode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            try
            {
                txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                CheckDPCode();
            }
            catch(Exception Ex)
            {
                lblMessage.Text = Ex.Message;
            }
        }

        #endregion

        #region Regular Expression Methods

		
        /// <summary>
        /// Checks run in order and stop at the first failure, each writing its own message: DP code
        /// in the master, the detailed head code rule, the bill-type reference rule, then the
        /// budget checks. Any exception, such as a DP code shorter than 14 characters failing
        /// Substring(11,3), is shown and returns false.
        /// </summary>
        private bool ValidateForm()
        {
            try
            {
                if(!CheckDPCode())
                    return false;
				
                string drawofficeccntrmaster =	txtDPCode.Text.Substring(11,3);

                string refp2check = null;
                string billtypeccntrl = cboBillType.SelectedItem.Text;
                string drawofficebackpost1 = txtDPCode.Text.Substring(11,3);
                long billtypeval = Convert.ToInt64(cboBillType.SelectedItem.Value);
				
                // When characters 11–13 of the DP code, the first three of the sub part, equal
                // "013", only bill type value 60000 is accepted.
                if(billtypeval != 60000 && drawofficebackpost1 == "013")
                {
                    lblMessage.Text = billtypeccntrl + " not allowed with Detailed Head code " + drawofficeccntrmaster;
                    return false;
                }

                string drawofficebackpost = txtDPCode.Text.Substring(11,3);
				
                // Takes the single character after the first "[" in the bill type text, so "Xyz
                // [K]" gives "K"; with no "[", IndexOf returns -1 and the first character is
                // taken.
                refp2check = billtypeccntrl.Substring(billtypeccntrl.IndexOf("[") + 1, 1);
				
                bool InrefCheck = counter.doRefp2Check(refp2check,drawofficebackpost);
                if(InrefCheck == false)
                {
                    lblMessage.Text = billtypeccntrl + " not allowed with Detailed Head code " + drawofficebackpost;
                    return false;
                }
				
                // Fetched before the session switch is checked, so this bill-type lookup runs even
                // when the budget checks are then skipped.
                string budgetcheck = counter.CheckBillBudgeted(cboBillType.SelectedItem.Value);
                bool budgetchecked		= false;
                bool budgetcheckflg	    = false;
				
                // A session flag of "n", in any case and trimmed, skips the remaining budget
                // checks and passes validation.
                if(Session["gBudgetCheckflg"].ToString().Trim().ToLower() == "n")
                    return true;
				
                budgetcheckflg = counter.DOBudgetCheck(txtDOCode.Text,txtDPCode.Text, Session["TOCode"].ToString());

                // Bill types marked "Y" are budget-checked. With the DO's budget check on, the
                // amount is tested against the budget as of now; with it off, a notice is shown
                // and the check counts as passed. A failed check empties txtDOCode.
                if(budgetcheck == "Y")
                {
                    if(budgetcheckflg == true)
                    {
                        budgetchecked = counter.CheckBudgetAmount1(txtDOCode.Text,txtDPCode.Text,DateTime.Now,Convert.ToDouble(txtBillAmount.Text),Convert.ToInt64(txtTokenNo.Text), Session["TOCode"].ToString());
                    }
                    else
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = "[" + txtDOCode.Text +"] - DO Budget Check is Disabled by Super User";
                        budgetchecked = true;
                    }
                    if(budgetchecked == true)
                    {
                        return true;
                    }
                    else
                    {
                        txtDOCode.Text="";
                        return false;
                    }
                }
                else if(budgetcheck == "N")
                {
                    return true;	
                }
                else
                {
                    lblMessage.Text = "Budget type value should be [Y/N]";
                    return false;
                }
            }
            catch(Exception Ex)
            {
                lblMessage.Text = Ex.Message;
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
                return false;
            }
        }

        /// <summary>
        /// ECS values "1" and "2" lock the amount box; for any other value this handler leaves the
        /// box's state unchanged.
        /// </summary>
        protected void CboEcs_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            try
            {
                if (CboEcs.SelectedItem.Value == "1" || CboEcs.SelectedItem.Value == "2")
                {
                    txtBillAmount.Enabled = false;

                }
            }
            catch(Exception Ex)
            {
                lblMessage.Text = Ex.Message;
            }

        }

        #endregion

        /// <summary>
        /// get financial year
        /// </summary>
        private void GetFinyear()
        {

            // Reads the controlling token year for the session TOCode and selects the matching
            // year item. With no match, the message is set and the current selection is left as
            // is; with no row, nothing changes.
            using(SqlDataReader dr = bz.ControlMasGet(Session["TOCode"].ToString()))

            if(dr.Read())
            {
                string fy = (dr["tokenyear"].ToString().Length > 0) ? dr["tokenyear"].ToString() : "";

                ListItem li = CboTokenYear.Items.FindByValue(fy.ToString());
                int iIndex = CboTokenYear.Items.IndexOf(li);
                if(iIndex >=0)
                {
                    CboTokenYear.SelectedIndex = iIndex;
                }
                else
                {
                    lblMessage.Text = "Financial Year not Found";
                }
            }

        }

        /// <summary>
        /// The placeholder is inserted after DataBind because binding replaces the whole item list;
        /// its empty value sets it apart from the real years.
        /// </summary>
        private void BindFinancialYear()
        {

            ListItem li1 = new ListItem("--Tokenyear--", "");
            SqlDataReader dr = common.GetAllYear();
            CboTokenYear.DataSource = dr;
            CboTokenYear.DataValueField = "Fin_year";
            CboTokenYear.DataTextField = "Fin_year";
            CboTokenYear.DataBind();
            dr.Close();
            CboTokenYear.Items.Insert(0, li1);
        }
    }


}
