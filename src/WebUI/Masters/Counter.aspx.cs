/*
 * Code-behind for a counter entry page that looks up a token's bill record, lets the user edit it,
 * and sends the edit back through MasterBZ. Drawing-officer, bill-type and DP-code drop-downs are
 * filled from CounterBZ readers and kept in step with the matching text boxes. Session values
 * carry the chosen DO code, DP code, bill type and TO code across requests. Most handlers run the
 * same chain: sync the DO code, rebuild the DP list, rebuild the sub-DP list, then compose and
 * check the DP code. Errors are shown in ErrorLabel1 and status text in lblMessage.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;
using System.Data.SqlClient;
using System.Text;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Masters
{
	/// <summary>
	/// Summary description for Counter.
	/// </summary>
	public class Counter : System.Web.UI.Page
	{

		MasterBZ bz=new MasterBZ();
		CommonBZ common=new CommonBZ();
		CounterBZ counter=new CounterBZ();
		Security sec=new Security();

		public Counter()
		{
		
		}

		protected System.Web.UI.HtmlControls.HtmlForm MCounter;
        protected bravoDor.WebUI.UserControls.StripHeader Stripheader2;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblTokenNo;
        protected System.Web.UI.WebControls.DropDownList CboTokenYear;
        protected System.Web.UI.WebControls.TextBox txtTokenNo;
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
		/// ErrorLabel1 is hidden at the start of every request, so an error shows only for the
		/// request that raised it. On the first load, BindBillTypes and BindDDOCodes must run
		/// before the sync and populate calls, because those calls read cboBillType.SelectedItem
		/// and cboDrawingOfficer.SelectedItem.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			ErrorLabel1.Visible = false;
			if (!IsPostBack)
			{
				try
				{
					BindBillTypes();
					BindDDOCodes();
					txtDOCode.Text = Session["gDOCode"]==null?"":Session["gDOCode"].ToString(); 
					txtDPCode.Text = Session["gDPCode"]==null?"":Session["gDPCode"].ToString();
					SyncDOCodeAndDOCombo();
					PopulateDPCode();
					PopulateSubDPCode();
					SelectDPCodes();
				}
				catch (System.Exception excep)
				{
					ErrorLabel1.ErrorText = excep.Message.ToString();
				}
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches the grid's EditCommand handler before base.OnInit runs.
		/// </summary>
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
            this.dgItems.EditCommand += new DataGridCommandEventHandler(this.dgItems_EditCommand);
		}
		#endregion

		

		private void BindBillTypes()
		{
			// The reader is bound directly and disposed once DataBind has read it through to
			// the end.
			SqlDataReader dr=counter.GetBillType();
			try
			{
			cboBillType.DataSource = dr;
			cboBillType.DataValueField="BillType";
			cboBillType.DataTextField="BillDesc";
			cboBillType.DataBind();
			}
			finally
			{
				dr.Dispose();
			}
			SelectItem();			
		}

		/// <summary>
		/// Restores the bill type remembered in Session["gBillTypeCode"]. If that value is not in
		/// the list, FindByValue returns null, IndexOf returns -1 and the selection is cleared.
		/// </summary>
		private void SelectItem()
		{
			if(cboBillType.Items.Count > 0  && Session["gBillTypeCode"] != null )
			{								
				ListItem li = cboBillType.Items.FindByValue((string) Session["gBillTypeCode"]);				
				cboBillType.SelectedIndex = cboBillType.Items.IndexOf(li);
			}
		}

		/// <summary>
		/// Lists only the drawing officers for Session["TOCode"]; if that session value is missing,
		/// ToString throws, and on first load Page_Load reports the exception in ErrorLabel1.
		/// </summary>
		private void BindDDOCodes()
		{
			SqlDataReader dr=counter.GetAllDOCodes(Session["TOCode"].ToString());
			try
			{
			cboDrawingOfficer.DataSource = dr;
			cboDrawingOfficer.DataValueField="DOCode";
			cboDrawingOfficer.DataTextField="DODesc";
			cboDrawingOfficer.DataBind();							
			}
			finally
			{
				dr.Dispose();
			}
		}

		/// <summary>
		/// Convert.ToInt64 and Convert.ToInt32 throw a FormatException on empty or non-numeric
		/// text. The result of CounterStageIns only decides which message appears.
		/// </summary>
		public void SaveRecord()
		{
			if(bz.CounterStageIns(Convert.ToInt64(txtTokenNo.Text), 
				txtDPCode.Text,txtDOCode.Text,txtBillType.Text,
				Convert.ToInt64(txtBillAmount.Text),Convert.ToInt32(txtCounterID.Text)))
			{
				lblMessage.Text="Saved successfully.";
			}
			else
			{
				lblMessage.Text="Saving failed...";
			}
		}

		/// <summary>
		/// Unlike SaveRecord, this passes the bill type chosen in cboBillType rather than the text
		/// box, and adds the ECS value from CboEcs.
		/// </summary>
		public void UpdateRecord()
		{
			if(bz.CounterStageUpt(
				Convert.ToInt64(txtTokenNo.Text), 
				txtDPCode.Text,txtDOCode.Text,cboBillType.SelectedItem.Value,
				Convert.ToInt64(txtBillAmount.Text),Convert.ToInt32(txtCounterID.Text),
				CboEcs.SelectedItem.Value))
			{
				lblMessage.Text="Updated successfully.";
			}
			else
			{
				lblMessage.Text="Updation failed...";
			}
		}
		
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			// All six inputs are joined into one string so a single PreventSqlInjection call
			// checks them together; a false result shows a message and stops before any data call.
			if(sec.PreventSqlInjection(txtTokenNo.Text+txtBillAmount.Text+txtBillType.Text+txtCounterID.Text+txtDOCode.Text+txtDPCode.Text)==false)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}

			lblMessage.Text = null;

			try
			{
				// The comparison ignores case. The button reads "Update" after a grid edit or a
				// successful token lookup and "Save" after Cancel, so only the update path runs
				// here.
				if(btnSave.Text.ToUpper()=="UPDATE")
				{
					UpdateRecord();
				}
			}
			catch(Exception exception)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = exception.Message;
			}
		}

		
		
		protected void btnSearch_Click(object sender, System.EventArgs e)
		{
			if(sec.PreventSqlInjection(txtTokenNo.Text)==false)
			{

				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;

			}			

			GetTokenDetails();
			
			
		}

		
		/// <summary>
		/// Grid columns map by position: cell 1 is the token, 2 the DP code, 3 the DO code, 4 the
		/// bill type, 7 the amount and 8 the counter ID.
		/// </summary>
		private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
		{
			// A DataGrid renders an empty cell as "&nbsp;", so that text is turned back into an
			// empty string before it reaches the text boxes.
			txtTokenNo.Text = e.Item.Cells[1].Text=="&nbsp;" ? "" : e.Item.Cells[1].Text;
			txtDPCode.Text = e.Item.Cells[2].Text =="&nbsp;" ? "" : e.Item.Cells[2].Text;
			txtDOCode.Text = e.Item.Cells[3].Text=="&nbsp;" ? "" : e.Item.Cells[3].Text;
			txtBillType.Text = e.Item.Cells[4].Text=="&nbsp;" ? "" : e.Item.Cells[4].Text;

			txtBillAmount.Text = e.Item.Cells[7].Text=="&nbsp;" ? "" : e.Item.Cells[7].Text;
		
		
			txtCounterID.Text = e.Item.Cells[8].Text=="&nbsp;" ? "" : e.Item.Cells[8].Text;
			// The token box is locked while editing, so the key sent to CounterStageUpt stays the
			// one taken from the grid row.
			txtTokenNo.Enabled = false;
			btnSave.Text = "Update";
		}

		
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			ClearForm();	
			txtTokenNo.Enabled = true;
			btnSave.Text = "Save";
		}

		/// <summary>
		/// Clears every field, including the token number; ClrForm below leaves the token in place.
		/// </summary>
		private void ClearForm() 
		{			
			txtTokenNo.Text = null;
			txtDPCode.Text = null;
			txtDOCode.Text = null;
			txtBillType.Text = null;
			txtBillAmount.Text = null;
			txtCounterID.Text = null;
			// Setting SelectedIndex to -1 clears the selected ECS option.
			CboEcs.SelectedIndex = -1;			
		}

		private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.dgItems.CurrentPageIndex = e.NewPageIndex;			
		}

		protected void dgItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}
		
		protected void txtTokenNo_TextChanged(object sender, System.EventArgs e)
		{
		
			if(sec.PreventSqlInjection( txtTokenNo.Text)==false)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}
			GetTokenDetails();
		}

		/// <summary>
		/// The typed token is only the short part of the number. GetFullTokenNo pads it to seven
		/// digits, so anything longer is rejected before any database work.
		/// </summary>
		private void GetTokenDetails()
		{
			if(txtTokenNo.Text.Length>7)
			{
				lblMessage.Text = "Enter only Part of the Token Number";
				return;
			}

			lblMessage.Text ="";
			// ClrForm keeps the typed token so that GetFullTokenNo can still read it.
			ClrForm();

			SqlDataReader dr = null;
			try
			{
			long FullTokenNo = GetFullTokenNo();

			dr = bz.CounterGet(FullTokenNo);

			if(dr.Read() )
			{					
				// The reader's columns are read by position in this order: token, DP code, DO
				// code, bill type, amount and counter ID. A DB null becomes an empty string.
				txtTokenNo.Text = dr.IsDBNull(0) ? "" : dr.GetValue(0).ToString();
				txtDPCode.Text = dr.IsDBNull(1) ? "" : dr.GetString(1);
				txtDOCode.Text = dr.IsDBNull(2) ? "" : dr.GetString(2);
				txtBillType.Text = dr.IsDBNull(3) ? "" : dr.GetString(3);
				txtBillAmount.Text = dr.IsDBNull(4) ? "" : dr.GetValue(4).ToString();
				txtCounterID.Text = dr.IsDBNull(5) ? "" : dr.GetValue(5).ToString();
				// If the row's "ecs" value is not one of CboEcs's values, FindByValue returns null
				// and the resulting exception is shown in ErrorLabel1.
				CboEcs.SelectedIndex=-1; CboEcs.Items.FindByValue(dr["ecs"].ToString()).Selected = true;

				string sel = dr.IsDBNull(3) ? "" : dr.GetString(3);
				ListItem li = cboBillType.Items.FindByValue(sel);				
				cboBillType.SelectedIndex = cboBillType.Items.IndexOf(li);

				// The DO combo and DP lists are rebuilt to match the loaded record. SelectDPCodes
				// is not called, so txtDPCode keeps the stored DP code.
				SyncDOCodeAndDOCombo();
				PopulateDPCode();
				PopulateSubDPCode();	
				btnSave.Text = "Update";

			}
			else
			{
				lblMessage.Text = "Token Number not found";
			}
			}
			catch (Exception exception)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = exception.Message;
			}
			finally
			{
				if (dr != null) dr.Dispose();
			}
		}

		private void ClrForm()
		{
			txtDPCode.Text = null;
			txtDOCode.Text = null;
			txtBillType.Text = null;
			txtBillAmount.Text = null;
			txtCounterID.Text = null;
		}

		/// <summary>
		/// Builds the numeric token as year text, then the TO-specific prefix read from the first
		/// column of the reader, then the token padded to seven digits. For example, year "12",
		/// prefix "345" and token "89" give "12" + "345" + "0000089", which is 123450000089. If the
		/// reader has no row, the prefix stays null and adds nothing to the string.
		/// </summary>
		private long GetFullTokenNo()
		{
			string tokenNo = null;
			string TORight = null;
			tokenNo = txtTokenNo.Text;

			SqlDataReader drRet = common.GetFullTokenNo(Session["TOCode"].ToString());

			try
			{
				if (drRet.Read())
				{
					TORight = drRet.IsDBNull(0) ? "" : drRet.GetString(0);
				}
			}
			finally
			{
				drRet.Dispose();
			}

			tokenNo = tokenNo.PadLeft(7, '0');
			tokenNo = CboTokenYear.SelectedItem.Text + TORight + tokenNo;
			return Convert.ToInt64(tokenNo);
		}
		
		protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
		{
			// The raw text is stored in the session before validation, so it is saved even if
			// SyncDOCodeAndDOCombo then clears the box.
			Session["gDOCode"]=txtDOCode.Text;
			SyncDOCodeAndDOCombo();
			PopulateDPCode();
			PopulateSubDPCode();
			SelectDPCodes();
			
		}

		protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			// Emptying the text box makes SyncDOCodeAndDOCombo copy the combo's selected value
			// into it instead of checking the old text.
			txtDOCode.Text="";
			SyncDOCodeAndDOCombo();
			PopulateDPCode();
			PopulateSubDPCode();
			SelectDPCodes();
		}

		private void PopulateDPCode()
		{
			SqlDataReader dr = null;
			try
			{
				// DP codes are filtered by bill type, DO code and TO code. The same column
				// supplies both the value and the text of each item.
				dr = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value,txtDOCode.Text,Session["TOCode"].ToString());
				
				
				cbodpcode.DataSource = dr;
				cbodpcode.DataValueField = "DPCode";
				cbodpcode.DataTextField = "DPCode";
				cbodpcode.DataBind();				
			}
			catch (Exception exception)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText  =  exception.Message;
			}
			finally
			{
				if (dr != null) dr.Dispose();
			}


		}
		private void PopulateSubDPCode()
		{
			SqlDataReader dr = null;
			try
			{
				

					// When no DP code is selected, an empty string is sent as the DP filter.
					dr = counter.GetSubDPCode(cboBillType.SelectedItem.Value,cbodpcode.SelectedIndex.ToString() !="-1" ? cbodpcode.SelectedItem.Value : "",txtDOCode.Text,Session["TOCode"].ToString());
					drpsubdpcode.DataSource = dr;		
					drpsubdpcode.DataValueField = "DPCode";
					drpsubdpcode.DataTextField = "DPCode";
					drpsubdpcode.DataBind();
				
			
			}
			catch (Exception exception)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText  =  exception.Message;			
			}
			finally
			{
				if (dr != null) dr.Dispose();
			}
		}

		/// <summary>
		/// The reader is used only to test whether any DP row exists for this bill type and DO
		/// code. When one does and a sub-DP list exists, the DP code is the selected DP text
		/// followed by the selected sub-DP text; otherwise the box is cleared and a message is
		/// shown.
		/// </summary>
		private void SelectDPCodes()
		{
			
			SqlDataReader dr = null;

			try
			{
				dr = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value,txtDOCode.Text,Session["TOCode"].ToString());
				if(dr.Read() && drpsubdpcode.Items.Count > 0)
				{
					txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim() ;	
					CheckDPCode();
				}
				else
				{
					string DOCODE = txtDOCode.Text;
					txtDPCode.Text="";			
					lblMessage.Text="DPCodes Master Entry for " + HttpUtility.HtmlEncode(DOCODE) + " not entered";
					return;
				}
			}
			catch (Exception exception)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText  =  exception.Message;			
			}
			finally
			{
				if (dr != null) dr.Dispose();
			}
		}

		/// <summary>
		/// The code is valid only when GetDPCode returns a non-empty string. Callers here use the
		/// message this sets in lblMessage; an exception is reported in ErrorLabel1 and the method
		/// returns false.
		/// </summary>
		private bool CheckDPCode()
		{
			
			try
			{
				string dr=null;
				string DPCODE= txtDPCode.Text;
				dr = 
					counter.GetDPCode(DPCODE);
				
				
				if(dr==null || dr=="")
				{
					lblMessage.Text="DP Code " + HttpUtility.HtmlEncode(txtDPCode.Text) + " is not valid.";
					return false;
				}
				else if(dr!=null)
				{
					lblMessage.Text="";
					return true;
				}
				
			}
			catch(Exception exception)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText  =  exception.Message;	
				
			}
			return false;
			
		}		

		private void SyncDOCodeAndDOCombo()
		{
			lblMessage.Text="";
			// An empty box takes the combo's current value. Otherwise the text, upper-cased, must
			// match a combo value; if it does not, both the box and the combo selection are
			// cleared.
			if(txtDOCode.Text=="" || txtDOCode.Text==null)
			{
				txtDOCode.Text=cboDrawingOfficer.SelectedItem.Value;
				Session["gDOCode"]=txtDOCode.Text;
			}
			else
			{			
					ListItem li = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());				
					int i = cboDrawingOfficer.Items.IndexOf(li);
					if (i >= 0)
					{				
						cboDrawingOfficer.SelectedIndex = i;							
					}
					else    
					{
						lblMessage.Text=HttpUtility.HtmlEncode(txtDOCode.Text) + " is not valid.";
						cboDrawingOfficer.SelectedIndex=-1;								
						txtDOCode.Text = "";
					}
			}
			// The stored DO code always ends in upper case, which matches the upper-cased lookup
			// above.
			txtDOCode.Text=txtDOCode.Text.ToUpper();
		}

		private void ErrorAlert(string errMessage)
		{
			// Single quotes become double quotes so the message cannot close the JavaScript string
			// literal it is placed in.
			errMessage = errMessage.Replace("'", "\"");
			StringBuilder sBuilder = new StringBuilder();
			sBuilder.Append("<script language='JavaScript'>\n");
			sBuilder.Append("alert('");
			sBuilder.Append(errMessage);
			sBuilder.Append("');");
			sBuilder.Append("\n </script>");

			// The fixed key "change" means only the first alert registered under it in a request
			// is emitted.
			ClientScript.RegisterStartupScript(this.GetType(), "change", sBuilder.ToString());
		}

		protected void cboBillType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Storing the bill type lets SelectItem restore it on the next first-time load.
			Session["gBillTypeCode"] = cboBillType.SelectedItem.Value;
			PopulateDPCode();
			PopulateSubDPCode();
			SelectDPCodes();
			
		}

		protected void cbodpcode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The sub-DP list is rebuilt first so its selection belongs to the new DP code. A null
			// check covers an empty sub-DP list.
			PopulateSubDPCode();
			txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + (drpsubdpcode.SelectedItem != null ? drpsubdpcode.SelectedItem.Text.Trim() : "");
			CheckDPCode();
			SyncDPCodeAndDPCombo();				
		}

		/// <summary>
		/// An empty box is composed from the two combos and saved to Session["gDPCode"]. A
		/// 15-character code is split into an 11-character DP part and a 4-character sub-DP part,
		/// and each part must match its combo. If the DP part has no match, the box is cleared; if
		/// only the sub-DP part fails, the box keeps its text. Any other length only sets a
		/// message.
		/// </summary>
		private void SyncDPCodeAndDPCombo()
		{			
			
			string tempStr="";
			string district ="";
			string subDP ="";
			try
			{
				lblMessage.Text="";
				if(txtDPCode.Text=="" || txtDPCode.Text==null)
				{
					txtDPCode.Text=cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
					Session["gDPCode"]=txtDPCode.Text;
				}
				else if(txtDPCode.Text.Length == 15)
				{
					tempStr=txtDPCode.Text.Trim();
					district=tempStr.Substring(0,11);
					subDP=tempStr.Substring(11,4);
						{
							ListItem li1 = cbodpcode.Items.FindByValue(district.ToUpper());				
							int i1 = cbodpcode.Items.IndexOf(li1);
							if (i1 >=0)
							{
								cbodpcode.SelectedIndex = i1;

								{
									ListItem li2 = drpsubdpcode.Items.FindByValue(subDP);				
									int i2 = drpsubdpcode.Items.IndexOf(li2);
									if (i2 >= 0)
									{
										drpsubdpcode.SelectedIndex = i2;
									}
									else    
									{
										lblMessage.Text=HttpUtility.HtmlEncode(txtDPCode.Text) + " is not valid.";
									}
								}
							}
							else    
							{
								lblMessage.Text=HttpUtility.HtmlEncode(txtDPCode.Text) + " is not valid.";
								cbodpcode.SelectedIndex=-1;								
								txtDPCode.Text = "";
							}
						}
					}
					else
					{
						lblMessage.Text=HttpUtility.HtmlEncode(txtDPCode.Text) + " - Incorrect DP Code";
					}
				
				txtDPCode.Text=txtDPCode.Text.ToUpper();
			}
			catch (Exception exception)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText  =  exception.Message;		
			}
		}

		protected void drpsubdpcode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Unlike cbodpcode_SelectedIndexChanged, this has no null check on either selection.
			txtDPCode.Text = cbodpcode.SelectedItem.Text.Trim() + drpsubdpcode.SelectedItem.Text.Trim();
			CheckDPCode();
		
		}
	}
}
