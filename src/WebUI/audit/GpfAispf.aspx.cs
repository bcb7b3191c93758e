/*
 * Runs the ASP.NET page where a GPF advance bill is entered, updated or passed for the token
 * number held in session. Page_Load first reads the app mode and sub-bill type from session and
 * the counter stage. On first load it binds the loan nature, category and purpose lists, then
 * fills the form from the stored bill in update and pass modes. btnSave_Click recomputes the
 * admissible amount, resets the session objection lists, loads the system checklist and then
 * dispatches on the button caption. FormValidation uses FormSystemQuery to add checklist ids and
 * texts to session; it needs FillSystemObjectionList to have run. Text-change and selection
 * handlers recompute balance, admissible, consolidated and monthly recovery amounts on postback.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;

using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;
using bravoDor.WebUI.UserControls;
namespace bravoDor.WebUI.audit
{
	public class GpfAispf : System.Web.UI.Page
	{
		/// <summary>
		/// Set from Session["appmode"] by DoFormInit at the start of every request; Page_Load and
		/// SetSaveButtonCaption choose the caption and form population from it.
		/// </summary>
		private AppGlobal.APP_MODE appMode;

		//module specific items
		 Security ObjSec =new Security();
		 VenusBZ venus = new VenusBZ();
		 CommonBZ common = new CommonBZ();
		 /// <summary>
		 /// Set in Page_Load from the counter-stage row and then from Session["tempbillsub1"] when
		 /// that is present, so the session value wins; ClearForm reads it to pick the tapal
		 /// layout.
		 /// </summary>
		 string SubBillType;
			CheckListBZ check=null;
        /// <summary>
        /// Stays null until FillSystemObjectionList runs; FormSystemQuery reads its rows, and if
        /// the table was never filled, the catch there reports the exception in ErrorLabel1.
        /// </summary>
        protected DataTable dtsyschecklist;

		protected TopHeader TopHeader1;
		protected Panel pnlControls;
		protected BillInfo BillInfo1;
		protected GPFNumber GPFNumber1;
		protected Panel Panel11;
		protected Label lblTapalDate;
		protected TextBox txtTapalDate;
		protected RequiredFieldValidator rfvtxtTapalDate;
		protected Label lblTapalNo;
		protected TextBox txtTapalNo;
		protected RequiredFieldValidator RequiredFieldValidator2;
		protected Label Label1;
		protected TextBox txtName;
		protected RequiredFieldValidator rvdName;
		protected Label Label2;
		protected Label lblDOBformat;
		protected TextBox txtDOB;
		protected RequiredFieldValidator rfvDateofBirth;
		protected RegularExpressionValidator Regularexpressionvalidator3;
		protected Label Label3;
		protected Label Label17;
		protected TextBox txtDOR;
		protected RequiredFieldValidator Requiredfieldvalidator1;
		protected RegularExpressionValidator Regularexpressionvalidator2;
		protected Label Label12;
		protected Label Label16;
		protected TextBox txtCommencmentDt;
		protected Label Label11;
		protected DropDownList cboPFloanNature;
		protected Label Label4;
		protected TextBox txtPay;
		protected RequiredFieldValidator rfvBasic;
		protected Label Label13;
		protected DropDownList cboPFcategory;
		protected Label Label14;
		protected DropDownList cboPFloanPurpose;
		protected Label lblSanctionOrder;
		protected TextBox txtSanctionOrder;
		protected Label lblSanctionDate;
		protected TextBox txtSanctionDate;
		protected RequiredFieldValidator rfvtxtSancDate;
		protected RegularExpressionValidator Regularexpressionvalidator1;
		protected Label Label21;
		protected Label Label5;
		protected TextBox txtAGamt;
		protected RangeValidator rvdAgAmt;
		protected Label Label6;
		protected TextBox txtSubs;
		protected RangeValidator rvdSubs;
		protected Label Label7;
		protected TextBox txtRefund;
		protected RangeValidator rvdRefund;
		protected Label Label8;
		protected TextBox txtIDA;
		protected RangeValidator rvdIDA;
		protected Label Label22;
		protected Label Label9;
		protected TextBox txtWdl;
		protected RangeValidator rvdWdl;
		protected Label lblPrevloanamt;
		protected TextBox txtpendingloanamt;
		protected RangeValidator Rangevalidator1;
		protected Label Label23;
		protected Label Label10;
		protected TextBox txtBalance;
		protected RequiredFieldValidator rfvtxtbal;
		protected RangeValidator rvtxtBal;
		protected Label Label15;
		protected TextBox txtAdmissibleAmt;
		protected RangeValidator rvdSanctionedAmt;
		protected Label lblConamt;
		protected TextBox txtconamt;
		protected RangeValidator Rangevalidator2;
		protected Label Label19;
		protected TextBox txtnoinstall;
		protected RangeValidator Rangevalidator3;
		protected Label lblmonthlyrecovery;
		protected Label lblMessage;
		protected TextBox todaydate;
		protected HtmlGenericControl I1;
		protected Button btnSave;
		protected Button btnView;
		protected Label lblMessage1;
		protected LinkButton lbtnLookUp;
		protected PlaceHolder PlaceHolder1;
		protected CheckList CheckList1;
		protected ErrorLabel ErrorLabel1;
		protected Footer Footer1;


		/// <summary>
		/// Runs on every request, postbacks included; DoFormInit must come first so appMode is set,
		/// or the user is redirected, before any mode check below.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			DoFormInit();

			ErrorLabel1.Visible = false;
				I1.Visible = false;
			// Session["tokenno"] must be present here, since ToString on a missing entry throws
			// before any of the page is set up.
			DataSet DTEstab = venus.GetFromCounterStage(Session["tokenno"].ToString());
			if(DTEstab.Tables[0].Rows.Count != 0)
			{
				SubBillType = DTEstab.Tables[0].Rows[0]["BillSub1"].ToString();
				// For sub-bill 050400 the tapal panel and its validators are shown, and the fields
				// that txtTapalNo_TextChanged fills from the tapal record are locked: name,
				// retirement date, sanction date, consolidated amount, GPF number and suffix.
				if(SubBillType == "050400")
				{
					Panel11.Visible = true;
					txtName.Enabled = false;
					txtDOR.Enabled = false;
					txtSanctionDate.Enabled = false;
					txtconamt.Enabled = false;
					rfvtxtTapalDate.Visible=true;
					RequiredFieldValidator2.Visible=true;
					TextBox GPFNo= (TextBox) GPFNumber1.FindControl("txtGPFNo");
					DropDownList cboGPFSuffix = (DropDownList) GPFNumber1.FindControl("cboGpfSuffix");
					GPFNo.Enabled= false;
					cboGPFSuffix.Enabled = false;
				}
				else
				{
					Panel11.Visible = false;
					rfvtxtTapalDate.Visible=false;
					RequiredFieldValidator2.Visible=false;
				}
			}
			// Repeats the same layout choice from Session["tempbillsub1"]; because it runs after
			// the counter-stage block, it overrides that block's result when both are present.
			if(Session["tempbillsub1"] != null)
			{

				SubBillType =  Session["tempbillsub1"].ToString();
				if(SubBillType == "050400")
				{
					Panel11.Visible = true;
					txtName.Enabled = false;
					txtDOR.Enabled = false;
					txtSanctionDate.Enabled = false;
					txtconamt.Enabled = false;
					rfvtxtTapalDate.Visible=true;
					RequiredFieldValidator2.Visible=true;
					TextBox GPFNo= (TextBox) GPFNumber1.FindControl("txtGPFNo");
					DropDownList cboGPFSuffix = (DropDownList) GPFNumber1.FindControl("cboGpfSuffix");
					GPFNo.Enabled= false;
					cboGPFSuffix.Enabled = false;
				}
				else
				{
					Panel11.Visible = false;
					rfvtxtTapalDate.Visible=false;
					RequiredFieldValidator2.Visible=false;
				}
			}
				// The three lists must be bound before SelectAdmissiblePercentage, which reads the
				// selected nature and looks for a category item with the same value.
				if (!Page.IsPostBack)
				{
					txtpendingloanamt.Text="0";
					BindGpfLoanNature();
					BindGpfCategory();
					BindGpfLoanPurpose();
				    	  SelectAdmissiblePercentage(); 
				}


				// The form is populated only on first load and after the lists are bound, so the
				// FindByValue calls in PopulateForm4GpfAispf can match bound items; on postback
				// the posted values are kept.
				if (!Page.IsPostBack && (appMode== AppGlobal.APP_MODE.BILL_UPDATE || appMode== AppGlobal.APP_MODE.BILL_PASSING))
				{

					SetSaveButtonCaption();
				}

				if (!Page.IsPostBack)
				{
					// Runs after SetSaveButtonCaption, so for a PAO user of type Auditor4 the
					// caption always ends as "Show Checklist", which btnSave_Click maps only to
					// DisplayCheckList.
					if (Session["gPaoSto"].ToString().ToUpper().Trim()=="PAO")
					{
						AppGlobal.USER_TYPE usrType;
						usrType=(AppGlobal.USER_TYPE)(Session["userTypeid"]);
						if (AppGlobal.USER_TYPE.Auditor4==usrType)
						{
							AppGlobal ObjAppGlo = new AppGlobal();
							ObjAppGlo.HideControls4Auditor4(pnlControls);
							btnSave.Text ="Show Checklist";
						}
					}
				}

		} // end of page load

		/// <summary>
		/// Loads the system checklist rows for the bill type code with flag "S" into
		/// dtsyschecklist; when the call fails, the message goes to ErrorLabel1 and the table keeps
		/// its previous value.
		/// </summary>
		private void FillSystemObjectionList()
		{
			try
			{
				check = new CheckListBZ();
				dtsyschecklist=check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(),"S");
			}
			catch(Exception excp)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=excp.Message;
			}

		}

		/// <summary>
		/// Appends every checklist row whose first column equals orders: the id plus a comma to
		/// Session["Queryids"] and the text plus "&lt;br&gt;" to Session["Querytxt"]. For example,
		/// if "100" and then "102" match, Queryids becomes "100,102,". btnSave_Click resets both
		/// keys to "" first.
		/// </summary>
		private void FormSystemQuery(string orders)
		{
			try
			{
				if(dtsyschecklist.Rows.Count>0)
				{
					foreach(DataRow chkrow in dtsyschecklist.Rows)
					{
						if(chkrow[0].ToString()==orders)
						{
							Session["Queryids"]=Session["Queryids"]+chkrow[0].ToString()+",";
							Session["Querytxt"]=Session["Querytxt"] + chkrow[1].ToString() + "<br>";
						}
					}
				}
			}
			catch(Exception excp)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=excp.Message;

			}
		}


		/// <summary>
		/// Today's date is formatted and parsed back, which drops the time of day. A sanction date
		/// of today therefore compares equal and passes, and only a later day fails, with an alert
		/// and a label message.
		/// </summary>
		public  bool datecompare(DateTime date1)
		{
			
			string date2 = DateTime.Now.ToString("MM/dd/yyyy");

			if (DateTime.Compare(date1, Convert.ToDateTime(date2)) > 0) 
			{
				ErrorAlert("Sanction Date can not be greater than todays date");
				lblMessage.Text = "Sanction Date can not be greater than todays date";
				return false;
			}
			lblMessage.Text ="";
			return true;
		}
		/// <summary>
		/// Returns false, with an alert and label message, when date1 is earlier than date2, and
		/// returns true with the label cleared otherwise.
		/// </summary>
		public  bool comparecommdate(DateTime date1, DateTime date2)
		{
			if (DateTime.Compare(date1, date2) < 0) 
			{
				ErrorAlert("Commencement Date must be less than Retirement Date");
				lblMessage.Text = "Commencement Date must be less than Retirement Date";
				return false;
			}
			lblMessage.Text ="";
			return true;
		}
		/// <summary>
		/// The caption set here is the state btnSave_Click later branches on. The process and
		/// update branches test appMode, while the pass branch compares the raw Session["appmode"]
		/// value as a number.
		/// </summary>
		private void SetSaveButtonCaption()
		{
			try
			{

				if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
				{
					btnSave.Text = "Save";
					MakeControlsReadOnly(false);
				}
				else if (appMode== AppGlobal.APP_MODE.BILL_UPDATE)
				{
					btnSave.Text = "Update";
					PopulateForm4GpfAispf();
					MakeControlsReadOnly(false);
				}
				else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
				{
					btnSave.Text= "Pass";
					PopulateForm4GpfAispf();
					MakeControlsReadOnly(true);
				}


			}
			catch(Exception excp )
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=excp.Message;
			}
		}

		/// <summary>
		/// Reads the stored bill for the session token by column position: 1 and 2 are the GPF
		/// number and suffix, 3 to 11 are the personal and amount fields, 12, 14 and 15 select list
		/// items, and 21 to 26 are the pending amount, sanction, balance, admissible amount and
		/// installments. Null columns become empty text.
		/// </summary>
		private void PopulateForm4GpfAispf()
		{
			SqlDataReader oSqlDataReader = null;
			try
			{
				oSqlDataReader = venus.GpfAispfBillGet(Convert.ToInt64(Session["tokenno"]));

				if(oSqlDataReader.Read())
				{
					GPFNumber1.GpfNo  = oSqlDataReader.IsDBNull(1) ? "" :oSqlDataReader.GetString(1);
					GPFNumber1.GpfSuffix = oSqlDataReader.IsDBNull(2) ? "" :oSqlDataReader.GetString(2);
					txtName.Text = oSqlDataReader.IsDBNull(3) ? "" :oSqlDataReader.GetString(3);
					txtDOB.Text = oSqlDataReader.IsDBNull(4) ? "" :oSqlDataReader.GetValue(4).ToString();
					txtDOR.Text = oSqlDataReader.IsDBNull(5) ? "" :oSqlDataReader.GetValue(5).ToString();
					txtPay.Text = oSqlDataReader.IsDBNull(6) ? "" :oSqlDataReader.GetValue(6).ToString();
					txtAGamt.Text = oSqlDataReader.IsDBNull(7) ? "" :oSqlDataReader.GetValue(7).ToString();
					txtSubs.Text = oSqlDataReader.IsDBNull(8) ? "" :oSqlDataReader.GetValue(8).ToString();
					txtRefund.Text = oSqlDataReader.IsDBNull(9) ? "" :oSqlDataReader.GetValue(9).ToString();
					txtIDA.Text = oSqlDataReader.IsDBNull(10) ? "" :oSqlDataReader.GetValue(10).ToString();
					txtWdl.Text = oSqlDataReader.IsDBNull(11) ? "" :oSqlDataReader.GetValue(11).ToString();
					string gpfLoanNaturetype= oSqlDataReader.IsDBNull(12) ? "" :oSqlDataReader.GetString(12).ToString().Trim();
					// When the stored code is not in the list, FindByValue gives null, IndexOf
					// returns -1, and setting SelectedIndex to -1 clears the selection.
					ListItem item= cboPFloanNature.Items.FindByValue(gpfLoanNaturetype); 
					int  i= cboPFloanNature.Items.IndexOf(item);
					cboPFloanNature.SelectedIndex= i;



					txtCommencmentDt.Text= oSqlDataReader.IsDBNull(13) ? "": oSqlDataReader.GetValue(13).ToString();

					string gpfCategory = oSqlDataReader.IsDBNull(14) ? "":oSqlDataReader.GetString(14).ToString().Trim();
					ListItem item1= cboPFcategory.Items.FindByValue(gpfCategory); 
					int  i1= cboPFcategory.Items.IndexOf(item1);
					cboPFcategory.SelectedIndex= i1;

					string purposePF = oSqlDataReader.IsDBNull(15)? "" :oSqlDataReader.GetString(15).ToString().Trim();
					ListItem itemPF =cboPFloanPurpose.Items.FindByValue(purposePF.Trim());
					int  iPF= cboPFloanPurpose.Items.IndexOf(itemPF);
					cboPFloanPurpose.SelectedIndex =iPF;
					txtconamt.Text = oSqlDataReader.IsDBNull(16)? "":oSqlDataReader.GetValue(16).ToString();


					// Column 21 holds the stored pending loan amount, which is shown on the form.
					if(!oSqlDataReader.IsDBNull(21)) 
					{
						string pendingloan = oSqlDataReader.GetValue(21).ToString();
						txtpendingloanamt.Text = pendingloan;

					}



					txtSanctionOrder.Text = oSqlDataReader.IsDBNull(22) ? "":oSqlDataReader.GetString(22);
					txtSanctionDate.Text = oSqlDataReader.IsDBNull(23)? "" :oSqlDataReader.GetValue(23).ToString();
					txtBalance.Text = oSqlDataReader.IsDBNull(24) ? "" :oSqlDataReader.GetValue(24).ToString();
					// Admissible amount and installment count default to "0" rather than empty, so
					// the Convert calls in the save and update paths can parse them.
					txtAdmissibleAmt.Text = (oSqlDataReader.IsDBNull(25) ? "0" :oSqlDataReader.GetValue(25)).ToString();
					txtnoinstall.Text = (oSqlDataReader.IsDBNull(26) ? "0" :oSqlDataReader.GetValue(26)).ToString();
							
					// The tapal number and date come from a second reader, which the using block
					// disposes while the outer reader is still open.
					using(SqlDataReader ored = venus.GetTapalDetailsFromDCRG(Convert.ToInt64(Session["tokenno"])))
					{
						if(ored.Read())
						{
							txtTapalNo.Text = (ored.IsDBNull(0) ? "" :ored.GetString(0));
							txtTapalDate.Text = ored.IsDBNull(1) ? "" : ored.GetString(1);
						}
					}

				}
				oSqlDataReader.Close();
			}
			catch(Exception excp)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=excp.Message;
			}
			finally
			{
				// Disposing here also covers the paths where Read or a field conversion throws
				// before Close is reached.
				if (oSqlDataReader!=null) oSqlDataReader.Dispose();
			}

		}

		/// <summary>
		/// When true, locks the personal, amount, loan and sanction fields for passing; when false,
		/// unlocks them. In both cases cboPFcategory stays disabled and txtAdmissibleAmt stays
		/// read-only, since SelectAdmissiblePercentage and CalAdmissibleAmount set their values.
		/// </summary>
		private void MakeControlsReadOnly(bool readOnly)
		{
			if(readOnly) 
			{
				txtName.ReadOnly=true;
				txtDOB.ReadOnly =true;
				txtDOR.ReadOnly=true;
				txtPay.ReadOnly=true;
				txtAGamt.ReadOnly=true;
				txtSubs.ReadOnly=true;
				txtRefund.ReadOnly=true;
				txtIDA.ReadOnly=true;
				txtWdl.ReadOnly=true;
				cboPFloanNature.Enabled=false;
				txtCommencmentDt.ReadOnly=true;
				cboPFcategory.Enabled=false;
				cboPFloanPurpose.Enabled=false;
				txtAdmissibleAmt.ReadOnly=true;
				txtSanctionOrder.ReadOnly=true;
				txtSanctionDate.ReadOnly=true;
			}
			else
			{
				txtName.ReadOnly=false;
				txtDOB.ReadOnly =false;
				txtDOR.ReadOnly=false;
				txtPay.ReadOnly=false;
				txtAGamt.ReadOnly=false;
				txtSubs.ReadOnly=false;
				txtRefund.ReadOnly=false;
				txtIDA.ReadOnly=false;
				txtWdl.ReadOnly=false;
				cboPFloanNature.Enabled=true;
				txtCommencmentDt.ReadOnly=false;
				cboPFcategory.Enabled=false;
				cboPFloanPurpose.Enabled=true;
				txtAdmissibleAmt.ReadOnly=true;
				txtSanctionOrder.ReadOnly=false;
				txtSanctionDate.ReadOnly=false;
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
		/// The values are loan nature codes and the texts are percentages, so the category item
		/// that shares a value with a loan nature carries that nature's percentage.
		/// CalAdmissibleAmount drops the last character of the text and parses the rest as a
		/// number.
		/// </summary>
		private void BindGpfCategory() 

		{
			SqlDataReader GpfcatReader = venus.GetGpfCategory();
			cboPFcategory.DataSource = GpfcatReader;
			cboPFcategory.DataValueField = "NatureCode";
			cboPFcategory.DataTextField = "Percentage";
			cboPFcategory.DataBind();
			GpfcatReader.Close();

		}

		private void BindGpfLoanNature()
		
		{
			// The reader is closed only after DataBind has read all its rows into the list items.
			SqlDataReader GpfRdr = venus.GetGpfLoanNature();
			cboPFloanNature.DataSource = GpfRdr;
			cboPFloanNature.DataValueField = "NatureCode";
			cboPFloanNature.DataTextField = "NatureDesc";
			cboPFloanNature.DataBind();
			GpfRdr.Close();
				
		}
		private void BindGpfLoanPurpose()
		{
			// The placeholder with value "0" is inserted at index 0 after binding, so it comes
			// first; FormValidation treats SelectedIndex 0 or less as no purpose chosen.
			ListItem item= new ListItem("--Select Purpose--","0");

			SqlDataReader GpfPurposeRdr = venus.GetGpfLoanPurpose();
			cboPFloanPurpose.DataSource = GpfPurposeRdr;
			cboPFloanPurpose.DataValueField = "PurposeCode";
			cboPFloanPurpose.DataTextField = "PurposeDesc";
			cboPFloanPurpose.DataBind();
			GpfPurposeRdr.Close();
			cboPFloanPurpose.Items.Insert(0,item);
		}


		private void txtDOB_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Balance = AG amount + subscriptions + refunds + IDA − withdrawals; any field
		/// venus.checkNull reports as empty counts as 0. For example, 10000 + 2000 + 500 + 300 −
		/// 1000 = 11800.
		/// </summary>
		protected void txtBalAmtCalc_TextChanged(object sender, System.EventArgs e)
		{
			int sumA = 0 ;
			int sumB = 0 ;
			int sumC = 0 ;
			int sumD = 0 ;
			int sumE = 0 ;
			int sumBal=0;
			if(!venus.checkNull(txtAGamt.Text)) { sumA = Convert.ToInt32(txtAGamt.Text); }
			if(!venus.checkNull(txtSubs.Text)) { sumB = Convert.ToInt32(txtSubs.Text); }
			if(!venus.checkNull(txtRefund.Text)) { sumC = Convert.ToInt32(txtRefund.Text); }
			if(!venus.checkNull(txtIDA.Text)) { sumD = Convert.ToInt32(txtIDA.Text); }
			if(!venus.checkNull(txtWdl.Text)) { sumE = Convert.ToInt32(txtWdl.Text); }
			
			sumBal = sumA + sumB + sumC + sumD - sumE; 
			txtBalance.Text = Convert.ToString(sumBal);	
		}
		/// <summary>
		/// The order matters: the consolidated-amount check and input screening stop early, then
		/// the admissible amount is recomputed and the objection lists are reset before the caption
		/// decides the action.
		/// </summary>
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
            ErrorLabel1.ErrorText = "";
            try
            {
                // Check for Loan Nature and Consolidated amount

                 DropDownList cboBillSubCategory1 = ((DropDownList)BillInfo1.FindControl("cboBillSubCategory1"));
                // For sub-bill category 050100 the consolidated amount must equal bill amount plus
                // pending loan amount. For example, a bill of 50000 with 20000 pending needs
                // 70000; otherwise the user gets an alert and nothing is saved.
                if (cboBillSubCategory1.SelectedValue == "050100")
                {
                    if (txtconamt.Text != null)
                    {
                        if (Convert.ToInt64(txtconamt.Text) != Convert.ToInt64(BillInfo1.billAmount) + Convert.ToInt64(txtpendingloanamt.Text.Trim()))
                        {
                            ErrorAlert(" Consolidate Amount Should match with (Bill Amount + Loan Pending Amount) ");
                            return;
                        }
                    }
                    else
                    {
                        ErrorAlert(" Consolidate Amount Should match with (Bill Amount + Loan Pending Amount) ");
                        return;
                    }
                }

                lblMessage.Text = "";
                lblMessage1.Text = "";
                // The concatenated text of every entry field goes to ObjSec.PreventSqlInjection;
                // when it returns false, the user sees "Enter valid Input" and no save, update or
                // pass runs.
                if (!ObjSec.PreventSqlInjection(txtName.Text + txtDOR.Text + txtName.Text + txtSanctionOrder.Text +
                    txtAGamt.Text + txtRefund.Text + txtWdl.Text + txtBalance.Text + txtconamt.Text + txtDOB.Text + txtCommencmentDt.Text + txtPay.Text + txtSanctionDate.Text + txtSubs.Text + txtIDA.Text
                    + txtpendingloanamt.Text + txtAdmissibleAmt.Text + txtnoinstall.Text))
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                }

                // Recomputing before validation means FormValidation's 106 check and the stored
                // admissible amount both use the current balance and category.
                CalAdmissibleAmount();



                string strButTxt = null;

                strButTxt = btnSave.Text.ToUpper();

                // Both keys are reset and the checklist is loaded before any branch, so
                // FormSystemQuery starts from empty lists and has rows to match.
                Session["Queryids"] = "";
                Session["Querytxt"] = "";
                FillSystemObjectionList();//fill the objection list(System Generated)

                if (strButTxt == "Save".ToUpper())
                {
                    SaveBill();

                }
                else if (strButTxt == "Update".ToUpper())
                {
                    UpdateBill();
                }
                else if (strButTxt == "Pass".ToUpper())
                {
                    PassBill();
                }
                else if (strButTxt == "Show Checklist".ToUpper())
                {
                    DisplayCheckList();
                }
            }
            catch(Exception exp)
            {
                ErrorLabel1.ErrorText = exp.Message;
            }

		}


		/// <summary>
		/// A failed rule does not stop validation; it adds a checklist id through FormSystemQuery.
		/// The method returns false only when an exception is thrown, for example by date text that
		/// cannot be parsed, and then nothing is stored.
		/// </summary>
		private bool FormValidation()
		{
			try
			{
				if(txtSanctionOrder.Text.Trim().Length <=0)
				{
					FormSystemQuery("100");
				}

				// Loan natures other than f and r must have a purpose chosen, or objection 101 is
				// added.
				if(cboPFloanNature.SelectedItem.Value.ToLower()!="f" && cboPFloanNature.SelectedItem.Value.ToLower()!="r")
				{
					if(cboPFloanPurpose.SelectedIndex <=0)
					{
						FormSystemQuery("101");
					}


				}

                // Objection 106 is added when the bill amount is higher than the admissible amount
                // computed by CalAdmissibleAmount.
                if (BillInfo1.billAmount > Convert.ToDouble(txtAdmissibleAmt.Text))
                {
                    FormSystemQuery("106");
                }


				// Dates are typed day first: characters 0–1 are the day, 3–4 the month and 6–9 the
				// year. They are reordered to month/day/year before Convert.ToDateTime, so any
				// text shorter than 10 characters throws.
				DateTime datepf=Convert.ToDateTime(txtSanctionDate.Text.Substring(3,2) +"/"+ txtSanctionDate.Text.Substring(0,2) + "/" + txtSanctionDate.Text.Substring(6,4));
				DateTime datepfdor=Convert.ToDateTime(txtDOR.Text.Substring(3,2) +"/"+ txtDOR.Text.Substring(0,2) + "/" + txtDOR.Text.Substring(6,4));

				DateTime dateafterMonth=datepf.AddMonths(4);

				// For natures other than s and f, objection 102 is added when the sanction date
				// plus four months falls after the retirement date; for example, a sanction three
				// months before retirement raises it.
				if(cboPFloanNature.SelectedItem.Value.ToLower()!="s")
				{
					if(DateTime.Compare(dateafterMonth,datepfdor)>=1 && cboPFloanNature.SelectedItem.Value.ToLower()!="f")
					{ 
						FormSystemQuery("102");
					}
				}
				string GpfAdvDt;

				// For natures p, t, o and z, the previous advance date comes from
				// GetIndividualGpfDetails, and an empty result skips both checks. For p and o the
				// previous date plus one year must not be after the sanction date (103); for t and
				// z, plus six months (104).
				if(cboPFloanNature.SelectedItem.Value.ToLower()=="p" ||
					cboPFloanNature.SelectedItem.Value.ToLower()=="t" ||
					cboPFloanNature.SelectedItem.Value.ToLower()=="o" ||
					cboPFloanNature.SelectedItem.Value.ToLower()=="z")
				{
					GpfAdvDt= venus.GetIndividualGpfDetails(BillInfo1.TokenNo,GPFNumber1.GpfNo,GPFNumber1.GpfSuffix,cboPFloanNature.SelectedItem.Value);
					if(GpfAdvDt.Trim().Length>0)
	
					{
						DateTime GpfAdvDate=Convert.ToDateTime(GpfAdvDt);
						if(cboPFloanNature.SelectedItem.Value.ToLower()=="p" || cboPFloanNature.SelectedItem.Value.ToLower()=="o")
						{
							if(DateTime.Compare(GpfAdvDate.AddYears(1),datepf)>=1)//difference should be of one year
							{ 
								FormSystemQuery("103");
							}

						}

						if(cboPFloanNature.SelectedItem.Value.ToLower()=="t" || cboPFloanNature.SelectedItem.Value.ToLower()=="z")
						{
							if(DateTime.Compare(GpfAdvDate.AddMonths(6),datepf)>=1)//difference should be of six months
							{ 
								FormSystemQuery("104");
							}
						}
			
							
					}

				}
                // Objection 105 is added only when 90% of the balance equals the bill amount
                // exactly and retirement is less than a year after sanction. For example, a
                // balance of 100000 gives 90000, which matches a bill of 90000.
                double bal = Convert.ToDouble(txtBalance.Text);
                double billAmt =Convert.ToDouble(BillInfo1.billAmount);
                bal=bal*90/100;
				if( bal == billAmt)
				{
					if(DateTime.Compare(datepf.AddYears(1),datepfdor)>=1)
					{ 
						FormSystemQuery("105"); //one year before 
					}
				}
			
				return true;
			}
			catch(Exception exp)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=exp.Message;	
				return false;
			}
		}
		
		/// <summary>
		/// Steps run in this order: the sanction date must not be after today, no matching loan may
		/// already be drawn, then FormValidation, the insert, and the tapal link for filled tapal
		/// fields. The checklist is shown after the duplicate check passes, whatever validation
		/// returned.
		/// </summary>
		private void SaveBill()
		{

			if  (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3,2) +"/"+ txtSanctionDate.Text.Substring(0,2) + "/" + txtSanctionDate.Text.Substring(6,4)))==true)
			{
			try
			{
				// Convert the date to US format and pass to the count funtion
				DateTime sancdate;
				sancdate = new DateTime();
				sancdate = Convert.ToDateTime(FormatGivenDate(txtSanctionDate.Text));
				int count=0;
				//check the loan already drawn or not
				count = venus.GetGPFReccnt(GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, cboPFloanNature.SelectedValue, Convert.ToInt64(BillInfo1.TokenNo), sancdate);
				// A count of one or more means GetGPFReccnt found a record for this GPF number,
				// suffix, nature, token and sanction date, so the insert is skipped.
				if(count >= 1)
				{
					ErrorAlert("GPF already drawn.Click the lookup table");
					lblMessage.Text = "GPF already drawn";
					return;
				}

				if(FormValidation()==true)
				{
				
					venus.GpfAispfBillIns(BillInfo1.TokenNo, GPFNumber1.GpfNo, 
						GPFNumber1.GpfSuffix,
						txtName.Text, txtDOB.Text, txtDOR.Text, 
						Convert.ToInt32(txtPay.Text), Convert.ToInt32(txtAGamt.Text), 
						Convert.ToInt32(txtSubs.Text), Convert.ToInt32(txtRefund.Text), 
						Convert.ToInt32(txtIDA.Text), Convert.ToInt32(txtWdl.Text),
						cboPFloanNature.SelectedItem.Value, txtCommencmentDt.Text, 
						cboPFcategory.SelectedItem.Value,
						Convert.ToInt32(cboPFloanPurpose.SelectedItem.Value), 
						Convert.ToInt32(BillInfo1.billAmount), 
						Convert.ToInt32(txtconamt.Text), 
						Convert.ToInt32(txtpendingloanamt.Text), 
						txtSanctionOrder.Text, 
						txtSanctionDate.Text,BillInfo1.BillSub1SelectedValue,BillInfo1.BillSub2SelectedValue,Convert.ToInt16(Session["userTypeid"]),Session["userid"].ToString(),
						Convert.ToInt64(txtBalance.Text),
						Convert.ToInt64(txtAdmissibleAmt.Text), Convert.ToInt32(txtnoinstall.Text));
					// When both tapal fields are filled, the success message appears only if
					// UpdateTokenNoFinal_Settlement returns true; with no tapal data it appears
					// right after the insert.
					if(txtTapalDate.Text.Trim() != ""  && txtTapalNo.Text.Trim() != "")
					{
						if(venus.UpdateTokenNoFinal_Settlement(Convert.ToInt64(BillInfo1.TokenNo),txtTapalNo.Text,
							FormatGivenDate(txtTapalDate.Text),"GPF",Session["TOCode"].ToString()))
						{
							ErrorAlert("Data Saved successfully");
							lblMessage1.Text = "Data Saved successfully";
						}
					}
					else
					{
						ErrorAlert("Data Saved successfully");
						lblMessage1.Text = "Data Saved successfully";
					}
				}
				DisplayCheckList();

			}
			catch(Exception exp)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=exp.Message;
			}
			}
		}

		/// <summary>
		/// Resets the numeric fields to "0" rather than empty, so later Convert calls parse. It
		/// then shows or hides the tapal fields and validators by SubBillType, the same way
		/// Page_Load does.
		/// </summary>
		public void ClearForm()
		{
			txtTapalNo.Text = string.Empty;
			txtTapalDate.Text = string.Empty;
			txtName.Text = string.Empty;
			txtDOB.Text = "";
			txtDOR.Text = "";
			txtCommencmentDt.Text = "";
			txtPay.Text = "";
			txtSanctionOrder.Text="" ;
			txtSanctionDate.Text="";
			txtAGamt.Text = "0";
			txtSubs.Text = "0";
			txtRefund.Text = "0";
			txtIDA.Text = "0";
			txtWdl.Text = "0";
			txtBalance.Text = "0";
			txtconamt.Text = "0";
			txtpendingloanamt.Text = "0";
			txtnoinstall.Text = "0";
			txtAdmissibleAmt.Text = "0";
			txtTapalDate.CausesValidation = false;
			GPFNumber1.GpfNo = string.Empty;
			if(SubBillType == "050400")
			{
				txtTapalDate.Visible = true;
				txtTapalNo.Visible = true;
				lblTapalDate.Visible = true;
				lblTapalNo.Visible= true;
				txtName.Enabled = false;
				txtDOR.Enabled = false;
				txtSanctionDate.Enabled = false;
				txtconamt.Enabled = false;
				rfvtxtTapalDate.Visible=true;
				RequiredFieldValidator2.Visible=true;
			}
			else
			{
				txtTapalDate.Visible = false;
				txtTapalNo.Visible = false;
				lblTapalDate.Visible = false;
				lblTapalNo.Visible= false;
				rfvtxtTapalDate.Visible=false;
				RequiredFieldValidator2.Visible=false;
			}

		}//end of ClearForm
		/// <summary>
		/// Follows the same duplicate check and validation as SaveBill. Here the dates are parsed
		/// with a day/month/year short date pattern and passed as DateTime values, while SaveBill
		/// passes the raw text.
		/// </summary>
		private void UpdateBill()
		{
			
			DateTimeFormatInfo dateFormat = new DateTimeFormatInfo();
			dateFormat.ShortDatePattern = "dd/MM/yyyy";

			try
			{
				bool updated = false;

				DateTime sancdate;
				sancdate = new DateTime();
				sancdate = Convert.ToDateTime(FormatGivenDate(txtSanctionDate.Text));
				int count=0;
				//check the loan already drawn or not
				count = venus.GetGPFReccnt(GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, cboPFloanNature.SelectedValue,  Convert.ToInt64(BillInfo1.TokenNo), sancdate);
				if(count >= 1)
				{
					ErrorAlert("GPF already drawn.Click the lookup table");
					lblMessage.Text = "GPF already drawn";
					return;
				}
	
				if(FormValidation()==true)
				{
					updated = venus.GpfAispfBillUpt(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo,
						GPFNumber1.GpfSuffix, 
						txtName.Text,Convert.ToDateTime(txtDOB.Text.Trim(),dateFormat), Convert.ToDateTime(txtDOR.Text.Trim(),dateFormat),
						Convert.ToInt32(txtPay.Text), Convert.ToInt32(txtAGamt.Text),
						Convert.ToInt32(txtSubs.Text), Convert.ToInt32(txtRefund.Text),
						Convert.ToInt32(txtIDA.Text), Convert.ToInt32(txtWdl.Text),
						cboPFloanNature.SelectedItem.Value, Convert.ToDateTime(txtCommencmentDt.Text.Trim(),dateFormat),cboPFcategory.SelectedItem.Value,
						Convert.ToInt32(cboPFloanPurpose.SelectedItem.Value),
						Convert.ToInt32(BillInfo1.billAmount), Convert.ToInt32(txtconamt.Text),
						Convert.ToInt32(txtpendingloanamt.Text), txtSanctionOrder.Text,
						Convert.ToDateTime(txtSanctionDate.Text.Trim(),dateFormat),BillInfo1.BillSub1SelectedValue,BillInfo1.BillSub2SelectedValue,Convert.ToInt16(Session["userTypeid"]),Session["userid"].ToString(),  Convert.ToInt64 (txtBalance.Text),Convert.ToInt64(txtAdmissibleAmt.Text), Convert.ToInt32(txtnoinstall.Text));
					
					// When GpfAispfBillUpt returns false, only the failure message is shown and
					// the tapal record is not touched.
					if(updated==false)
					{ 
						ErrorAlert("Updation failed.");
						lblMessage.Text = "Updation failed.";
					}

                    else if((txtTapalDate.Text.Trim() != "" && txtTapalNo.Text.Trim() != ""))
                    {
                        if (venus.UpdateTokenNoFinal_Settlement(Convert.ToInt64(BillInfo1.TokenNo), txtTapalNo.Text,
                            FormatGivenDate(txtTapalDate.Text), "GPF", Session["TOCode"].ToString()))
                        {
                            ErrorAlert("Bill Updated.");
                            lblMessage1.Text = "Bill Updated.";
                        }
                    }
                    else
                    {
                        ErrorAlert("Bill Updated.");
                        lblMessage1.Text = "Bill Updated.";
                    }


				}

				DisplayCheckList();
				
			}
			catch(Exception exp)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=exp.Message;
			}
		}

		/// <summary>
		/// A user whose type id equals the session audit level plus one is treated as the last
		/// audit level. For example, level 3 makes type 4 last. Only that user is blocked by
		/// existing objections, and only that user has them moved after passing.
		/// </summary>
		private void PassBill()
		{
			int userType=Convert.ToInt32(Session["userTypeid"]);
			int gLevel=Convert.ToInt32(Session["gAuditLevel"])+1;
			if(userType==gLevel)
			{
				if(common.CheckLastLevelAuditBillPass((BillInfo1.TokenNo),userType)==true)
				{
					ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
					return ;
				}


			}
			bool passed =false;

			passed= common.DoBillPass((BillInfo1.TokenNo), Convert.ToInt16(Session["userTypeid"]));	
			if(passed)
			{
				ErrorAlert("Bill passed");
				if(userType==gLevel)
				{
					common.MovePassedBillObjections(BillInfo1.TokenNo);
				}
				// After a pass, the token is cleared and the mode reset to update before
				// redirecting to the audit default page.
				Session["Tokenno"] = "";
				Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
				Response.Redirect("../Audit/AuditDefault.aspx");
				return;

			}
			else  
			{
				// This message is shown whenever DoBillPass returns false.
				ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");	
				lblMessage.Text ="Pass Order should be entered before Auditor-3 Bill passing";
			}
		}


		/// <summary>
		/// Single quotes become double quotes so the message cannot end the JavaScript string
		/// literal early. Every call uses the key "change", and ClientScript keeps only the first
		/// script registered per type and key, so only the first alert of a request is emitted.
		/// </summary>
		private void ErrorAlert(string errMessage)
		{
			errMessage = errMessage.Replace("'","\"");
			StringBuilder sb = new StringBuilder();
			sb.Append("<script language='JavaScript'>\n");


			sb.Append("alert('"); 
			sb.Append(errMessage);
			sb.Append("');");

			sb.Append("\n </script>");

			ClientScript.RegisterStartupScript(this.GetType(),  "change", sb.ToString());
		}

		/// <summary>
		/// The same bill type code goes to CheckList1 and to Session["BillType"]; the grid is bound
		/// before its checkboxes are hidden and the objections are filled in.
		/// </summary>
		private void DisplayCheckList()
		{
			CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
			Session["BillType"] = BillInfo1.GetBillTypeCode4Query();
			CheckList1.BindDataGrid();
			CheckList1.ToHideCheckBox(); 
			CheckList1.FillBillObjections();
		}

		/// <summary>
		/// Sets today's date text on every request. When the session has no app mode, the user is
		/// redirected to login, and the return skips the cast that would fail on null.
		/// </summary>
		private void DoFormInit()
		{
			todaydate.Text=System.DateTime.Now.ToString("dd/MM/yyyy");
			
			object objAppMode = Session["appmode"];
			if (objAppMode==null)
			{

				Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
				return;				
			}
			//The App Mode - in Session
			appMode=(AppGlobal.APP_MODE)(objAppMode);
			
		}


		/// <summary>
		/// Toggles on ViewState["lookup"]. When it is empty, null or "N", the LookUp control is
		/// loaded into PlaceHolder1 with the GPF number and suffix, and the flag becomes "Y". The
		/// next click only sets "N", and because dynamically added controls are not recreated on
		/// postback, the grid is not shown.
		/// </summary>
		protected void lbtnLookUp_Click(object sender, System.EventArgs e)
		{
			string lookAvail = (string)ViewState["lookup"]; 
			if(lookAvail == "" || lookAvail =="N" || lookAvail == null)
			{
				string gpf = GPFNumber1.GpfNo;
				string  suffix = GPFNumber1.GpfSuffix;
				
				string[] gpfinfo={gpf, suffix};
				string ctlName="../UserControls/LookUp.ascx";
				LookUp look=(LookUp)Page.LoadControl(ctlName);
				PlaceHolder1.Controls.Add(look);
				look.procedureName="LookUpGpfAispfTpf";
				look.paramValues=gpfinfo;
				look.Visible=true;
				look.BindDataGrid(); 
				ViewState["lookup"] ="Y";
			}
			else
			{
				ViewState["lookup"] = "N";
			}
		}

		/// <summary>
		/// Selects the category item whose value equals the chosen loan nature code. The current
		/// item is deselected first because a DropDownList throws when two items are selected. When
		/// no category matches, the null from FindByValue throws and the message appears as an
		/// alert.
		/// </summary>
		private void SelectAdmissiblePercentage()
		{
			try
			{
				string loantype= cboPFloanNature.SelectedItem.Value.ToString().Trim();
				cboPFcategory.SelectedItem.Selected =false;
				cboPFcategory.Items.FindByValue(loantype).Selected=true;

			} 
			catch(Exception exp)
			{
				ErrorAlert(exp.Message);
			}
		}
		/// <summary>
		/// For natures t and z, consolidated amount = pending loan amount + bill amount, for
		/// example 20000 + 50000 = 70000; any other nature sets it to 0.
		/// </summary>
		private void CalConsoildateAmount()
		{
			double calConsoildateAmt =0;
			try
			{
				if (cboPFloanNature.SelectedItem.Value.ToLower() ==  "t" ||  cboPFloanNature.SelectedItem.Value.ToLower() == "z" )
				{
					calConsoildateAmt = Convert.ToDouble(txtpendingloanamt.Text.ToString())+BillInfo1.billAmount;
					txtconamt.Text=calConsoildateAmt.ToString();
				}
				else
				{
					txtconamt.Text=calConsoildateAmt.ToString();
				}
			} 
				
			catch(Exception exp)
			{
				ErrorAlert(exp.Message);
			}
		}

		/// <summary>
		/// Admissible amount = balance × category percentage / 100, rounded with Math.Round's
		/// default round-half-to-even. For example, 11800 at 75 gives 8850. A balance of zero or
		/// less leaves the existing value in place.
		/// </summary>
		private void CalAdmissibleAmount()
		{
			double Total;
			double AmountCalc = 0;
			int per=0;
			string tempVar="";
			try
			{
				Total = Convert.ToDouble(txtBalance.Text);

				if( Total > 0 )
				{
					tempVar=cboPFcategory.SelectedItem.Text;
					tempVar = tempVar.Substring(0,tempVar.Length-1);
					per = Convert.ToInt16( tempVar);
					AmountCalc = (Total * per)/100;
					AmountCalc = System.Math.Round (AmountCalc);
					txtAdmissibleAmt.Text=AmountCalc.ToString();
				}
			}
			catch(Exception exp)
			{
				ErrorAlert(exp.Message);
			}
		}

		/// <summary>
		/// Natures f and r disable the purpose list; s forces purpose "6" and disables the list,
		/// clearing the old selection first; any other nature enables it. The percentage must be
		/// selected before CalAdmissibleAmount, which reads the category text.
		/// </summary>
		protected void cboPFloanNature_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(cboPFloanNature.SelectedItem.Value.ToUpper() == "F" || cboPFloanNature.SelectedItem.Value.ToUpper() == "R" )
				{
					cboPFloanPurpose.Enabled = false;
				}
				else if(cboPFloanNature.SelectedItem.Value.ToUpper() == "S" )
				{
					cboPFloanPurpose.SelectedIndex = -1;
					cboPFloanPurpose.Items.FindByValue("6").Selected = true;
					cboPFloanPurpose.Enabled = false;
					SelectAdmissiblePercentage();
				}
				else
				{
					cboPFloanPurpose.Enabled = true;
				}
				SelectAdmissiblePercentage();
				CalConsoildateAmount();
				CalAdmissibleAmount();
			}
			catch(Exception exp)
			{
				ErrorLabel1.ErrorText= exp.Message.ToString();
				
			}
		}

		/// <summary>
		/// Consolidated amount is recomputed first because CalculateMonthlyRecovery divides
		/// txtconamt.
		/// </summary>
		protected void txtpendingloanamt_TextChanged(object sender, System.EventArgs e)
		{
			CalConsoildateAmount();
			CalculateMonthlyRecovery();
		}

		protected void txtBalance_TextChanged(object sender, System.EventArgs e)
		{
			CalAdmissibleAmount();
		}

		protected void txtnoinstall_TextChanged(object sender, System.EventArgs e)
		{
			CalculateMonthlyRecovery();
		}
		/// <summary>
		/// Applies only to nature t and uses integer division, so 70000 over 24 installments shows
		/// 2916. With zero or fewer installments the label is left as it was.
		/// </summary>
		private void CalculateMonthlyRecovery()
		{
			int noinstall=0;
			long monthlyrecovery=0;
			long fconamt;

			try
			{
				if(cboPFloanNature.SelectedItem.Value.ToLower() == "t")
				{
					noinstall =  Convert.ToInt16(txtnoinstall.Text);
					fconamt = Convert.ToInt64(txtconamt.Text);
					if( noinstall > 0)
					{
						monthlyrecovery=fconamt/noinstall;

						lblmonthlyrecovery.Text="Monthly Recovery Amount is :- "+monthlyrecovery;
						lblmonthlyrecovery.Visible=true;
					}
				}

			}
			catch(Exception exp)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=exp.Message;
			}
		}
		/// <summary>
		/// A tapal date is required first; without one, the number is cleared and the user is
		/// alerted. A matching record for the number, date, "GPF" and the session TO code fills the
		/// GPF, name, retirement, amount and sanction fields.
		/// </summary>
		protected void txtTapalNo_TextChanged(object sender, System.EventArgs e)
		{

			if(txtTapalDate.Text.Trim() == "")
			{
				txtTapalNo.Text = "";
				ErrorAlert("Enter Tapal date");
				return;
			}
			try
			{

				if(txtTapalNo.Text == "")
				{
					ErrorAlert("Enter Tapal Number");
					return;
				}
				DataSet tapaldetls = common.GetDetailsFinal_Settlement(txtTapalNo.Text, FormatGivenDate(txtTapalDate.Text),
					"GPF",Session["TOCode"].ToString());
				if(tapaldetls.Tables[0].Rows.Count != 0)
				{
					txtTapalDate.Text = tapaldetls.Tables[0].Rows[0]["TapalDate"].ToString();
					string ppogpfno = tapaldetls.Tables[0].Rows[0]["PPOGPFNo"].ToString();
					// PPOGPFNo is split at '-' into GPF number and suffix; a value with no '-'
					// makes index 1 throw, and the message goes to lblMessage.
					string[] ppogpfno1 = ppogpfno.Split(new char[] {'-'});

					GPFNumber1.GpfNo = ppogpfno1[0].ToString();
					GPFNumber1.GpfSuffix = ppogpfno1[1].ToString();
					txtName.Text = tapaldetls.Tables[0].Rows[0]["Name"].ToString();
					txtDOR.Text = tapaldetls.Tables[0].Rows[0]["DOR"].ToString();
					txtconamt.Text = tapaldetls.Tables[0].Rows[0]["Amount"].ToString();
					txtSanctionOrder.Text = tapaldetls.Tables[0].Rows[0]["AGAuthNo"].ToString();
					txtSanctionDate.Text = tapaldetls.Tables[0].Rows[0]["AGAuthDate"].ToString();
				}

			}
			catch(Exception exp)
			{
				lblMessage.Text = exp.Message;
			}


		}
		/// <summary>
		/// Turns day/month/year text into month/day/year, reading characters 0–1, 3–4 and 6–9;
		/// blank text gives "", and non-blank text shorter than 10 characters throws.
		/// </summary>
		private string FormatGivenDate(string _strDate)
		{
			if (_strDate.Trim().Length>0)
			{
				return _strDate.Substring(3,2) + "/" + _strDate.Substring(0,2) + "/" + _strDate.Substring(6,4);								
			}
			else
				return "";
		}
		/// <summary>
		/// Points I1's src at the report server's GPF advance register report, passing the bill's
		/// DO code and the session TO code as query parameters, and makes it visible.
		/// </summary>
		protected void btnView_Click(object sender, System.EventArgs e)
		{

            string doname = BillInfo1.DOCode.ToString();
            I1.Visible = true;
            I1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fGetGPFAdvanceRegister&rs:Command=Render&DOCode=" + doname + "&TOCode=" + Session["TOCode"].ToString();

		}
	}



}
