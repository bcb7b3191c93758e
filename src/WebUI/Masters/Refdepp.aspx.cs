/*
 * Maintains Refdepp records, each a 15-character DP code with a subject and a description, through
 * a grid that supports add, edit, search and delete. Page_Load fills the grid and the two code
 * drop-downs only on the first request, and later requests rely on view state. The text of btnSave
 * is the mode flag: a grid edit or a search sets it to "Update", and btnSave_Click then calls
 * UpdateRecord instead of SaveRecord before clearing the form and rebinding. Choosing from drpnum
 * builds a code from the three lists and checks its check digit before copying it into txtDPCODE,
 * while a grid edit splits a stored code back across the same lists.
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
	public class Refdepp : System.Web.UI.Page
	{
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected System.Web.UI.WebControls.Label lblFormTitle;
		protected System.Web.UI.WebControls.Label lblDPCODE;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.DataGrid dgItems;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
		protected TextBox txtDPCODE;
		protected Button btnSearch;
		protected TextBox txtSUBJECT;
        protected TextBox txtDESC;
 
		protected Label lblSUBJECT;
		protected Label lblDESC;
		protected Label lblSearch;
        /// <summary>
        /// Business-rule objects are created with each page instance; bz serves the list, insert,
        /// update and delete calls, and CBZ serves only the search.
        /// </summary>
        bravoDor.BusinessRules.MasterBZ bz = new MasterBZ();
        bravoDor.BusinessRules.CounterBZ CBZ = new CounterBZ();
        /// <summary>
        /// objsec screens the combined text box input before a save or a search.
        /// </summary>
        Security objsec = new Security();
        protected DropDownList drpDPCode;
        protected DropDownList drpDPCode1;
        protected DropDownList drpnum;
 
	
		/// <summary>
		/// These are reset on every request so text kept in view state from an earlier postback is
		/// not shown again.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
			ErrorLabel1.Visible = false;
			lblMessage.Text=null;
			
			// Binding runs only on the first request; on postbacks the grid and drop-downs come
			// back from view state, and rebinding here would discard the user's selection.
			if(!this.Page.IsPostBack)
			{
 				
				
					Bind2DataGrid();
                    BindBudSub();
                    BindBudDet();
				
				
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
        /// Fills drpDPCode from GetDPCode4Depp with MHCODE as both text and value; these entries
        /// form the first 11 characters of a code.
        /// </summary>
        private void BindBudSub()
        {
            SqlDataReader Responsedrpt = null;
            ListItem lstDetailedHeadSelect = new ListItem("--Select--", "");
            try
            {
                Responsedrpt = bz.GetDPCode4Depp();
                drpDPCode.DataSource = Responsedrpt;
                drpDPCode.DataValueField = "MHCODE";
                drpDPCode.DataTextField = "MHCODE";
                drpDPCode.DataBind();

            }
            catch (Exception exp)
            {
                // Any failure is rethrown as an ApplicationException that carries only the
                // message, and Page_Load does not catch it.
                throw new ApplicationException(exp.Message);
            }
            finally
            {
                // The reader is disposed whether or not binding succeeded, after DataBind has
                // already copied the items into the list.
                if (Responsedrpt != null)
                {
                    Responsedrpt.Dispose();
                }
            } 
        }
        /// <summary>
        /// Follows the same pattern as BindBudSub for drpDPCode1, using the CODE column from
        /// GetCodep2; these entries form characters 11 to 13 of a code.
        /// </summary>
        private void BindBudDet()
        {
            SqlDataReader Responsedrpt = null;

            try
            {
                ListItem lstDetailedHeadSelect = new ListItem("--Select--", "");
                Responsedrpt = bz.GetCodep2();
                drpDPCode1.DataSource = Responsedrpt;
                drpDPCode1.DataValueField = "CODE";
                drpDPCode1.DataTextField = "CODE";
                drpDPCode1.DataBind();

            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
            finally
            {
                if (Responsedrpt != null)
                {
                    Responsedrpt.Dispose();
                }
            }
        }

		/// <summary>
		/// Inserts a record from the text boxes. A false result from RefdeppIns only sets a
		/// message, while an exception is written to ErrorLabel1 and rethrown for btnSave_Click to
		/// display.
		/// </summary>
		public void SaveRecord()
		{
			
				
			
			string strDPCode=txtDPCODE.Text;
			string strSUBJECT=txtSUBJECT.Text;
			string strDESC=txtDESC.Text;
		
			try
			{
					if(bz.RefdeppIns(strDPCode,strSUBJECT,strDESC))
					{
						lblMessage.Text="Saved successfully.";
					}
					else
					{
						lblMessage.Text="Saving failed...";
					}
			}
			catch (Exception ex)
			{
				ErrorLabel1.ErrorText = ex.Message;
				throw;
			}
				}
			
		 /// <summary>
		 /// Mirrors SaveRecord through RefdeppUpt; the code box is locked during an edit, so it
		 /// carries the code loaded from the grid row.
		 /// </summary>
		 public void UpdateRecord()
		{
			
            {
 
               string strDPCode=txtDPCODE.Text;
				string strSUBJECT=txtSUBJECT.Text;
				string strDESC=txtDESC.Text;

				try
				{
						if(bz.RefdeppUpt(strDPCode,strSUBJECT,strDESC))
						{
							lblMessage.Text="Updated successfully.";
						}
						else
						{
							lblMessage.Text="Updation failed...";
						}
				}
				catch (Exception ex)
				{
					ErrorLabel1.ErrorText = ex.Message;
					throw;
				}
					}
				
				}
		
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			// The three boxes are checked as one concatenated string; any result other than true
			// stops here, and nothing is saved.
			if (objsec.PreventSqlInjection(txtSUBJECT.Text + txtDPCODE.Text + txtDESC.Text) != true)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}	

			lblMessage.Text=null;
			try
			{
				// Upper-casing lets the comparison match the button text in any case; text other
				// than SAVE or UPDATE skips both branches but still clears the form and rebinds.
				if (this.btnSave.Text.ToUpper()=="SAVE")
				{
					SaveRecord();
				}
				else if (this.btnSave.Text.ToUpper()=="UPDATE")
				{
					UpdateRecord();
					this.btnSave.Text="Save";
				}
				
				
				// Clearing and rebinding happen only when the save or update did not throw; an
				// exception jumps to the catch and leaves the entered values in place.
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
            if (objsec.PreventSqlInjection(txtSUBJECT.Text + txtDPCODE.Text + txtDESC.Text) != true)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }	
            // Starts at the first page so the filtered rows are not looked up at a page index left
            // over from the full list.
            dgItems.CurrentPageIndex = 0;
            SqlDataReader myRedergettbl = CBZ.getrefdeppdetl(txtDPCODE.Text,txtDESC.Text );
            DataTable myDatatabletab = new DataTable();
            myDatatabletab.Load(myRedergettbl);
            DataView Mydatavewttab = new DataView(myDatatabletab);
            // Filters again in memory. An empty box gives like '%%', which matches any non-null
            // value, so code 12 with no description keeps every row whose DPCODE contains 12.
            Mydatavewttab.RowFilter = "DPCODE like '%" + this.txtDPCODE.Text + "%'AND  DESC like '%" + this.txtDESC.Text + "%'";
            dgItems.DataSource = Mydatavewttab;
            dgItems.DataBind();
            // The search leaves the page in update mode, so the next save calls UpdateRecord.
            this.btnSave.Text = "Update";
		}

		/// <summary>
		/// Reloads the full list; this runs on first load and after save, delete and paging, so it
		/// also drops any search filter.
		/// </summary>
		private void Bind2DataGrid()
		{
			dgItems.DataSource = bz.RefdeppGet();
			dgItems.DataBind();
			
			
		}
		 
		/// <summary>
		/// Copies the clicked row's labels into the form and locks the code box so the key cannot
		/// change during the update.
		/// </summary>
		private void dgItems_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{	
			txtDPCODE.Text=((Label)e.Item.Cells[0].FindControl("dgrdlblDPCode")).Text;
			txtSUBJECT.Text=((Label)e.Item.Cells[1].FindControl("dgrdlblSubject")).Text;

			txtDESC.Text=((Label)e.Item.Cells[2].FindControl("dgrdlblDesc")).Text;

			txtDPCODE.Enabled=false;
			btnSave.Text="Update";

            // Splits the code into its three drop-down parts: characters 0-10, 11-13 and 14, so a
            // 15-character code yields pieces of 11, 3 and 1 characters. The stored code needs at
            // least 15 characters, or Substring throws. A piece that is not in its list gives
            // IndexOf -1, which leaves that list without a selection.
            drpDPCode.SelectedIndex = drpDPCode.Items.IndexOf(drpDPCode.Items.FindByText(txtDPCODE.Text.Substring(0, 11)));
            drpDPCode1.SelectedIndex = drpDPCode1.Items.IndexOf(drpDPCode1.Items.FindByText(txtDPCODE.Text.Substring(11, 3)));
            drpnum.SelectedIndex = drpnum.Items.IndexOf(drpnum.Items.FindByText(txtDPCODE.Text.Substring(14, 1)));

			
		}
		 
		/// <summary>
		/// Returns to add mode and unlocks the code box; the grid is not rebound, so any search
		/// result stays on screen.
		/// </summary>
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			ClearForm();
			txtDPCODE.Enabled=true;
			btnSave.Text="Save";
		}
		 
		private void ClearForm()
		{
			txtDPCODE.Text="";
			txtSUBJECT.Text="";
			
			txtDESC.Text="";
		}
		 
		/// <summary>
		/// Sets the requested page and then rebinds the full list, so paging after a search shows
		/// the unfiltered data.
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
				// Only data rows carry the delete link; header, footer and pager rows are skipped.
				if  (e.Item.ItemType == ListItemType.Item  ||e.Item.ItemType == ListItemType.AlternatingItem) 
				{
					LinkButton lbRDelete;
					lbRDelete = (LinkButton) e.Item.Cells[3].FindControl("lnkDelete");
					// A false return from the client-side confirmation cancels the postback, so
					// the Delete command is never raised.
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
			// The delete is keyed by the DP code label in the first cell; afterwards the grid is
			// rebound and the form goes back to add mode.
			if (e.CommandName == "Delete") 
			{
				string sDPCode=((Label)e.Item.Cells[0].FindControl("dgrdlblDPCode")).Text;
				bz.DeleteRefDepp(sDPCode);
				this.ShowAlert("Deleted Successfully...");
				this.Bind2DataGrid();
				ClearForm();
			
				this.btnSave.Text="Save";
			
			}
			
		}

		private void ShowAlert( string  errMessage)
		{ 
			// Single quotes are swapped for double quotes so the text does not end the alert's
			// single-quoted string early.
			errMessage = errMessage.Replace("'", "\"");
			StringBuilder JavaScriptMessage = new StringBuilder();
			JavaScriptMessage.Append("<script language='JavaScript'>\n");
			JavaScriptMessage.Append("alert('");
			JavaScriptMessage.Append(errMessage);           
			JavaScriptMessage.Append("');");           
			JavaScriptMessage.Append("\n </script>");
			// Because the key "change" is fixed, only the first alert registered in a request is
			// rendered.
			ClientScript.RegisterStartupScript(this.GetType(), "change", JavaScriptMessage.ToString());
 
		}


        /// <summary>
        /// Both helpers pass the code and "P" to CheckDigit; this one validates the code, and
        /// ReturnCheckDigit supplies the expected digit for the message.
        /// </summary>
        private bool doCheckDigit(string DPCode)
        {
            CheckDigit objCheckDigit = new CheckDigit();
            return objCheckDigit.DoCheckDigit(DPCode, "P");
        }

        private int ReturnCheckDigit(string DPCode)
        {
            CheckDigit objCheckDigit = new CheckDigit();
            return objCheckDigit.ReturnCheckDigit(DPCode, "P");

        }

        protected void drpnum_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Joins the three selected values in the same order that dgItems_EditCommand splits
            // them.
            string strDPCode = drpDPCode.SelectedValue.ToString() + drpDPCode1.SelectedValue.ToString() + drpnum.SelectedValue.ToString();
            // When the check fails, the code is not copied into txtDPCODE, and the message shows
            // the expected check digit.
            if (!doCheckDigit(strDPCode))
            {
                lblMessage.Text = "Pl. verify 15digit DP Code, Check digit is :" + ReturnCheckDigit(strDPCode);
                return;
            }

            lblMessage.Text = "";
            
            txtDPCODE.Text = strDPCode;
            // The box is locked so the code can come only from the drop-downs after a passing
            // check.
            txtDPCODE.Enabled = false;
           
        }
 
	}
}
