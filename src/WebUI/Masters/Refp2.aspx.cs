/*
 * Maintains Refp2 records, each holding a code, a nature, a subject and a sort order number,
 * through a grid that supports add, edit, search and delete. The first request binds the full list
 * from MasterBZ, and later requests keep the grid through view state. The text of btnSave is the
 * mode flag: a grid edit sets it to "Update" and locks the code box, and btnSave_Click then calls
 * UpdateRecord instead of SaveRecord before clearing the form and rebinding. A delete identifies a
 * row by its code and nature together.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess;
using bravoDor.BusinessRules;


namespace bravoDor.WebUI.Masters
{
	public class Refp2 : System.Web.UI.Page
	{
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblCODE;
        protected System.Web.UI.WebControls.TextBox txtCODE;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqcode;
        protected System.Web.UI.WebControls.Label lblNATR;
        protected System.Web.UI.WebControls.TextBox txtNATR;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvNATR;
        protected System.Web.UI.WebControls.Label lblSUBJECT;
        protected System.Web.UI.WebControls.TextBox txtSUBJECT;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtSUBJECT;
        protected System.Web.UI.WebControls.Label lblSortOrderNo;
        protected System.Web.UI.WebControls.TextBox txtSortOrderNo;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

     
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// These are reset on every request so messages kept in view state from a previous
			// postback are not shown again.
			ErrorLabel1.Visible=false;
			lblMessage.Text=null;
			
			
			if(!this.Page.IsPostBack)
			{
 				
				// If loading the list fails, the message is reported as a browser alert through
				// ShowAlert instead of stopping the page.
				try
				{
					Bind2DataGrid();
				
				}
				catch (Exception exp)
				{
					ErrorLabel1.ErrorText=exp.Message.ToString();
					ShowAlert(exp.Message.ToString());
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
			dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);
            dgItems.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgItems_ItemDataBound);
		}
		#endregion
        /// <summary>
        /// These are created per page instance, so each request has its own; sec screens input and
        /// bz performs all data calls.
        /// </summary>
        bravoDor.SystemFrameworks.Security sec = new Security();
        bravoDor.BusinessRules.MasterBZ bz = new MasterBZ();
		
		//Save
		public void SaveRecord()
		{
			
				
			
			// The sort order must parse as an integer. btnSave_Click substitutes 0 for an empty
			// box, and any other non-numeric text makes Convert.ToInt32 throw, which btnSave_Click
			// reports.
			string strCODE=txtCODE.Text;
			string strNATR=txtNATR.Text;
			string strSUBJECT=txtSUBJECT.Text;
			int intSortOrderNo=Convert.ToInt32(txtSortOrderNo.Text);
					
						
					// A false result from refp2Ins only sets a message; exceptions are not caught
					// here but in btnSave_Click.
					if(bz.refp2Ins(strCODE,strNATR,strSUBJECT,intSortOrderNo))
					{
						lblMessage.Text="Saved successfully.";
					}
					else
					{
						lblMessage.Text="Saving failed...";
					}
				}
			
		 /// <summary>
		 /// Follows the same steps as SaveRecord through refp2Upt; the code box is locked during an
		 /// edit, so the code is the one loaded from the grid row.
		 /// </summary>
		 public void UpdateRecord()
		{
			
            {
                string strCODE = txtCODE.Text;
                string strNATR = txtNATR.Text;
                string strSUBJECT = txtSUBJECT.Text;
                int intSortOrderNo = Convert.ToInt32(txtSortOrderNo.Text);


                if (bz.refp2Upt(strCODE, strNATR, strSUBJECT, intSortOrderNo))
                {
                    lblMessage.Text = "Updated successfully.";
                }
                else
                {
                    lblMessage.Text = "Updation failed...";
                }
            }
			
		}
		//save
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			// All four boxes are screened as one concatenated string; any result other than true
			// stops before saving.
			if (sec.PreventSqlInjection(txtCODE.Text + txtNATR.Text + txtSortOrderNo.Text + txtSUBJECT.Text) != true)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}	

			// This runs after the screening, so a blank sort order box is saved as sort order 0.
			if(txtSortOrderNo.Text==null || txtSortOrderNo.Text=="")
			{
				txtSortOrderNo.Text="0";
			}
			
			lblMessage.Text=null;
			try
			{
				if (this.btnSave.Text.ToUpper()=="SAVE")
				{
					SaveRecord();
				}
				else if (this.btnSave.Text.ToUpper()=="UPDATE")
				{
					// After a successful update the page returns to add mode and unlocks the code
					// box; if UpdateRecord throws, these lines are skipped and the page stays in
					// update mode.
					UpdateRecord();
					this.btnSave.Text="Save";
					txtCODE.Enabled=true;
				}
				
				
				ClearForm();
				Bind2DataGrid();
				
				
			}
			catch (Exception ex)
			{
				
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText = ex.Message;
				
				

				  
			}

			
		}

		protected void btnSearch_Click(object sender, System.EventArgs e)
		{
            try
            {
                if (sec.PreventSqlInjection(txtCODE.Text + txtNATR.Text + txtSortOrderNo.Text + txtSUBJECT.Text) != true)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                }	
                DataSet dsTable = new System.Data.DataSet();
                dsTable = bz.refp2Get();
                // Only the first table of the returned DataSet is filtered.
                DataView dv = new DataView(dsTable.Tables[0]);
                // The expression is built from the trimmed code, so 5 gives "CODE =5". An empty
                // box leaves "CODE =" incomplete, the DataView throws, and the catch shows the
                // message.
                dv.RowFilter = "CODE =" + txtCODE.Text.Trim();
                dgItems.DataSource = dv;
                dgItems.DataBind();
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
		}

		private void Bind2DataGrid()
		{
			dgItems.DataSource = bz.refp2Get();
			dgItems.DataBind();
			
			
		}
		 
		/// <summary>
		/// Loads the clicked row's four labels into the form and switches to update mode with the
		/// code locked.
		/// </summary>
		private void dgItems_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{	
			txtCODE.Text=((Label)e.Item.Cells[0].FindControl("dgrdlblCode")).Text;
			txtNATR.Text=((Label)e.Item.Cells[1].FindControl("dgrdlblNature")).Text;
			txtSUBJECT.Text=((Label)e.Item.Cells[2].FindControl("dgrdlblSubject")).Text;
			txtSortOrderNo.Text=((Label)e.Item.Cells[3].FindControl("dgrdlblSortOrderNo")).Text;

			txtCODE.Enabled=false;
			btnSave.Text="Update";
			
						
		}
		 
		/// <summary>
		/// Goes back to add mode; the grid is not rebound, so a filtered search result stays on
		/// screen.
		/// </summary>
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			ClearForm();
			txtCODE.Enabled=true;
			btnSave.Text="Save";
		}
		 
		private void ClearForm()
		{
			txtCODE.Text="";
			txtNATR.Text="";
			txtSUBJECT.Text="";
			txtSortOrderNo.Text="";
		}
		 
		/// <summary>
		/// Rebinds the full list at the new page, so paging drops any search filter.
		/// </summary>
		private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgItems.CurrentPageIndex=e.NewPageIndex;
			this.Bind2DataGrid();
		}

		private void dgItems_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			try
			{
				// Only data rows hold the delete link, in the fifth cell; a false return from the
				// confirmation cancels the postback.
				if  (e.Item.ItemType == ListItemType.Item  ||e.Item.ItemType == ListItemType.AlternatingItem) 
				{
					LinkButton lbRDelete;
					lbRDelete = (LinkButton) e.Item.Cells[4].FindControl("lnkDelete");
					lbRDelete.Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}
		private void dgItems_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Code and nature are read together and both passed to DeleteRefp2; the grid is then
			// reloaded and the form reset to add mode.
			if (e.CommandName == "Delete") 
			{
				string strCode=((Label)e.Item.Cells[0].FindControl("dgrdlblCode")).Text;
				
				string strNATR=((Label)e.Item.Cells[1].FindControl("dgrdlblNature")).Text;
				
				bz.DeleteRefp2(strCode,strNATR);
				this.ShowAlert("Deleted Successfully...");
				this.Bind2DataGrid();
				ClearForm();
			
				this.btnSave.Text="Save";
			
			}
			
		}

		private void ShowAlert( string  errMessage)
		{ 
			// Single quotes become double quotes so the message cannot close the alert's
			// single-quoted string; because the key "change" is fixed, only the first alert in a
			// request is emitted.
			errMessage = errMessage.Replace("'", "\"");
			StringBuilder JavaScriptMessage = new StringBuilder();
			JavaScriptMessage.Append("<script language='JavaScript'>\n");
			JavaScriptMessage.Append("alert('");
			JavaScriptMessage.Append(errMessage);           
			JavaScriptMessage.Append("');");           
			JavaScriptMessage.Append("\n </script>");
			ClientScript.RegisterStartupScript(this.GetType(), "change", JavaScriptMessage.ToString());
 
		}
	}
}
