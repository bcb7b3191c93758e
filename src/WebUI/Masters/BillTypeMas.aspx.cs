/*
 * Maintains bill type rows of nine fields through a form and a DataGrid. Search and save bind the
 * full list from BillTypeMasGet, which takes no filter, and the grid stays empty until one of them
 * runs. A row's edit command copies grid cells 1 through 9 into the nine boxes, locks the bill
 * type box and sets the caption to Update. The caption then chooses BillTypeMasIns or
 * BillTypeMasUpt. All nine boxes are joined for a single PreventSqlInjection check before a save
 * or search.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;


namespace bravoDor.WebUI.Masters
{
	/// <summary>
	/// Summary description for BillTypeMas.
	/// </summary>
	public class BillTypeMas : System.Web.UI.Page
	{
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected System.Web.UI.WebControls.Label lblBillType;
		protected System.Web.UI.WebControls.TextBox txtBillType;
		protected System.Web.UI.WebControls.Label lblBillDesc;
		protected System.Web.UI.WebControls.TextBox txtBillDesc;
		protected System.Web.UI.WebControls.Label lblFormNo;
		protected System.Web.UI.WebControls.TextBox txtFormNo;
		protected System.Web.UI.WebControls.Label lblBudget;
		protected System.Web.UI.WebControls.TextBox txtBudget;
		protected System.Web.UI.WebControls.Label lblFormCategory;
		protected System.Web.UI.WebControls.TextBox txtFormCategory;
		protected System.Web.UI.WebControls.Label lblFormUrl;
		protected System.Web.UI.WebControls.TextBox txtFormUrl;
		protected System.Web.UI.WebControls.Label lblInputUrl;
		protected System.Web.UI.WebControls.TextBox txtInputUrl;
		protected System.Web.UI.WebControls.Label lblBillNature;
		protected System.Web.UI.WebControls.TextBox txtBillNature;
		protected System.Web.UI.WebControls.Label lblNATR;
		protected System.Web.UI.WebControls.TextBox txtNATR;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.DataGrid dgItems;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		MasterBZ bz = new MasterBZ();
		Security sec = new Security();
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

		#region Webcontrol Events

		public void SaveRecord()
		{
			// Form category is the only value converted: "3" becomes 3, while an empty box or a
			// non-number throws FormatException, which btnSave_Click shows. The other eight values
			// are passed as text.
			if( bz.BillTypeMasIns(txtBillType.Text, txtBillDesc.Text, txtFormNo.Text, 
				txtBudget.Text, Convert.ToInt32(txtFormCategory.Text), txtFormUrl.Text, 
				txtInputUrl.Text, txtBillNature.Text, txtNATR.Text))
			{
				lblMessage.Text = "Saved successfully.";
			}
			else
			{
				lblMessage.Text = "Saving failed...";
			}
		}
		public void UpdateRecord()
		{

			// Takes the same nine inputs and conversion as SaveRecord. The bill type box is locked
			// during an edit, so it keeps the value loaded from the row.
			if(bz.BillTypeMasUpt(txtBillType.Text, txtBillDesc.Text, txtFormNo.Text, 
				txtBudget.Text, Convert.ToInt32(txtFormCategory.Text), txtFormUrl.Text, 
				txtInputUrl.Text, txtBillNature.Text, txtNATR.Text))
			{
				lblMessage.Text = "Updated successfully.";
			}
			else
			{
				lblMessage.Text = "Updation failed...";
			}

		}
	
		#endregion

		protected void btnSave_Click(object sender, EventArgs e)
		{
			// All nine boxes are joined into one string, so text in any box can fail the check for
			// the whole save.
			if(sec.PreventSqlInjection(txtBillDesc.Text+txtBillNature.Text+txtBillType.Text+txtBudget.Text+txtFormCategory.Text+txtFormNo.Text+txtFormUrl.Text+txtInputUrl.Text+txtNATR.Text))
			{
				lblMessage.Text = null;
				try
				{
					if(btnSave.Text.ToUpper() == "SAVE")
					{
						SaveRecord();
					}
					else
						if(btnSave.Text.ToUpper() == "UPDATE")
					{
						UpdateRecord();
						// The unlock and caption reset live in this branch because ClearForm here
						// resets only the text boxes. They run whenever UpdateRecord returns,
						// including when it reports failure.
						txtBillType.Enabled = true;
						btnSave.Text = "Save";
					}

					// Runs after either branch: empties the nine boxes and reloads the full list.
					ClearForm();
					Bind2DataGrid();

				}
				catch(Exception err)
				{
					ErrorLabel1.Visible = true;
					ErrorLabel1.ErrorText = err.Message;
				}
			}
			else
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
			}
		}

		protected void btnSearch_Click(object sender, EventArgs e)
		{
			if(sec.PreventSqlInjection(txtBillDesc.Text+txtBillNature.Text+txtBillType.Text+txtBudget.Text+txtFormCategory.Text+txtFormNo.Text+txtFormUrl.Text+txtInputUrl.Text+txtNATR.Text))
			{
				Bind2DataGrid();
			}
			else
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
			}

		}

		private void Bind2DataGrid()
		{
			dgItems.DataSource = bz.BillTypeMasGet();
			dgItems.DataBind();
		}
	
		private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
		{
			// Indexes 1 to 9 must follow the grid's column order, and cell 0 is not read. A cell
			// rendered as &nbsp; for an empty value becomes an empty box.
			txtBillType.Text =e.Item.Cells[1].Text == "&nbsp;"?"":e.Item.Cells[1].Text;
			txtBillDesc.Text = e.Item.Cells[2].Text == "&nbsp;"?"":e.Item.Cells[2].Text;
			txtFormNo.Text = e.Item.Cells[3].Text == "&nbsp;"?"":e.Item.Cells[3].Text;
			txtBudget.Text = e.Item.Cells[4].Text == "&nbsp;"?"":e.Item.Cells[4].Text;
			txtFormCategory.Text = e.Item.Cells[5].Text == "&nbsp;"?"":e.Item.Cells[5].Text;
			txtFormUrl.Text = e.Item.Cells[6].Text == "&nbsp;"?"":e.Item.Cells[6].Text;
			txtInputUrl.Text = e.Item.Cells[7].Text == "&nbsp;"?"":e.Item.Cells[7].Text;
			txtBillNature.Text = e.Item.Cells[8].Text == "&nbsp;"?"":e.Item.Cells[8].Text;
			txtNATR.Text = e.Item.Cells[9].Text == "&nbsp;"?"":e.Item.Cells[9].Text;
			// Locks the bill type so the update is sent with the type loaded from the row.
			txtBillType.Enabled = false;
			btnSave.Text = "Update";
		}
		protected void btnCancel_Click(object sender, EventArgs e)
		{
			ClearForm();
			txtBillType.Enabled = true;
			btnSave.Text = "Save";
		}

		/// <summary>
		/// Resets only the nine boxes, not the lock or the caption; btnCancel_Click and the update
		/// branch restore those themselves.
		/// </summary>
		private void ClearForm()
		{
			txtBillType.Text = null;
			txtBillDesc.Text = null;
			txtFormNo.Text = null;
			txtBudget.Text = null;
			txtFormCategory.Text = null;
			txtFormUrl.Text = null;
			txtInputUrl.Text = null;
			txtBillNature.Text = null;
			txtNATR.Text = null;
	
		}

		/// <summary>
		/// Only hides the error label; lblMessage and the grid keep their view-state contents
		/// between requests.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
		
			ErrorLabel1.Visible = false;
			
		}
	}
}
