/*
 * Records a handloom loan bill (GPF number, sanction order and date, loan type, installment count,
 * authority and basic pay) against the bill token in BillInfo1, then updates or passes it through
 * audit. Page_Load binds the loan-type list first. On the first request in update or passing mode,
 * it then loads the stored row, so the saved loan type can be selected. btnSave_Click clears the
 * session objection strings and runs the loan amount checks, which append system objections to
 * them. It then dispatches on the button caption to save, update, pass or show the checklist. The
 * checks record objections but never stop the chosen action.
 */
namespace bravoDor.WebUI.audit
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using bravoDor.BusinessRules;
	/// <summary>
	///		Summary description for HandLoomLoan.
	/// </summary>
	public class HandLoomLoan : System.Web.UI.Page
	{
		CommonBZ  common = new CommonBZ();
		PlutoBZ pluto = new PlutoBZ();	
		/// <summary>
		/// Maximum installment count for the selected loan type, as text. GetHandloomAdvance fills
		/// it and FormValidationforLoanAmt reads it.
		/// </summary>
		private string _strnoinstall="";
		private AppGlobal.APP_MODE appMode;
		/// <summary>
		/// System checklist rows, with the code in column 0 and the text in column 1.
		/// FillSystemObjectionList loads them on each click and FormSystemQuery searches them.
		/// </summary>
		protected System.Data.DataTable dtsyschecklist ;
		CheckListBZ check;

		protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
		protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
		protected System.Web.UI.WebControls.Panel pnlControls;	
		protected bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;
		protected System.Web.UI.WebControls.Label lblFormSanctionOrder;
		protected System.Web.UI.WebControls.TextBox txtSanctionOrder;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionOrder;
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.WebControls.TextBox txtSanctionDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionDate;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
		
		
		protected System.Web.UI.WebControls.Label lblLoanType;
		protected System.Web.UI.WebControls.DropDownList cboLoanType;
		protected System.Web.UI.WebControls.Label lblnoinstall;
		protected System.Web.UI.WebControls.TextBox txtnoinstall;
		protected System.Web.UI.WebControls.RequiredFieldValidator reqinstallment;
		protected System.Web.UI.WebControls.Label lblBasic;
		protected System.Web.UI.WebControls.TextBox txtBasic;
		protected System.Web.UI.WebControls.RequiredFieldValidator reqbasicda;
		protected System.Web.UI.WebControls.Label lblAuthority;
		protected System.Web.UI.WebControls.TextBox txtAuthority;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.TextBox todaydate;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		protected bravoDor.WebUI.UserControls.CheckList CheckList1;		
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected System.Web.UI.WebControls.Label lblMessage1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
	
		/// <summary>
		///		Occurs when the Page is loaded on client
		/// </summary>
		/// <param name="sender">
		///		reference to the caller
		/// </param>
		/// <param name="e">
		///		Event Parameters
		/// </param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.DoFormInit();
			this.ErrorLabel1.Visible =false;
			appMode = (AppGlobal.APP_MODE)Session["appmode"];

			// The list must be bound before SetSaveButtonCaption runs, because loading a stored
			// bill selects the loan type by value from these items.
			if(!Page.IsPostBack)
			{
				this.BindHandLoomLoanType();
			}

			// The form is loaded only on the first request in update or pass mode.
			if(!Page.IsPostBack && 
				(appMode == AppGlobal.APP_MODE.BILL_UPDATE || 
				appMode == AppGlobal.APP_MODE.BILL_PASSING))
			{
				this.SetSaveButtonCaption();
			}
			
			// An Auditor4 user in a PAO session gets the panel hidden and the Show Checklist
			// caption, which overrides the caption set just above.
			if(!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")  
			{
				AppGlobal.USER_TYPE action = (AppGlobal.USER_TYPE)Session["userTypeid"];
				if (AppGlobal.USER_TYPE.Auditor4 == action) 
				{
					AppGlobal global = new AppGlobal();
					global.HideControls4Auditor4 (pnlControls);
					this.btnSave.Text = "Show Checklist"; 
				}
			}

		}//End of Page_Load(object sender, System.EventArgs e)

		/// <summary>
		/// Passes any sanction date up to and including today at midnight; a later date shows an
		/// alert and lblMessage text and returns false.
		/// </summary>
		public bool datecompare(DateTime date1)
		{
		string str=(DateTime.Now).ToString("MM/dd/yyyy");
		if (DateTime.Compare(date1, Convert.ToDateTime(str)) > 0)
		{
		this.ErrorAlert("Sanction Date can not be greater than todays date");
		lblMessage.Text = "Sanction Date can not be greater than todays date";	
		return false;
		}
		else
		{
		lblMessage.Text= "";
		return true; 	
		}
		}//End of datecompare(DateTime date1)

		/// <summary>
		///		Displays the caption to the Save button based on the value 
		///		stored in the appMode private variable and populates the appropriate
		///		data if the appMode is Update or Passing
		/// </summary>
		private void SetSaveButtonCaption()
		{
			try
			{
				if(appMode == AppGlobal.APP_MODE.BILL_PROCESS)
				{
					this.btnSave.Text = "Save";

					this.MakeControlsReadOnly(false);
				}
				else if(appMode == AppGlobal.APP_MODE.BILL_UPDATE)
				{
					this.btnSave.Text = "Update";
					this.PopulateForm4HandLoomLoan();					
					this.MakeControlsReadOnly(false);
				}
				else if(Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
				{
					this.btnSave.Text = "Pass";
					this.PopulateForm4HandLoomLoan();
					this.MakeControlsReadOnly(true);
				}
			}
			catch(Exception error)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = error.Message ;
			}
		}//End of SetSaveButtonCaption()

		/// <summary>
		/// Column map: 1 GPF number, 2 suffix, 3 sanction order, 4 date, 5 loan type, 7
		/// installments, 8 authority, 9 basic; column 6 is not read. The loan type is matched by
		/// value in the bound list. If it is absent, FindByValue gives null and IndexOf gives -1,
		/// which clears the selection.
		/// </summary>
		private void PopulateForm4HandLoomLoan()
		{
			SqlDataReader dr = null;

			try
			{
				dr = pluto.HandLoomLoanBRGet (Convert.ToInt64(Session["tokenno"]));
				if (dr.Read())
				{
					
					this.GPFNumber1.GpfNo = (dr.IsDBNull(1)?"":dr.GetString(1));
					this.GPFNumber1.GpfSuffix = (dr.IsDBNull(2)?"":dr.GetString(2));
					this.txtSanctionOrder.Text = (dr.IsDBNull(3)?"":dr.GetString(3));
					this.txtSanctionDate.Text = (dr.IsDBNull(4)?"":dr.GetValue(4).ToString());
					string myLoanType=  (dr.IsDBNull(5)?"":dr.GetString(5).ToString());
					ListItem li = this.cboLoanType.Items.FindByValue(myLoanType);
					this.cboLoanType.SelectedIndex = this.cboLoanType.Items.IndexOf(li);
					this.txtnoinstall.Text = (dr.IsDBNull(7)?"":dr.GetValue(7).ToString());
					this.txtAuthority.Text = (dr.IsDBNull(8)?"":dr.GetValue(8).ToString());
					this.txtBasic.Text = (dr.IsDBNull(9)?"":dr.GetValue(9).ToString());
				}
			}
			catch(Exception error)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = error.Message ;
			}
			finally
			{
				if (dr != null)
				{
					dr.Dispose();
				}
			}
		}//End of PopulateForm4HandLoomLoan()

		/// <summary>
		/// Binds the reader's LoanType values and LoanDesc texts. The reader can be read through
		/// only once, and it is closed in finally even if binding throws.
		/// </summary>
		private void BindHandLoomLoanType()
		{
			SqlDataReader sqlDR = pluto.GetHandLoomLoanType();
			try
			{
				this.cboLoanType.DataSource = sqlDR;
				this.cboLoanType.DataValueField = "LoanType";
				this.cboLoanType.DataTextField = "LoanDesc";
				this.cboLoanType.DataBind();
			}
			finally
			{
				if (sqlDR != null)
				{
					sqlDR.Close();
				}
			}


		}//End of BindHandLoomLoanType()

		/// <summary>
		/// If the lookup fails, the error is shown and _strnoinstall keeps its previous value,
		/// which is empty on a fresh request. Converting that empty value in
		/// FormValidationforLoanAmt then throws and is caught there.
		/// </summary>
		private void GetHandloomAdvance()
		{
			try
			{
				_strnoinstall= pluto.GetHandloomAdvance (this.cboLoanType.SelectedItem.Value).ToString();
			}
			catch(Exception error)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = error.Message ;
			}
		}//End of GetHandloomAdvance()
		/// <summary>
		/// Passing mode locks the sanction order, date, loan type and GPF combo; installments,
		/// basic and authority stay editable.
		/// </summary>
		private void MakeControlsReadOnly(bool readOnly)
		{
			if(readOnly)
			{
				this.txtSanctionOrder.ReadOnly = true;
				this.txtSanctionDate.ReadOnly = true;
				this.cboLoanType.Enabled = false;
				this.GPFNumber1.EnableCombo = false;
			}
			else
			{
				this.txtSanctionOrder.ReadOnly = false;
				this.txtSanctionDate.ReadOnly = false;
				this.cboLoanType.Enabled = true;

				this.GPFNumber1.EnableCombo = true;
			}

		}//End of MakeControlsReadOnly(bool readOnly)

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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion

		/// <summary>
		/// Loads the system checklist of kind "S" for BillInfo1's bill type code. If this fails,
		/// dtsyschecklist stays null for this request, and FormSystemQuery's catch reports the
		/// resulting error.
		/// </summary>
		private void FillSystemObjectionList()
		{
			try
			{
				check=new CheckListBZ();
				dtsyschecklist=check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(),"S");
			}
			catch(Exception error)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = error.Message ;
			}
		}


		/// <summary>
		/// For each row whose code equals orders, the code is appended to Session["Queryids"] with
		/// a trailing comma and its text to Session["Querytxt"] with a &lt;br&gt; break. For
		/// example, codes 102 then 101 give "102,101,".
		/// </summary>
		private void FormSystemQuery(string orders)
		{
			try
			{
				if(dtsyschecklist.Rows.Count > 0)
				{
					foreach(DataRow systemDR in dtsyschecklist.Rows)
					{
						if( systemDR[0].ToString()==orders)
						{
							Session["Queryids"] = Session["Queryids"] + systemDR[0].ToString() + ",";
							Session["Querytxt"] = Session["Querytxt"] + systemDR[1].ToString() + "<br>";
						}
					}
				}
			}
			catch(Exception error)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = error.Message ;
			}
		}//End of FormSystemQuery(string orders)

		protected void btnSave_Click(object sender, System.EventArgs e)
		{

			string strDesc=null;
			strDesc= btnSave.Text.ToUpper();
			// Both strings are reset on every click, so objections come only from this click's
			// checks.
			this.Session["Queryids"]="";
			this.Session["Querytxt"]="";

			// The checklist must be loaded before FormValidation looks codes up in it.
			FillSystemObjectionList();
			this.FormValidation();		
			if (strDesc=="Save".ToUpper())
			{
				SaveBill();
			}
			else if (strDesc=="Update".ToUpper())
			{
				UpdateBill();
			}
			else if(strDesc=="Pass".ToUpper())
			{
				PassBill();
			}
			else if(strDesc=="Show Checklist".ToUpper())
			{
				this.DisplayCheckList();
			}
			
		}

		private void FormValidation()
		{
			try
			{
				this.FormValidationforLoanAmt();
			}
			catch(Exception error)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = error.Message ;

			}

		}//End of FormValidation()


		/// <summary>
		/// Runs two checks. The bill amount must not exceed basic times installments, else
		/// objection 102. The installment count must not exceed the loan type's maximum, else
		/// objection 101. For example, basic 5000 with 10 installments allows 50000, so a bill of
		/// 60000 adds 102; with a maximum of 12, entering 15 installments adds 101. An exception,
		/// such as from empty basic text, skips the remaining checks and shows in ErrorLabel1.
		/// </summary>
		private void FormValidationforLoanAmt()
		{

			double billamt=0;
			long instno=0;
			try
			{
				GetHandloomAdvance();
				
				billamt=this.BillInfo1.billAmount;
				// The installment count is parsed without throwing; empty or non-numeric text
				// counts as zero, so both checks below still run.
				long.TryParse(this.txtnoinstall.Text, out instno);
				if(billamt > (Convert.ToDouble(this.txtBasic.Text)*instno))
				{
				this.FormSystemQuery("102");
				}
			
				if(instno > Convert.ToInt16(_strnoinstall))
				{
				this.FormSystemQuery("101");
				}
			
			}
			catch(Exception error)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = error.Message ;
			}
		}


		private void SaveBill()
		{	
			try
			{
				// Day/month/year text is reordered into month/day/year before parsing; text
				// shorter than ten characters throws, and the catch below reports it.
				DateTime date1= Convert.ToDateTime (txtSanctionDate.Text.Substring(3,2)+"/"+txtSanctionDate.Text.Substring(0,2)+"/"+txtSanctionDate.Text.Substring(6,4));
				if(datecompare(date1))
				{
				// A true result from GetGpfNoCheck for this GPF number, suffix and loan type lets
				// the insert run; false is reported as already sanctioned, and the checklist is
				// not shown. Convert.ToInt32 rounds the bill amount to a whole number, and the
				// installment and basic text must parse as whole numbers.
				if(pluto.GetGpfNoCheck(this.GPFNumber1.GpfNo,this.GPFNumber1.GpfSuffix,this.cboLoanType.SelectedItem.Value))
				{
				pluto.HandLoomLoanBRIns(Convert.ToInt64(this.BillInfo1.TokenNo), this.GPFNumber1.GpfNo, this.GPFNumber1.GpfSuffix, this.txtSanctionOrder.Text, this.txtSanctionDate.Text, this.cboLoanType.SelectedItem.Value, Convert.ToInt32(this.BillInfo1.billAmount), this.BillInfo1.BillSub1SelectedValue, this.BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), Convert.ToInt16(this.txtnoinstall.Text), this.txtAuthority.Text, Convert.ToInt64(this.txtBasic.Text) );
			
				this.ErrorAlert("Data Saved");
				lblMessage1.Text = "Data Saved";
				}
				else
				{
				this.ErrorAlert("Loan Already Sanctioned");
				lblMessage.Text = "Loan Already Sanctioned";
				return;
				}
				DisplayCheckList();
				 

				}
			}
			catch(Exception error)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = error.Message ;
			}
		}//End of SaveBill()

		private void UpdateBill()
		{
			try
			{
				DateTime date1= Convert.ToDateTime (txtSanctionDate.Text.Substring(3,2)+"/"+txtSanctionDate.Text.Substring(0,2)+"/"+txtSanctionDate.Text.Substring(6,4));
				if(datecompare(date1))
					{
						bool isSuccess = false;

						isSuccess =false;
						isSuccess = pluto.HandLoomLoanBRUpt (Convert.ToInt64(this.BillInfo1.TokenNo), this.GPFNumber1.GpfNo, this.GPFNumber1.GpfSuffix, this.txtSanctionOrder.Text, this.txtSanctionDate.Text, this.cboLoanType.SelectedItem.Value, Convert.ToInt32(this.BillInfo1.billAmount), this.BillInfo1.BillSub1SelectedValue, this.BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), Convert.ToInt16(this.txtnoinstall.Text), this.txtAuthority.Text ,Convert.ToInt64(this.txtBasic.Text) ); 
						// Unlike SaveBill, a failed update still goes on to show the checklist.
						if(!isSuccess)
						{
							this.ErrorAlert("Updation failed.");
							lblMessage.Text = "Updation failed.";	
						}
						else
						{
							this.ErrorAlert("Data Updated.");
							lblMessage1.Text = "Data Updated.";	
						}
						DisplayCheckList();
				
					}
			}
			catch(Exception error)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = error.Message ;
			}
		}//End of UpdateBill()

		private void PassBill()
		{
			int userTypeId=Convert.ToInt32(Session["userTypeid"]);
			int auditLevel=Convert.ToInt32(Session["gAuditLevel"])+1;
			// A user type equal to gAuditLevel plus one is the last audit level; there, existing
			// objections block the pass before DoBillPass is called.
			if(userTypeId==auditLevel)
			{
				if(common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo,userTypeId))
				{
					this.ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
					return;
				}
			}
			bool isSuccess = false;
			CommonBZ commonBZ = new CommonBZ();
			isSuccess = commonBZ.DoBillPass (this.BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
			// On success, a last-level pass moves the objections, clears the token, resets the
			// mode to update and redirects to the audit default page.
			if(isSuccess)
			{
				this.ErrorAlert("Bill passed");
				if(userTypeId==auditLevel)
				{
					common.MovePassedBillObjections(BillInfo1.TokenNo);
				}

				this.Session["Tokenno"]= "";
				this.Session["appmode"]= AppGlobal.APP_MODE.BILL_UPDATE;
				this.Response.Redirect("../Audit/AuditDefault.aspx");
			}
			else			
			{
				this.ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
				lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";	
			}
			
		}//End of PassBill()

			private void ErrorAlert(string errMessage)
		{
			// Quotes are swapped so the message stays inside the JavaScript string. Only the first
			// alert registered under the key "change" in a request is kept.
			errMessage = errMessage.Replace("'","\"");
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("<script language='JavaScript'>\n");
			sb.Append("alert('");
			sb.Append(errMessage);
			sb.Append("');");
			sb.Append("\n </script>");
			this.ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
		}//End of ErrorAlert(string errMessage)

		protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{

			// ViewState["lookup"] toggles the lookup grid. When it is empty, null or "N", the grid
			// is loaded and set to "Y"; otherwise it is set back to "N". Because the control is
			// added only inside this handler, it is absent on the next postback, so the second
			// click hides it.
			string strLookup = (string)ViewState["lookup"];
			if(strLookup == "" || strLookup == "N" || strLookup == null)
			{

				string txtGPFNo = GPFNumber1.GpfNo;
				string txtGPFSuffix = GPFNumber1.GpfSuffix;
				string[] myInputFields ;
				myInputFields = new string[] {txtGPFNo,txtGPFSuffix};
			
				string strUserControl_Path = "../UserControls/LookUp.ascx";
				bravoDor.WebUI.UserControls.LookUp myDataGrid1 =  (bravoDor.WebUI.UserControls.LookUp) LoadControl(strUserControl_Path);
				this.PlaceHolder1.Controls.Add(myDataGrid1);
			
				// The lookup runs the LookUpKhadi procedure with the current GPF number and suffix
				// as its parameter values.
				myDataGrid1.procedureName = "LookUpKhadi";
				myDataGrid1.paramValues = myInputFields;
				myDataGrid1.Visible = true;
				myDataGrid1.BindDataGrid();
				ViewState["lookup"] = "Y";
			}
			else
			{
				ViewState["lookup"]= "N";
			}
		}//End of ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)


		private void DoFormInit()
		{
			todaydate.Text= System.DateTime.Now.ToString("dd/MM/yyyy");
			// A missing Session["appmode"] redirects to the login page with a session-expired
			// message; otherwise appMode is set from it.
			object appObj = Session["appmode"];
			if(appObj==null)
			{
				this.Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
				return;
			}
			appMode = (AppGlobal.APP_MODE)appObj;
		}//End of DoFormInit()

		private void DisplayCheckList()
		{
			// Uses the bill type code from BillInfo1, then binds the grid, hides its checkboxes
			// and fills existing objections, in that order.
			CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
			CheckList1.BindDataGrid(); 
			this.CheckList1.ToHideCheckBox();
			this.CheckList1.FillBillObjections();
		}
	}//End of public class HandLoomLoan : System.Web.UI.Page
}//End of namespace bravoDor.WebUI.audit
