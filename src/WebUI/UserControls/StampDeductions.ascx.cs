/*
 * Keeps an editable list of deduction rows (serial number, code, amount) in a DataSet held in
 * Session["PenDeduction"], with ViewState["slno"] as the last serial number and
 * ViewState["amount"] as the running total. The Add button checks the selected code with a check
 * digit, then adds a row or updates the row chosen through the grid's Edit command, depending on
 * the button's text. Delete removes a row and renumbers the rows after it so serial numbers stay
 * equal to position plus one. Each change rebinds the grid, whose ItemDataBound handler sums the
 * amounts into the footer. Callers can fill the list by token number and read it back as XML, a
 * total and a row count.
 */
namespace bravoDor.WebUI.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for StampDeductions.
	/// </summary>
	public class StampDeductions : System.Web.UI.UserControl
	{
	#region Variables
		protected System.Data.DataView mDropDownView;		
		protected Input Input1;
		#region common bz
			/// <summary>
			/// Business object that supplies the code list for the drop-down and the data readers
			/// used to load existing rows.
			/// </summary>
			bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
		#endregion common bz
		#region local vars
			/// <summary>
			/// Only "R" here makes ValidateDPCode pass nature "R" to the check digit; any other
			/// value gives "P".
			/// </summary>
			string PayNature="R";
			string s=null;
			protected System.Web.UI.WebControls.Button btnDone;
			/// <summary>
			/// Sum built up during one grid binding by CalcTotal and written to the footer; the
			/// control is created again on each request, so it starts at 0 each time.
			/// </summary>
			double runningTotal=0;
		#endregion local vars		

	#endregion	
		#region controls
			protected System.Web.UI.WebControls.Label lblColHead1;
			protected System.Web.UI.WebControls.Label Label1;
			protected System.Web.UI.WebControls.DropDownList ddlDPCode;
			protected System.Web.UI.WebControls.TextBox txtAmount;
			protected System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;
			protected System.Web.UI.WebControls.Button btnAdd;
			protected System.Web.UI.WebControls.RegularExpressionValidator revAmount;
			protected System.Web.UI.WebControls.DataGrid dgRefP2;
			protected System.Web.UI.WebControls.Label lblHint;
		#endregion controls

	#region local funciton
		/// <summary>
		/// Adds one grid cell's text to runningTotal; for example, cells "100" and "250.5" leave it
		/// at 350.5. Text that cannot be parsed is skipped, and the parse error message is shown in
		/// lblHint instead of being thrown.
		/// </summary>
		private void CalcTotal(string _amt)
		{
			try
			{
				runningTotal += double.Parse(_amt);
			}
			catch (Exception ex)
			{
				lblHint.Text = ex.Message;
			}
		}
		#endregion local funciton

		#region events
			protected void Page_Load(object sender, System.EventArgs e)
			{
				// Binding only on the first load lets postbacks keep the list items and the user's
				// selection through view state.
				if (!IsPostBack)
				{
					PopulateDPCode(ddlDPCode,"--Select--");
				}
			}
			/// <summary>
			/// Binds ddlDPCode to the codes from CheckStampDeduction, using DPCode as both text and
			/// value. It then puts StartingText at the top of ddlList, selects it and gives it the
			/// value "-1".
			/// </summary>
			public void PopulateDPCode(DropDownList ddlList, string StartingText)
			{  
			ListItem newItem = new ListItem("--Select--","");		
			DataSet dsNames = common.CheckStampDeduction();// find and fill in the dataset 		
			ddlDPCode.DataSource=dsNames;  
			ddlDPCode.DataValueField = "DPCode";  
			ddlDPCode.DataTextField = "DPCode";
			ddlDPCode.DataBind();
			ddlList.Items.Insert(0, StartingText); // adds the default text to the top of the list  
			ddlList.Items[0].Selected = true;  

			ddlList.SelectedItem.Value = "-1";
			} 
		#region auto generated code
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
			this.dgRefP2.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_EditCommand);
			this.dgRefP2.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_DeleteCommand);
			this.dgRefP2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgRefP2_ItemDataBound);
		

		}
		#endregion
		/// <summary>
		/// Validation failure returns without a message. A non-numeric amount makes
		/// Convert.ToDecimal throw, and that exception, like any other, is rethrown as an
		/// ApplicationException carrying only the message.
		/// </summary>
		protected void btnAdd_Click(object sender, System.EventArgs e)
		{
			#region  body
			try
			{
				// Uppercases the text of the list item itself, so both the check digit and the
				// stored row use the uppercase code.
				ddlDPCode.SelectedItem.Text=ddlDPCode.SelectedItem.Text.ToUpper();
				if(!ValidateDPCode())
				{
					return;
				}
					if(btnAdd.Text=="Add")
				{
					AddRow2DataSet(ddlDPCode.SelectedItem.Text,Convert.ToDecimal(txtAmount.Text));
				}
				else if(btnAdd.Text=="Update")
				{
					UpdateRowInDataSet();
				}
				}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		#endregion body
		#endregion events
		#region user functions
		/// <summary>
		/// Does nothing when a table is already in session. Otherwise it builds SlNo (int), Code
		/// and Amount (strings) and resets the counters to 0. Because Code is unique, adding the
		/// same code twice raises the ConstraintException handled in AddRow2DataSet.
		/// </summary>
		private void MakeNewTable()
		{
			#region  body
			if(Session["PenDeduction"] != null) //already setup
				return;  
			DataSet ds = new System.Data.DataSet();
			DataTable tab = new System.Data.DataTable();
			InitSessionVars();
			DataColumn col;
			col = new DataColumn("SlNo", Type.GetType("System.Int32")); col.Unique = true;
			tab.Columns.Add(col);
			col = new DataColumn("Code", Type.GetType("System.String")); col.Unique = true;			
			tab.Columns.Add(col);
			col = new DataColumn("Amount", Type.GetType("System.String"));
			tab.Columns.Add(col);
			tab.NewRow();
			ds.Tables.Add(tab);
			Session["PenDeduction"] = ds;
#endregion body
		}

		/// <summary>
		/// Gives the new row the serial number last + 1 and adds the amount to the total. For
		/// example, with slno 2 and amount 300, adding 150 stores SlNo 3 and a total of 450. The
		/// lower-case column names still match SlNo, Code and Amount, because DataTable column
		/// lookup falls back to a case-insensitive match.
		/// </summary>
		private void AddRow2DataSet(string code, decimal amount)
		{
			#region  body
			lblHint.Text="";
			if(Session["PenDeduction"] == null)
				MakeNewTable(); //new table if no earlier
			DataSet ds = (DataSet) Session["PenDeduction"];
			DataTable tab = ds.Tables[0];
			try
			{
				// A local decimal, separate from the runningTotal field used for the grid footer.
				decimal runningTotal;
				int slno;
				DataRow newrow;
				runningTotal = Convert.ToDecimal(ViewState["amount"]) + amount ;
				slno = Convert.ToInt32(ViewState["slno"]) + 1;
				
				newrow = tab.NewRow();
				newrow["slno"] = slno;
				newrow["code"] = code;
				newrow["amount"] = amount;
				
				// A duplicate code throws here, before ViewState is written, so the counters stay
				// unchanged and only the hint is set.
				tab.Rows.Add(newrow);
				ViewState["slno"] = slno;
				ViewState["amount"] = runningTotal;
				ClearInputRow();
				Session["PenDeduction"] = ds;
			}
			catch(System.Data.ConstraintException ex)
			{
				lblHint.Text = "Duplicate code :" + ddlDPCode.SelectedItem.Text + "Err:" + ex.Message;  
			}
			this.dgRefP2.DataSource = ds.Tables[0].DefaultView;
			this.dgRefP2.DataBind();
#endregion body
		}
		
		/// <summary>
		/// Finds the row whose SlNo equals the serial number saved by the Edit command and replaces
		/// its amount. It lowers the total by the difference: old 200 and new 150 give prevAmount
		/// 50, so a total of 450 becomes 400.
		/// </summary>
		void UpdateRowInDataSet()
		{
			#region  body
			DataSet dset = (DataSet)Session["PenDeduction"];
			int editingItem = Convert.ToInt32(ViewState["editingItem"]);
			string slno = editingItem.ToString();
			decimal prevAmount =0;
			System.Data.DataRow[] Rows;
			Rows = dset.Tables[0].Select("slno='"+editingItem +"'");
			dset.Tables[0].AcceptChanges(); 
			prevAmount = Convert.ToDecimal(Rows[0]["amount"]) - Convert.ToDecimal(txtAmount.Text)  ;
			Rows[0]["amount"] = txtAmount.Text;
			dset.Tables[0].AcceptChanges();
			// Puts the button back into add mode for the next postback.
			btnAdd.Text = "Add";
			this.dgRefP2.DataSource = dset.Tables[0].DefaultView;
			this.dgRefP2.DataBind();
			ViewState["amount"] =Convert.ToDecimal(ViewState["amount"]) - prevAmount;
			ClearInputRow();
#endregion body
		}

		void ClearInputRow()
		{
			#region  body
		#endregion body
		}

		/// <summary>
		/// Looks up the row by serial number itemIndex + 1, which holds because DeleteRow renumbers
		/// rows after a delete. It selects the list item whose text matches the stored code (none
		/// if no match) and copies the amount into the text box. ItemArray positions 1 and 2 are
		/// Code and Amount.
		/// </summary>
		void PopulateInputRow(int editItemIndex)
		{
			#region  body
			DataSet dset = (DataSet)Session["PenDeduction"];
			int editingItem = editItemIndex+1;
			string slno = editingItem.ToString();
			DataRow[] Rows;
			Rows = dset.Tables[0].Select("slno='"+editingItem +"'");
			object[] col = Rows[0].ItemArray;
			ddlDPCode.ClearSelection();
			ListItem codeItem = ddlDPCode.Items.FindByText(col[1].ToString());
			if(codeItem != null)
				codeItem.Selected = true;
			txtAmount.Text = col[2].ToString() ;
#endregion body
		}

		#endregion user functions
		#region callable methods
		private bool doCheckDigit(string DPCode,string nature)
		{
			 bravoDor.SystemFrameworks.CheckDigit CheckDigit = new bravoDor.SystemFrameworks.CheckDigit();
			return CheckDigit.DoCheckDigit(DPCode,nature);
		}  
		/// <summary>
		/// Returns the session DataSet as XML, or null when no table exists; the setter ignores any
		/// value.
		/// </summary>
		public string DataSetXml
		{
			get
			{
				#region  body
				if(Session["PenDeduction"] != null)
				{
					DataSet ds=(DataSet) Session["PenDeduction"];
					return(ds.GetXml() .ToString());
				}
				else 
				return null;
#endregion body
			}
			set{}
		}
		/// <summary>
		/// Convert.ToInt64 rounds the decimal total to the nearest whole number, with halves going
		/// to the even one, so 450.5 gives 450.
		/// </summary>
		public long PayBreakupTotal
		{
			get 
			{
				if(ViewState["amount"] != null) 
				return (Convert.ToInt64(ViewState["amount"]));
				else 
					return 0;
			}
			set{}
		}
		/// <summary>
		/// The last serial number, which equals the row count because deletes renumber the rows.
		/// </summary>
		public int RowsCount
		{
			get 
			{
				if(ViewState["slno"] != null) 
					return (Convert.ToInt32(ViewState["slno"]));
				else 
					return 0;
			}
			set{}
		}
		#region session
		/// <summary>
		/// Resets the two ViewState counters; the session table is not touched.
		/// </summary>
		public void InitSessionVars()
		{
			#region  body
			ViewState["slno"] = 0 ;
			ViewState["amount"] = 0;
#endregion body
		}
		/// <summary>
		/// Removes the counters and the table, builds a new empty table with counters at 0, and
		/// rebinds the grid so it shows no rows.
		/// </summary>
		public void ClearSessionVars()
		{
			#region  body
			ViewState.Remove("slno"); 
			ViewState.Remove("amount");
			Session.Remove("PenDeduction");
			MakeNewTable(); //create a new table
			if(Session["PenDeduction"] != null)
			{
				this.dgRefP2.DataSource = ((DataSet) Session["PenDeduction"]).Tables[0].DefaultView;
				this.dgRefP2.DataBind();
			}
			#endregion body
		}
		/// <summary>
		/// Because MakeNewTable returns early when a table exists, any rows already in session stay
		/// while the counters restart at 0. Only the first record from R3AMGet is added.
		/// </summary>
		public void PopulatAMStampDeductions(long tokenNo)
		{
			#region  body
			MakeNewTable(); //create a new table
			InitSessionVars();
			System.Data.SqlClient.SqlDataReader sqlDR  = common.R3AMGet(tokenNo);
			try
			{
			if(sqlDR.Read()) 
			{ 
				AddRow2DataSet(sqlDR.GetString(0) , Convert.ToInt64(sqlDR.GetValue(1)) ); 
			}
			}
			finally
			{
				sqlDR.Close();
			}
#endregion body
		}
		/// <summary>
		/// Removes the old table first, so the list is rebuilt from every record R3Get returns.
		/// Each record passes through AddRow2DataSet, which rebinds the grid and reports any
		/// duplicate code in lblHint. Amounts pass through Convert.ToInt64, so fractions are
		/// rounded away.
		/// </summary>
		public void PopulatStampDeductions(long tokenNo)
		{
			#region  body
			Session.Remove("PenDeduction");
			MakeNewTable(); //create a new table
			InitSessionVars();
			System.Data.SqlClient.SqlDataReader sqlDR  = common.R3Get(tokenNo);
			try
			{
			while(sqlDR.Read()) 
			{ 
				AddRow2DataSet(sqlDR.GetString(0) , Convert.ToInt64(sqlDR.GetValue(1)) ); 
			}
			}
			finally
			{
				sqlDR.Close();
			}
#endregion body
		}
		#endregion session
		#endregion callable methods
	#region sub info
	/// <summary>
	/// True only for uppercase letters 'A' through 'J', inclusive.
	/// </summary>
	private bool isCharInA2J(char digit)
	{
		if(digit>='A' && digit <='J')
			return true;
		return false;
	}
	/// <summary>
	/// Data rows add their fifth cell to runningTotal, and the footer then shows "Total" and the
	/// sum. This works because the DataGrid binds all items before the footer.
	/// </summary>
	private void dgRefP2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
	{
		if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem) 
		{
			CalcTotal(e.Item.Cells[4].Text);
		}
		else if(e.Item.ItemType==ListItemType.Footer)
		{
			e.Item.Cells[0].Text="Total";
			e.Item.Cells[0].CssClass="footertxtbold";
			e.Item.Cells[4].Text=runningTotal.ToString() ;
			e.Item.Cells[4].CssClass="footertxtbold";
		}
	
	}
		#endregion sub info

		protected void dgRefP2_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		#region event handlers
		
		private void dgRefP2_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			#region  body
			int itemIndex = e.Item.ItemIndex;
			// Stores the serial number (the row index plus one) that UpdateRowInDataSet looks up.
			ViewState["editingItem"] = itemIndex+1 ;
			btnAdd.Text = "Update";
			PopulateInputRow(itemIndex);
		#endregion body
		}
		
		private void dgRefP2_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			
			#region  body
			DeleteRow(e.Item.ItemIndex);
