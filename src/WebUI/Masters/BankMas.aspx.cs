/*
 * Maintains bill status rows, each an integer status code with a description, through a form and a
 * DataGrid. The grid is bound only after Search or a save, and both bind the full list from
 * BillStatusMasGet, which takes no filter. A row's edit command copies that row into the form,
 * locks the code box and sets the button caption to Update. The caption then picks insert or
 * update, and ClearForm returns the form to Save mode.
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
	/// Summary description for BillStatusMas.
	/// </summary>
	public class BillStatusMas : System.Web.UI.Page
	{
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected System.Web.UI.WebControls.Label lblBillStatus;
		protected System.Web.UI.WebControls.TextBox txtBillStatus;
		protected System.Web.UI.WebControls.Label lblBillStatusDesc;
		protected System.Web.UI.WebControls.TextBox txtBillStatusDesc;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.DataGrid dgItems;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		Security sec = new Security();
		MasterBZ bz = new MasterBZ();

		/// <summary>
		/// Only hides the error label. The grid stays empty on first load, and lblMessage keeps
		/// whatever it last showed.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
		
			ErrorLabel1.Visible = false;
		}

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
			// The status code must parse as an Int32: "12" becomes 12, while an empty box or "1A"
			// throws FormatException, which btnSave_Click catches and shows.
			if(bz.BillStatusMasIns(Convert.ToInt32(txtBillStatus.Text), txtBillStatusDesc.Text))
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

			// Parses the code the same way as SaveRecord. The box is locked after a grid edit, so
			// the code stays the one loaded from the row.
			if(bz.BillStatusMasUpt(Convert.ToInt32(txtBillStatus.Text), txtBillStatusDesc.Text))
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
			// Both boxes are joined for one check; a false result shows "Enter valid Input" and
			// saves nothing.
			if(sec.PreventSqlInjection(txtBillStatus.Text+txtBillStatusDesc.Text))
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
					}

					// Runs after either branch, unlocking the code box and resetting the caption,
					// then rebinds so the grid shows the change.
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
			// The typed values go only into the check; they are not used to filter the list.
			if(sec.PreventSqlInjection(txtBillStatus.Text+txtBillStatusDesc.Text))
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
			dgItems.DataSource = bz.BillStatusMasGet();
			dgItems.DataBind();
		}
	
		private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
		{
			// DataGrid renders empty cells as &nbsp;, so that text is mapped back to an empty box;
			// columns 1 and 2 must stay status and description.
			txtBillStatus.Text = e.Item.Cells[1].Text == "&nbsp;"? "" : e.Item.Cells[1].Text;
			txtBillStatusDesc.Text = e.Item.Cells[2].Text == "&nbsp;"? "" : e.Item.Cells[2].Text;
			txtBillStatus.Enabled = false;
			btnSave.Text = "Update";
		}
		protected void btnCancel_Click(object sender, EventArgs e)
		{
			ClearForm();
			txtBillStatus.Enabled = true;
			btnSave.Text = "Save";
		}
		/// <summary>
		/// Also unlocks the code box and resets the caption, so the matching two lines in
		/// btnCancel_Click repeat this work.
		/// </summary>
		private void ClearForm()
		{
			txtBillStatus.Text = null;
			txtBillStatusDesc.Text = null;
			txtBillStatus.Enabled = true;
			btnSave.Text = "Save";
		}

		protected void dgItems_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
	}
}
