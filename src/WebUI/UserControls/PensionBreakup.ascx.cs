/*
 * Keeps an editable list of pension breakup entries (code, amount and remarks) in a DataSet stored
 * in session under "PensionBreakup", and shows it in the dgRefP2 grid. The Add button appends a
 * row, or, once a grid Edit command has switched its text to "Update", rewrites the chosen row; a
 * grid Delete removes a row and renumbers the rows after it. ViewState "slno" holds the last
 * serial number and ViewState "amount" the running total. Each add, update and delete adjusts both
 * counters alongside the table, so the two must stay in step. The host page can reload saved rows
 * with PopulatePensionBreakup and read back the XML, the total and the row count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using System.Data.SqlClient;

namespace bravoDor.WebUI.UserControls
{
	public class PensionBreakup : System.Web.UI.UserControl
	{
		/// <summary>
		/// Business helpers used by ValidateDPCode for the reference-pension and four-digit head
		/// checks.
		/// </summary>
		CommonBZ common = new CommonBZ();
		/// <summary>
		/// Supplies the stored breakup rows that PopulatePensionBreakup reads.
		/// </summary>
		PensionInputBZ penInput=new PensionInputBZ();

		#region Web Form Controls
		protected bravoDor.WebUI.UserControls.Input Input1;
		protected System.Web.UI.WebControls.Button btnDone;
		protected System.Web.UI.WebControls.Label lblColHead1;
		protected System.Web.UI.WebControls.TextBox txtDPCode;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
		protected System.Web.UI.WebControls.TextBox txtAmount;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;
		protected System.Web.UI.WebControls.RegularExpressionValidator revAmount;
		protected System.Web.UI.WebControls.TextBox txtRemarks;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.DataGrid dgRefP2;
		protected System.Web.UI.WebControls.Label lblBreakupTotal;
		protected System.Web.UI.WebControls.Label lblHint;
		#endregion

		#region Page Events
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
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
		/// Validation runs first, so a rejected code never adds or changes a row; the button text
		/// then picks the branch. Any exception, such as a missing gDPCode_CR session value or a
		/// non-numeric amount, ends up as the hint text.
		/// </summary>
		protected void btnAdd_Click(object sender, System.EventArgs e)
		{	
			try
			{
                if (!ValidateDPCode())
                    return;

				if (btnAdd.Text == "Add")
				{
					// The first four characters of the session DP code become a prefix stored in
					// front of the entered code, so prefix 2071 and entry 12345 are stored as
					// 207112345.
					string mhCode = Session["gDPCode_CR"].ToString().Substring(0,4);
					AddRow2DataSet(mhCode, txtDPCode.Text, Convert.ToDecimal(txtAmount.Text), txtRemarks.Text);	
					txtAmount.Text = "0";				
				}
				else if (btnAdd.Text == "Update")
				{	UpdateRowInDataSet(); }

			}
			catch(Exception eX)
			{
				lblHint.Text = eX.Message;
			}
		}
	
		/// <summary>
		/// Creates the session table only when none exists, so repeated calls keep the existing
		/// rows. SlNo and Code are both unique, which makes a repeated code raise
		/// ConstraintException on add; Amount is held as text.
		/// </summary>
		private void MakeNewTable()
		{
			//grid gets data from session, then create new table, set in session for 1st use
			if (Session["PensionBreakup"] != null)
				return;

			DataSet _entries = new DataSet();
			DataTable table = new DataTable();
			
			// The ViewState counters restart at zero whenever a fresh table is created.
			InitSessionVars(); // init view state both for slno and amount

			DataColumn pk = new DataColumn("SlNo",System.Type.GetType("System.Int32"));
			pk.Unique=true;
			table.Columns.Add(pk);

			pk = new DataColumn("Code",System.Type.GetType("System.String"));
			pk.Unique=true;
			table.Columns.Add(pk);

			DataColumn dc = new DataColumn("Amount",System.Type.GetType("System.String"));
			table.Columns.Add(dc);

			DataColumn dc1= new DataColumn("Remarks",System.Type.GetType("System.String"));
			table.Columns.Add(dc1);

			DataRow dr = table.NewRow();

			_entries.Tables.Add(table);
			Session["PensionBreakup"] = _entries;
		}

		/// <summary>
		/// The new row takes the next serial number, one more than ViewState "slno", and the
		/// running total grows by the amount. For example, with slno 2 and total 150, adding 50
		/// gives row SlNo 3 and total 200. The counters are written only after Rows.Add succeeds,
		/// so a duplicate code leaves them unchanged. The grid is rebound in either case.
		/// </summary>
		private void AddRow2DataSet(string mhcode, string code,decimal amount,string remarks)
		{
			
			lblHint.Text = "";
			if (Session["PensionBreakup"] == null)
				MakeNewTable();

			DataSet _entries = (DataSet) Session["PensionBreakup"];
			DataTable _entry = _entries.Tables[0];

			try
			{		
									
				decimal runningTotal;
				//grab the slno from the viewstate
				int slno;
				runningTotal = Convert.ToDecimal(ViewState["amount"]) + amount;
				slno = Convert.ToInt32(ViewState["slno"]) + 1;
				
				DataRow _newRow = _entry.NewRow();
				_newRow["slno"] = slno;
				_newRow["code"] = mhcode + code;
				_newRow["amount"] = amount;
				_newRow["remarks"] = remarks;
				_entry.Rows.Add(_newRow);
				
				//set back the nextpayno into viewstate
				ViewState["slno"] = slno;
				ViewState["amount"] = runningTotal;

				ClearInputRow();
				Session["PensionBreakup"] = _entries;
				
			}
			catch(System.Data.ConstraintException ex)
			{
				lblHint.Text = "Duplicate code :" + HttpUtility.HtmlEncode(txtDPCode.Text) + "Err:" + HttpUtility.HtmlEncode(ex.Message);
			}
		

			//note: the dataset with the data-bindings!
			dgRefP2.DataSource = _entries.Tables[0].DefaultView;
			dgRefP2.DataBind();
		}

		private void Bind2Grid()
		{
			//grid gets data from session
			try
			{
				DataSet _entries = (DataSet) Session["PensionBreakup"];				
				dgRefP2.DataSource = _entries.Tables[0].DefaultView;
				dgRefP2.DataBind();

			}
			catch(Exception eX)
			{
				lblHint.Text = eX.Message;
			}
		}
		
		/// <summary>
		/// Finds the row whose SlNo equals ViewState "editingItem", which the Edit command sets. It
		/// then takes old minus new amount off the total: old 100 and new 120 give -20, so a total
		/// of 300 becomes 320.
		/// </summary>
		private void UpdateRowInDataSet()
		{
			DataSet _entries = (DataSet) Session["PensionBreakup"];

			int slno = Convert.ToInt32(ViewState["editingItem"]);
			string slno1 = slno.ToString();
			decimal Amountdiff = new decimal(0);
	
			// Find all Child Rows 
			DataRow[] _selectedRows = _entries.Tables[0].Select("slno='" + slno + "'");

			_entries.Tables[0].AcceptChanges(); 
			Amountdiff = Convert.ToDecimal(_selectedRows[0]["amount"]) - Convert.ToDecimal(txtAmount.Text);
			_selectedRows[0]["Code"] = Session["gDPCode_CR"].ToString().Substring(0,4) + txtDPCode.Text; 
			_selectedRows[0]["amount"] = txtAmount.Text;
			_selectedRows[0]["remarks"] = txtRemarks.Text;
			_entries.Tables[0].AcceptChanges(); 
			
			// reset Add/ btn
			btnAdd.Text = "Add";

			// rebind grids
			dgRefP2.DataSource = _entries.Tables[0].DefaultView;
			dgRefP2.DataBind();

			this.ViewState["amount"] = Convert.ToDecimal(this.ViewState["amount"])- Amountdiff;
			
			ClearInputRow();

		}
		private void ClearInputRow()
		{
			
		}

		/// <summary>
		/// Grid item index i is taken to match SlNo i + 1, which holds while DeleteRow keeps serial
		/// numbers contiguous. Substring(4) strips the four-character prefix, so only the part the
		/// user typed goes back into the text box.
		/// </summary>
		private void PopulateInputRow(int editItemIndex)
		{
			DataSet _entries = (DataSet) Session["PensionBreakup"];
			int slno = editItemIndex + 1;
			string slno1 = slno.ToString();

			// Find all Child Rows 
			DataRow[] _selectedRows = _entries.Tables[0].Select("slno='" + slno + "'");
			
			object[] values = _selectedRows[0].ItemArray;

			txtDPCode.Text = values[1].ToString().Substring(4);
			txtAmount.Text		= values[2].ToString();
			txtRemarks.Text	= values[3].ToString();
		}

		/// <summary>
		/// Runs the check-digit test on the full DP code for the given nature; ValidateDPCode
		/// passes "P".
		/// </summary>
		private bool doCheckDigit(string DPCode,string nature)
		{
			CheckDigit cd = new bravoDor.SystemFrameworks.CheckDigit();
			return cd.DoCheckDigit(DPCode, nature); 
		}

		/// <summary>
		/// AcceptChanges first puts every row in the unchanged state, so Delete only marks the row
		/// instead of removing it from the collection being enumerated. The position counter slno
		/// walks the rows. The row at itemIndex is deleted and its amount taken off the total, and
		/// each later row gets SlNo equal to its position. With rows 1, 2, 3 and itemIndex 1, row 3
		/// becomes 2 and ViewState "slno" ends at 2; the closing AcceptChanges removes the deleted
		/// row.
		/// </summary>
		private void DeleteRow(int itemIndex)
		{
			DataSet _entries = (DataSet) Session["PensionBreakup"];
			DataRowCollection _dtRow = _entries.Tables[0].Rows;
			_entries.Tables[0].AcceptChanges();

			int slno = 0;
			bool deleted = false;
			decimal Amountdiff;

			foreach (DataRow _delrow in _entries.Tables[0].Rows)
			{
				if (slno == itemIndex)
				{
					Amountdiff = Convert.ToDecimal(_delrow["amount"]);
					_delrow.Delete();
					deleted = true;
					this.ViewState["amount"] = Convert.ToDecimal(this.ViewState["amount"])- Amountdiff; 
				}

				if ((deleted) && (slno > itemIndex))
				{
					_delrow["slno"] = slno;
				}

				slno++;
			}

			// set the viewstate
			this.ViewState["slno"] = slno = slno -1;
			_entries.Tables[0].AcceptChanges();

			dgRefP2.DataSource = _entries.Tables[0].DefaultView;
			dgRefP2.DataBind();
		}

		#region Event Handlers
		protected void dgRefP2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
		private void dgRefP2_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			int editItemIndex = e.Item.ItemIndex;

			// Kept as the SlNo of the edited row, one more than the zero-based grid index, for
			// UpdateRowInDataSet on the next Add click.
			this.ViewState["editingItem"] = (editItemIndex + 1);
			btnAdd.Text = "Update";

			PopulateInputRow(editItemIndex);
		}
		private void dgRefP2_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{DeleteRow(e.Item.ItemIndex);}
      
		private void btnDone_Click(object sender, System.EventArgs e)
		{
		}

		#endregion

		/// <summary>
		/// Runs three checks in turn, each setting the hint and returning false on failure. The
		/// reference-pension check runs only when the prefix is 2071; the four-digit head check
		/// with "S" and the check digit with nature "P" follow.
		/// </summary>
		private bool ValidateDPCode()
		{
			string dpCode = Session["gDPCode_CR"].ToString().Substring(0,4) + txtDPCode.Text;
			// Convert.ToInt32 throws when the prefix is not numeric, and btnAdd_Click catches it.
			int mhCode = Convert.ToInt32(dpCode.Substring(0,4));

			if (mhCode == 2071 && !common.DoRefPenCheck(mhCode + txtDPCode.Text))
			{
				lblHint.Text = "Invalid code, check from refpen";
				return false;
			}

			if (!common.Check4DigitDPCode(mhCode.ToString(), "S"))
			{
				lblHint.Text = "4 digit MHCode in DP is invalid.";
				return false;
			}

			bool isValid;
			string nature = "P";
			isValid = doCheckDigit(dpCode, nature);
			if (!isValid)
			{
				lblHint.Text = "Pl. verify your 15digit DP Code" + HttpUtility.HtmlEncode(dpCode);
				return false;
			}
			return true;
		}
		 
		#region Custom Properties

		/// <summary>
		/// Serialises the whole session DataSet, or returns null when no table exists; the setter
		/// ignores its value.
		/// </summary>
		public string DataSetXml
		{
			get
			{
				if (Session["PensionBreakup"] != null)
				{
					DataSet _entries = (DataSet) Session["PensionBreakup"];
					return _entries.GetXml().ToString();
				}
				else
					return null;
			}
			set{}
		}

		/// <summary>
		/// Convert.ToInt64 rounds the decimal total in ViewState to a whole number.
		/// </summary>
		public long PensionBreakupTotal
		{
			get
			{
				if (this.ViewState["amount"] != null)
					return Convert.ToInt64(this.ViewState["amount"]);
				else
					return 0;
			}
			set{}
		}

		/// <summary>
		/// Returns the last serial number handed out, which equals the row count while serials stay
		/// contiguous from 1.
		/// </summary>
		public int RowsCount
		{
			get
			{
				if (this.ViewState["slno"] != null)
					return Convert.ToInt32(this.ViewState["slno"].ToString());
				else
					return 0;
			}
			set{}
		}
		#endregion

		#region Member Functions - Session & Table Management
		
		public void InitSessionVars()
		{
			// item identifier in the current row
			this.ViewState["slno"] = 0;
			this.ViewState["amount"] = 0;		
		}
		
		public void ClearSessionVars()
		{
			// no more need for the item identifier in the current row

			this.ViewState.Remove("slno");
			this.ViewState.Remove("amount");
			Session.Remove("PensionBreakup");
		}
		/// <summary>
		/// Discards any session table first, so MakeNewTable builds a fresh one. Rows are added
		/// with an empty prefix because the stored code is used whole; the amount is converted to a
		/// whole number by Convert.ToInt64.
		/// </summary>
		public void PopulatePensionBreakup(long tokenNo)
		{
			//load from DB to Session->Bind2grid
			Session.Remove("PensionBreakup");
			MakeNewTable();
			InitSessionVars();

			using (SqlDataReader _dr = penInput.PensionP2Get(tokenNo))
			{
				while (_dr.Read())
					AddRow2DataSet("",_dr.GetString(0), System.Convert.ToInt64(_dr.GetValue(1)), _dr.GetValue(2).ToString());
			}
			Bind2Grid();
		}

		#endregion

		/// <summary>
		/// True only for the uppercase letters A to J.
		/// </summary>
		private bool isCharInA2J(char digit)
		{
			if (digit >= 'A' && digit <= 'J')
				return true;
			return false;
		}
		protected void txtDPCode_TextChanged(object sender, System.EventArgs e)
		{
			txtDPCode.Text = txtDPCode.Text.ToUpper();
		}

		/// <summary>
		/// Each data item adds its fifth cell to runningTotal; the footer then shows the sum and
		/// resets it for the next binding.
		/// </summary>
		private void dgRefP2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
                CalcTotal(e.Item.Cells[4].Text);
			}
			if (e.Item.ItemType == ListItemType.Footer) 
			{
				e.Item.Cells[0].Text="Total";						 
				e.Item.Cells[0].CssClass="footertxtbold";				
				e.Item.Cells[4].Text = runningTotal.ToString();
				runningTotal=0;	
				e.Item.Cells[4].CssClass="footertxtbold";
			}
		}

		/// <summary>
		/// Sum built up while the grid binds; it is cleared after the footer is written.
		/// </summary>
		private double runningTotal;

		/// <summary>
		/// A cell that does not parse as a number, such as an empty one, is not added, and its
		/// error message is written into the response.
		/// </summary>
		private void CalcTotal(string _amt)
		{
			try 
			{  
				runningTotal += double.Parse(_amt);
			}
			catch(Exception ex)
			{ 
				Response.Write(ex.Message);  
			}
		}
	}
}
