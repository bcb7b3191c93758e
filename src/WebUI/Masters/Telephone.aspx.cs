/*
 * Web Forms page that lists, adds, edits and deletes telephone master records scoped to
 * Session["TOCode"], each keyed by a DO code plus a serial number. Reads and writes go through
 * MasterBZ, and the DO code list comes from CounterBZ. Every change is followed by a grid rebind
 * and, in most paths, a fresh serial from GetTelSrNo. Users whose Session["Usertype"] is "25" are
 * pinned to Session["DOCode"]: their dropdown and DO code box are locked, and their grid comes
 * from TelephoneMasGetOnDDO instead of Bind2DataGrid. The caption of btnSave carries the
 * insert-or-update mode between postbacks, and SyncDOCodeAndDOCombo keeps txtDOCode and
 * cboDrawingOfficer in step.
 */
using System;
using System.Web;
using System.Data;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Masters
{
	/// <summary>
	/// Summary description for Telephone.
	/// </summary>
	public  class TelephoneMas : System.Web.UI.Page
	{
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected System.Web.UI.WebControls.Label tilTele;
		protected System.Web.UI.WebControls.Label lblDOCode;
		protected System.Web.UI.WebControls.TextBox txtDOCode;
		protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
		protected System.Web.UI.WebControls.Label lblmaxsno;
		/// <summary>
		/// Holds the serial of the current record. Together with the DO code and Session["TOCode"],
		/// it is the key passed to TelephoneMasIns, TelephoneMasUpt, TelephoneMasDel and
		/// TelephoneMasCheck.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtmaxslno;
		protected System.Web.UI.WebControls.Label lblOfficeName;
		protected System.Web.UI.WebControls.TextBox txtOfficeName;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvOfficeName;
		protected System.Web.UI.WebControls.Label lblTelephoneNo;
		protected System.Web.UI.WebControls.TextBox txtTelephoneNo;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvTelephoneNo;
		protected System.Web.UI.WebControls.Label lblOfficeAdd2;
		protected System.Web.UI.WebControls.TextBox txtOfficeAdd1;
		protected System.Web.UI.WebControls.TextBox txtOfficeAdd2;
		protected System.Web.UI.WebControls.TextBox txtOfficeAdd3;
		protected System.Web.UI.WebControls.Label lblMaxCalls;
		protected System.Web.UI.WebControls.TextBox txtMaxCalls;
		protected System.Web.UI.WebControls.Label lblMaxAmount;
		protected System.Web.UI.WebControls.TextBox txtMaxAmount;
		protected System.Web.UI.WebControls.Label lblNo_of_telephones;
		protected System.Web.UI.WebControls.TextBox txtNo_of_telephones;
		protected System.Web.UI.WebControls.Label lblResi_Office_Cell;
		protected System.Web.UI.WebControls.TextBox txtResi_Office_Cell;
		protected System.Web.UI.WebControls.DropDownList cboPhone;
		protected System.Web.UI.WebControls.Label lblGroup_Ind;
		protected System.Web.UI.WebControls.DropDownList cboGroup;
		protected System.Web.UI.WebControls.TextBox txtGroup_Ind;
		protected System.Web.UI.WebControls.Label lblTOCode;
		protected System.Web.UI.WebControls.TextBox txtTOCode;
		protected System.Web.UI.WebControls.Label lblMessage1;
		protected System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// Its caption, "Save" or "Update", is how btnSave_Click picks insert or update. It
        /// survives postbacks through view state, so every path that ends an edit sets it back to
        /// "Save".
        /// </summary>
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnDel;
		protected System.Web.UI.WebControls.DataGrid dgItems;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;

		/// <summary>
		/// Used only to screen typed input with PreventSqlInjection before save, search and delete.
		/// </summary>
		Security sec=new Security();



		/// <summary>
		/// counter supplies the DO code list; bz handles every telephone master read, write and
		/// serial lookup. A new pair is created for each request.
		/// </summary>
		CounterBZ counter=new CounterBZ();
        MasterBZ bz = new MasterBZ();


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Postbacks skip this block, so the grid, dropdown and serial are set only on first
			// load and then by the event handlers.
			if(!IsPostBack)
			{
				try
				{
			ErrorLabel1.Visible=false;
			lblMessage.Text="";
			lblMessage1.Text="";
					txtDOCode.Text=string.Empty;
          // At this point txtDOCode is empty, so both binders show every row they fetch, without a
          // DO filter.
          if(Session["Usertype"].ToString()=="25")
          {
            TelephoneMasGetOnDDO();
                    }
					else
					{
            Bind2DataGrid();
					}
					BindDDOCodes();
                // getting DOCode
					txtDOCode.Text=cboDrawingOfficer.SelectedItem.Value;
					txtTOCode.Text=Session["TOCode"].ToString();
					if(Session["Usertype"].ToString()=="25")
					{
						// Users of type "25" get the dropdown moved to their own session DO code
						// and then locked, so they cannot work on another DO.
						ListItem li=cboDrawingOfficer.Items.FindByValue(Session["DOCode"].ToString());
						cboDrawingOfficer.SelectedIndex=cboDrawingOfficer.Items.IndexOf(li);
						txtDOCode.Text=cboDrawingOfficer.SelectedValue;
						cboDrawingOfficer.Enabled=false;
						txtDOCode.Enabled=false;
					}
					GetTelSrNo();
				}
				catch(Exception ex)
				{
					// ErrorLabel1 was hidden at the top of this block and is not made visible
					// here.
					ErrorLabel1.ErrorText=ex.Message.ToString();
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
			this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
			this.dgItems.EditCommand+=new DataGridCommandEventHandler(dgItems_EditCommand);
			this.dgItems.ItemDataBound+=new System.Web.UI.WebControls.DataGridItemEventHandler(dgItems_ItemDataBound);
		}
		
		#endregion

		private void BindDDOCodes()
		{
            // The reader is closed in the finally block even if binding throws. The "Select"
            // placeholder is added after DataBind, because DataBind would replace items added
            // before it.
            System.Data.SqlClient.SqlDataReader dr = counter.GetAllDOCodes(Session["TOCode"].ToString());
			try
			{
				cboDrawingOfficer.DataSource = dr;
				cboDrawingOfficer.DataValueField = "DOCode";
				cboDrawingOfficer.DataTextField = "DODesc";
				cboDrawingOfficer.DataBind();
			}
			finally
			{
				dr.Close();
			}
			cboDrawingOfficer.Items.Insert(0,"Select");
		}
		private void BindGroup()
		{
			cboGroup.Items.Add("Individual");
			cboGroup.Items.Add("Group");
		}
		private void BindTelephone()
		{
			cboPhone.Items.Add("Residence Phone");
			cboPhone.Items.Add("Office Phone");
			cboPhone.Items.Add("Cell Phone");
		}

		public void SaveRecord()
		{
			// The serial is padded to three digits (for example "7" becomes "007"). The three
			// Convert.ToInt32 calls throw FormatException on empty or non-numeric text, which
			// btnSave_Click catches and shows. Success writes to lblMessage1 and failure to
			// lblMessage.
			if(bz.TelephoneMasIns(this.txtDOCode.Text,this.txtmaxslno.Text.PadLeft(3,'0'),this.txtOfficeName.Text,this.txtOfficeAdd1.Text,this.txtOfficeAdd2.Text,this.txtOfficeAdd3.Text,this.txtTelephoneNo.Text,Convert.ToInt32(this.txtMaxCalls.Text),Convert.ToInt32(this.txtMaxAmount.Text),cboGroup.SelectedItem.Value,cboPhone.SelectedItem.Value,Convert.ToInt32(this.txtNo_of_telephones.Text),Session["TOCode"].ToString()))
			{
				this.lblMessage1.Text="Saved successfully.";
			}
			else
			{
				this.lblMessage.Text="Saving failed...";
			}
		}
		public void UpdateRecord()
		{
			// Unlike SaveRecord, the serial text is passed as it stands, without padding.
			if(bz.TelephoneMasUpt(this.txtDOCode.Text,this.txtmaxslno.Text,this.txtOfficeName.Text,this.txtOfficeAdd1.Text,this.txtOfficeAdd2.Text,this.txtOfficeAdd3.Text,this.txtTelephoneNo.Text,Convert.ToInt32(this.txtMaxCalls.Text),Convert.ToInt32(this.txtMaxAmount.Text),cboGroup.SelectedItem.Value,cboPhone.SelectedItem.Value,Convert.ToInt32(this.txtNo_of_telephones.Text),Session["TOCode"].ToString()))
			{
				this.lblMessage1.Text="Updated/Inserted successfully.";
			}
			else
			{
				this.lblMessage.Text="Updation failed...";
			}
		}
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
            // Checks all text boxes at once by joining them into a single string; a rejection
            // stops the save before anything is written.
            if (!sec.PreventSqlInjection(txtDOCode.Text + txtGroup_Ind.Text + txtMaxAmount.Text + txtMaxCalls.Text + txtNo_of_telephones.Text + txtOfficeAdd1.Text + txtOfficeAdd2.Text + txtOfficeAdd3.Text + txtOfficeName.Text + txtResi_Office_Cell.Text + txtTelephoneNo.Text + txtTOCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            if (Session["Usertype"].ToString() == "25")
            {
                // Type "25" users always save under their session DO code, whatever the box holds.
                txtDOCode.Text = Session["DOCode"].ToString();
            }
            lblMessage.Text = null;
			
			try
			{
				// ToUpper makes the caption match case-insensitive. Any caption other than Save or
				// Update writes nothing, but the form is still cleared below.
				if(btnSave.Text.ToUpper()=="SAVE")
				{
					SaveRecord();
				}
				else if(btnSave.Text.ToUpper()=="UPDATE")
				{
					UpdateRecord();
				}
				// Both labels are copied before ClearForm, because for type "25" users ClearForm
				// blanks them and the result message would be lost.
				string msg=lblMessage.Text, msg1=lblMessage1.Text;
				ClearForm();
				lblMessage.Text=msg;
				lblMessage1.Text=msg1;
				btnSave.Text="Save";
				Session["TelephoneNo"]=txtTelephoneNo.Text;
				if(Session["Usertype"].ToString()=="25")
				{
					TelephoneMasGetOnDDO();
				}
				else
				{
					Bind2DataGrid();
				}
				GetTelSrNo();
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}

		}

        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtDOCode.Text + txtGroup_Ind.Text + txtMaxAmount.Text + txtMaxCalls.Text + txtNo_of_telephones.Text + txtOfficeAdd1.Text + txtOfficeAdd2.Text + txtOfficeAdd3.Text + txtOfficeName.Text + txtResi_Office_Cell.Text + txtTelephoneNo.Text + txtTOCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Paging is reset so the rebound, possibly shorter, result starts at its first page.
            dgItems.CurrentPageIndex = 0;
            Bind2DataGrid();

        }


		private void Bind2DataGrid()
		{
			DataSet ds=new DataSet();
            ds = bz.TelephoneMasGetnew(Session["TOCode"].ToString());
			// Blank or "Select" means no DO chosen, so every row for the TOCode is shown.
			if(txtDOCode.Text.ToString().Trim()==""||txtDOCode.Text=="Select"||txtDOCode.Text.ToString().Trim()==null)
			{
				this.dgItems.DataSource=ds;
				this.dgItems.DataBind();
			}
			else
			{ 
				DataView dv=new DataView(ds.Tables[0]);
				// Single quotes are doubled so the code stays inside the RowFilter string literal;
				// for example, O'X becomes DOCode='O''X'.
				dv.RowFilter="DOCode='"+this.txtDOCode.Text.Replace("'","''")+"'";
				this.dgItems.DataSource=dv;
				this.dgItems.DataBind();
			}
		}

		private void TelephoneMasGetOnDDO()
		{
			DataSet ds=new DataSet();
            ds = bz.TelephoneMasGetOnDDO(Session["TOCode"].ToString(), Session["DOCode"].ToString());
			// Rows are already limited to the session DO by the query; this extra filter narrows
			// by the typed code. The "select" comparison here ignores case.
			if(txtDOCode.Text.Trim()!=""&&txtDOCode.Text.ToLower()!="select")
			{
				DataView dv=new DataView(ds.Tables[0]);
				dv.RowFilter="DOCode='"+this.txtDOCode.Text.Replace("'","''")+"'";
				this.dgItems.DataSource=dv;
				this.dgItems.DataBind();
			}
			else
			{
				this.dgItems.DataSource=ds;
				this.dgItems.DataBind();
			}
			GetTelSrNo();	
		}

		private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
		{
			try
			{
				int OfficeCodeLen;
				OfficeCodeLen=((Label)e.Item.FindControl("dgofficecode")).Text.Length;
				txtDOCode.Text=((Label)e.Item.FindControl("dgdocode")).Text;
				txtOfficeName.Text=((Label)e.Item.FindControl("dgofficename")).Text;
				txtOfficeAdd1.Text=((Label)e.Item.FindControl("dgaddress1")).Text;
				txtOfficeAdd2.Text=((Label)e.Item.FindControl("dgaddress2")).Text;
				txtOfficeAdd3.Text=((Label)e.Item.FindControl("dgaddress3")).Text;
				txtTelephoneNo.Text=((Label)e.Item.FindControl("dgteleno")).Text;
				txtMaxCalls.Text=((Label)e.Item.FindControl("dgmaxcalls")).Text;
				txtMaxAmount.Text=((Label)e.Item.FindControl("dgmaxamt")).Text;
				txtNo_of_telephones.Text=((Label)e.Item.FindControl("dgnooftele")).Text;
				txtmaxslno.Text=((Label)e.Item.FindControl("dgofficecode")).Text;
				// A DropDownList rejects having two selected items, so the current selection is
				// cleared before the row's value is selected. If the row's value is not in the
				// list, FindByValue returns null and the exception is caught below.
				cboGroup.SelectedItem.Selected=false;
				cboGroup.Items.FindByValue(((Label)e.Item.FindControl("dggroup")).Text).Selected=true;
				cboPhone.SelectedItem.Selected=false;
				cboPhone.Items.FindByValue(((Label)e.Item.FindControl("dgresicall")).Text).Selected=true;
				txtDOCode.Enabled=false;
				// Switches btnSave_Click to UpdateRecord for the next click.
				btnSave.Text="Update";
				// Moves the dropdown to the row's DO code so it matches txtDOCode.
				ListItem li=cboDrawingOfficer.Items.FindByValue(txtDOCode.Text);
				cboDrawingOfficer.SelectedIndex=cboDrawingOfficer.Items.IndexOf(li);
				txtDOCode.Text=cboDrawingOfficer.SelectedItem.Value;
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			
			// ClearForm leaves office name and addresses alone, so they are blanked here.
			ClearForm();
			txtDOCode.Enabled=true;
			btnSave.Text="Save";
			txtOfficeName.Text=null;
			txtOfficeAdd1.Text=null;
			txtOfficeAdd2.Text=null;
			txtOfficeAdd3.Text=null;
			cboDrawingOfficer.Enabled=true;
			if(Session["Usertype"].ToString()=="25")
			{
				
				TelephoneMasGetOnDDO();
				cboDrawingOfficer.SelectedValue=Session["DOCode"].ToString();
				txtDOCode.Text=cboDrawingOfficer.SelectedValue;
				cboDrawingOfficer.Enabled=false;
				txtDOCode.Enabled=false;
			}
			else
			{
				Bind2DataGrid();
				// Index 0 is the "Select" placeholder added by BindDDOCodes.
				cboDrawingOfficer.SelectedIndex=0;
				txtDOCode.Text=string.Empty;
			}

		}
		private void GetTelSrNo()
		{
			long slno=bz.GetTelephoneSrno(this.txtDOCode.Text.Trim(),Session["TOCode"].ToString());
			// The serial is left-padded to three digits, so 7 becomes "007". PadLeft never
			// truncates, so 1234 stays "1234".
			this.txtmaxslno.Text=slno.ToString().PadLeft(3,'0');
		}
		private void ClearForm()
		{
			// Both branches reset the same fields to their defaults (0 calls, 0 amount, 1
			// telephone, blank serial). Only type "25" users also get the dropdown locked and both
			// message labels blanked, which is why callers save and restore the labels around this
			// call.
			if(Session["Usertype"].ToString()=="25")
			{
				txtDOCode.Text=cboDrawingOfficer.SelectedValue;
				txtDOCode.Enabled=false;
				cboDrawingOfficer.Enabled=false;
				txtTelephoneNo.Text=null;
				txtMaxCalls.Text="0";
				txtMaxAmount.Text="0";
				txtGroup_Ind.Text=null;
				txtResi_Office_Cell.Text=null;
				txtNo_of_telephones.Text="1";
				txtmaxslno.Text="";
				lblMessage.Text="";
				lblMessage1.Text="";
			}
			else
			{
				txtDOCode.Text=cboDrawingOfficer.SelectedValue;
				txtDOCode.Enabled=false;
				txtTelephoneNo.Text=null;
				txtMaxCalls.Text="0";
				txtMaxAmount.Text="0";
				txtGroup_Ind.Text=null;
				txtResi_Office_Cell.Text=null;
				txtNo_of_telephones.Text="1";
				txtmaxslno.Text="";
			}
		}
		private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The DataGrid keeps no data between postbacks, so setting the page index must be
			// followed by a rebind.
			dgItems.CurrentPageIndex=e.NewPageIndex;
			if(Session["Usertype"].ToString()=="25")
			{
				TelephoneMasGetOnDDO();
			}
			else
			{
				Bind2DataGrid();
			}
			
		}

		protected void btnDel_Click(object sender, System.EventArgs e)
		{
            // Only the DO code is screened here, because it is the only typed value the delete
            // uses. The serial comes from txtmaxslno.
            if (!sec.PreventSqlInjection(txtDOCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
			if(Session["Usertype"].ToString()=="25")
			{
				txtDOCode.Text=Session["DOCode"].ToString();
			}
			if(bz.TelephoneMasDel(txtDOCode.Text,txtmaxslno.Text,Session["TOCode"].ToString()))
			{
				this.lblMessage1.Text="Deleted successfully.";
			}
			else
			{
				this.lblMessage.Text="Deletion failed...";
			}
			if(Session["Usertype"].ToString()=="25")
			{
				TelephoneMasGetOnDDO();
			}
			else
			{
				Bind2DataGrid();
			}
			GetTelSrNo();
			// Messages are preserved across ClearForm as in btnSave_Click. ClearForm also blanks
			// the serial that GetTelSrNo has just filled.
			string msg=lblMessage.Text, msg1=lblMessage1.Text;
			ClearForm();
			lblMessage.Text=msg;
			lblMessage1.Text=msg1;
		}

		protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
		{
            // This first bind shows all rows for the TOCode. The binders called after the sync
            // replace it with the filtered view.
            dgItems.DataSource = bz.TelephoneMasGetnew(Session["TOCode"].ToString());
			dgItems.DataBind();	
			// Records the raw typed code; SyncDOCodeAndDOCombo may overwrite it with the dropdown
			// value when the box is empty.
			Session["gDOCode"]=txtDOCode.Text;
            SyncDOCodeAndDOCombo();
if(Session["Usertype"].ToString()=="25")
			{
				TelephoneMasGetOnDDO();
			}
			else
			{
				Bind2DataGrid();
			}
			GetTelSrNo();
		}

		protected void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Emptying the box makes SyncDOCodeAndDOCombo take its first branch and copy the new
            // dropdown value into it.
            txtDOCode.Text ="";
            SyncDOCodeAndDOCombo();
            if(Session["Usertype"].ToString()=="25")
            {
                TelephoneMasGetOnDDO();
            }
            else
            {
                Bind2DataGrid();
            }
            GetTelSrNo();
            // Set again after the rebind, and the record fields are reset so nothing from a
            // previous edit stays next to the newly chosen DO.
            txtDOCode.Text=cboDrawingOfficer.SelectedValue;
            txtOfficeName.Text=null;
			txtOfficeAdd1.Text=null;
			txtOfficeAdd2.Text=null;
			txtOfficeAdd3.Text=null;
			txtTelephoneNo.Text=null;
			txtMaxCalls.Text="0";
			txtMaxAmount.Text="0";
			txtGroup_Ind.Text=null;
			txtResi_Office_Cell.Text=null;
			txtNo_of_telephones.Text="1";

		}
		private void SyncDOCodeAndDOCombo()
		{
			this.lblMessage.Text="";
			// An empty box or the placeholder means the dropdown is the source of truth. Otherwise
			// the typed code drives the dropdown.
			if(txtDOCode.Text=="" || txtDOCode.Text==null || txtDOCode.Text.ToLower()=="select")
			{
				txtDOCode.Text=cboDrawingOfficer.SelectedItem.Value;
				Session["gDOCode"]=txtDOCode.Text;
			}
			else
			{
				// The lookup uses the upper-cased code, so typing "d01" selects an item whose
				// value is "D01", if one exists.
				ListItem li=cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
				int hh=cboDrawingOfficer.Items.IndexOf(li);
				if(hh>=0)
				{
					cboDrawingOfficer.SelectedIndex=hh;
				}
				else
				{
					// The typed code is HTML-encoded before it goes into the label text. An
					// unknown code clears both the selection and the box.
					lblMessage.Text=HttpUtility.HtmlEncode(txtDOCode.Text)+" is not valid.";
					cboDrawingOfficer.SelectedIndex=-1;
					txtDOCode.Text="";
				}
			}
		// Leaves the box upper-case in every branch, matching the value used for the lookup.
		txtDOCode.Text=txtDOCode.Text.ToUpper();

		}

		private void dgItems_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			try
			{
				// Header, footer and pager rows have no delete link, so only data rows are
				// handled.
				if((e.Item.ItemType==ListItemType.Item)||(e.Item.ItemType==ListItemType.AlternatingItem))
				{
					LinkButton l=(LinkButton)e.Item.Cells[9].FindControl("lnkDelete");
					// The onclick returns the result of fnconfirmation; a false result stops the
					// link's postback, so the Delete command never reaches dgItems_ItemCommand.
					l.Attributes.Add("onclick","return fnconfirmation('Are you sure to delete this record...');");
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
			if(e.CommandName=="Delete")
			{
				String DoCode,OfficeCode;
				// The DO code and serial are read from the clicked row's labels, not from the
				// form, so a delete from the grid ignores whatever is being edited.
				DoCode=((Label)e.Item.Cells[0].FindControl("dgdocode")).Text;
				OfficeCode=((Label)e.Item.FindControl("dgofficecode")).Text;
				if(bz.TelephoneMasDel(DoCode,OfficeCode,Session["TOCode"].ToString()))
				{
					this.ShowAlert("Deleted Successfully...");
				}
				else
				{
					this.lblMessage.Text="Deletion failed...";
				}
				if(Session["Usertype"].ToString()=="25")
				{
					TelephoneMasGetOnDDO();
				}
				else
				{
					Bind2DataGrid();
				}
				GetTelSrNo();
				// Returns to insert mode in case the deleted row was the one being edited.
				btnSave.Text="Save";
			}
		}
		private void ShowAlert(string errMessage)
		{
			// Single quotes become double quotes so the message cannot close the single-quoted
			// alert argument. For example, it's becomes it"s.
			errMessage=errMessage.Replace("'","\"");
			System.Text.StringBuilder strErr=new System.Text.StringBuilder();
			strErr.Append ("<script language='JavaScript'>\n");
			strErr.Append("alert('");
			strErr.Append(errMessage);
			strErr.Append("');");
			strErr.Append("\n </script>");
			// Registered under the key "change". A second registration with the same type and key
			// in one request is ignored.
			this.ClientScript.RegisterStartupScript(GetType(),"change",strErr.ToString());
		}
		private void Checkdocode_officecode()
		{
			DataTable dt=new DataTable();
			// Loads the record for the DO code and serial now in the form. With no row the form is
			// left as is. With several rows, the last one's values remain.
			dt=bz.TelephoneMasCheck(txtDOCode.Text.Trim(),txtmaxslno.Text,Session["TOCode"].ToString());
			if(dt.Rows.Count>0)
			{
				foreach(DataRow dr in dt.Rows)
				{
					txtOfficeName.Text=dr["Officename"].ToString();
					txtOfficeAdd1.Text=dr["OfficeAdd1"].ToString();
					txtOfficeAdd2.Text=dr["OfficeAdd2"].ToString().Length==0?"":dr["OfficeAdd2"].ToString();
					txtOfficeAdd3.Text=dr["OfficeAdd3"].ToString().Length==0?"":dr["OfficeAdd3"].ToString();
					txtTelephoneNo.Text=dr["telephoneNo"].ToString();
					txtMaxCalls.Text=dr["Maxcalls"].ToString();
					txtMaxAmount.Text=dr["MaxAmount"].ToString();
					// As in dgItems_EditCommand, the current selection is cleared first so that
					// only one item is selected. A stored value missing from the list throws
					// NullReferenceException, which nothing here catches.
					cboGroup.SelectedItem.Selected=false;
					cboGroup.Items.FindByValue(dr["group_ind"].ToString()).Selected=true;
					cboPhone.SelectedItem.Selected=false;
					cboPhone.Items.FindByValue(dr["Resi_Office_Cell"].ToString()).Selected=true;
					txtNo_of_telephones.Text=dr["No_of_telephones"].ToString();
				}
			}
			
		}
		protected void txtOfficeCode_TextChanged(object sender, System.EventArgs e)
		{
			// Fills the form from the stored record whenever the serial box's text changes.
			Checkdocode_officecode();
		}

		protected void dgItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
