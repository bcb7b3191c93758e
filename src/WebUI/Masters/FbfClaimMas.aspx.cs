/*
 * Maintains claim types, each with a description and an integer amount, through calls on one
 * shared MasterBZ instance. A single Save button inserts or updates according to its text: a grid
 * edit sets it to "Update", and Cancel or a save resets it to "Save". While updating, the claim
 * type box is locked because it identifies the row. The grid is bound only after a search, a save
 * or a page change, never on first load.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.Masters
{
	public class FbfClaimMas : System.Web.UI.Page
	{
		#region Declarations........

        MasterBZ bz = new MasterBZ();
	    protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected System.Web.UI.WebControls.Label lblTypeofClaim;
		protected System.Web.UI.WebControls.TextBox txtTypeofClaim;
		protected System.Web.UI.WebControls.Label lblCdesc;
		protected System.Web.UI.WebControls.TextBox txtCdesc;
		protected System.Web.UI.WebControls.Label lblClaimAmount;
		protected System.Web.UI.WebControls.TextBox txtClaimAmount;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.DataGrid dgItems;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
        Security sec = new Security();
		#endregion

		#region Web Controls
		/// <summary>
		/// Hides the error label on every request, so an error shows only in the response to the
		/// request that raised it.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible=false;
		}
		#endregion

		#region Web code
		protected override void OnInit(EventArgs e)

		{
			InitializeComponent();
			base.OnInit(e);
		}


		private void InitializeComponent()
		{    
			
			this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
			this.dgItems.EditCommand += new DataGridCommandEventHandler(this.dgItems_EditCommand);

		}
		#endregion

		

		public void SaveRecord()
		{
			// Convert.ToInt32 throws on an empty or non-numeric amount such as "12.5". The
			// exception reaches the catch in btnSave_Click, and no insert is made.
			if(bz.FbfClaimMasIns(this.txtTypeofClaim.Text,this.txtCdesc.Text,Convert.ToInt32(this.txtClaimAmount.Text)))
			{
				lblMessage.Text="Saved successfully.";
			}
			else
			{
				lblMessage.Text="Saving failed...";
			}
		}
		public void UpdateRecord()
		{
			if(bz.FbfClaimMasUpt(this.txtTypeofClaim.Text,this.txtCdesc.Text,Convert.ToInt32(this.txtClaimAmount.Text)))
			{
				lblMessage.Text="Updated successfully.";
			}
			else
			{
				lblMessage.Text="Updation failed...";
			}
			
		}
		
		#region Button Click
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			// The three boxes are checked together as one joined string.
			if (!sec.PreventSqlInjection(this.txtCdesc.Text + this.txtClaimAmount.Text + this.txtTypeofClaim.Text))
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}
			lblMessage.Text=null;
			try
			{
				if(btnSave.Text.ToUpper()=="SAVE")
				{
					SaveRecord();
				}
				else if(btnSave.Text.ToUpper()=="UPDATE")
				{
					UpdateRecord();
				}
				// The form is cleared even when the save fails, and it returns to Save mode.
				ClearForm();
				txtTypeofClaim.Enabled=true;
				btnSave.Text="Save";
				Bind2DataGrid();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}
		/// <summary>
		/// Apart from this check, the box contents are ignored and the full list is reloaded.
		/// </summary>
		protected void btnSearch_Click(object sender, System.EventArgs e)
		{
            if (!sec.PreventSqlInjection(this.txtCdesc.Text + this.txtClaimAmount.Text + this.txtTypeofClaim.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
			Bind2DataGrid();
		}

		private void Bind2DataGrid()
		{
			dgItems.DataSource=bz.FbfClaimMasGet(); 
			dgItems.DataBind();
		}
		private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
		{
			// A DataGrid bound column renders an empty value as "&nbsp;", so that text is mapped
			// back to an empty string before it is put in the box.
			this.txtTypeofClaim.Text = e.Item.Cells[1].Text=="&nbsp;"?"":e.Item.Cells[1].Text;
			this.txtCdesc.Text = e.Item.Cells[2].Text=="&nbsp;"?"":e.Item.Cells[2].Text;
			this.txtClaimAmount.Text = e.Item.Cells[3].Text=="&nbsp;"?"":e.Item.Cells[3].Text;
			this.txtTypeofClaim.Enabled=false;
			btnSave.Text="Update";
		}

		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			ClearForm();
			txtTypeofClaim.Enabled=true;
			btnSave.Text="Save";
		}
		private void ClearForm()
		{
			this.txtTypeofClaim.Text=null;
			this.txtCdesc.Text=null;
			this.txtClaimAmount.Text=null;
		}
		/// <summary>
		/// Reloads from MasterBZ on each page change; nothing is cached between requests.
		/// </summary>
		private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
		
			dgItems.CurrentPageIndex=e.NewPageIndex;
			Bind2DataGrid();
		}

		#endregion
	
	}
}
