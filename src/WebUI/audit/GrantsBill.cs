/*
 * Records a grants bill (sanction order, sanction date, gross amount and deductions) against the
 * bill token shown in BillInfo1, and later updates it or passes it along the audit chain. Each
 * request starts in Page_Load, where DoFormInit reads the mode from session. On the first request
 * in update or passing mode, SetSaveButtonCaption loads the stored bill and sets the button
 * caption. btnSave_Click uses that caption as its state: after checking the bill amount, it sends
 * Save, Update, Pass or Show Checklist to the matching method. Messages reach the browser as
 * alerts through ErrorAlert and also appear in the page labels.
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
	///		Summary description for GrantsBill.
	/// </summary>
	public class GrantsBill : System.Web.UI.Page
	{
		private const string LoanNatureID = "G";

		/// <summary>
		/// Business object used to read, insert and update grants bill rows.
		/// </summary>
		VenusBZ venus = new VenusBZ();
		CommonBZ  common = new CommonBZ();
		/// <summary>
		/// Copied from Session["appmode"] by DoFormInit on every request; the caption and loading
		/// decisions read it.
		/// </summary>
		private AppGlobal.APP_MODE appMode;
		protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
		protected System.Web.UI.WebControls.Label lblSanctionOrder;
		protected System.Web.UI.WebControls.TextBox txtSanctionOrder;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfdSanctionOrder;
		protected System.Web.UI.WebControls.Label lblSanctionDate;
		protected System.Web.UI.WebControls.TextBox txtSanctionDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionDate;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
		protected System.Web.UI.WebControls.Label lblGrossAmount;
		protected System.Web.UI.WebControls.TextBox txtGross;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvdGross;
		protected System.Web.UI.WebControls.Label lblDeduction;
		protected System.Web.UI.WebControls.TextBox txtDeductions;
		protected System.Web.UI.WebControls.RangeValidator rngtxtdeductions;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.TextBox todaydate;
		protected System.Web.UI.WebControls.Button btnSave;
		protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
		protected bravoDor.WebUI.UserControls.CheckList CheckList1;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected System.Web.UI.WebControls.Label lblMessage1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
		protected System.Web.UI.WebControls.Panel pnlControls;	

		
		
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Hidden at the start of every request, so only errors raised during this request are
			// shown.
			ErrorLabel1.Visible = false;
			this.DoFormInit();
			
			// Update and passing modes set the caption and load the bill on the first request only.
			if(!Page.IsPostBack && 
				(appMode == AppGlobal.APP_MODE.BILL_UPDATE || 
				appMode == AppGlobal.APP_MODE.BILL_PASSING))
			{
				this.SetSaveButtonCaption();
			}
			// For a PAO user of type Auditor4, the panel's data controls are hidden and the
			// caption becomes Show Checklist. This runs after SetSaveButtonCaption, so this
			// caption wins and the button only displays the checklist.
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
		/// Compares against today at midnight, built by formatting now as month/day/year and
		/// parsing it back. Any time today passes and only a later day fails; a failure shows both
		/// an alert and the lblMessage text.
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
					this.PopulateForm4GrantsBill();					
					this.MakeControlsReadOnly(false);
				}
				else if(Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
				{
					this.btnSave.Text = "Pass";
					this.PopulateForm4GrantsBill();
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
		/// Reads one row for the session token: column 1 fills the sanction order, 2 the date, 3
		/// gross and 4 deductions. The deduction text is also kept in Session["deductionamt"].
		/// Errors go to ErrorLabel1, and the reader is disposed in finally.
		/// </summary>
		private void PopulateForm4GrantsBill()
		{
			SqlDataReader dr = null;

			try
			{
				dr = venus.GrantsBRGet (Convert.ToInt64(Session["tokenno"]));
				if (dr.Read())
				{
					
					this.txtSanctionOrder.Text = (dr.IsDBNull(1)?"":dr.GetString(1));
					this.txtSanctionDate.Text = (dr.IsDBNull(2)?"":dr.GetValue(2).ToString());
					this.txtGross.Text = (dr.IsDBNull(2)?"0":dr.GetValue(3).ToString());
					this.txtDeductions.Text = (dr.IsDBNull(2)?"0":dr.GetValue(4).ToString());
					this.Session["deductionamt"]=this.txtDeductions.Text;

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
		}//End of PopulateForm4GrantsBill()
		

		/// <summary>
		/// Only the sanction order and date are locked; gross and deductions stay editable in every
		/// mode.
		/// </summary>
		private void MakeControlsReadOnly(bool readOnly)
		{
			if(readOnly)
			{
				this.txtSanctionOrder.ReadOnly = true;
				this.txtSanctionDate.ReadOnly = true;
			
			}
			else
			{
				this.txtSanctionOrder.ReadOnly = false;
				this.txtSanctionDate.ReadOnly = false;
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

		private void GetGrantsBill()
		{
			venus.GetGrantsBr(BillInfo1.TokenNo);
		}//End of GetGrantsBill()

		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			lblMessage.Text = "";
			string strDesc=null;
			strDesc= btnSave.Text.ToUpper();
		
			// A blank gross or deduction becomes "0" before parsing, so an empty field counts as
			// zero instead of failing the conversion.
			txtGross.Text =(txtGross.Text.Trim().Length == 0)?"0":txtGross.Text;
			txtDeductions.Text =(txtDeductions.Text.Trim().Length == 0)?"0":txtDeductions.Text;
					
			this.Session["deductionamt"]= txtDeductions.Text;
			
			double billamt= BillInfo1.billAmount;
			double grossamt = Convert.ToDouble(txtGross.Text);
			double	 deductionamt;
			if(txtDeductions.Text==null || txtDeductions.Text.Length<1)
			{
				deductionamt=0;
			}
			else
			{
				// The deduction is parsed as a double, like gross.
				deductionamt=Convert.ToDouble(txtDeductions.Text);
			}
			lblMessage.Text = "";
			
		// The action runs only when the bill amount equals gross minus deductions exactly. For
		// example, a bill of 9000 with gross 10000 and deductions 1000 proceeds; deductions of 900
		// give 9100, show the mismatch alert, and nothing is saved.
		if(billamt==grossamt-deductionamt)
		{		
			try
			{
				// The caption is compared upper-cased, so it must match one of the four captions
				// this page assigns to btnSave.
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
			catch(Exception error)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = error.Message ;
			}
			
		}
		else
		{

			this.ErrorAlert("Incorrect Gross and Deduction Values");
			lblMessage.Text = "Incorrect Gross and Deduction Values";	
			return;

		}

		}

			
		private void SaveBill()
		{
			bool isSuccess = false;
			// The sanction date text is expected as day/month/four-digit year. Characters 3–4, 0–1
			// and 6–9 are reordered into month/day/year before parsing, and text shorter than ten
			// characters makes Substring throw.
			DateTime date1 = Convert.ToDateTime (txtSanctionDate.Text.Substring(3,2)+"/"+txtSanctionDate.Text.Substring(0,2)+"/"+txtSanctionDate.Text.Substring(6,4));
			if(datecompare(date1))
			{
				
				try
				{
					isSuccess =false;
					// Gross and deductions are sent as Int64, so Convert.ToInt64 rejects decimal
					// text here even though the amount check accepted it. A false result is
					// reported as an already sanctioned loan, and the checklist is not shown.
					isSuccess = venus.GrantsBRIns (Convert.ToInt64(this.BillInfo1.TokenNo), this.txtSanctionOrder.Text, this.txtSanctionDate.Text,this.BillInfo1.BillSub1SelectedValue,this.BillInfo1.BillSub2SelectedValue,Convert.ToInt16(Session["userTypeid"]),(Session["userid"]).ToString(),Convert.ToInt64(this.txtGross.Text),Convert.ToInt64(this.txtDeductions.Text));
					if(!isSuccess)
					{
						this.ErrorAlert("Loan Already Sanctioned");
						lblMessage.Text = "Loan Already Sanctioned";	
						return;
					}
					else
					{
						this.ErrorAlert("Data saved");
						lblMessage1.Text = "Data saved";	
					}
					this.DisplayCheckList();
				}

				catch(Exception error)
				{
					ErrorLabel1.Visible=true;
					ErrorLabel1.ErrorText = error.Message ;
				}

			}
		}//End of SaveBill()

		private void UpdateBill()
		{
			DateTime date1 = Convert.ToDateTime (txtSanctionDate.Text.Substring(3,2)+"/"+txtSanctionDate.Text.Substring(0,2)+"/"+txtSanctionDate.Text.Substring(6,4));
			if(datecompare(date1))
			{
				try
				{
					bool isSuccess = false;
					// Same arguments as the insert; a false result reports a failed update and
					// returns before the checklist is shown.
					isSuccess = venus.GrantsBRUpt (Convert.ToInt64(this.BillInfo1.TokenNo), this.txtSanctionOrder.Text, this.txtSanctionDate.Text,this.BillInfo1.BillSub1SelectedValue,this.BillInfo1.BillSub2SelectedValue,Convert.ToInt16(Session["userTypeid"]),(Session["userid"]).ToString(),Convert.ToInt64(this.txtGross.Text),Convert.ToInt64(this.txtDeductions.Text));
					if(!isSuccess)
					{
						this.ErrorAlert("Updation failed.");
						lblMessage.Text = "Updation failed.";	
						return;
					}
					else
					{
						this.ErrorAlert("Data Updated.");
						lblMessage1.Text = "Data Updated.";	
					}
					this.DisplayCheckList();
				
				}
				catch(Exception error)
				{
					ErrorLabel1.Visible=true;
					ErrorLabel1.ErrorText = error.Message ;
				}

			}
		}//End of UpdateBill()

		private void PassBill()
		{
			// A user type equal to gAuditLevel plus one marks the last audit level; for example,
			// gAuditLevel 2 makes user type 3 the last level. At that level, any objection found
			// by CheckLastLevelAuditBillPass blocks passing.
			int userTypeId=Convert.ToInt32(Session["userTypeid"]);
			int auditLevel=Convert.ToInt32(Session["gAuditLevel"])+1;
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
			// On success, a last-level pass also moves the bill's objections. The token is then
			// cleared, the mode reset to update, and the user redirected to the audit default
			// page. A false result is shown as a missing pass order.
			isSuccess = commonBZ.DoBillPass (this.BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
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
			// Single quotes become double quotes so the message cannot end the JavaScript string
			// literal. The fixed key "change" means RegisterStartupScript keeps only the first
			// alert registered in a request.
			errMessage = errMessage.Replace("'","\"");
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("<script language='JavaScript'>\n");
			sb.Append("alert('");
			sb.Append(errMessage);
			sb.Append("');");
			sb.Append("\n </script>");
			this.ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
		}//End of ErrorAlert(string errMessage)

		private void DoFormInit()
		{

			todaydate.Text= DateTime.Now.ToString("dd/MM/yyyy");
			
			// A missing Session["appmode"] sends the user to the login page with a session-expired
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
	}//End of public class GrantsBill : System.Web.UI.Page
}//End of namespace bravoDor.WebUI.audit
