/*
 * Runs a counter page where a bill is entered in one of two ways: through a checklist after
 * validation, or by uploading a fixed-width text file of per-employee payment lines. The user
 * picks a bill type, a drawing officer code and a DP code, which is a main code followed by a
 * sub-code. Lists come from CounterBZ and depend on one another, so handlers rebuild them in the
 * order PopulateDPCode, PopulateSubDPCode, SelectDPCodes. Session keeps the chosen codes across
 * postbacks. An upload parses each line, sums totals in instance fields and writes one XML record
 * per line. If every check and total tallies, the header and records go to ECSDataIns; otherwise
 * an HTML error table is written and linked.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient ;
using System.Text ;
using System.IO;
using System.Xml;
using bravoDor.BusinessRules;


namespace bravoDor.WebUI.Counter
{
    public partial class NewCounterMain : System.Web.UI.Page
{
     /// <summary>
     /// Business object behind every lookup, budget check and save on this page.
     /// </summary>
     private CounterBZ counter = new CounterBZ();
	  /// <summary>
	  /// Supplies the system checklist table that btnSave_Click loads before validation.
	  /// </summary>
	  private CheckListBZ check = new CheckListBZ(); 
	  /// <summary>
	  /// Gathers HTML table rows describing upload errors; GetDocHead also appends its header to
	  /// this same builder.
	  /// </summary>
	  private StringBuilder sb = new StringBuilder();	
	  /// <summary>
	  /// Cleared by any failed upload check; it decides between saving the file and writing the
	  /// error page.
	  /// </summary>
	  private bool success=true;
	  private long mTokenNo;
	  /// <summary>
	  /// Filled by btnSave_Click from GetSystemCheckList("99","S"); FormSystemQuery scans its rows
	  /// by the value in column 0.
	  /// </summary>
	  protected DataTable dtsyschecklist;
        bravoDor.SystemFrameworks.Security sec = new bravoDor.SystemFrameworks.Security();
  
  /// <summary>
  /// Opening root element with bill attributes, built by GetDocHead and placed in front of the XML
  /// records in closeWriters.
  /// </summary>
  private string sdochead;
	/// <summary>
	/// msb, strWriter and xmlWriter form one in-memory XML pipeline: openWriters creates them,
	/// writeXmlBody adds records, closeWriters finishes and saves.
	/// </summary>
	private StringBuilder msb;
	private System.IO.StringWriter strWriter;
	private System.Xml.XmlTextWriter xmlWriter;
	/// <summary>
	/// Running sums over the uploaded file's lines (bill net, NSD total, tax, ECS net and the
	/// per-mode parts); the finally block of btnUploadFile_Click compares them with each other and
	/// with the bill amount.
	/// </summary>
	private long tbnet;
	private long tnsdtotal;
	private long tptax;
	private long tecsnet;
	private long secs;
	private long tnsdchq;
	private long tnsdecs;
	/// <summary>
	/// Part of the uploaded file name from index 5 up to the last four characters, used in the link
	/// code and the header.
	/// </summary>
	private string bc;
	/// <summary>
	/// Link code built after an upload from the DO code, bc, a two-digit month and the year.
	/// </summary>
	public string lnkcd;
	/// <summary>
	/// Part of the uploaded file name between index 5 and the last dot, passed to CheckECSinECSMAS.
	/// </summary>
	public string billnum;

		/// <summary>
		/// Every request first hides the error label and both upload panels, so they show only when
		/// a handler later in the same request turns them on.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            ErrorLabel1.Visible = false;
            fileerrorpnl.Visible = false;
            PanelUpload.Visible = false;
			try
			{
                // Reads the budget-check flag from session; if it is missing, ToString throws and
                // the catch below shows the message.
                if (Session["gBudgetCheckflg"].ToString().Trim().ToLower() == "n")
				{
                    lblBudgetlabel.Text = "Note:- Budget Check is Disabled in the Current Setup";


				}
				// List binding on the first request follows an order: bill types come first
				// because the DP code queries read cboBillType.SelectedItem, and DO codes come
				// before SyncDOCodeAndDOCombo, which reads that combo.
				if(!this.Page.IsPostBack)
				{
                   
				BindBillTypes();            //Populates Bill Type Combo Box
				BindDDOCodes();				//Populates Drawing Officer Combo Box
				
				
				// Restores the codes chosen earlier in the session, or blanks when none are
				// stored.
				txtDOCode.Text = (Session["gDOCode"]==null? "" : Session["gDOCode"].ToString()) ;
				txtDPCode.Text = (Session["gDPCode"]==null? "" : Session["gDPCode"].ToString());
				SyncDOCodeAndDOCombo();		//Synchrozize txtDOcode with cboDrawingoFFICER
				PopulateDPCode();           //Populates  DP Code ComboBox On the Basis of BIll Slected
				PopulateSubDPCode();
				SelectDPCodes();
                FillSerialNo();
                // Save and the ECS combo start disabled; choosing a serial number enables the ECS
                // combo, and the ECS choice or a good upload enables save.
                btnSave.Enabled = false;
                CboEcs.Enabled = false;          
                txtLinkCode.Text = "";
				}
			
				// When the checklist is showing and the form field named by Page.postEventSourceID
				// is empty, the checklist is asked whether to continue, and an empty answer runs
				// ValidateForm again.
				if(CheckList1.Visible && Request.Form[Page.postEventSourceID]=="") 
				{
					string jFlag = CheckList1.GetItemSelections4Continue();
					if(jFlag.Length < 1) 
					{
						ValidateForm();
					}
				}
				
				DisplayTokenNo();
					
			}
			catch(Exception err)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = err.Message;
			}
		}
	
        /// <summary>
        /// Rebinds the serial number list for the current DO code; with a blank code no query runs,
        /// but the placeholder is still inserted.
        /// </summary>
        private void FillSerialNo()
        {
            ListItem list=new ListItem("-- Select SerialNo --","");
            try
            {
                if (txtDOCode.Text.Trim().Length> 0)
                {
                    DataTable dt = counter.FillSerialNo(txtDOCode.Text);
                    cboSerialNo.DataSource = dt;
                    cboSerialNo.DataValueField = "SerialNo";
                    cboSerialNo.DataTextField = "SerialNo";
                    cboSerialNo.DataBind();
                }
              
                // The placeholder goes in at index 0 after binding, so index 0 means no serial
                // chosen; ValidateForm and cboSerialNo_SelectedIndexChanged rely on this.
                cboSerialNo.Items.Insert(0,list);
            }
            catch (Exception er)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = er.Message;

            }
        }
		/// <summary>
		/// Resets the DO and DP inputs, the amount and the description, and hides the checklist.
		/// </summary>
		private	void ClearForm()
		{
			
			txtDOCode.Text="";
			cboDrawingOfficer.SelectedIndex = -1;             
            txtDPCode.Text = "";
			lblDPDescription.Text = "";
			
			txtBillAmount.Text = "";
			CheckList1.Visible = false;
	
		}
		
		/// <summary>
		/// Binds bill types from a reader, closes the reader, then lets SelectItem reselect the
		/// bill type stored in session.
		/// </summary>
		private void BindBillTypes()
		{
			try
			{
                SqlDataReader stcPaymode = counter.GetBillType();
				cboBillType.DataSource = stcPaymode;
				cboBillType.DataValueField = "BillType";
				cboBillType.DataTextField = "BillDesc";
				cboBillType.DataBind();
				stcPaymode.Close();
                this.SelectItem();

			}
			catch(Exception ex)
			{
				// Only the message survives the rethrow; Page_Load catches it and shows it in the
				// error label.
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Lists the drawing officers for the treasury code held in Session["TOCode"].
		/// </summary>
		private void BindDDOCodes()
		{
			try
			{
                SqlDataReader stcDOCode = counter.GetAllDOCodes(Session["TOCode"].ToString());
				cboDrawingOfficer.DataSource = stcDOCode;
				cboDrawingOfficer.DataValueField = "DOCode"; 
				cboDrawingOfficer.DataTextField = "DODesc";
				cboDrawingOfficer.DataBind();
				stcDOCode.Close();
				
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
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
		#region DO Code

		/// <summary>
		/// Blanking the text box first makes SyncDOCodeAndDOCombo copy the code from the combo
		/// rather than keep the old text, and the dependent lists are then rebuilt for that
		/// officer.
		/// </summary>
		protected void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
          
				CboEcs.SelectedIndex = -1;
				txtDOCode.Text = "";
				SyncDOCodeAndDOCombo();
				PopulateDPCode();
				PopulateSubDPCode();
				SelectDPCodes();
                FillSerialNo();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
		}

		
		#endregion
		#region DP Code

		/// <summary>
		/// Sub-codes depend on the bill type, the selected main DP code, the DO code and the
		/// treasury; the reader is disposed in finally even when binding fails.
		/// </summary>
		private void PopulateSubDPCode()
		{
            SqlDataReader dr=null;
			ListItem list=new ListItem("--Select--","");
			try
			{
				// An index other than -1 means a main code is selected; with none selected an
				// empty string is passed.
				dr = counter.GetSubDPCode(cboBillType.SelectedItem.Value,
                    (cbodpcode.SelectedIndex.ToString() != "-1" ? cbodpcode.SelectedItem.Value : ""), txtDOCode.Text, Session["TOCode"].ToString());

				drpsubdpcode.DataSource = dr;
				drpsubdpcode.DataValueField="DPCode";
				drpsubdpcode.DataTextField="DPCode";
				drpsubdpcode.DataBind();
				
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
			
			finally
			{
				if(dr!=null)
				{
					dr.Dispose();
				}
			}
		}


		/// <summary>
		/// Binds the main DP codes allowed for the current bill type, DO code and treasury.
		/// </summary>
		private void PopulateDPCode()
		{
            SqlDataReader dr = null;
			ListItem list=new ListItem("--Select--","");
			try
			{
				dr= counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value,txtDOCode.Text,Session["TOCode"].ToString());
				cbodpcode.DataSource = dr;
				cbodpcode.DataValueField="DPCode";
				cbodpcode.DataTextField="DPCode";
				cbodpcode.DataBind();

				
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
			finally
			{
				if(dr!=null)
				{
					dr.Dispose();
				}
			}
		}

		/// <summary>
		/// Runs the main-code query again only to test whether any row exists. If one does and
		/// sub-codes are bound, the DP code text is built from the two selections and then checked.
		/// </summary>
		private void SelectDPCodes()
		{
             SqlDataReader dr=null;
			try
			{
                dr = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, txtDOCode.Text, Session["TOCode"].ToString());

				if (dr.Read() && drpsubdpcode.Items.Count>0)
				{
					// The combined code is the main code's text followed by the sub-code's text;
					// SyncDPCodeAndDPCombo later splits a 15-character code at position 11.
					txtDPCode.Text= cbodpcode.SelectedItem.Text.Trim()+drpsubdpcode.SelectedItem.Text.Trim();
					CheckDPCode();
					
				}
				else
				{
					// No DP codes for this officer: the DP fields are cleared and the message
					// names the DO code that was in use.
					string DOCodeTemp = txtDOCode.Text;
					txtDPCode.Text = "";
					lblDPDescription.Text = "";
                    lblMessage.Text = "DPCodes Master Entry for " + DOCodeTemp + " not entered";
					return ;
				}
			
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
			finally
			{
				if (dr!=null)
				{
					dr.Dispose();
				}
			}
		}
		#endregion

		#region txtDOCode_TextChanged
		//Handles the TextChanged event for txtDOCode
		//txtDOCode syncronized with cboDrawingOfficer
		protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				CboEcs.SelectedIndex = -1;
				// The typed code is stored in session before syncing, so it is kept even if the
				// combo lookup then rejects and clears it.
				Session["gDOCode"] = txtDOCode.Text;
				SyncDOCodeAndDOCombo();
				PopulateDPCode();
                 PopulateSubDPCode();
				SelectDPCodes();
                FillSerialNo();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;				
			}
		}
		/// <summary>
		/// Works in two directions: a blank text box takes the combo's value, while a typed code
		/// selects the matching combo item. An unknown code is reported, deselected and cleared.
		/// </summary>
		private void SyncDOCodeAndDOCombo()
		{
			lblMessage.Text = "";
			if(txtDOCode.Text == "" || txtDOCode.Text == null)
			{
				txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
				Session["gDOCode"] = txtDOCode.Text;
			}
			else
			{
					// The lookup uses the uppercased text, so typing in lower case still matches
					// the combo values.
					ListItem doItem = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
					int doIndex = cboDrawingOfficer.Items.IndexOf(doItem);
					if(doIndex >=0 )
					{
						cboDrawingOfficer.SelectedIndex = doIndex;
					}
					else
					{
						lblMessage.Text = txtDOCode.Text + " is not valid.";
						cboDrawingOfficer.SelectedIndex = -1;
						txtDOCode.Text = "";
					}
				}
			// Keeps the code uppercase; the upload later compares it with the uppercased first
			// five characters of the file name.
			txtDOCode.Text = txtDOCode.Text.ToUpper();

            // Registers a client function ShowDOSignature that opens DOSignatureView.aspx in a
            // small window for the current DO code.
            StringBuilder strb = new StringBuilder();
			string nl = System.Environment.NewLine;
			strb.Append("<script language='JavaScript'>" + nl);
			strb.Append("function ShowDOSignature()" + nl);
			strb.Append("{" + nl);
			strb.Append("window.open('../DOSignatureView.aspx?&DOC="+ txtDOCode.Text +"', 'DOSignview','width=600,height=180,toolbar=false' );" + nl);
			strb.Append("}" + nl);
			strb.Append("</script>" + nl);
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "sign", strb.ToString());
		}
		#endregion
		#region DP Code

		//txtDPCode syncronized with cboDPCodeame
		protected void txtDPCode_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Uppercases the typed code, syncs the two DP combos, stores it in session and
				// looks up its description; the focus then moves to the bill amount.
				lblDPDescription.Text = null;
				lblMessage.Text = null;
				txtDPCode.Text = txtDPCode.Text.ToUpper();
				
					SyncDPCodeAndDPCombo();
						
				Session["gDPCode"] = txtDPCode.Text;
				CheckDPCode();	
				SetFocus(txtBillAmount.ClientID);

			}	
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
		
		}
	

		
		/// <summary>
		/// Splits a typed DP code into its main and sub parts and selects them in the two combos. A
		/// blank box is instead filled from the current selections.
		/// </summary>
		private void SyncDPCodeAndDPCombo()
		{
			string dpcode="";
			string dp="";
			string sdp="";

            try
            {

                if (txtDPCode.Text == "" || txtDPCode.Text == null)
                {
                    txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
                    Session["gDPCode"] = txtDPCode.Text;
                }
                else
                {
                    // Only 15-character codes are split, with 11 main characters and 4 sub
                    // characters; for example "ABCDEFGHIJK1234" gives main "ABCDEFGHIJK" and sub
                    // "1234". Any other length only gets the message below, and the text is kept.
                    if (txtDPCode.Text.Length == 15)
                    {
                        dpcode = txtDPCode.Text.Trim();

                        dp = dpcode.Substring(0, 11);
                        sdp = dpcode.Substring(11, 4);

                        ListItem dpCodename = cbodpcode.Items.FindByValue(dp.ToUpper());
                        int dpCOde = cbodpcode.Items.IndexOf(dpCodename);

                        if (dpCOde >= 0)
                        {
                            cbodpcode.SelectedIndex = dpCOde;

                            ListItem subdpCode = drpsubdpcode.Items.FindByValue(sdp);
                            int sdpcOde = drpsubdpcode.Items.IndexOf(subdpCode);
                            if (sdpcOde >= 0)
                            {
                                drpsubdpcode.SelectedIndex = sdpcOde;
                            }
                            else
                            {

                                lblMessage.Text = txtDPCode.Text + " is not valid.";
                            }
                        }
                        else
                        {
                            // An unknown main code clears both the text and the main combo
                            // selection; an unknown sub-code only sets the message.
                            lblMessage.Text = txtDPCode.Text + " is not valid.";
                            cbodpcode.SelectedIndex = -1;
                            txtDPCode.Text = "";
                        }
                    }
                    else
                    {

                        lblMessage.Text = txtDPCode.Text + " - Incorrect DP Code";

                    }
                }

                txtDPCode.Text = txtDPCode.Text.ToUpper();
            }
            catch (Exception ex)
            {
                // Failures here, such as a combo with no selected item, go to lblMessage rather
                // than the error label.
                lblMessage.Text  = "Incorrect DP Code"+ex.Message;
            }
		}
		#endregion

		#region Validation

		/// <summary>
		/// For each checklist row whose first column equals orders, appends its id plus a comma and
		/// its text plus a line break to the session query strings. For example, a matching row
		/// "100" makes Queryids "100,". ValidateForm resets both strings first.
		/// </summary>
		private void FormSystemQuery(string orders)
		{
			try
			{
				if (dtsyschecklist.Rows.Count>0)
				{
					
					foreach(DataRow drow in dtsyschecklist.Rows)
					{
						if(drow[0].ToString() == orders)
						{
							
							Session["Queryids"] = Session["Queryids"] + drow[0].ToString() + "," ;
							Session["Querytxt"] = Session["Querytxt"] + drow[1].ToString() + "<br>";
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


		
		#endregion

	

		protected void btnSave_Click(object sender, System.EventArgs e)
		{
            
           
            // Screens the concatenation of amount, DO, DP and link code text with the security
            // helper; a false result stops the save before any session value changes.
            if (sec.PreventSqlInjection(txtBillAmount.Text + txtDOCode.Text+ txtDPCode.Text + txtLinkCode.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
                    
            }
			try
			{	
				
					lblMessage.Text = null;
				
				

				Session["budgetflag"] = "0";
                // Stores the serial number text; when the placeholder is selected this is the
                // placeholder's own text.
                Session["serialno"] = cboSerialNo.SelectedItem.Text;
                string ecs = CboEcs.SelectedItem.Value;
                
                // An ECS combo value of "0" is recorded as "N"; any other value is recorded as
                // "E".
                if (ecs=="0")
                       Session["ecs"]="N";
                else
                      Session["ecs"]="E";

				// Loads the checklist before ValidateForm, which reads it through FormSystemQuery.
				dtsyschecklist = check.GetSystemCheckList("99","S");
				// A bill amount of exactly "0" only raises a browser alert; validation still goes
				// on.
				if(txtBillAmount.Text.Trim() == "0")
				{
                    ErrorAlert("Please check the Bill Amount(Nil Bill)? ");
					
				}

				// When validation passes, a budget flag of "1" on counter only adds a warning, and
				// the checklist for the selected bill type is still shown.
				if(ValidateForm())
				{
					string budgetflag = counter.m_budgetflg;
					if(budgetflag == "1")
					{
						lblMessage.Text = "Bill amount Exeeds the quarter Amount";
					}
					CheckList1.ListCode = cboBillType.SelectedItem.Value;
					CheckList1.Visible = true;
                    Session["billamt"] = txtBillAmount.Text;
					CheckList1.BindDataGrid();
					CheckList1.ToHideCheckBox();
				}

				


			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
                                
			}
		}

		/// <summary>
		/// Checks run in order: DP code validity, serial number, head code 013 against bill type,
		/// the bill-type and head pairing, then the budget. The serial check only adds query 100;
		/// the other checks return false.
		/// </summary>
		private bool ValidateForm()
		{
			try
			{
				
					// Clears the query strings so FormSystemQuery starts fresh for this run.
					Session["Queryids"] = "";
					Session["Querytxt"] = "";

				if(CheckDPCode() == false)
				{
					return false;
				}

			string dcode;
			string drpcode;
            string bill;
			
            // Characters 11 to 13 of the DP code are the first three of the sub-code. A code
            // shorter than 14 characters makes Substring throw, and the catch adds query 101.
            dcode = txtDPCode.Text.Substring(11, 3);
			drpcode=null;
            bill = cboBillType.SelectedItem.Text;
            if (cboSerialNo.SelectedIndex <= 0)
                FormSystemQuery("100");

				
				string strDPCode = txtDPCode.Text.Substring(11,3);
               long strBType=System.Convert.ToInt64(cboBillType.SelectedItem.Value);

               // Head code "013" is allowed only when the bill type value is 60000; any other bill
               // type value is rejected.
               if ((strBType != 60000) && (strDPCode == "013"))
                {

                    
                        lblMessage.Text = "" + bill + " not allowed with Detailed Head code " + dcode;
                        return false;
                }

               string dcode1 = txtDPCode.Text.Substring(11, 3);
                // Takes the single character right after the first "[" in the bill type
                // description; "Pay Bill [P]" gives "P", and a description without "[" gives its
                // first character, since IndexOf returns -1.
                drpcode = bill.Substring(bill.IndexOf("[") + 1, 1);
                bool allowed = counter.doRefp2Check(drpcode, dcode);
                if (!(allowed))
                {


                    lblMessage.Text = "" + bill + " not allowed with Detailed Head code " + dcode1;
                    return false;
                }

                    




				// Returns "Y" when this bill type is budget-checked and "N" when it is not; other
				// values fail at the end.
				string strbillbudgetchk = counter.CheckBillBudgeted(cboBillType.SelectedItem.Value);
				bool checkbudget=false;

				
                // With budget checking off in session, validation passes here without running any
                // budget query.
                if (Session["gBudgetCheckflg"].ToString().Trim().ToLower() == "n")
				{
					return true;


				}

                // A false result means the officer-level check is off; the error label then says
                // so and the budget is treated as passed.
                bool checkexpamount = counter.DOBudgetCheck(txtDOCode.Text, txtDPCode.Text,Session["TOCode"].ToString());
                
				if(strbillbudgetchk == "Y")
				{
					
					if(checkexpamount)	
                        checkbudget = counter.CheckBudgetAmount(txtDOCode.Text, txtDPCode.Text, DateTime.Now, Convert.ToDouble(txtBillAmount.Text), Session["TOCode"].ToString()); 
					else
					{
						ErrorLabel1.Visible = true;
						ErrorLabel1.ErrorText ="[" + txtDOCode.Text + "]" +	 " - DO Budget Check is Disabled by Super User";
						checkbudget = true;
					}


					if(checkbudget == true)
					{
						return true;
					}
					else
					{
						// A failed budget check clears the DO code text, so the user must choose
						// the officer again.
						txtDOCode.Text="";						
						return false;
					}
						
				}
			
				if(strbillbudgetchk == "N")
				{
					
					return true;
				}
					else
					{
						lblMessage.Text ="Budget type value should be [Y/N]";
						return false;
					}
				
			}
			catch(Exception ex)
			{
				lblMessage.Text = ex.Message;
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
				FormSystemQuery("101");
                 return false;
			}

		}

		#region DisplayTokenNo
		/// <summary>
		/// Shows the token number in the message label only when it is above zero.
		/// </summary>
		private void DisplayTokenNo()
		{
			if(mTokenNo > 0)
			{
				lblMessage.Text = mTokenNo.ToString();
			}
		}
		#endregion
	#region BillType Handler
		protected void cboBillType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Stores the bill type so SelectItem can restore it on a later first load, then
				// rebuilds the DP lists that depend on it.
				Session["gBillTypeCode"] = cboBillType.SelectedItem.Value;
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
 

		/// <summary>
		/// Reselects the bill type stored in session; a stored code missing from the list gives
		/// IndexOf -1, which leaves no item selected.
		/// </summary>
		private void SelectItem()
		{
			if(cboBillType.Items.Count > 0)
			{
				if(Session["gBillTypeCode"] != null)
				{
					ListItem item = cboBillType.Items.FindByValue((string)Session["gBillTypeCode"]);
					cboBillType.SelectedIndex = cboBillType.Items.IndexOf(item);
				}
			}
		}
	#endregion

	#region SyncAccHead
		/// <summary>
		/// Asks counter for the description of the DP code in the text box. Null or empty means the
		/// code is invalid and focus returns to the DP box; otherwise the description is shown and
		/// focus moves to the amount. Exceptions also return false.
		/// </summary>
		private bool CheckDPCode()
		{
			try
			{
				string strdp=null;
				string DPCodestr = txtDPCode.Text ;
				strdp = counter.GetDPCode(DPCodestr);
				
				
				if((strdp==null )||(strdp==""))
				{
				lblMessage.Text = "DP Code " + txtDPCode.Text + " is not valid.";
				SetFocus(txtDPCode.ClientID);
			
					 return false;

				}
				if (strdp !=null)	
						{
					lblDPDescription.Text = strdp;
						lblMessage.Text ="";
					SetFocus (txtBillAmount.ClientID);
					return true;
						}
				
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}

			return false;
		}

#endregion

#region Link Code Lookup
		/// <summary>
		/// Fills the form from an earlier bill found by its numeric link code.
		/// </summary>
		protected void btnLinkCodeGet_Click(object sender, System.EventArgs e)
		{
            
            SqlDataReader dr=null;
			try
			{
				lblMessage.Text = "";
				int linkCode;
				// A blank box counts as 0 and is refused below; non-numeric text makes Convert
				// throw, and the catch reports it.
				if (txtLinkCode.Text != null && !txtLinkCode.Text.Equals(""))
				{
					linkCode = Convert.ToInt32(txtLinkCode.Text);
				}
				else
				{
					linkCode = 0;
				}
				if(linkCode < 1)
				{
					lblMessage.Text = "Enter a valid Link Code.";
					return;
				}
                // Reader columns are read by position: 0 is the bill type, 1 the DO code, 2 the DP
                // code and 3 the integer bill amount.
                dr = counter.GetECSBill(linkCode);
				if (dr.Read())
				{
					ListItem item = cboBillType.Items.FindByValue( dr.GetString( 0))  ;
					cboBillType.SelectedIndex = cboBillType.Items.IndexOf(item);
					txtDOCode.Text = dr.GetString(1);
					// Syncing right after setting the DO code selects the officer in the combo;
					// the DP code is set directly without rebuilding the DP lists.
					SyncDOCodeAndDOCombo();
					txtDPCode.Text = dr.GetString(2);
					Session["gDPCode"] = txtDPCode.Text;
					txtBillAmount.Text = dr.GetInt32(3).ToString();
                    dr.Close();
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
                if (dr != null)
                    dr.Dispose();
            }
		}
		#endregion
		
		#region Bill Amount

		/// <summary>
		/// Has no body.
		/// </summary>
		protected void txtBillAmount_TextChanged(object sender, System.EventArgs e)
		{

           
		}
		#endregion

		#region DP code subdpcode selectedindex

		/// <summary>
		/// Rebinds the sub-codes for the new main code first, so the combined code uses the new
		/// list; the null check covers a main code with no sub-codes.
		/// </summary>
		protected void cbodpcode_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			PopulateSubDPCode();
			txtDPCode.Text=  cbodpcode.SelectedItem.Text.Trim()+ (drpsubdpcode.SelectedItem != null ? drpsubdpcode.SelectedItem.Text.Trim() : "") ;
  			CheckDPCode();
			SyncDPCodeAndDPCombo();
		}

		protected void drpsubdpcode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
	
			// Builds the combined code from both selections and checks it for a description.
			txtDPCode.Text=  cbodpcode.SelectedItem.Text.Trim()+ drpsubdpcode.SelectedItem.Text.Trim() ;
  			CheckDPCode();
		}

        /// <summary>
        /// Shows errMessage in a browser alert at startup.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes because the message is placed inside a
            // single-quoted JavaScript string.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder strb = new StringBuilder();
            strb.Append("<script language='JavaScript'>\n");
            strb.Append("alert('");
            strb.Append(errMessage);
            strb.Append("');");
            strb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", strb.ToString());
        }
        #endregion

        #region Upload File

        /// <summary>
        /// Saves the uploaded file and refuses a bill already processed. It then parses and checks
        /// each line, tallies the totals and either saves the XML or publishes an error page.
        /// </summary>
        protected void btnUploadFile_Click(object sender, EventArgs e)
       {

           string fn = null;
           string uploadPath = null;
           lblMessage.Text = "";
           if (File1.PostedFile != null)
           {
               // Get the short file name
               fn = Path.GetFileName(File1.PostedFile.FileName.Substring(File1.PostedFile.FileName.LastIndexOf("\\") + 1));
               // The file is stored in the server's temp folder under its original short name.
               uploadPath = Path.Combine(Path.GetTempPath(), fn);
               
               int f = fn.LastIndexOf(".");
               
               // Takes the text between index 5 and the last dot; "ABCDE1234.txt" gives f = 9 and
               // billnum "1234".
               billnum = fn.Substring(5,f -5);

              
               // Get the MIME content type
               string fc = File1.PostedFile.ContentType;
               // Write a message containing the file length
               // Note: Most Netscape browsers will report file length as zero
               int fl = File1.PostedFile.ContentLength;
               // A zero length is reported as a failed upload; a positive length saves the file.
               if (fl <= 0)
               {
                   lblMessage.Text = " <font color='Red'>Uploading of file " + fn + " failed </font>";
               }
               else
               {
                   // save the uploaded file to the server
                   File1.PostedFile.SaveAs(uploadPath);
                   lblMessage.Text = "<font color='green'>Your file " + fn + " of type " + fc +
                             " and size " + fl.ToString() + " was uploaded successfully</font>";
               }
           }
           // Clears the upload message before the duplicate check.
           lblMessage.Text = "";
            int bmonthval = Convert.ToInt32(MonthCombo1.SelectItemValue);
           
           // The month is sent as the combo value plus one, the same shift used for the link code
           // and the header; a positive result is the token of a bill already processed, and
           // processing stops.
           long econ = counter.CheckECSinECSMAS(txtDOCode.Text, billnum.ToString(), Convert.ToInt32(MonthCombo1.SelectItemValue) + 1, Convert.ToInt32(YearCombo1.SelectItemValue));

           if (econ > 0)
           {
               lblmsg.Text = "Bill is already Processed. Tokenno is  " + econ.ToString();
               return;

           }

           
           

           StreamReader sr = new System.IO.StreamReader(uploadPath);
           
           string content;
           
           int rowCount = 0;
           string srn;
           string empname = null; 
           string bnet;
           string tdsd;
           string benet;
           string bacctno; 
           string bbrcode; 
           string bacctype;
           string bpaymode; 
           string bdocode; 
           string nounpf;
           string bledgno;
           string cbranch;
           // The first line is read before the loop, so the loop condition tests each line before
           // it is parsed.
           content = sr.ReadLine();

           

           try
           {
               string debit, employeecode, billslno, pantax, nature;
               // Branch codes for the treasury are sorted on RBI_CODE so that DataView.Find can
               // look up each line's branch code.
               DataSet dsBranch = counter.GetBranchCodes4FileUpload(Session["TOCode"].ToString());
               DataView dvBranch = dsBranch.Tables[0].DefaultView;
               dvBranch.Sort = "RBI_CODE";



               // Opens the root element that every record is written inside.
               openWriters();


               // Runs only while each line is exactly 149 characters; the first line of any other
               // length or the end of file ends parsing, and later lines are never read.
               while (content != null && content.Length == 149)
               {

                   rowCount++;
                   srn = rowCount.ToString();
                   // Fixed columns by position: name 3–42, employee code 43–54, bill net 55–67,
                   // NSD 68–73, tax 74–79, ECS net 80–92, branch 93–101, account 102–116, debit
                   // code 117–121, then 122–124, pay mode 125, 126–127, 128–130, 131–145, nature
                   // 146 and 147–148; columns 0–2 are not read.
                   empname = Server.HtmlEncode(content.Substring(3,40).Trim());
                   employeecode = content.Substring(43,12).Trim();
                   bnet = content.Substring(55,13).Trim();
                   tdsd = content.Substring(68,6).Trim();
                   pantax = content.Substring(74 , 6).Trim();
                   benet = content.Substring(80,13).Trim();

                   cbranch = content.Substring(93,9).Trim();
                   bacctno = content.Substring(102,15).Trim();

                   debit = content.Substring(117, 5).Trim();
                   bacctype = content.Substring(122, 3).Trim();
                   bpaymode = content.Substring(125,1).Trim();
                   bdocode = content.Substring(126,2).Trim();
                   nounpf = content.Substring(128, 3).Trim();
                   billslno = content.Substring(131, 15).Trim();
                   nature = content.Substring(146, 1).Trim();
                   bledgno = content.Substring(147,2).Trim();
                  
                   // Mode S adds bill net, NSD and tax to the totals.
                   if (bpaymode == "S")
                   {
                       tbnet = tbnet + Convert.ToInt64(bnet);
                       tnsdtotal = tnsdtotal + Convert.ToInt64(tdsd);
                       tptax = tptax + Convert.ToInt64(pantax);  
                   }

                   // Mode O counts its ECS net both as ECS net and as bill net, and adds its NSD
                   // and tax.
                   if (bpaymode == "O")
                   {
                       tecsnet = tecsnet + Convert.ToInt64(benet);
                       tbnet = tbnet+ Convert.ToInt64(benet);
                       tnsdtotal = tnsdtotal + Convert.ToInt64(tdsd);
                       tptax = tptax + Convert.ToInt64(pantax);
                   }

				   if(bnet !="0" || bnet.Length != 0)
				   {
                       // Modes other than O, G and N, meaning S or an unknown mode, add their ECS
                       // net to tecsnet.
                       if ((bpaymode != "O") && (bpaymode != "G") && (bpaymode != "N"))
                       {
                           tecsnet = tecsnet + Convert.ToInt64(benet);
                       }
				   }

                   // A G line with both bill net and NSD blank or "0" adds its ECS net to tnsdecs.
                   if (bpaymode == "G")
                   {
                       if (bnet.Length == 0 || bnet == "0")
                       {
                           if (tdsd.Length == 0 || tdsd == "0")
                           {
                               tnsdecs = tnsdecs + Convert.ToInt64(benet);
                                   
                           }
                       }
                   }


                   // An N line with both bill net and NSD blank or "0" adds its ECS net to
                   // tnsdchq.
                   if (bpaymode == "N")
                   {
                       if (bnet.Length == 0 || bnet == "0")
                       {
                           if (tdsd.Length == 0 || tdsd == "0")
                           {
                               tnsdchq = tnsdchq + Convert.ToInt64(benet);

                           }
                       }
                   }
                     // S and O lines with a non-empty bill net add their ECS net to secs, which
                     // the finally block checks against the bill net total.
                     if ((bpaymode=="S") || (bpaymode == "O"))
                      {
                        if (bnet.Length !=0 ) 
                            {
                                secs = secs + Convert.ToInt64(benet);
                            }
                     }
                   // check for the errors in text file.

                   if ((bdocode != "10") && (bdocode != "11") && (bdocode !="13"))
                   {
                       // The two-character code at columns 126–127 must be 10, 11 or 13.
                       sb.Append("<tr><td>" + empname + "</td><td>Account Type Incorrect " + "</td></tr>");
                       lblMessage.Text = "Account Type Incorrect ";
                       success = false;
                   }


               

                   // The pay mode must be one of N, S, G or O.
                   if ((bpaymode != "N") && (bpaymode != "S") && (bpaymode !="G") && (bpaymode != "O"))
                   {
                       sb.Append("<tr><td>" + empname + "</td><td>ECS Type Incorrect " + "</td></tr>");
                       lblMessage.Text = "ECS Type Incorrect ";
                       success = false;
                  
                   }

                   // The file name must begin with the selected DO code. A mismatch stops the loop
                   // at once, so this line's record is not written and no further lines are read.
                   if (txtDOCode.Text != (fn.ToString().Substring(0, 5)).ToUpper())
                   {
                       sb.Append("<tr><td></td><td>File Name and the DO Code Selected are not matching " + "</td></tr>");
                       lblMessage.Text = "File Name and the DO Code Selected are not matching";
                       success = false;
                       break;

                   }

                   // The debit column must equal the uppercased first five characters of the file
                   // name.
                   if ((fn.ToString().Substring(0, 5)).ToUpper() != debit.ToString())
                   {
                       sb.Append("<tr><td>" + empname + "</td><td>DO Code incorrect " + "</td></tr>");
                       lblMessage.Text = "Error in Text File " + empname + " check DO CODE value";
                       success = false;
                   }

                   // ECS net must be a positive whole number; non-numeric text makes Convert
                   // throw, which the catch below reports.
                   if (benet == null || benet.Length < 1 || Convert.ToInt32(benet) <= 0)
                   {
                       sb.Append("<tr><td>" + empname + "</td><td> Error in ECSNet value " + "</td></tr>");
                       lblMessage.Text =  "Error in Text File " + empname + " check ECSNet value";
                       success = false;
                   }

                   // A blank branch code is an error, as is a branch whose characters 6–8 are
                   // "001" on any line not in mode G; a branch shorter than 9 characters makes
                   // Substring throw.
                   if (cbranch == null || cbranch.Length < 1 || (cbranch.ToString().Substring(6, 3) == "001" && bpaymode !="G"))
                   {
                       sb.Append("<tr><td>" + empname + "</td><td>Error in Bank Code " + "</td></tr>");
                       lblMessage.Text = "Error in Text File " + empname + " check bankcode value";
                       success = false;
                   }
                   if (bacctno == null || bacctno.Length < 1)
                   {
                       sb.Append("<tr><td>" + empname + "</td><td>Error in Account Number " + "</td></tr>");
                       lblMessage.Text = "Error in Text File " + empname + " check account number value";
                       success = false;
                   }

                   // The branch must exist among the treasury's RBI_CODE values.
                   if (dvBranch.Find(cbranch) < 0)
                   {
                       sb.Append("<tr><td>" + empname + "</td><td>Invalid Bank Code</td></tr>");
                       lblMessage.Text = "Error in Text File " + empname + " Invalid Bank";
                       success = false;
                   }

                  
                   // N and G lines must carry no bill net and no NSD.
                   if ((bpaymode == "N") || (bpaymode == "G"))
                   {
                       if (((bnet.Length != 0 && bnet != "0") || (tdsd.Length != 0 && tdsd != "0")))
                       {



                           sb.Append("<tr><td>" + empname + "</td><td>Error in Bill net or NSD Total" + "</td></tr>");
                           success = false;
                       }
                   }

                   if (bpaymode == "S")
                   {
                       if (bnet.Length == 0 && bnet != "0")
                       {
                           sb.Append("<tr><td>" + empname + "</td><td>Bill net should not be zero" + "</td></tr>");
                           success = false;
                       }

                   }



                   // An empty employee code is an error.
                   if (employeecode.Length == 0)
                   {
                       sb.Append("<tr><td></td><td>Invalid EmployeeCode" + "</td></tr>");
                       lblMessage.Text = "Invalid EmployeeCode";
                       success = false;
                   }

                   // Read the lines in the Text File
                   content = sr.ReadLine();

                   // The next line is read before this record is written. A record is written even
                   // when its line had errors; the cleared success flag is what stops the save.
                   // XmlTextWriter escapes text itself, so the name is HTML-decoded back first.
                   writeXmlBody(srn, employeecode, bacctype, HttpUtility.HtmlDecode(empname), bnet, tdsd, pantax, benet, bacctno, cbranch, bpaymode, bdocode, nounpf, nature, bledgno);

               } // end of while

               int noe;
               string strnoe = rowCount.ToString();
               // For "ABCDE1234.txt" (13 characters) noe is 4, so bc is "1234", the same as
               // billnum when the extension has three letters.
               noe = fn.ToString().Length-9;

               bc = fn.ToString().Substring(5, noe);
               // The link code is the DO code, then bc, then the month value plus one as two
               // digits, then the year value; for example "ABCDE", "1234", "03" and the year.
               lnkcd = txtDOCode.Text + bc  +   Convert.ToString(string.Format("{0:00}",Convert.ToInt32(MonthCombo1.SelectItemValue) + 1)) + Convert.ToString(YearCombo1.SelectItemValue);

               
               txtLinkCode.Text = lnkcd;

               // The header is built only while no line has failed. At that point no error rows
               // have been appended to sb, so GetDocHead returns the header alone.
               if (success)
               {
                   sdochead = GetDocHead(txtDOCode.Text, bc, Convert.ToInt32(MonthCombo1.SelectItemValue) + 1, YearCombo1.SelectItemValue,
                                              tbnet.ToString(), tnsdtotal.ToString(), tptax.ToString(),
                                              tecsnet.ToString(), strnoe, txtDPCode.Text, Session["gStoCode"].ToString(), lnkcd,tnsdecs.ToString(),tnsdchq.ToString());
               }
           }  // end of try
           catch (Exception ex)
           {
               // A parse or lookup exception shows its message here; the tallies in finally still
               // run.
               lblMessage.Text = ex.Message;
              
           }
           finally
           {
               // The tallies run after parsing. With one S line where bill net and ECS net are
               // both 1000 and NSD and tax are 0, secs is 1000 and tbnet minus the NSD and tax
               // parts is 1000, so the first check holds.
               sr.Close();
               if (secs != (tbnet - (tnsdecs + tnsdchq + tptax)))
               {
                   sb.Append("<tr><td></td><td>" + "billnet and ecsnet not tallied" + "</td></tr>");
                   success = false;
               }
               // When any NSD was paid by ECS (mode G) or by cheque (mode N), the NSD total must
               // equal their sum.
               if (((tnsdecs + tnsdchq)!=0) && ((tnsdtotal) != (tnsdecs + tnsdchq)))
               {
                   sb.Append("<tr><td>" + empname + "</td><td>Error in NSD" + "</td></tr>");
                   success = false;
               }
               
                long billAmount;
                // The bill amount must parse as a whole number and equal ECS net plus NSD plus
                // tax; in the example above it must be 1000.
                if (!long.TryParse(txtBillAmount.Text, out billAmount) || billAmount != (tecsnet + tnsdtotal + tptax))
                {
                   sb.Append("<tr><td></td><td>ECS net and Bill Amount not tallied" + "</td></tr>");
                   success = false;
               }


               // On success, closeWriters finishes the XML and saves it through ECSDataIns.
               if (success == true)
               {
                   closeWriters();
                   if (success == true)
                   {
                       btnSave.Enabled = true;
                   }
               }
               else
               {
                   // On failure, the error rows are written to an HTML page named "er" plus the
                   // file's first five characters, in the page's folder, and linked from the error
                   // panel.
                   StreamWriter sw = new StreamWriter(Server.MapPath("er" + fn.ToString().Substring(0, 5) + ".htm"));
                   sw.WriteLine("<html><body><table border=1>" + sb.ToString() + "</table></body></html>");

                   sw.Close();
                   PanelUpload.Visible = true;
                   fileerrorpnl.Visible = true;
                   Errorlink.NavigateUrl = "er" + fn.ToString().Substring(0, 5) + ".htm";
                   lblMessage.Text = "Error in Text File click on the link to see the error";

                   btnSave.Enabled = false;
               }
               
           } // end of finally

       }   // end of btnUploadFile_Click


       /// <summary>
       /// Must run before writeXmlBody: it wraps an XmlTextWriter around a StringWriter over msb
       /// and opens the root element.
       /// </summary>
       private void openWriters()
       {
           msb = new StringBuilder();
           strWriter = new System.IO.StringWriter(msb);
           xmlWriter = new XmlTextWriter(strWriter);
           xmlWriter.WriteStartElement("root");
       }
       /// <summary>
       /// Writes one record as a NewDataSet element holding a Table element, with one child element
       /// per value in parameter order.
       /// </summary>
       private void writeXmlBody(string slno, string EmpCode, string Billslno, string employeename, string billnet, string nstdotal, 
                   string ptax,string ecsnet,string accountno, string bankbcode,string ecs,string accttype,string ledgno, string nature,string billtype)
		{										
			xmlWriter.WriteStartElement("NewDataSet");
			xmlWriter.WriteStartElement("Table");
			xmlWriter.WriteElementString("slno",slno);                                 //Sl.No.
			xmlWriter.WriteElementString("EmpCode",EmpCode);                            //Emoloyee Code
			xmlWriter.WriteElementString("BillSlNo",Billslno);		                      //Bill  Sl No
			xmlWriter.WriteElementString("EmployeeName",employeename);                 //Employee Name
			xmlWriter.WriteElementString("BillNet",billnet);                            
			xmlWriter.WriteElementString("NSDTotal",nstdotal);            
			xmlWriter.WriteElementString("PTax",ptax);            
			xmlWriter.WriteElementString("ECSNet",ecsnet);            
			xmlWriter.WriteElementString("AccountNo",accountno);            
			xmlWriter.WriteElementString("BankBranchCode",bankbcode);            
			xmlWriter.WriteElementString("Ecs",ecs);
            xmlWriter.WriteElementString("accttype",accttype);
            xmlWriter.WriteElementString("ledgno",ledgno);
            xmlWriter.WriteElementString("nature",nature);
			xmlWriter.WriteElementString("billtype",billtype);
			xmlWriter.WriteEndElement();						        
            xmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Ends the root, closes both writers so all text reaches msb, joins it to the header and
		/// sends the result to ECSDataIns.
		/// </summary>
		private void closeWriters()
		{
            try
            {
                xmlWriter.WriteEndElement();
                xmlWriter.Close();
                strWriter.Close();                
                // write the contents of strWriter to a file
                msb.Remove(0, 6);
                string st = sdochead + msb.ToString();
                try
                {
                    // Writes a copy to a fixed file; I/O and permission errors are ignored so the
                    // save below still runs.
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"c:\temp1\wr18.xml"))
                    {
                        sw.WriteLine(st);
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
		
                int bchvno = -1;
                Convert.ToInt32(MonthCombo1.SelectItemValue);

                // Sends the whole XML text; a positive return means the bill was stored.
                bchvno = counter.ECSDataIns(st);

                if (bchvno > 0)
                {
                    lblMessage.Text = "Bill Saved succesfully";
                    btnSave.Enabled = true;
                }
                else
                {
                    lblMessage.Text = "Bill Saving failed.";
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
		}
		/// <summary>
		/// Appends an opening root element with the bill totals as attributes to sb and returns all
		/// of sb's text. Values are inserted as they are inside single quotes, so each must be free
		/// of quotes and markup characters.
		/// </summary>
		private string GetDocHead(string docode,string  billno, int bmonth, string byear,string  bnet,string nsdtotal,
			                      string bptax, string ecsnet, string noe, string dpcode,string paosto, string lcode,string nsdecs, string nsdchq)
		{
			sb.Append("<root docode='" + docode + "' ");
			sb.Append("billno='" + billno + "' ");
			sb.Append("billmonth='" + bmonth + "' ");
			sb.Append("billyear='" + byear + "' ");
			sb.Append("billnet='" + bnet + "' ");
			sb.Append("nsdtotal='" + nsdtotal + "' ");
			sb.Append("billptax='" + bptax + "' ");
			sb.Append("ecsnet='" + ecsnet + "' ");
			sb.Append("noofemployees='" + noe + "' ");
			sb.Append("dpcode='" + dpcode + "' ");
			sb.Append("paosto='" + paosto + "' ");
			sb.Append("linkcode='" + lcode + "' ");
			sb.Append("nsdecs='" + nsdecs + "' ");
			sb.Append("nsdchq='" + nsdchq + "'>");
			return sb.ToString();
		}
		#endregion

        /// <summary>
        /// Sets save and the upload panel from the ECS choice: "-1" disables save, "0" enables it,
        /// and a positive value disables save and shows the upload panel, where a good upload
        /// enables save again. A non-numeric value makes Convert throw.
        /// </summary>
        protected void CboEcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblMessage.Text = "";

            if (CboEcs.SelectedItem.Value.ToString() == "-1")
            {
                btnSave.Enabled = false;
                 
            }
            if (CboEcs.SelectedItem.Value.ToString() == "0")
            {
                btnSave.Enabled = true;

            }
            if (Convert.ToInt16(CboEcs.SelectedItem.Value) > 0)
            {
                btnSave.Enabled = false;

            }
            if (Convert.ToInt32(CboEcs.SelectedItem.Value) > 0)
            {
                PanelUpload.Visible = true;

            }
            
        }



        /// <summary>
        /// Resets the amount, serial, ECS and link code fields and hides the panels, but keeps the
        /// DO and DP codes and leaves save enabled.
        /// </summary>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            ErrorLabel1.Visible = false;
            fileerrorpnl.Visible = false;
            PanelUpload.Visible = false;
            btnSave.Enabled = true;
            CboEcs.SelectedIndex = -1;
            lblMessage.Text = "";
            txtBillAmount.Text ="";
            cboSerialNo.SelectedIndex = -1;
            txtLinkCode.Text = "";

        }

        /// <summary>
        /// Index 0 is the placeholder FillSerialNo inserts, so the ECS choice opens only after a
        /// real serial number is chosen.
        /// </summary>
        protected void cboSerialNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSerialNo.SelectedIndex == 0)
            {
                CboEcs.Enabled = false;
            }
            else
            {
                CboEcs.Enabled = true;
            }

        }
    }
}
