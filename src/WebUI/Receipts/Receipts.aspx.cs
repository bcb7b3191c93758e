/*
 * Lets a user save a receipt voucher header (number, date, DO code, receipt type) and then list,
 * add, edit, update and delete that voucher's transaction lines in a DataGrid, all keyed by the
 * voucher-number text box. The ViewState flags IsAdding and IsEditing carry the grid's mode across
 * postbacks: btnAdd appends a blank row to the fetched DataSet and opens it for editing, and the
 * UpdateCommand handler then inserts or updates depending on IsAdding. Every grid bind recomputes
 * runningTotal from the amount labels in ItemDataBound and writes it to the footer and to
 * ViewState["TotalVal"]. The two dropdowns are filled only on the first, non-postback request.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Data.SqlClient;
using System.Text;

namespace bravoDor.WebUI.Receipts
{
	/// <summary>
	/// Summary description for Receipts.
	/// </summary>
	public class Receipts : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Receipts1;
		protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
		protected bravoDor.WebUI.UserControls.ErrorLabel Errorlabel1;
	
		#region ReceiptMaster controls
		protected System.Web.UI.WebControls.Label lblVoucherNo;
		protected System.Web.UI.WebControls.TextBox txtVoucherNo;
		protected System.Web.UI.WebControls.Label lblVoucherDate;
		protected System.Web.UI.WebControls.TextBox txtVoucherDate;
		protected System.Web.UI.WebControls.Label lblDoCode;
		protected System.Web.UI.WebControls.DropDownList cboDoCode;
		protected System.Web.UI.WebControls.Label lblReceiptType;
		protected System.Web.UI.WebControls.DropDownList cboReceiptType;
		protected System.Web.UI.WebControls.Button btnSave;
		#endregion

		protected System.Web.UI.WebControls.DataGrid dgrdReceipt;
		protected System.Web.UI.WebControls.LinkButton lbtnList;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
		

		#region Member Variables
		private ReceiptsBZ receipts = new ReceiptsBZ();
		private Security sec = new Security();
		private bool isEditing;
		/// <summary>
		/// ASP.NET builds a new page object for each request, so this starts at 0 and the footer
		/// total covers only the rows bound during the current request.
		/// </summary>
		public int runningTotal = 0;
		#endregion

		#region Page_Load
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!Page.IsPostBack)
			{
				// IsAdding is seeded here so the plain (bool) casts in the edit and update
				// handlers find a value; IsEditing is not seeded, which is why the delete and add
				// handlers test it with "is bool" first.
				this.ViewState["IsAdding"] = false; 
				this.ViewState["TotalVal"]=0;
				// Populate the DropDownList boxes
				BindDDOCodes();			
				BindReceiptTypes();
			}
		}
		#endregion
	

		#region BindDataGrid
		private void BindDataGrid()
		{
			// The voucher-number text must parse as an Int32; for example an empty box makes
			// Convert.ToInt32 throw FormatException before any data is fetched.
			dgrdReceipt.DataSource= receipts.GetReceiptTran(Convert.ToInt32(txtVoucherNo.Text));
			dgrdReceipt.DataBind(); 								 								

		} 
		#endregion

		/// <summary>
		/// A failed int.Parse is swallowed, so an amount such as "12.50", or an empty label, adds
		/// nothing to the total instead of stopping the bind.
		/// </summary>
		private void CalcTotal(string _price)
		{
			//add the line total to the running total var
			try
			{
				runningTotal += int.Parse(_price); 
			}
			catch { }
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
			this.txtVoucherNo.TextChanged += new System.EventHandler(this.txtVoucherNo_TextChanged);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.dgrdReceipt.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdReceipt_CancelCommand);
			this.dgrdReceipt.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdReceipt_EditCommand);
			this.dgrdReceipt.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdReceipt_UpdateCommand);
			this.dgrdReceipt.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdReceipt_DeleteCommand);
			this.dgrdReceipt.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdReceipt_ItemDataBound);
			this.dgrdReceipt.SelectedIndexChanged += new System.EventHandler(this.dgrdReceipt_SelectedIndexChanged);
			this.lbtnList.Click += new System.EventHandler(this.lbtnList_Click);
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region btnSave_Click
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The date and number text are checked together as one string; if the check fails, the
			// handler returns without touching lblMessage.
			if(!sec.PreventSqlInjection(txtVoucherDate.Text+txtVoucherNo.Text))
				return;

			lblMessage.Text="";
			try
			{
				// A conversion error, or a null SelectedItem when a dropdown has no entries,
				// throws here and is reported through the catch below.
				bool ret = receipts.ReceiptsIns(Convert.ToInt32(txtVoucherNo.Text), Convert.ToDateTime(txtVoucherDate.Text),cboDoCode.SelectedItem.Value,cboReceiptType.SelectedItem.Value);
				if(ret)
				{
					lblMessage.Text="Saved successfully.";
				}
			}
            
			catch(Exception ex)
			{
				// Label renders its Text as raw HTML, so the exception text is encoded before
				// display.
				lblMessage.Text = HttpUtility.HtmlEncode(ex.Message);
			}
		}
		#endregion

		#region lbtnList_Click
		private void lbtnList_Click(object sender, System.EventArgs e)
		{
			// Re-bind items if the page is valid
			if(Page.IsValid)
			{
				BindDataGrid();
			}
		}
		#endregion

		#region dgrdReceipt_EditCommand
		private void dgrdReceipt_EditCommand(object source, 
			System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			ViewState["IsEditing"]=true;
			// While a new row is open, edit clicks leave the grid as it is, so the blank row stays
			// the one edit row; IsEditing is still set, which blocks delete and add until Update
			// or Cancel clears it.
			if(!(bool)ViewState["IsAdding"])
			{
				dgrdReceipt.EditItemIndex = e.Item.ItemIndex; 
				BindDataGrid();
			}
		}
		#endregion
		
		#region dgrdReceipt_ItemDataBound
		private void dgrdReceipt_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only Item and AlternatingItem rows are summed, so a row in edit mode is left out of
			// the total; the amount is read as a Label from the third cell.
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				//get the value returned into a control of type label
				Label lblTextbox = (Label)e.Item.Cells[2].Controls[1];

				//pass it's text into the calcTotal custom function
				CalcTotal(lblTextbox.Text);
			}
			else if(e.Item.ItemType == ListItemType.Footer)
			{
				e.Item.Cells[0].Text = "Total";
				// The footer shows the sum of the rows bound above; for example, rows of 100 and
				// 250 give "350".
				e.Item.Cells[2].Text = Convert.ToString(runningTotal);
				this.ViewState["TotalVal"]=Convert.ToInt32(runningTotal);
			}

		}
		#endregion

		#region dgrdReceipt_UpdateCommand
		private void dgrdReceipt_UpdateCommand(object source, 
			System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Int32 voucherNo=Convert.ToInt32(txtVoucherNo.Text);
			// Edit rows hold TextBoxes, so the DP code is read from the TextBox in the second
			// cell.
			string dpCode=((TextBox)e.Item.Cells[1].Controls[1]).Text; 
			
			try
			{	
				// Read inside the try block. An amount that is empty or not numeric is reported
				// through lblMessage.
				Int64 amount=Convert.ToInt64(((TextBox)e.Item.Cells[2].Controls[1]).Text); 
				// IsAdding picks the call: after btnAdd it is true and the row is inserted,
				// otherwise the existing row is updated.
				if ((bool) ViewState["IsAdding"]) 
				{
					if(receipts.ReceiptTranIns(voucherNo,dpCode,amount))
					{
						lblMessage.Text = "DP Code:"+HttpUtility.HtmlEncode(dpCode)+" added successfully.";
					}
				}
				else 
				{
					if(receipts.ReceiptTranUpd(voucherNo,dpCode,amount))
					{
						lblMessage.Text = "DP Code:"+HttpUtility.HtmlEncode(dpCode)+" updated successfully.";
					}
				}	
				// Edit mode ends even when the insert or update returns false; only an exception
				// skips these lines, which leaves the row open so the user can correct it.
				ViewState["IsAdding"] =false; 
				ViewState["IsEditing"] =false;
				dgrdReceipt.EditItemIndex = -1;						
				BindDataGrid();						
			}
			catch (Exception ex)
			{
				lblMessage.Text = HttpUtility.HtmlEncode(ex.Message);
			}
		}

		#endregion 

		#region dgrdReceipt_CancelCommand
		private void dgrdReceipt_CancelCommand(object source, 
			System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Rebinding from the data source drops the blank row added by btnAdd, because that row
			// was never stored.
			ViewState["IsAdding"] = false;
			ViewState["IsEditing"] = false;
			dgrdReceipt.EditItemIndex = -1; 	
			BindDataGrid();		
		}
		#endregion 

		#region dgrdReceipt_DeleteCommand
		private void dgrdReceipt_DeleteCommand(object source, 
			System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Deletes are ignored while a row is being edited or added.
			if(!(ViewState["IsEditing"] is bool && (bool) ViewState["IsEditing"]))
			{
				Int32 voucherNo = Convert.ToInt32(txtVoucherNo.Text); 
				// In read-only rows the DP code sits in a Label, not a TextBox, in the second
				// cell.
				System.Web.UI.WebControls.Label lblTextBox = (System.Web.UI.WebControls.Label)e.Item.Cells[1].Controls[1]; 
				if(receipts.ReceiptTranDel(voucherNo,lblTextBox.Text))
				{
					lblMessage.Text = "DP Code:"+HttpUtility.HtmlEncode(lblTextBox.Text)+" deleted successfully"; 
				}
				// The grid is rebound whether or not the delete reported success.
				BindDataGrid(); 
			}
		}
		#endregion

		#region btnAdd_Click
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if(!sec.PreventSqlInjection(txtVoucherDate.Text+txtVoucherNo.Text))
				return;

			if(!(ViewState["IsEditing"] is bool && (bool) ViewState["IsEditing"])) // Checking user is not in edit mode while pressing the insert new record button
			{
				ViewState["IsAdding"] = true; 
				ViewState["IsDeleting"] = true;  
				Int32 voucherNo = Convert.ToInt32(txtVoucherNo.Text);
				// Fetch the source 
				DataSet dsReceipt = receipts.GetReceiptTran(voucherNo); 
				System.Data.DataTable dt = new System.Data.DataTable();	  
				// Initial group amount is 0 
				Object[] oReceiptItem = {"0","0"};   
				dsReceipt.Tables[0].Rows.Add(oReceiptItem); 							
				// The new row is last, so its index is Count-1; for example, three stored rows
				// plus the blank one give EditItemIndex 3.
				dgrdReceipt.EditItemIndex = dsReceipt.Tables[0].Rows.Count-1;  
				dgrdReceipt.DataSource = dsReceipt;
				dgrdReceipt.DataBind(); 
			}
		}
		#endregion
		
		#region dgrdReceipt_SelectedIndexChanged
			private void dgrdReceipt_SelectedIndexChanged(object sender, System.EventArgs e)
			{}
		#endregion


		#region BindDDOCodes
		private void BindDDOCodes()
		{
			SqlDataReader dr=null;
			
			try
			{
				dr = receipts.GetAllDoCodes();				

				// DataBind reads every row from the reader, so the finally block can dispose it
				// right after binding.
				cboDoCode.DataSource		= dr;
				cboDoCode.DataValueField	= "DOCode";
				cboDoCode.DataTextField		= "DODesc";

				cboDoCode.DataBind();
				
			}
			catch(Exception ex)
			{
				// Load errors appear as a browser alert because the page is still being built and
				// lblMessage is not used here.
				ErrorAlert(ex.Message);
			}
			finally
			{
				if(dr!=null)
					dr.Dispose();
			}
		}
		#endregion

		#region BindReceiptTypes
		private void BindReceiptTypes()
		{
			SqlDataReader dr=null;
			
			try
			{
				dr = receipts.GetReceiptTypeMas();				

				cboReceiptType.DataSource		= dr;
				cboReceiptType.DataValueField	= "ReceiptTypeCode";
				cboReceiptType.DataTextField	= "ReceiptType";

				cboReceiptType.DataBind();
				
			}
			catch(Exception ex)
			{
				ErrorAlert(ex.Message);
			}
			finally
			{
				if(dr!=null)
					dr.Dispose();
			}
		}
		#endregion

		#region txtVoucherNo_TextChanged
		private void txtVoucherNo_TextChanged(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region ErrorAlert()
		// method displays information to the user through a js alert
		private void ErrorAlert(string errMessage)
		{
			// The message goes inside a single-quoted JavaScript string, so each single quote
			// becomes a double quote; for example, can't becomes can"t.
			errMessage	= errMessage.Replace("'","\"");

			// then build the js into the alert() function
			StringBuilder errBuildStr = new StringBuilder(); 
			errBuildStr.Append("<script language='JavaScript'>\n");
			errBuildStr.Append("alert('");  
			errBuildStr.Append(errMessage);
			errBuildStr.Append("');");
			errBuildStr.Append("\n </script>");
			// Every call registers under the same type and key "change", so when both dropdown
			// loads fail in one request only the first alert is emitted.
			ClientScript.RegisterStartupScript(this.GetType(),"change", errBuildStr.ToString());  
		}
		#endregion

		protected void btnAdd_Click1(object sender, System.EventArgs e)
		{

		}

		protected void btnSave_Click1(object sender, System.EventArgs e)
		{
		}
	}
}
