/*
 * Web form where an online user enters a bill: bill type, drawing officer (DO) code, a DP code
 * built from a major part and a sub part, an amount and an ECS choice. On first load it binds the
 * bill type and drawing officer lists. It then fills the two DP code lists for the chosen bill
 * type and officer and checks the combined code. A change of bill type, officer or DP code reruns
 * the part of that chain that depends on it. The choices are kept in the session keys gDOCode,
 * gDPCode and gBillTypeCode, and saving runs an input check, the form and budget validation, the
 * insert and then a redirect when a token number comes back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.OnlineMain
{
	public class OnlineMain : System.Web.UI.Page
	{
        protected System.Web.UI.WebControls.Label lblBillType;
        protected System.Web.UI.WebControls.DropDownList cboBillType;
        protected System.Web.UI.WebControls.Label lblDrawingOfficer;
        protected System.Web.UI.WebControls.TextBox txtDOCode;
        protected System.Web.UI.WebControls.Label lblDPCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtDPCode;
        protected System.Web.UI.WebControls.Label lblBillAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvBillAmount;
        protected System.Web.UI.WebControls.TextBox txtBillAmount;
        protected System.Web.UI.WebControls.RangeValidator rvdBillAmount;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblBudgetlabel;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtLinkCode;
        protected System.Web.UI.WebControls.Button btnLinkCodeGet;
        protected System.Web.UI.WebControls.Label lblDPDescription;
        protected System.Web.UI.WebControls.DropDownList cbodpcode;
        protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
        protected System.Web.UI.WebControls.DropDownList drpsubdpcode;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected System.Web.UI.WebControls.RequiredFieldValidator billrequired;
        protected System.Web.UI.WebControls.Label lblEcs;
        protected System.Web.UI.WebControls.DropDownList CboEcs;

        /// <summary>
        /// Business object behind every list, lookup, validation and save call on this page.
        /// </summary>
        CounterBZ counter = new CounterBZ();
        Security sec = new Security();
         /// <summary>
         /// Counter number passed with each bill insert in SaveBill.
         /// </summary>
         int gCounterID=99;
        CheckListBZ check = new CheckListBZ();
		/// <summary>
		/// Token number of the bill saved in this request; it stays 0 unless SaveBill gets a
		/// positive number back, and btnSave_Click redirects only when it is positive.
		/// </summary>
		long mTokenNo;
		/// <summary>
		/// Checklist rows read by FormSystemQuery: column 0 is compared with the order id and
		/// column 1 is the text that is collected.
		/// </summary>
		protected DataTable dtsyschecklist;

       	private void Page_Load(object sender, System.EventArgs e)
		{
            // The error label is hidden at the start of every request and shown again only by a
            // catch block or a failed check during this request.
            ErrorLabel1.Visible = false;
            
            btnSave.Attributes.Add("onclick", "return confirm('Do you want to submit the Bill Entry');"); 

            try
            {
                // The budget flag must be in session; if it is missing, ToString throws, and the
                // catch below shows the exception text.
                if (Session["gBudgetCheckflg"].ToString().Trim().ToLower() == "n")
                {
                    lblBudgetlabel.Text = "Note:- Budget Check is Disabled in the Current Setup";
                }

                // Order matters: the bill type list must be bound before the DP code queries read
                // its selected value, and the officer list must be bound before
                // SyncDOCodeAndDOCombo looks the code up in it.
                if (!this.Page.IsPostBack)
                {
                    BindBillTypes();
                    BindDDOCodes();
                    txtDOCode.Text = Session["gDOCode"] == null ? "" : Session["gDOCode"].ToString();
                    txtDPCode.Text = Session["gDPCode"] == null ? "" : Session["gDPCode"].ToString();
                    // This replaces the session value set two lines above, so on first load the DO
                    // code shown is the logged-in user id.
                    txtDOCode.Text = Session["userid"].ToString().Trim();
                    SyncDOCodeAndDOCombo();
                    PopulateDPCode();
                    PopulateSubDPCode();
                    SelectDPCodes();
                    btnSave.Focus();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
		}


		private void ClearForm()
		{
            txtDOCode.Text = "";
            cboDrawingOfficer.SelectedIndex = -1;
            txtDPCode.Text = "";
            lblDPDescription.Text = "";
            txtBillAmount.Text = "";
		}

		private void BindBillTypes()
		{
			try
			{
                // Populate Bill Types
				SqlDataReader MyReader = counter.GetOnlineBillType();
				// Values are bill type codes and text is the description; the reader is closed
				// right after binding, and SelectItem then restores the bill type last chosen in
				// this session.
				cboBillType.DataSource = MyReader;
				cboBillType.DataValueField = "BillType";
				cboBillType.DataTextField = "BillDesc";
				cboBillType.DataBind();
				MyReader.Close();
				SelectItem();
			}
			catch(Exception ex)
			{
                    // Rethrows with only the message, so the catch in Page_Load shows it in the
                    // error label.
                    throw new ApplicationException(ex.Message);
			}
		}
        

        private void BindDDOCodes()
        {
            try
            {
                // Populate All DO Codes List
                SqlDataReader MyReader = counter.GetAllDOCodes(Session["TOCode"].ToString());
                // Lists the drawing officers for the treasury code in Session["TOCode"]; values
                // are DO codes and text is the description.
                cboDrawingOfficer.DataSource = MyReader;
                cboDrawingOfficer.DataValueField = "DOCode";
                cboDrawingOfficer.DataTextField = "DODesc";
                cboDrawingOfficer.DataBind();
                MyReader.Close();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

		#region Web Form Designer generated code
		
		protected override void OnInit(EventArgs e)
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
			this.txtDOCode.TextChanged += new System.EventHandler(this.txtDOCode_TextChanged);
			this.cboDrawingOfficer.SelectedIndexChanged += new System.EventHandler(this.cboDrawingOfficer_SelectedIndexChanged);
			this.cboBillType.SelectedIndexChanged += new System.EventHandler(this.cboBillType_SelectedIndexChanged);
			this.txtDPCode.TextChanged += new System.EventHandler(this.txtDPCode_TextChanged);
			this.cbodpcode.SelectedIndexChanged += new System.EventHandler(this.cbodpcode_SelectedIndexChanged);
            this.drpsubdpcode.SelectedIndexChanged += new System.EventHandler(this.drpsubdpcode_SelectedIndexChanged);
            this.txtBillAmount.TextChanged += new System.EventHandler(this.txtBillAmount_TextChanged);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnLinkCodeGet.Click += new System.EventHandler(this.btnLinkCodeGet_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Clearing the text makes SyncDOCodeAndDOCombo take the code from the newly
				// selected officer instead of the old text.
				txtDOCode.Text="";
				SyncDOCodeAndDOCombo();
				PopulateDPCode();
                PopulateSubDPCode();
				SelectDPCodes();				
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
			}
		}

        private void PopulateSubDPCode()
        {
            SqlDataReader myReader = null;
            ListItem li = new ListItem("--Select--", "");
            try
            {
                // Sub DP codes depend on bill type, the selected major DP code (an empty string
                // when none is selected), the DO code and the treasury code, so this must run
                // after PopulateDPCode has bound cbodpcode.
                myReader = counter.GetSubDPCode(cboBillType.SelectedItem.Value, cbodpcode.SelectedIndex.ToString() != "-1" ? cbodpcode.SelectedItem.Value : "", txtDOCode.Text, Session["TOCode"].ToString());
                drpsubdpcode.DataSource = myReader;
                drpsubdpcode.DataValueField = "DPCode";
                drpsubdpcode.DataTextField = "DPCode";
                drpsubdpcode.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (myReader != null)
                {
                    // The reader is disposed on every path, including when the query or the bind
                    // throws.
                    myReader.Dispose();
                }
            }
        }
        
        private void PopulateDPCode()
        {
            SqlDataReader myReader = null;
            ListItem li = new ListItem("--Select--", "");
            try
            {
                // Fills the major DP code list for the current bill type and DO code; value and
                // text are both the code.
                myReader = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, txtDOCode.Text, Session["TOCode"].ToString());
                cbodpcode.DataSource = myReader;
                cbodpcode.DataValueField = "DPCode";
                cbodpcode.DataTextField = "DPCode";
                cbodpcode.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (myReader != null)
                {
                    myReader.Dispose();
                }
            }
        }

		private void SelectDPCodes()
		{
            SqlDataReader myReader = null;
            try
            {
                // Runs the same query as PopulateDPCode again, only to test whether any DP code
                // rows exist.
                myReader = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, txtDOCode.Text, Session["TOCode"].ToString());
                // The code is built only when rows exist and the sub list has items; for example
                // major "ABCDEFGHIJK" and sub "0131" give "ABCDEFGHIJK0131", which CheckDPCode
                // then looks up.
                if (myReader.Read() && drpsubdpcode.Items.Count > 0)
                {
                    txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                    CheckDPCode();
                }
                else
                {
                    // Otherwise the description is cleared and a message says there is no DP code
                    // master entry for this DO code.
                    string strdoc = txtDOCode.Text;
                    lblDPDescription.Text = "";
                    lblMessage.Text = "DPCodes Master Entry for " + strdoc + " not entered";
                    return;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (myReader != null)
                {
                    myReader.Dispose();
                }
            }
			
		}

		private void txtDOCode_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
                // The code is stored in session as typed, before SyncDOCodeAndDOCombo upper-cases
                // the text box.
                Session["gDOCode"] = txtDOCode.Text;
				SyncDOCodeAndDOCombo();
				PopulateDPCode();
                PopulateSubDPCode();
				SelectDPCodes();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
			}
		}

		private void SyncDOCodeAndDOCombo()
		{
			lblMessage.Text = "";
			// Empty text takes the code from the officer list's current selection and stores it in
			// session.
			if (txtDOCode.Text == "" || txtDOCode.Text == null)
			{
				txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = txtDOCode.Text;
			}
			else
			{
				// The lookup uses the upper-case text, so lower-case input still matches; an
				// unknown code shows a message and clears the list selection but keeps the text.
				ListItem selItem = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
				int selIndex = cboDrawingOfficer.Items.IndexOf (selItem);
				if (selIndex >= 0)
				{
					cboDrawingOfficer.SelectedIndex = selIndex;
				}
				else
				{
					lblMessage.Text = txtDOCode.Text  + " is not valid.";
					cboDrawingOfficer.SelectedIndex = -1;
				}
			}
			// The text is left in upper case whichever branch ran.
			txtDOCode.Text = txtDOCode.Text.ToUpper();
		}

		private void txtDPCode_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
                // Old messages are cleared first, so only the results of this sync and check
                // remain.
                lblDPDescription.Text = null;
                lblMessage.Text = null;
				txtDPCode.Text = txtDPCode.Text.ToUpper();
				SyncDPCodeAndDPCombo();
                Session["gDPCode"] = txtDPCode.Text;
				CheckDPCode();
                this.SetFocus(txtBillAmount.ClientID);
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
			}
		}

		private void SyncDPCodeAndDPCombo()
		{
            string strDPCode = "";
            string strDPMajorCode = "";
            string strDPSubCode = "";

			try
			{
				// Empty text is rebuilt from the two DP code lists and stored in session.
				if (txtDPCode.Text == "" || txtDPCode.Text == null)
				{
					txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                    Session["gDPCode"] = txtDPCode.Text;
				}
				else
				{
                    // A typed code must be exactly 15 characters: the first 11 pick the major list
                    // item and the last 4 the sub list item, so "KLMNOPQRSTU0012" splits into
                    // "KLMNOPQRSTU" and "0012".
                    if (txtDPCode.Text.Length == 15)
                    {
                        strDPCode = txtDPCode.Text.Trim();
                        strDPMajorCode = strDPCode.Substring(0, 11);
                        strDPSubCode = strDPCode.Substring(11, 4);

                        ListItem selMajorItem = cbodpcode.Items.FindByValue(strDPMajorCode.ToUpper());               
                        int selMajorIndex = cbodpcode.Items.IndexOf(selMajorItem);
                        if (selMajorIndex >= 0)
                        {
                            cbodpcode.SelectedIndex = selMajorIndex;              

                           // The sub list is matched as it already stands; it is not rebound for
                           // the newly selected major code here.
                           ListItem selSubItem = drpsubdpcode.Items.FindByValue(strDPSubCode);
                            int selSubIndex = drpsubdpcode.Items.IndexOf(selSubItem);
                            
                            if (selSubIndex >= 0)
                            {
                                drpsubdpcode.SelectedIndex = selSubIndex;
                            }
                            else
                            {
                                // An unknown sub code keeps the text and the major selection and
                                // only shows a message.
                                lblMessage.Text = txtDPCode.Text + " is not valid.";                               
                            }
                        }
                        else
                        {
                            // An unknown major code clears both the list selection and the text.
                            lblMessage.Text = txtDPCode.Text + " is not valid.";
                            cbodpcode.SelectedIndex = -1;
                            txtDPCode.Text = "";
                        }
                    }
                    else
                    {
                        // A code of any other length is reported but left in the box, and neither
                        // list is changed.
                        lblMessage.Text = txtDPCode.Text + " - Incorrect DP Code";
                    }
                }

				txtDPCode.Text = txtDPCode.Text.ToUpper();
			}
			catch(Exception ex)
			{
                // Exceptions here go to the message label, not the error label.
                lblMessage.Text = "Incorrect DP Code" + ex.Message;
			}
		}

        
/// <summary>
/// Appends each checklist row whose first column equals orders to two session strings: its id and a
/// comma go to Queryids, and its text and a &lt;br&gt; go to Querytxt.
/// </summary>
private void FormSystemQuery(string orders)
	{
		try
		{
            if (dtsyschecklist.Rows.Count > 0)
            {
                foreach (DataRow r in dtsyschecklist.Rows)
                {
                    if ((Convert.ToString(r[0]) == orders))
                    {
                       
                        Session["Queryids"] = Session["Queryids"] + Convert.ToString(r[0]) + ",";
                        Session["Querytxt"] = Session["Querytxt"] + Convert.ToString(r[1]) + "<br>";
                    }
                }
            }
		}
		catch(Exception ex)
		{
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = ex.Message;
		}
	}

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // The amount, DO code, DP code and link code are checked as one joined string; a
            // failure stops before any validation.
            if (!sec.PreventSqlInjection(txtBillAmount.Text + txtDOCode.Text + txtDPCode.Text + txtLinkCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            
            lblMessage.Text = null;
            Session["budgetflag"] = "0";
            // Only bill type 150000 may be saved with an amount of "0"; the test compares trimmed
            // text, so "0.00" passes here and goes on to validation.
            if ((cboBillType.SelectedItem.Value) != "150000" && (txtBillAmount.Text.Trim()) == "0")
			{
                ErrorAlert("Bill Amount cannot be Zero...");			
				return;
			}
			
            if (ValidateForm())
            {
                SaveBill();
                // mTokenNo is set only by a successful SaveBill in this same request, so a failed
                // save leaves the user on the page with its message.
                if (mTokenNo > 0)
                {
                    Response.Redirect("../OnlineUser/OnlineUserDefault.aspx".ToString());
                }
            }
        }

        private bool ValidateForm()
        {
            try
            {
                // The query id and query text session strings are emptied at the start of every
                // validation run.
                Session["Queryids"] = "";
                Session["Querytxt"] = "";

                string selectedObjectHead="";
                // The DP code must resolve to a description before its characters are read below;
                // CheckDPCode also fills the description label and sets focus.
                if (!CheckDPCode())
                {
                    return false;
                }

                // Characters 12 to 14 of the DP code, the first three of the sub part, are the
                // detailed head; for "ABCDEFGHIJK0131" that is "013".
                selectedObjectHead = txtDPCode.Text.Substring(11, 3);

                string DOrefp2Flag = null;
                string BillType = cboBillType.SelectedItem.Text;
                string headmaster = txtDPCode.Text.Substring(11, 3);
                int selectedBillType = Convert.ToInt32(cboBillType.SelectedItem.Value);

                // Head "013" is allowed only with bill type 60000.
                if ((selectedBillType != 60000) && (headmaster == "013"))
                {
                    lblMessage.Text = BillType + " not allowed with Detailed Head code " + selectedObjectHead;
                    return false;
                }

                //// Appropriate Objecthead Mapping for Bill type.....

                 
                string selchg2 = txtDPCode.Text.Substring(11, 3);
                // The flag is the character right after the first '[' in the bill type text, so
                // "Type [X]" gives "X"; with no '[' IndexOf returns -1 and the first character is
                // used.
                DOrefp2Flag = BillType.Substring(BillType.IndexOf("[") + 1, 1);
                                
                // The business layer decides whether that flag may be used with this detailed
                // head.
                bool doRef2 = counter.doRefp2Check(DOrefp2Flag, selectedObjectHead);
                if (!doRef2)
                {
                    lblMessage.Text = BillType + " not allowed with Detailed Head code " + selchg2;
                    return false;
                }

                
                // Budget Validations //
                string Budget;
                
                // Tells whether this bill type is budgeted; only "Y" and "N" are accepted below.
                Budget = counter.CheckBillBudgeted(cboBillType.SelectedItem.Value);

                bool boolCheque = false;
                bool bolbudgetChck = false;

                // When budget checking is switched off for the setup, validation passes here
                // without any budget call.
                if (Session["gBudgetCheckflg"].ToString().Trim().ToLower() == "n")
                {
                    return true;
                }
                // Tells whether budget checking is enabled for this DO and DP code; the result is
                // used only for budgeted bill types.
                bolbudgetChck = counter.DOBudgetCheck(txtDOCode.Text, txtDPCode.Text, Session["TOCode"].ToString());

                if (Budget == "Y")
                {
                    if (bolbudgetChck)
                    {
                        boolCheque = counter.CheckBudgetAmount(txtDOCode.Text, txtDPCode.Text, DateTime.Now, Convert.ToDouble(txtBillAmount.Text), Session["TOCode"].ToString());
                    }
                    else
                    {
                        // When the DO's budget check is disabled, the bill passes and a notice is
                        // shown in the error label.
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = "[" + txtDOCode.Text + "]" + " - DO Budget Check is Disabled by Super User";
                        boolCheque = true;                        
                    }

                    if (boolCheque)
                    {
                        return true;
                    }
                    else
                    {
                        // A failed budget check clears the DO code box.
                        txtDOCode.Text = "";
                        return false;
                    }

                }
                else if (Budget == "N")
                {
                    return true;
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
                return false;
            }
        }

        private void SaveBill()
        {
            long lastTokenNo = 0;
            try
            {
                // Save Counter Stage File with online user
                lastTokenNo = counter.CounterStageOnlineIns(txtDPCode.Text, txtDOCode.Text, cboBillType.SelectedItem.Value, Convert.ToDouble(txtBillAmount.Text), gCounterID, Session["userid"].ToString(),"XXX",CboEcs.SelectedItem.Value);
                if (lastTokenNo > 0)
                {
                    // The token is shown, kept in mTokenNo for the redirect check and stored in
                    // session for the next page.
                    lblMessage.Text = lastTokenNo.ToString();
                    mTokenNo = lastTokenNo;
                    Session["Tokenno"] = lastTokenNo;
                }
                else
                {
                    // A return of zero or less counts as a failed save.
                    lblMessage.Text = "Bill saving failed.";
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Shows the token only when a bill was saved in this request.
        /// </summary>
        private void DisplayTokenNo()
        {
            if (mTokenNo > 0)
            {
            lblMessage.Text  = mTokenNo.ToString();
            }
            
        }

		private void cboBillType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
                // Stored so that SelectItem can reselect this bill type on the next first load.
                Session["gBillTypeCode"] = cboBillType.SelectedItem.Value;

				// Both DP code lists depend on the bill type, so they are rebound before the code
				// is rebuilt and checked.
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
            if (cboBillType.Items.Count > 0)
            {
                // Reselects the bill type saved in session; a value no longer in the list gives
                // index -1, which clears the selection.
                if (Session["gBillTypeCode"] != null)
                {
                    ListItem selItem = cboBillType.Items.FindByValue(Session["gBillTypeCode"].ToString());
                    cboBillType.SelectedIndex = cboBillType.Items.IndexOf(selItem);
                }
            }
        }

        /// <summary>
        /// This method may omitted when we use Javascript to validate ObjectHead
        /// </summary> 
		private bool CheckDPCode()
		{
            try
			{
                string mDpDescription = null;
                string strDPCode = txtDPCode.Text;
                // A code is valid only if the business layer returns a non-empty description for
                // it.
                mDpDescription = counter.GetDPCode(strDPCode);
				if (mDpDescription == null || mDpDescription == "")
				{
					lblMessage.Text = "DP Code " + txtDPCode.Text + " is not valid.";
                    // Focus goes back to the DP code box on failure and moves on to the amount box
                    // on success.
                    this.SetFocus(txtDPCode.ClientID);
					return false;
				}
				else
				{
					if (mDpDescription != null)
					{
						lblDPDescription.Text = mDpDescription;
						lblMessage.Text = "";
                        this.SetFocus(txtBillAmount.ClientID);
						return true;
					}
				}
			}
			catch(Exception ex)
			{
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
			}
            // Reached after an exception, so an error also counts as an invalid code.
            return false;
		}

		private void btnLinkCodeGet_Click(object sender, System.EventArgs e)
		{
            SqlDataReader myReader = null;
            try
			{
                lblMessage.Text = "";
				int code;
                // Empty text counts as 0; non-numeric text makes Convert.ToInt32 throw, and the
                // message is shown in the error label.
                if (txtLinkCode.Text != null && txtLinkCode.Text != "")
                {
                    code = Convert.ToInt32(txtLinkCode.Text);
                }
                else
                {
                    code = 0;
                }
				// Only positive link codes are looked up.
				if (code < 1) 
				{
					lblMessage.Text = "Enter a valid Link Code.";
					return;
				}
				// Columns used: 0 bill type, 1 DO code, 2 DP code, 3 amount read as an integer,
				// and a column named ecs.
				myReader = counter.GetECSBill(code);
                if (myReader.Read())
				{
                    // An unknown bill type value gives index -1 and clears the bill type
                    // selection.
                    ListItem selItem = cboBillType.Items.FindByValue(myReader.GetString(0));
                    cboBillType.SelectedIndex = cboBillType.Items.IndexOf(selItem);
                    txtDOCode.Text = myReader.GetString(1);
                    // The DO code is synced with the officer list, but the DP code is only placed
                    // in the box and in session; the DP lists are not resynced.
                    SyncDOCodeAndDOCombo();
                    txtDPCode.Text = myReader.GetString(2);
                    Session["gDPCode"] = txtDPCode.Text;
                    txtBillAmount.Text = myReader.GetInt32(3).ToString();
                    CboEcs.SelectedIndex = CboEcs.Items.IndexOf(CboEcs.Items.FindByValue(myReader["ecs"].ToString()));
                    myReader.Close();
                }
                else
                {
                    lblMessage.Text = "Code " + txtLinkCode.Text + " not found.";
                }
			}
			catch(Exception ex)
			{
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
			}
            finally
            {
                if (myReader != null)
                    myReader.Dispose();
            }
		}

        private void txtBillAmount_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void cbodpcode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PopulateSubDPCode();
                // The sub list is rebound for the new major code first, so the combined code uses
                // the sub list's default selection.
                txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                CheckDPCode();
                // The sync runs after the check, on the 15-character code just built, and
                // reselects both lists from it.
                SyncDPCodeAndDPCombo();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void drpsubdpcode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new sub code only rebuilds and checks the combined code; the major list is left as
            // it is.
            txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
            CheckDPCode();
        }

	     private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so that the message cannot close the JavaScript
            // string literal.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sbErrorMessage = new System.Text.StringBuilder();
            sbErrorMessage.Append("<script language='JavaScript'>\n");
            sbErrorMessage.Append("alert('");
            sbErrorMessage.Append(errMessage);
            sbErrorMessage.Append("');");
            sbErrorMessage.Append("\n </script>");
            // With the fixed key "change", only the first alert registered in a request is sent to
            // the browser.
            ClientScript.RegisterStartupScript(this.GetType(), "change", sbErrorMessage.ToString());

        }

       
    }
}
