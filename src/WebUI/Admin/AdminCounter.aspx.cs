/*
 * Loads an existing counter-stage bill by token number and lets an admin change its DO code, DP
 * code, bill type, amount, ECS flag and counter ID. On first load it binds the token-year, STO,
 * bill-type and drawing-officer lists. It then restores the DO code, DP code and bill type from
 * session and runs the cascade SyncDOCodeAndDOCombo, PopulateDPCode, PopulateSubDPCode and
 * SelectDPCodes. Searching builds a numeric token from the year, the STO code and the zero-padded
 * number, fills the text boxes from the record and switches the button to Update. Update runs
 * ValidateForm's DP-code, bill-type and budget checks before calling AdminCounterStageUpt. The
 * session keys gDOCode, gDPCode and gBillTypeCode carry these selections between requests.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Admin
{
	public class AdminCounter : System.Web.UI.Page
	{
		private MasterBZ bz=new MasterBZ();
		private CommonBZ common=new CommonBZ();
		private CounterBZ counter=new CounterBZ();
		private Security ObjSec=new Security();
		private ReceiptsBZ receipts = new ReceiptsBZ();
		/// <summary>
		/// Set by GetFullTokenNo and read by GetTokenDetails within the same request; as an
		/// ordinary page field it does not survive a postback.
		/// </summary>
		private long tokenNo;
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected System.Web.UI.WebControls.Label lblFormTitle;
		protected System.Web.UI.WebControls.Label lblTokenNo;
		protected System.Web.UI.WebControls.DropDownList CboTokenYear;
		protected System.Web.UI.WebControls.DropDownList DrpStocode;
		protected System.Web.UI.WebControls.TextBox txtTokenNo;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label lblDOCode;
		protected System.Web.UI.WebControls.TextBox txtDOCode;
		protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
		protected System.Web.UI.WebControls.Label lblDPCode;
		protected System.Web.UI.WebControls.TextBox txtDPCode;
		protected System.Web.UI.WebControls.DropDownList cbodpcode;
		protected System.Web.UI.WebControls.DropDownList drpsubdpcode;
		protected System.Web.UI.WebControls.Label lblBillType;
		protected System.Web.UI.WebControls.TextBox txtBillType;
		protected System.Web.UI.WebControls.DropDownList cboBillType;
		protected System.Web.UI.WebControls.Label lblEcs;
		protected System.Web.UI.WebControls.DropDownList CboEcs;
		protected System.Web.UI.WebControls.Label lblBillAmount;
		protected System.Web.UI.WebControls.TextBox txtBillAmount;
		protected System.Web.UI.WebControls.Label lblCounterID;
		protected System.Web.UI.WebControls.TextBox txtCounterID;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.DataGrid dgItems;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
	
		/// <summary>
		/// Error and message displays are reset on every request, but binding runs only on first
		/// load. Order matters here: the year and STO lists must exist before GetTokenYearStocode
		/// selects from them. The bill-type and drawing-officer lists must also be bound before the
		/// cascade reads their selections.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible=false;
			lblMessage.Text="";
			if (!IsPostBack)
			{
				try
				{
					
					BindSTOCode();
					BindFinancialYear();
					GetTokenYearStocode();
					BindBillTypes();
					BindDDOCodes();
					// A missing session value leaves the box empty, so SyncDOCodeAndDOCombo then
					// takes the code from the drawing-officer list's selected entry.
					txtDOCode.Text=((Session["gDOCode"]==null)?"":Session["gDOCode"].ToString());
					txtDPCode.Text=((Session["gDPCode"]==null)?"":Session["gDPCode"].ToString());
					SyncDOCodeAndDOCombo();
					PopulateDPCode();
					PopulateSubDPCode();
					SelectDPCodes();
					LocateCursor(this.txtTokenNo.ID);

				}
				catch(Exception ex)
				{
					ErrorLabel1.ErrorText = ex.Message.ToString();
				}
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);

		}
		#endregion

		/// <summary>
		/// Binds directly from the reader and closes it, then SelectItem restores the bill type
		/// chosen earlier in this session.
		/// </summary>
		private void BindBillTypes()
		{
			SqlDataReader dr=counter.GetBillType();

			cboBillType.DataSource=dr;
			cboBillType.DataValueField="BillType";
			cboBillType.DataTextField="BillDesc";
			cboBillType.DataBind();
			dr.Close();
			SelectItem();
		}

		private void SelectItem()
		{
			if(cboBillType.Items.Count>0)
			{
				if(Session["gBillTypeCode"]!=null)
				{
					// If the stored code is not in the list, FindByValue gives null, IndexOf
					// returns -1 and the selection is cleared.
					ListItem li=cboBillType.Items.FindByValue((string)Session["gBillTypeCode"]);
					cboBillType.SelectedIndex=cboBillType.Items.IndexOf(li);
				}
			}
		}

		private void BindDDOCodes()
		{
			// The drawing-officer list is scoped by the session's TOCode; a missing TOCode throws
			// here and Page_Load shows the message.
			SqlDataReader dr=counter.GetAllDOCodes(Session["TOCode"].ToString());
			cboDrawingOfficer.DataSource=dr;
			cboDrawingOfficer.DataValueField="DOCode";
			cboDrawingOfficer.DataTextField="DODesc";
			cboDrawingOfficer.DataBind();
			dr.Close();
		}

		/// <summary>
		/// Inserts a counter-stage row from the text boxes and reports CounterStageIns's boolean
		/// result; the Convert calls throw on empty or non-numeric text.
		/// </summary>
		public void SaveRecord()
		{
			if(bz.CounterStageIns(Convert.ToInt64(txtTokenNo.Text.ToString()),
				txtDPCode.Text.ToString(), txtDOCode.Text.ToString(),
				txtBillType.Text, Convert.ToInt64(txtBillAmount.Text.ToString()),Convert.ToInt32(txtCounterID.Text.ToString())))
			{
				lblMessage.Text="Saved successfully.";					
			}
			else
			{
				lblMessage.Text="Saving failed...";	
			}
		}

		/// <summary>
		/// ValidateForm must pass first. A counter.m_budgetflg value of "1" then blocks the write
		/// with a message. Otherwise the update takes the bill type and ECS values from their
		/// combos rather than from txtBillType.
		/// </summary>
		public void UpdateRecord()
		{
			if(ValidateForm())
			{
				string x;
				x=counter.m_budgetflg;
				if(x == "1")
				{
					lblMessage.Text="Bill amount Exeeds the quarter Amount";
				}
				else
				{
					bz.AdminCounterStageUpt(Convert.ToInt64(txtTokenNo.Text),
						txtDPCode.Text, txtDOCode.Text,
						cboBillType.SelectedItem.Value, Convert.ToInt64(txtBillAmount.Text),Convert.ToInt32(txtCounterID.Text),this.CboEcs.SelectedItem.Value );
					lblMessage.Text="you changed DOCODE/DPCODE/BILLAMOUNT for the passed bill";
				}
				// Stored whenever validation passes, including when the budget flag blocked the
				// update.
				Session["billamt"]=txtBillAmount.Text;
			}	
		}

		/// <summary>
		/// All six text inputs are joined and passed to PreventSqlInjection, and a false result
		/// stops before any work. The button caption selects the action; search and grid edit set
		/// it to Update, and cancel sets it back to Save.
		/// </summary>
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			lblMessage.Text=null;
			if(!ObjSec.PreventSqlInjection(txtTokenNo.Text + txtDOCode.Text + txtDPCode.Text + txtBillType.Text + txtBillAmount.Text + txtCounterID.Text))
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}
			try
			{
				if(btnSave.Text.ToUpper()=="SAVE")
				{
				}
				else if(btnSave.Text.ToUpper()=="UPDATE")
				{
					UpdateRecord();
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = ex.Message;
			}
		}

		protected void btnSearch_Click(object sender, System.EventArgs e)
		{
			if(!ObjSec.PreventSqlInjection(txtTokenNo.Text + txtDOCode.Text + txtDPCode.Text + txtBillType.Text + txtBillAmount.Text + txtCounterID.Text))
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}
			try
			{
				// tokenNo must be built before GetTokenDetails reads it.
				tokenNo=GetFullTokenNo();
				GetTokenDetails();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = ex.Message;
			}
		}

		/// <summary>
		/// Copies grid cells into the text boxes, skipping cells 5 and 6. An empty cell renders as
		/// "&amp;nbsp;" and becomes an empty string. The token box is then locked so the key stays
		/// fixed while in Update mode.
		/// </summary>
		private void dgItems_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			txtTokenNo.Text = ((e.Item.Cells[1].Text=="&nbsp;")?"":e.Item.Cells[1].Text);
			txtDPCode.Text = ((e.Item.Cells[2].Text=="&nbsp;")?"":e.Item.Cells[2].Text);

			txtDOCode.Text = ((e.Item.Cells[3].Text=="&nbsp;")?"":e.Item.Cells[3].Text);
			txtBillType.Text = ((e.Item.Cells[4].Text=="&nbsp;")?"":e.Item.Cells[4].Text);
			txtBillAmount.Text = ((e.Item.Cells[7].Text=="&nbsp;")?"":e.Item.Cells[7].Text);
			txtCounterID.Text = ((e.Item.Cells[8].Text=="&nbsp;")?"":e.Item.Cells[8].Text);

			txtTokenNo.Enabled = false;
			btnSave.Text = "Update";
		      
		}

		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			ClearForm();
			txtTokenNo.Enabled = true;
			btnSave.Text = "Save";
			lblMessage.Text="";
			LocateCursor(this.txtTokenNo.ID);
		}

		/// <summary>
		/// Unlike ClrForm, this also clears the token number and the ECS selection.
		/// </summary>
		private void ClearForm()
		{
			txtTokenNo.Text = "";
			txtDPCode.Text = "";
			txtDOCode.Text = "";
			txtBillType.Text = "";
			txtBillAmount.Text = "";
			txtCounterID.Text="";
			CboEcs.SelectedIndex=-1;
		}

		private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgItems.CurrentPageIndex = e.NewPageIndex;
		}

		protected void dgItems_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

	


		#region GetToken
		/// <summary>
		/// Input longer than 15 characters is rejected before any lookup, and only the first row
		/// from CounterGet is used. After loading, the cascade reruns so the DP combos match the
		/// loaded DO code and bill type.
		/// </summary>
		private void GetTokenDetails()
		{
			if(txtTokenNo.Text.Length>15)
			{
				lblMessage.Text="Enter only Part of the Token Number";
				return;
			}
			lblMessage.Text="";
			ClrForm();
			using(SqlDataReader dr=bz.CounterGet(tokenNo))
			if(dr.Read())
			{
				txtTokenNo.Text=(dr.IsDBNull(0)?"":dr.GetValue(0).ToString());
				txtDPCode.Text=(dr.IsDBNull(1)?"":dr.GetString(1));

				txtDOCode.Text=(dr.IsDBNull(2)?"":dr.GetString(2));
				txtBillType.Text=(dr.IsDBNull(3)?"":dr.GetString(3));
				txtBillAmount.Text=(dr.IsDBNull(4)?"":dr.GetValue(4).ToString());
				txtCounterID.Text=(dr.IsDBNull(5)?"":dr.GetValue(5).ToString());
				// Clearing first means that marking the found item as selected leaves a single
				// selected item. If the stored ECS value is not in the list, FindByValue returns
				// null and the caller's catch shows the error.
				CboEcs.SelectedIndex=-1;
				CboEcs.Items.FindByValue(dr["ecs"].ToString()).Selected=true;
				string strBillType=(dr.IsDBNull(3)?"":dr.GetString(3));
				ListItem li=cboBillType.Items.FindByValue(strBillType);
				cboBillType.SelectedIndex=cboBillType.Items.IndexOf(li);

				SyncDOCodeAndDOCombo();
				PopulateDPCode();
				PopulateSubDPCode();
				btnSave.Text="Update";

			}
			else
			{
				lblMessage.Text="Token Number not found";
			}
		}
		#endregion 

		/// <summary>
		/// Leaves the token number and ECS selection untouched, while GetTokenDetails overwrites
		/// the token box when a record is found.
		/// </summary>
		private void ClrForm()
		{
			txtDPCode.Text = null;
			txtDOCode.Text = null;
			txtBillType.Text = null;
			txtBillAmount.Text = null;
			txtCounterID.Text = null;
		}

		#region GetTokenNo
		/// <summary>
		/// Pads the typed number to seven digits and prefixes the year and STO values. For example,
		/// year "12", STO "3" and token "45" give "1230000045", which is 1230000045. Longer input
		/// is not cut, and non-digit or overflowing text makes Convert.ToInt64 throw.
		/// </summary>
		private long GetFullTokenNo()
		{
			string TokenNo=null;
			TokenNo=txtTokenNo.Text.ToString();
			TokenNo=TokenNo.PadLeft(7,'0');
			TokenNo = CboTokenYear.SelectedItem.Value.ToString()+DrpStocode.SelectedItem.Value.ToString()+TokenNo;
			return Convert.ToInt64(TokenNo);
		}
		#endregion 

		/// <summary>
		/// Remembers the typed DO code in session and reruns the whole cascade so the DP lists
		/// follow it.
		/// </summary>
		protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
		{
			Session["gDOCode"]=txtDOCode.Text;
			SyncDOCodeAndDOCombo();
			PopulateDPCode();
			PopulateSubDPCode();
			SelectDPCodes();
		}

		/// <summary>
		/// Blanking the text box makes SyncDOCodeAndDOCombo copy the code from the combo's new
		/// selection.
		/// </summary>
		protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtDOCode.Text="";
			SyncDOCodeAndDOCombo();
			PopulateDPCode();
			PopulateSubDPCode();
			SelectDPCodes();
		}

		/// <summary>
		/// The DP list depends on the bill type, DO code and TOCode. Errors go to the error label
		/// instead of being thrown, so the rest of the cascade still runs.
		/// </summary>
		private void PopulateDPCode()
		{
			try
			{
				using(SqlDataReader rdrDPCode=counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value,txtDOCode.Text,Session["TOCode"].ToString()))
				{
					cbodpcode.DataSource=rdrDPCode;
					cbodpcode.DataValueField="DPCode";
					cbodpcode.DataTextField="DPCode"; 
					cbodpcode.DataBind();
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}

		private void PopulateSubDPCode()
		{
			try
			{ 
				// When no DP code is selected, an empty string is passed as the DP filter.
				using(SqlDataReader rdrSubDPCode=counter.GetSubDPCode(cboBillType.SelectedItem.Value,((cbodpcode.SelectedIndex.ToString()!="-1")?cbodpcode.SelectedItem.Value:""),txtDOCode.Text,Session["TOCode"].ToString()))
				{
					drpsubdpcode.DataSource=rdrSubDPCode;
					drpsubdpcode.DataValueField="DPCode";
					drpsubdpcode.DataTextField="DPCode";
					drpsubdpcode.DataBind();
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}

		/// <summary>
		/// Queries the DP codes again only to test whether any exist. If they do and sub codes are
		/// listed, txtDPCode becomes the DP text followed by the sub-code text and is then
		/// validated. Otherwise txtDPCode is cleared and a missing-master message is shown.
		/// </summary>
		private void SelectDPCodes()
		{
			try
			{
				using(SqlDataReader rdrDPCode=counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value,txtDOCode.Text,Session["TOCode"].ToString()))
				{
					if(rdrDPCode.Read() && drpsubdpcode.Items.Count>0)
					{
						txtDPCode.Text=cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
						CheckDPCode();
					}
					else
					{
						string strDoCode=txtDOCode.Text;
						txtDPCode.Text="";
						lblMessage.Text="DPCodes Master Entry for " + strDoCode + " not entered";
						return ;
					}
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}

		/// <summary>
		/// A DP code is valid only when GetDPCode returns a non-empty string. Null, empty or an
		/// exception all give false, and ValidateForm stops on that false.
		/// </summary>
		private bool CheckDPCode()
		{
			try
			{
				string strDPChk=null;
				string strMajHead=txtDPCode.Text;
				strDPChk=counter.GetDPCode(strMajHead);
				if(strDPChk==null || strDPChk=="")
				{
					lblMessage.Text="DP Code "+txtDPCode.Text+" is not valid.";
					return false;
				}
				else
				{

					if(strDPChk!=null)
					{
						lblMessage.Text="";
						return true;
					}
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
			return false;
		}

		/// <summary>
		/// Empty text takes the combo's value and saves it to session. Otherwise the upper-cased
		/// text must match a combo value: for example, "ab12" selects the item "AB12", and no match
		/// clears both the text and the combo with a message.
		/// </summary>
		private void SyncDOCodeAndDOCombo()
		{
			lblMessage.Text="";
			if(txtDOCode.Text=="" || txtDOCode.Text==null)
			{
				txtDOCode.Text=cboDrawingOfficer.SelectedItem.Value;
				Session["gDOCode"]=this.txtDOCode.Text;
			}
			else 
			{
				ListItem liDOCode = cboDrawingOfficer.Items.FindByValue(this.txtDOCode.Text.ToUpper());
				int idx=cboDrawingOfficer.Items.IndexOf(liDOCode);
				if(idx>=0)
				{
					cboDrawingOfficer.SelectedIndex = idx;
				}
				else
				{
					lblMessage.Text=txtDOCode.Text + " is not valid.";
					cboDrawingOfficer.SelectedIndex=-1;
					txtDOCode.Text="";
				}
			}
			txtDOCode.Text=txtDOCode.Text.ToUpper();
		}

		/// <summary>
		/// Single quotes become double quotes so the message cannot close the JavaScript string
		/// early. The fixed key "change" means only one such alert is registered per response.
		/// </summary>
		private void ErrorAlert(string errMessage)
		{
			errMessage=errMessage.Replace("'","\"");
			StringBuilder myScript=new StringBuilder();
			myScript.Append("<script language='JavaScript'>\n");
			myScript.Append("alert('");
			myScript.Append(errMessage);
			myScript.Append("');");
			myScript.Append("\n </script>");
			this.ClientScript.RegisterStartupScript(this.GetType(), "change", myScript.ToString());
		}

		/// <summary>
		/// Saves the choice so SelectItem can restore it on a later first load, then rebuilds the
		/// DP lists for the unchanged DO code.
		/// </summary>
		protected void cboBillType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["gBillTypeCode"]=cboBillType.SelectedItem.Value;
			PopulateDPCode();
			PopulateSubDPCode();
			SelectDPCodes();
		}

		/// <summary>
		/// Sub codes are reloaded first so the composed DP code uses the new list; the sub part is
		/// empty when that list has no selection.
		/// </summary>
		protected void cbodpcode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PopulateSubDPCode();
			txtDPCode.Text=cbodpcode.SelectedItem.Text.Trim() + (drpsubdpcode.SelectedItem != null ? drpsubdpcode.SelectedItem.Text.Trim() : "");
			CheckDPCode();
			SyncDPCodeAndDPCombo();
		}

		/// <summary>
		/// A full DP code has 15 characters: the first 11 match a DP combo value and the last 4
		/// match a sub-code value. For example, "ABCDEFGHIJK0135" splits into "ABCDEFGHIJK" and
		/// "0135". Any other non-empty length only shows "Incorrect DP Code".
		/// </summary>
		private void SyncDPCodeAndDPCombo()
		{
			string strDPCode ="";
			string strSDPCode ="";
			string strMJHD ="";
			try
			{
				lblMessage.Text="";
				if(txtDPCode.Text=="" || txtDPCode.Text==null)
				{
					txtDPCode.Text=cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
					Session["gDPCode"]=this.txtDPCode.Text;
				}
				else if(txtDPCode.Text.Length==15) 
				{
					strDPCode=txtDPCode.Text.Trim();
					strMJHD=strDPCode.Substring(0,11);
					strSDPCode=strDPCode.Substring(11,4);
					ListItem  liDPCode = cbodpcode.Items.FindByValue(strMJHD.ToUpper());
					int idx;
					idx=cbodpcode.Items.IndexOf(liDPCode);
					if(idx>=0)
					{
						cbodpcode.SelectedIndex = idx;
						ListItem li = drpsubdpcode.Items.FindByValue(strSDPCode);
						int idx1;
						idx1=drpsubdpcode.Items.IndexOf(li);
						if(idx1>=0) 
						{
							drpsubdpcode.SelectedIndex = idx1;
						}
						else
						{
							// A sub-code mismatch keeps the DP selection and text; only a mismatch
							// in the first part clears them.
							lblMessage.Text=txtDPCode.Text + " is not valid.";
						}
					}
					else
					{
						lblMessage.Text=txtDPCode.Text + " is not valid.";
						cbodpcode.SelectedIndex=-1;
						txtDPCode.Text="";
					}
				}
				else
				{
					lblMessage.Text = txtDPCode.Text + " - Incorrect DP Code";
				}
				txtDPCode.Text=txtDPCode.Text.ToUpper();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}

		protected void drpsubdpcode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtDPCode.Text=cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
			CheckDPCode();
		}

		/// <summary>
		/// Checks run in order and stop at the first failure: DP validity, detailed head "013" only
		/// with bill type 60000, the reference check, then the budget. The detailed head is
		/// characters 11 to 13 of the DP code, so "ABCDEFGHIJK0135" gives "013".
		/// </summary>
		private bool ValidateForm ()
		{	
			try
			{
				if(!CheckDPCode())
				{
					return false;
				}
				// Substring throws for DP codes shorter than 14 characters, and the catch then
				// returns false with the message.
				string strDOCode=txtDPCode.Text.Substring(11,3);
				string tmpbilltype=null;
				string strbilltype=cboBillType.SelectedItem.Text;
				string strEcheck=txtDPCode.Text.Substring(11,3);
				long CheckBilltype =Convert.ToInt64(cboBillType.SelectedItem.Value);
				if(CheckBilltype != 60000 && strEcheck == "013")
				{
					lblMessage.Text=strbilltype + " not allowed with Detailed Head code " + strEcheck;
					return false;
				}
				string strRefCheck=txtDPCode.Text.Substring(11,3);
				// Takes the character after the first "[" in the bill-type text, so "Pay [P]"
				// gives "P". With no "[", IndexOf is -1 and the first character is taken.
				tmpbilltype = strbilltype.Substring(strbilltype.IndexOf("[")+1,1);
				bool flgRefCheck=counter.doRefp2Check(tmpbilltype,strDOCode);
				
				if(!flgRefCheck)
				{
					lblMessage.Text=strbilltype + " not allowed with Detailed Head code " + strRefCheck;
					return false;
				}
				string flgBillbudgetd=counter.CheckBillBudgeted(cboBillType.SelectedItem.Value); 
				bool flgBudgetAmt =false;
				bool flgDOBudget=false;
				// A session flag of "n" skips every remaining budget check; a missing flag throws,
				// so the catch returns false.
				if(Session["gBudgetCheckflg"].ToString().Trim().ToLower()=="n")
				{
					return true;
				}
				flgDOBudget=counter.DOBudgetCheck(txtDOCode.Text,txtDPCode.Text,Session["TOCode"].ToString());
				// A bill type marked "Y" checks the amount only when the DO budget check is
				// enabled, and otherwise passes with a notice. A failed amount check clears the DO
				// code. "N" passes, and any other marker fails.
				if( flgBillbudgetd == "Y")
				{
					if(flgDOBudget)
					{
						flgBudgetAmt=counter.CheckBudgetAmount(txtDOCode.Text,txtDPCode.Text,System.DateTime.Now,Convert.ToDouble(txtBillAmount.Text),Session["TOCode"].ToString());
					}
					else
					{
						ErrorLabel1.Visible=true;
						ErrorLabel1.ErrorText="["+txtDOCode.Text+"] - DO Budget Check is Disabled by Super User";
						flgBudgetAmt=true;
					}
					if(flgBudgetAmt)
					{
						return true;
					}
					else // For Budget Amount Fail
					{ 
						txtDOCode.Text="";
						return false;
					}
				}
				else if(flgBillbudgetd == "N")
				{
					return true;
				}
				lblMessage.Text="Budget type value should be [Y/N]";
				return false;
			}
			catch(Exception ex)
			{
				lblMessage.Text=ex.Message;
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
				return false;
			}
		}

		protected void txtBillAmount_TextChanged(object sender, System.EventArgs e)
		{

		}

		#region "MQAScreen"
		/// <summary>
		/// The placeholder is inserted after DataBind, which would otherwise replace it. Its empty
		/// value adds nothing to GetFullTokenNo's prefix if it stays selected.
		/// </summary>
		private void BindFinancialYear()
		{
			ListItem SelectOne = new ListItem("--Tokenyear--","");
			SqlDataReader dr = common.GetAllYear();
			CboTokenYear.DataSource = dr;
			CboTokenYear.DataValueField="Fin_year";
			CboTokenYear.DataTextField="Fin_year";
			CboTokenYear.DataBind();
			dr.Close();
			CboTokenYear.Items.Insert(0,SelectOne);
		}

		/// <summary>
		/// Selects the year held for the session's TOCode in the control master, or reports it
		/// missing; only the first row is read.
		/// </summary>
		private void GetFinyear()
		{
			SqlDataReader dr=bz.ControlMasGet(Session["TOCode"].ToString());
			if(dr.Read())
			{
				string year=((dr["tokenyear"].ToString().Length >0)?dr["tokenyear"].ToString():"");
				ListItem li = CboTokenYear.Items.FindByValue(year.ToString());
				int idx = CboTokenYear.Items.IndexOf(li);
				if(idx>=0)
				{
					CboTokenYear.SelectedIndex = idx;
				}
				else
				{
					lblMessage.Text="Financial Year not Found";
				}
			}
			dr.Close();
		}

		private void BindSTOCode()
		{
			DrpStocode.DataSource = receipts.STOCodeGet();
			DrpStocode.DataTextField = "StoName";
			DrpStocode.DataValueField = "Stocode";
			DrpStocode.DataBind();
		}

		/// <summary>
		/// Preselects the year from column 0 and the STO code from column 1 of the first row for
		/// TOCode. Both lists must already be bound, and a year missing from the list makes
		/// FindByValue return null and throw into Page_Load's catch.
		/// </summary>
		private void GetTokenYearStocode()
		{
			SqlDataReader dr=null;
			dr = common.GetChallanFirstPart(Session["TOCode"].ToString());
			if (dr.Read())
			{
				string m_TokenYear= dr.GetValue(0).ToString();
				string m_Stocode = dr.GetValue(1).ToString();

				CboTokenYear.Items.FindByValue(m_TokenYear.ToString()).Selected=true;
				DrpStocode.SelectedValue=m_Stocode;
			}
			dr.Close();
		}
		#endregion


		/// <summary>
		/// Same lookup as the search button, without the input check.
		/// </summary>
		protected void txtTokenNo_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				tokenNo=GetFullTokenNo();
				GetTokenDetails();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = ex.Message;
			}
		}
		/// <summary>
		/// The script reaches the control through a form named Counter and is registered under an
		/// empty key.
		/// </summary>
		private void LocateCursor(string ctrl1) 
		{
			string sScript ="<script>" + "document.Counter." + ctrl1 + ".focus();" + "</script>";
			this.ClientScript.RegisterStartupScript(this.GetType(), "",sScript);
		}	
	}
}
