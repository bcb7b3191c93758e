/*
 * Keeps a list of deduction entries. The user picks a deduction from cboDesc, either directly or
 * by typing its two-character prefix into txtCode, and each row stores the code, description, RSA
 * number and amount in a DataSet in Session["deductions"]. ViewState["slno"] and
 * ViewState["amount"] track the row count and the total. cboDesc and cboRSANo are both bound with
 * DPCode values, so a row's RSA number is found through the selected code. Grid edit, update and
 * delete commands change rows in place, and the footer sums the amount cells.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;


namespace bravoDor.WebUI.UserControls
{
	/// <summary>
	/// Summary description for PayDeductions.
	/// </summary>
	public class PayDeductions : System.Web.UI.UserControl
	{
		protected System.Data.DataView mDropDownView;
		protected Input Input1;
		protected System.Web.UI.WebControls.Button btnDone;
		/// <summary>
		/// Sum of the amount cells in the current binding; it starts at zero on each request.
		/// </summary>
		double runningTotal;

		CommonBZ common = new CommonBZ();
		protected System.Web.UI.WebControls.Label lblColHead1;
		protected System.Web.UI.WebControls.DropDownList cboRSANo;
		protected System.Web.UI.WebControls.Label lblDeductionDPCode;
		protected System.Web.UI.WebControls.DropDownList cboDesc;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
		protected System.Web.UI.WebControls.TextBox txtCode;
		protected System.Web.UI.WebControls.TextBox txtAmount;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.DataGrid dgRefP2;
		protected System.Web.UI.WebControls.Label lblHint;

		/// <summary>
		/// Set only when the footer binds and not kept in ViewState.
		/// </summary>
		string m_totdedu="0";
	
		void CalcTotal(string _amt)
		{
			try
			{
				runningTotal += Double.Parse(_amt);
			}
			catch(Exception err)
			{
				lblHint.Text= err.Message;
			}

		}
		/// <summary>
		/// The lists are bound on the first request only; on postbacks their items are restored
		/// from view state.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				BindPayDeductions();
				BindRSANo();
			}

		}

		#region OnInit
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{    
			this.dgRefP2.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_EditCommand);
			this.dgRefP2.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_DeleteCommand);
			this.dgRefP2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgRefP2_ItemDataBound);

		}
		#endregion

		#region Binding 
		/// <summary>
		/// Binds the descriptions, syncs txtCode to the selection, and makes sure the session table
		/// exists; MakeNewTable keeps any list already in the session.
		/// </summary>
		void BindPayDeductions()
		{
			this.cboDesc.DataSource= common.GetAllRefP3();
			this.cboDesc.DataValueField="DPCode";
			this.cboDesc.DataTextField="Subject";
			this.cboDesc.DataBind();
			SyncTextBxCombo();

			
			MakeNewTable();
		}
		void BindRSANo()
		{
			this.cboRSANo.DataSource= common.GetRefP3AllRSANo();
			this.cboRSANo.DataValueField="DPCode";
			this.cboRSANo.DataTextField="RSANo";
			this.cboRSANo.DataBind();
		}
		#endregion

		void DisplayCode()
		{
			lblDeductionDPCode.Text = this.cboDesc.SelectedItem.Value.ToString();
		}

		
		/// <summary>
		/// Clearing txtCode first makes SyncTextBxCombo take its empty branch and copy the newly
		/// selected item's two-character prefix into the box.
		/// </summary>
		protected void cboDesc_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(txtCode.Text!=null)
				{
					txtCode.Text=null;
				}
				SyncTextBxCombo();
			}
			catch(Exception err)
			{
				this.lblHint.Text= err.Message;
			}
		}


		/// <summary>
		/// The code comes from cboDesc's selected value, not from txtCode. A blank amount is
		/// stopped here, while a non-numeric one throws in Convert.ToDecimal and is shown in
		/// lblHint.
		/// </summary>
		protected void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				if(txtAmount.Text == "")
				{
					lblHint.Text = "Amount should not be blank"; 
					return;
				}
				if(this.btnAdd.Text=="Add")
				{
					AddRow2DataSet(this.cboDesc.SelectedItem.Value,Convert.ToDecimal(this.txtAmount.Text));
					Bind2Grid();	
				}
				else if(this.btnAdd.Text=="Update")
				{
					UpdateRowInDataSet();
				}
			}
			catch(Exception err)
			{
				lblHint.Text= err.Message;
			}
		}

		#region Function for DataSet
		/// <summary>
		/// Creates table "entries" with columns SlNo, Code, Desc, RSANo and Amount in that order,
		/// which PopulateInputRow relies on. SlNo and Code are unique, so a repeated deduction
		/// raises ConstraintException.
		/// </summary>
		void MakeNewTable()
		{
			if(Session["deductions"] != null)
			{
				return;
			}

			DataSet ds = new DataSet();
			DataTable dt = new DataTable("entries");

			InitSessionVars();

			DataColumn dc = new DataColumn("SlNo",System.Type.GetType("System.Int32"));
			dc.Unique = true;
			dt.Columns.Add(dc);

			dc = new DataColumn("Code",System.Type.GetType("System.String"));
			dc.Unique = true;
			dt.Columns.Add(dc);

			dc = new DataColumn("Desc",System.Type.GetType("System.String"));
			dt.Columns.Add(dc);

			dc = new DataColumn("RSANo",System.Type.GetType("System.String"));
			dt.Columns.Add(dc);

			dc = new DataColumn("Amount",System.Type.GetType("System.String"));
			dt.Columns.Add(dc);

			dt.NewRow();
			ds.Tables.Add(dt);

			Session["deductions"] = ds;
		}
		#endregion

		#region AddRow To DataSet 


		/// <summary>
		/// Numbers the row one past ViewState["slno"] and adds the amount to the total; the
		/// counters change only after Rows.Add succeeds. The description is taken by selecting the
		/// matching cboDesc item, which also leaves that item selected on screen. RSANo stays empty
		/// when cboRSANo has no item with this code.
		/// </summary>
		void AddRow2DataSet(string code,decimal amount)
		{
			lblHint.Text="";
			if(Session["deductions"]==null)
			{
				MakeNewTable();
			}
			DataSet ds = (DataSet)Session["deductions"];
			DataTable dt=ds.Tables[0];
			try
			{
				decimal totAmt=new Decimal(0);
				totAmt = Convert.ToDecimal(ViewState["amount"]) + amount; 
				int slno = Convert.ToInt32(ViewState["slno"]) + 1;

				DataRow dr;
				dr = dt.NewRow();
				dr["slno"]=slno;
				dr["code"] = code;
				
				ListItem liCboSelect= cboDesc.Items.FindByValue (code);
				cboDesc.SelectedIndex=cboDesc.Items.IndexOf(liCboSelect);
				dr["Desc"] = cboDesc.SelectedItem.Text;

				ListItem liRSANoCbo= cboRSANo.Items.FindByValue (cboDesc.SelectedItem.Value);
				if(liRSANoCbo!=null) 
				{
					dr["RSANo"] = liRSANoCbo.Text;
				}				
				dr["amount"] = amount;
				 
				dt.Rows.Add(dr);
				ViewState["slno"] = slno;
				ViewState["amount"] = totAmt;
				ClearInputRow();
				Session["deductions"]=ds;
				
			}
			catch(ConstraintException err)
			{
				lblHint.Text= "Duplicate code :" + HttpUtility.HtmlEncode(code) + "Err:" + HttpUtility.HtmlEncode(err.Message);
			}

		}
		#endregion

		#region Process del,ins,upd routines for deductions
		/// <summary>
		/// Edits the row whose SlNo equals ViewState["editingItem"], taking the code and
		/// description from cboDesc; RSANo keeps its old value when no RSA item matches. The total
		/// shifts by old minus new: 300 replaced by 350 gives amt -50, which raises the total by
		/// 50.
		/// </summary>
		void UpdateRowInDataSet()
		{
			DataSet ds = (DataSet)Session["deductions"];

			int serialNo = Convert.ToInt32(ViewState["editingItem"]); 
			string sn = serialNo.ToString();

			decimal amt = new Decimal(0);

			
			DataRow[] res = ds.Tables[0].Select("slno='" + serialNo + "'");
			ds.Tables[0].AcceptChanges();

			amt = Convert.ToDecimal(res[0]["amount"]) - Convert.ToDecimal(txtAmount.Text);
			res[0]["desc"]	= cboDesc.SelectedItem.Text;
			res[0]["code"]	= cboDesc.SelectedItem.Value;
			ListItem liRSANoCbo= cboRSANo.Items.FindByValue (cboDesc.SelectedItem.Value);
			if(liRSANoCbo!=null) 
			{
				res[0]["RSANo"] = liRSANoCbo.Text;
			}				
			res[0]["amount"] = txtAmount.Text;
			
			ds.Tables[0].AcceptChanges();
			btnAdd.Text = "Add";
			ViewState["amount"] = Convert.ToDecimal(ViewState["amount"]) - amt;
		
			ClearInputRow();
			Bind2Grid();					

		}

		void ClearInputRow()
		{
			
		}

		/// <summary>
		/// The serial is the index plus one, valid while DeleteRow keeps rows numbered 1..n.
		/// ItemArray positions 1 and 4 are Code and Amount. The code goes to lblDeductionDPCode and
		/// selects the matching description.
		/// </summary>
		void PopulateInputRow(int editItemIndex)
		{
			DataSet ds = (DataSet)Session["deductions"];

			int serialNo = editItemIndex + 1; 
			string sn = serialNo.ToString();

			DataRow[] res = ds.Tables[0].Select("slno='" + serialNo + "'");
			object[] objs = res[0].ItemArray;

			lblDeductionDPCode.Text= objs[1].ToString();
			ListItem liCboSelect= cboDesc.Items.FindByValue (lblDeductionDPCode.Text);
			cboDesc.SelectedIndex=cboDesc.Items.IndexOf(liCboSelect);
			txtAmount.Text= objs[4].ToString();
		
		}
		#endregion

		/// <summary>
		/// Marks the row at the grid position deleted, subtracts its amount, and renumbers later
		/// rows to their position index, so serials 1, 2, 3 with index 0 removed become 1, 2. The
		/// first AcceptChanges keeps Delete from removing the row during the foreach; the last one
		/// removes it. Row minus one is the new count.
		/// </summary>
		void DeleteRow(int itemIndex)
		{
			DataSet ds = (DataSet)Session["deductions"];
			DataRowCollection dr = ds.Tables[0].Rows; 	
			ds.Tables[0].AcceptChanges();
							
			int row=0;
			bool isDone = false;
			foreach( DataRow dRow in ds.Tables[0].Rows )
			{
				if(row==itemIndex)
				{
					decimal am = Convert.ToDecimal(dRow["amount"]);
					dRow.Delete();
					isDone = true;
					ViewState["amount"] = Convert.ToDecimal(ViewState["amount"]) - am;
				}

				if(isDone && row > itemIndex)
				{
					dRow["slno"]=row;
				}
				
				row++;
			}
			
			row = row -1;
			ViewState["slno"]=row;
			ds.Tables[0].AcceptChanges();
			Bind2Grid();
			
		}

		protected void dgRefP2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Stores the index plus one so the later Update click finds the row, then loads the row
		/// into the inputs.
		/// </summary>
		private void dgRefP2_EditCommand(object source, DataGridCommandEventArgs e)
		{
			try
			{
				int editItemIndex = e.Item.ItemIndex;
				ViewState["editingItem"]=editItemIndex+1;
				
				this.btnAdd.Text= "Update";
				PopulateInputRow(editItemIndex);

			}
			catch(Exception err)
			{
				lblHint.Text= err.Message;
			}
		}

		private void dgRefP2_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			try
			{
				DeleteRow(e.Item.ItemIndex);
			}
			catch(Exception err)
			{
				lblHint.Text= err.Message;
			}
		}


		#region Function for BatchHeadDataSet as XML
		public string  DataSetXml
		{
			get
			{
				if(Session["deductions"]!=null)
				{
					DataSet ds= (DataSet)Session["deductions"];
					return ds.GetXml().ToString();
				}
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// The total is rounded to a whole number by Convert.ToInt64; it is 0 before the counters
		/// are set.
		/// </summary>
		public long PayBreakupTotal
		{
			get
			{
				if(ViewState["amount"]!=null)
				{
					return Convert.ToInt64(ViewState["amount"]);
				}
				else
					return 0;
			}
			set
			{
			}
		}

		public int RowsCount
		{
			get
			{
				if(ViewState["slno"]!=null)
				{
					return Convert.ToInt32(ViewState["slno"]);
				}
				else
					return 0;
			}
			set
			{
			}
		}
		public void InitSessionVars()
		{
			ViewState["slno"] =0;
			ViewState["amount"]=0;
		}

		/// <summary>
		/// Removes the counters and the session table; ClearGrid empties the display.
		/// </summary>
		public void ClearSessionVars()
		{			
			ViewState.Remove("slno");
			ViewState.Remove("amount");
			Session.Remove("deductions");
		}
		#endregion
		#region Function for ClearData
		public void ClearGrid()
		{
			this.dgRefP2.DataSource=null;
			this.dgRefP2.DataBind();
		}
		#endregion

		#region  Populate Existing Token
		/// <summary>
		/// Rebinds both lists first, because AddRow2DataSet looks up each code in them for Desc and
		/// RSANo. Column 0 of common.P3Get is the code and column 1 the amount, made whole by
		/// Convert.ToInt64. The reader closes in finally.
		/// </summary>
		public void PopulatPayDeductions(long tokenNo)
		{
			BindPayDeductions();
			BindRSANo();
			MakeNewTable();
			InitSessionVars();

			SqlDataReader dr;
			dr = common.P3Get(tokenNo);

			try
			{
				while(dr.Read())
				{
					AddRow2DataSet(dr.GetString(0),(decimal) Convert.ToInt64(dr.GetValue(1)));
				}
			}
			finally
			{
				dr.Close();
			}


			Bind2Grid();
		}
		#endregion
		
		#region  Populate Existing Token at Station - Amendment 
		/// <summary>
		/// Rebinds only cboDesc, so RSA numbers come from whatever cboRSANo already holds; rows are
		/// read from common.P3AMGet.
		/// </summary>
		public void PopulatPayDeductionsAM(long tokenNo)
		{
			this.cboDesc.DataSource= common.GetAllRefP3();
			this.cboDesc.DataValueField="DPCode";
			this.cboDesc.DataTextField="Subject";
			this.cboDesc.DataBind();

			DisplayCode();
			
			SyncTextBxCombo();
			MakeNewTable();
			InitSessionVars();

			SqlDataReader dr;
			dr = common.P3AMGet(tokenNo);

			try
			{
				while(dr.Read())
				{
					AddRow2DataSet(dr.GetString(0),(decimal) Convert.ToInt64(dr.GetValue(1)));
				}
			}
			finally
			{
				dr.Close();
			}


			Bind2Grid();
		}
		#endregion



		/************************************************************************/
		/*							Region for properties						*/
		/************************************************************************/
		#region Total Pay Deduction
		public string TotalPayDeductionAmount
		{
			get 
			{
				return m_totdedu;
			}
			set
			{
				m_totdedu = value;	
			}

		}
		#endregion				

		/// <summary>
		/// Item rows add cell 6 to runningTotal and return. Because the footer binds after every
		/// item, it shows the full sum and copies it to TotalPayDeductionAmount.
		/// </summary>
		private void dgRefP2_ItemDataBound(object sender, DataGridItemEventArgs e)			
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				CalcTotal(e.Item.Cells[6].Text);
				return;
			}
			else if(e.Item.ItemType == ListItemType.Footer)
			{
				e.Item.Cells[0].Text = "Total";
				e.Item.Cells[0].CssClass =  "footertxtbold";
				e.Item.Cells[6].Text = runningTotal.ToString();
				TotalPayDeductionAmount = runningTotal.ToString();
				e.Item.Cells[6].CssClass = "footertxtbold";
			}

		}
		protected void txtCode_TextChanged(object sender, System.EventArgs e)
		{
			SyncTextBxCombo();
		}

		#region Sync CBO Combo & Refp3 Text
		/// <summary>
		/// An empty box or "00" is filled with the first two characters of the selected item's
		/// text. Otherwise the first item whose text starts with the typed value is selected, so
		/// "14" selects the first subject beginning "14". Input of any length other than two never
		/// matches, so it is reported as not found and the box is cleared.
		/// </summary>
		void SyncTextBxCombo()
		{
			lblHint.Text=null;
			string sDPSubHead = txtCode.Text;
			if(sDPSubHead.Length == 0 || sDPSubHead == null || sDPSubHead=="00")
			{
				txtCode.Text = cboDesc.SelectedItem.Text.Substring(0,2);
				return;
			}
			ListItemCollection lic = cboDesc.Items;
			foreach(ListItem li in lic)
			{
				if(li.Text.Substring(0,2)==sDPSubHead)
				{
					cboDesc.SelectedIndex=cboDesc.Items.IndexOf(li);
					return;
				}
			}
            lblHint.Text = HttpUtility.HtmlEncode(sDPSubHead) + " not found";
			txtCode.Text =null;

		}
		#endregion
		#region Grid on Screen Bind
		/// <summary>
		/// With no session table, the error is shown in lblHint instead of being thrown.
		/// </summary>
		void Bind2Grid()
		{
			try
			{
				DataSet ds = (DataSet)Session["deductions"];
				dgRefP2.DataSource = ds.Tables[0].DefaultView;
				dgRefP2.DataBind();
			}
			catch(Exception err)
			{
				this.lblHint.Text = err.Message; 
			}
		}
		#endregion
	}
}
