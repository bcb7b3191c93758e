/*
 * Keeps a list of 15-character codes with amounts. The rows live in a DataSet in
 * Session["payCR_OR"], while ViewState["slno"] and ViewState["amount"] hold the row count and the
 * total. Add validates the code with ValidateDPCode and appends a row. The grid's Edit command
 * loads a row and switches the button to Update, which rewrites that row. Each change rebinds the
 * grid, whose ItemDataBound handler sums the amounts into the footer. Host pages read DataSetXml,
 * PayBreakupTotal and RowsCount, preload rows from a token, and reset with ClearSessionVars.
 */
using System;
using System.Data;
using System.Linq;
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
	/// Summary description for PayCR_OR.
	/// </summary>
	public class PayCR_OR : System.Web.UI.UserControl
	{
		protected System.Data.DataView mDropDownView;
		protected Input Input1;
		protected System.Web.UI.WebControls.Button btnDone;
		/// <summary>
		/// Sum of the amount cells in the current binding; it starts at zero on each request
		/// because ASP.NET creates the control anew.
		/// </summary>
		double runningTotal;

		CommonBZ common = new CommonBZ();
		PayInputBZ payInput = new PayInputBZ();
		protected System.Web.UI.WebControls.Label lblColHead3;
		protected System.Web.UI.WebControls.TextBox txtDPCode;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
		protected System.Web.UI.WebControls.TextBox txtAmount;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvAmount;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.RegularExpressionValidator revAmount;
		protected System.Web.UI.WebControls.DataGrid dgRefP2;
		protected System.Web.UI.WebControls.Label lblHint;
		/// <summary>
		/// Set only while the footer binds and not kept in ViewState, so it reads "0" on requests
		/// that do not bind the grid.
		/// </summary>
		string m_totcror = "0";

	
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

		protected void Page_Load(object sender, System.EventArgs e)
		{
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
			this.dgRefP2.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_EditCommand);
			this.dgRefP2.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRefP2_DeleteCommand);
			this.dgRefP2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgRefP2_ItemDataBound);
		}
		#endregion

		/// <summary>
		/// Bill type 150000 skips the first check, but the Add and Update branches call
		/// ValidateDPCode again, so no row changes without a valid code. A missing
		/// Session["sBillTypecode"] or a non-numeric amount throws, and the error is shown in
		/// lblHint.
		/// </summary>
		protected void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				string billTypecode=Session["sBillTypecode"].ToString();

                if (Session["sBillTypecode"].ToString() != "150000")
                {
                    if (!ValidateDPCode())
                    {
                        return;
                    }
                }
				if(this.btnAdd.Text=="Add")
				{
					if(ValidateDPCode())
					{
						AddRow2DataSet(this.txtDPCode.Text,Convert.ToDecimal(this.txtAmount.Text));
						Bind2Grid();	
					}
					else
					{
						return;
					}
				}
				else if(this.btnAdd.Text=="Update")
				{
					if(ValidateDPCode())
					{
						UpdateRowInDataSet();
					}
					else
					{
						return;
					}
				}
			}
			catch(Exception err)
			{
				lblHint.Text= err.Message;
			}
		}

		/// <summary>
		/// Builds the table only when the session has none, so an existing list survives. SlNo and
		/// Code are unique, so a repeated code raises ConstraintException. Amount is a string
		/// column, so it is converted back with Convert.ToDecimal wherever it is summed.
		/// </summary>
		void MakeNewTable()
		{
			if(Session["payCR_OR"] != null)
			{
				return;
			}

			DataSet ds = new DataSet();
			DataTable dt = new DataTable();

			InitSessionVars();

			DataColumn dc = new DataColumn("SlNo",System.Type.GetType("System.Int32"));
			dc.Unique = true;
			dt.Columns.Add(dc);

			dc = new DataColumn("Code",System.Type.GetType("System.String"));
			dc.Unique = true;
			dt.Columns.Add(dc);

			dc = new DataColumn("Amount",System.Type.GetType("System.String"));
			dt.Columns.Add(dc);

			dt.NewRow();
			ds.Tables.Add(dt);

			Session["payCR_OR"] = ds;
		}


		/// <summary>
		/// Numbers the row one past ViewState["slno"] and adds its amount to the total: slno 2 and
		/// total 300, plus 50, give row 3 and 350. The counters are written only after Rows.Add
		/// succeeds, so a duplicate code leaves them unchanged. Lowercase column names still
		/// resolve because DataRow lookup falls back to a case-insensitive match.
		/// </summary>
		void AddRow2DataSet(string code,decimal amount)
		{
			lblHint.Text="";
			if(Session["payCR_OR"]==null)
			{
				MakeNewTable();
			}
			DataSet ds = (DataSet)Session["payCR_OR"];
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
				dr["amount"] = amount;
				 
				dt.Rows.Add(dr);
				ViewState["slno"] = slno;
				ViewState["amount"] = totAmt;
				ClearInputRow();
				Session["payCR_OR"]=ds;
				
			}
			catch(ConstraintException err)
			{
				lblHint.Text= "Duplicate code :" + HttpUtility.HtmlEncode(txtDPCode.Text) + "Err:" + HttpUtility.HtmlEncode(err.Message);
			}

		}

		/// <summary>
		/// Finds the row whose SlNo equals ViewState["editingItem"] and shifts the total by the
		/// change in amount: old 500 and new 450 give amt 50, so a total of 1000 becomes 950. If no
		/// row matches, res[0] throws and btnAdd_Click shows the error.
		/// </summary>
		void UpdateRowInDataSet()
		{
			DataSet ds = (DataSet)Session["payCR_OR"];

			int serialNo = Convert.ToInt32(ViewState["editingItem"]); 
			string sn = serialNo.ToString();

			decimal amt = new Decimal(0);

			
			DataRow[] res = ds.Tables[0].Select("slno='" + serialNo + "'");
			ds.Tables[0].AcceptChanges();

			amt = Convert.ToDecimal(res[0]["amount"]) - Convert.ToDecimal(txtAmount.Text);

            res[0]["code"] = txtDPCode.Text;
            res[0]["amount"] = txtAmount.Text;
			
			ds.Tables[0].AcceptChanges();
			btnAdd.Text = "Add";

			Bind2Grid();
			ViewState["amount"] = Convert.ToDecimal(ViewState["amount"]) - amt;
			ClearInputRow();			

		}

		void ClearInputRow()
		{
			
		}

		/// <summary>
		/// The serial is the item index plus one, which matches only while rows are numbered 1..n
		/// in grid order, as DeleteRow keeps them. ItemArray positions 1 and 2 are Code and Amount.
		/// </summary>
		void PopulateInputRow(int editItemIndex)
		{
			DataSet ds = (DataSet)Session["payCR_OR"];

			int serialNo = editItemIndex + 1; 
			string sn = serialNo.ToString();

			DataRow[] res = ds.Tables[0].Select("slno='" + serialNo + "'");
			object[] objs = res[0].ItemArray;

			txtDPCode.Text= objs[1].ToString();
			txtAmount.Text= objs[2].ToString();
		
		}

		private bool doCheckDigit(string DPCode,string nature)
		{
			CheckDigit ofCheckdigit = new CheckDigit();
			return ofCheckdigit.DoCheckDigit(DPCode,nature);
		}

		private int ReturnCheckDigit(string DPCode,string nature)
		{
			CheckDigit ofCheckdigit = new CheckDigit();
			return ofCheckdigit.ReturnCheckDigit(DPCode,nature);
		}

		/// <summary>
		/// Removes the row at the grid position, subtracts its amount, and renumbers the later rows
		/// so serials stay 1..n: deleting index 1 of serials 1, 2, 3 gives the last row SlNo 2. The
		/// first AcceptChanges makes the rows Unchanged, so Delete only marks the row and leaves
		/// the foreach collection intact; the last AcceptChanges removes it. The loop counted every
		/// row, so row minus one is the new count.
		/// </summary>
		void DeleteRow(int itemIndex)
		{
			DataSet ds = (DataSet)Session["payCR_OR"];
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
		/// Stores the serial (index plus one) in ViewState so the Update click on a later postback
		/// edits the same row.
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

		private void btnDone_Click(object sender, System.EventArgs e)
		{

		}

		#region Validate SubDPCode ( 0000-3-1-003-003-31 )
		/// <summary>
		/// Reads the first 15 characters, and a shorter input or a non-numeric sub head throws,
		/// which btnAdd_Click reports. Characters 0-3 are the sub head, 11-13 the department code
		/// and 14 the check character. Department 773 is rejected, and sub heads 2001 to 6000
		/// accept only 492 or 772. Nature is "R" below 2000, or above 6002 with a check character
		/// from A to J, and "P" otherwise: 1500 gives R, 7000 ending in C gives R, 7000 ending in 5
		/// gives P. After the check digit passes, CounterBZ.GetDPCode must return a non-empty
		/// string.
		/// </summary>
		bool ValidateDPCode()
		{
			string advDPCode =txtDPCode.Text.Substring(0,15);
			int dpSubHead= Convert.ToInt32(advDPCode.Substring(0,4));	
			char dpCheckDigitchar= Convert.ToChar(advDPCode.Substring(14,1));  
			string deptCode = advDPCode.Substring(11,3);
			bool isCheckDigit=false;
            string nature = "P";

            if (deptCode == "773")
            {
                lblHint.Text = "Enter use 492 or 772 for 773.";
                return false;
            }
            
            if (dpSubHead > 2000 && dpSubHead < 6001)
            {
                if (deptCode != "492" && deptCode != "772")
                {
                    lblHint.Text = "Enter only 492 or 772.";
                    return false;
                }
            }

            if (dpSubHead < 2000 || dpSubHead > 6002)
            {
                if (dpSubHead > 6000 && isCharInA2J(dpCheckDigitchar) || dpSubHead<2000)
                {
                    nature = "R";
                }
                else 
                {
                    nature = "P";
                }
            }

            isCheckDigit = doCheckDigit(advDPCode, nature);
			if (!isCheckDigit)
			{
				this.lblHint.Text = "Check digit is:" + ReturnCheckDigit(advDPCode, nature).ToString() + 
									" Pl verify 15digit DP Code:" + HttpUtility.HtmlEncode(txtDPCode.Text);
				return false;
			}
			else
			{
				string sDPCodeExists;
				CounterBZ ofCounter=new CounterBZ();		
				sDPCodeExists = ofCounter.GetDPCode(advDPCode); 
				if(sDPCodeExists.Length > 0) 
				{
					return true; 
				}
				else
				{
					lblHint.Text = "Invalid Sub Head (First 11 Digits)" + HttpUtility.HtmlEncode(txtDPCode.Text);
					return false;
				}
				
			}
		}
		#endregion

		#region Function for ClearData
		public void ClearGrid()
		{
			this.dgRefP2.DataSource=null;
			this.dgRefP2.DataBind();
		}
		#endregion
		#region Function for BatchHeadDataSet as XML
		/// <summary>
		/// Serializes the session DataSet to XML, or returns null before any table exists.
		/// </summary>
		public string  DataSetXml
		{
			get
			{
				if(Session["payCR_OR"]!=null)
				{
					DataSet ds= (DataSet)Session["payCR_OR"];
					return ds.GetXml().ToString();
				}
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Convert.ToInt64 rounds the decimal total to the nearest whole number; the result is 0
		/// before the counters are first set.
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
		/// Drops the counters and the session table so the next add starts a fresh list; the grid
		/// itself is emptied by ClearGrid.
		/// </summary>
		public void ClearSessionVars()
		{	
			ViewState.Remove("slno");
			ViewState.Remove("amount");
			Session.Remove("payCR_OR");
		}
		#endregion

		#region  Populate Existing Token
		/// <summary>
		/// Takes the code from column 0 and the amount from column 1 of common.P4Get. The amount
		/// passes through Convert.ToInt64, so it arrives whole. The reader is closed in finally
		/// even if a row fails, and duplicate codes are caught in AddRow2DataSet.
		/// </summary>
		public void PopulatPayCR_OR(long tokenNo)
		{
			MakeNewTable();
			InitSessionVars();

			SqlDataReader dr;
			dr = common.P4Get(tokenNo);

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

		#region  Populate Existing Token At Station-Amendment
		/// <summary>
		/// Same load as PopulatPayCR_OR, reading from common.P4AMGet.
		/// </summary>
		public void PopulatPayCR_ORAM(long tokenNo)
		{
			MakeNewTable();
			InitSessionVars();

			SqlDataReader dr;
			dr = common.P4AMGet(tokenNo);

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

		bool isCharInA2J(char digit)
		{
			bool retVal=false;
			if(digit>='A' && digit<='J' )
			{
				retVal=true; 
			}
			return retVal;
		}



		public string TotalCRORAmount
		{
			get 
			{
				return m_totcror;
			}
			set
			{
				m_totcror = value;
			}

		}

	
		/// <summary>
		/// DataBind raises this for the header, then each item, then the footer, so by the footer
		/// runningTotal holds the fifth cell of every item summed. For bill type 150000 the sum is
		/// copied to Session["deductionamt"] on each call, so after binding it holds the full
		/// total.
		/// </summary>
		private void dgRefP2_ItemDataBound(object sender, DataGridItemEventArgs e)			
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				CalcTotal(e.Item.Cells[4].Text);
			}
			else if(e.Item.ItemType == ListItemType.Footer)
			{
				e.Item.Cells[0].Text = "Total";
				e.Item.Cells[0].CssClass =  "footertxtbold";
				e.Item.Cells[4].Text = runningTotal.ToString();
				TotalCRORAmount = runningTotal.ToString();
										
				e.Item.Cells[4].CssClass = "footertxtbold";                
			}
            if (Session["sBillTypecode"] != null)
            {
                if (Session["sBillTypecode"].ToString() == "150000")
                {
                    Session["deductionamt"] = runningTotal.ToString();
                }
            }
            
		}

		/// <summary>
		/// With no session table, the NullReferenceException is shown in lblHint instead of being
		/// thrown.
		/// </summary>
		void Bind2Grid()
		{
			try
			{
				DataSet ds = (DataSet)Session["payCR_OR"];
				dgRefP2.DataSource = ds.Tables[0].DefaultView;
				dgRefP2.DataBind();
			}
			catch(Exception err)
			{
				this.lblHint.Text = err.Message; 
			}
		}

		protected void txtDPCode_TextChanged(object sender, System.EventArgs e)
		{
		
		}

	}
}