#endregion body
		}

		private void btnDone_Click(object sender, System.EventArgs e)
		{
			
		}
		#endregion event handlers
		#region user friendly
		private bool ValidateDPCode()
		{
			// Selected text shorter than 15 characters, for example "--Select--", is rejected
			// before Substring.
			if(ddlDPCode.SelectedItem.Text.Length < 15)
				return false;
			string dpCode = ddlDPCode.SelectedItem.Text.Substring(0,15);
			string nature=null;
			// "R" maps to "R"; every other PayNature maps to "P".
			if(PayNature=="R")nature="R";else nature="P";
			// Only the first 15 characters of the selected text go to the check digit.
			return doCheckDigit(dpCode,nature);
		}
		

		/// <summary>
		/// Removes the row at itemIndex, takes its amount off the total, and gives each later row
		/// SlNo equal to its index. For rows 1,2,3, deleting index 1 makes the last row SlNo 2 and
		/// sets ViewState slno to 2.
		/// </summary>
		void DeleteRow(int itemIndex)
		{
			#region  body
			DataSet dset = (DataSet)Session["PenDeduction"];
			DataRowCollection coll = dset.Tables[0].Rows;
			// Accepting first means Delete only marks the row, so it stays in the collection and
			// the foreach can keep going. The final AcceptChanges then drops it.
			dset.Tables[0].AcceptChanges();
			int counter=0;
			bool beginDelete  = false;
			foreach(DataRow  row in dset.Tables[0].Rows)
			{
				if(counter == itemIndex) //delete it
				{
					decimal amount = Convert.ToDecimal(row["amount"]);
					row.Delete();
					beginDelete=true;
					ViewState["amount"] = Convert.ToDecimal(ViewState["amount"]) - amount;
				}
				if(beginDelete == true && counter > itemIndex ) 
					row["slno"] = counter; //subtract one from the slno
				counter++;
			}
			counter = counter -1 ;
			ViewState["slno"] = counter;
			dset.Tables[0].AcceptChanges(); //changed rows are considered finished
			this.dgRefP2.DataSource = dset.Tables[0].DefaultView;
			this.dgRefP2.DataBind();
#endregion body
		}
		
		#endregion user friendly
	}
}
