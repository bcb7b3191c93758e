/*
 * Maintains electricity records (office code, name, three address lines, meter number, service
 * connection number and department) for each drawing officer code within the session's TOCode,
 * using MasterBZ and CounterBZ for all data access. Session["Usertype"] "25" marks a user locked
 * to Session["DOCode"]: the combo and code box are disabled for them, their grid is queried per DO
 * code, and OwnDOCode puts their own code into every insert, update, delete and search. Other
 * users see the whole TOCode list, cached in Session["ElectricityMasRecord"] for paging. One Save
 * button inserts or updates according to its text, which a grid edit sets to "Update" and clearing
 * resets to "Save". After most actions the next office code is fetched again and padded to two
 * digits.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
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
	public class ElectricityMas : System.Web.UI.Page
	{
		#region Declaration
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected System.Web.UI.WebControls.Label lblFormTitle;
		protected System.Web.UI.WebControls.Label lblDOCode;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox txtDOCode;
		protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.Label lblOfficeCode;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox txtOfficeCode;
		protected System.Web.UI.WebControls.DropDownList CboDept;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label lblOfficeName;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox txtOfficeName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.Label lblMeterNo;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtMeterNo;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Label lblOfficeAdd2;
		protected System.Web.UI.WebControls.TextBox txtOfficeAdd1;
		protected System.Web.UI.WebControls.TextBox txtOfficeAdd2;
		protected System.Web.UI.WebControls.TextBox txtOfficeAdd3;
		protected System.Web.UI.WebControls.Label lblServiceConnNo;
		protected System.Web.UI.WebControls.TextBox txtServiceConnNo;
		protected System.Web.UI.WebControls.Label lblTOCode;
		protected System.Web.UI.WebControls.TextBox txtTOCode;
		protected System.Web.UI.WebControls.Label lblMessage1;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.Button btnDel;
		protected System.Web.UI.WebControls.DataGrid dgItems;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
		/// <summary>
		/// Security helper whose PreventSqlInjection check gates Save, Delete and Search; a false
		/// result stops the handler with "Enter valid Input".
		/// </summary>
		Security sec = new Security();
		#endregion

		#region Web Controls
		/// <summary>
		/// Runs its setup only on the first request; postbacks rely on view state. Any failure
		/// here, including a missing session key, lands in ErrorLabel1 and leaves the rest of the
		/// setup undone.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				try
				{
					// Drops any table cached by an earlier visit, so paging cannot show rows from
					// that visit.
					Session["ElectricityMasRecord"]=null;
					if (Session["Usertype"].ToString()=="25")
					{
						this.ElectricityMasGetOnDDO();
					}
					else
					{
						Bind2DataGrid();
					}
					// The combo has to be filled before the DDO user's code can be selected in it
					// and before txtDOCode is copied from it below.
					BindDDOCodes(); 
					
					if(Session["Usertype"].ToString()=="25") //DDO
					{
						ListItem li;
						li = cboDrawingOfficer.Items.FindByValue(Session["DOCode"].ToString());
						this.cboDrawingOfficer.SelectedIndex = this.cboDrawingOfficer.Items.IndexOf (li);
						this.cboDrawingOfficer.Enabled=false;
						this.txtDOCode.Enabled=false;
					}
					BindDepartment();

					this.txtDOCode.Text=this.cboDrawingOfficer.SelectedItem.Value ;
					this.txtTOCode.Text = Session["TOCode"].ToString() ;
					// Depends on txtDOCode being set just above. The returned number is padded to
					// two characters, so 7 shows as "07" while 123 stays "123".
					this.txtOfficeCode.Text = new MasterBZ().fnGetMaxSNoElectricity(this.txtDOCode.Text,Session["TOCode"].ToString(),"ElectricityMas").ToString().PadLeft(2,'0');

					ErrorLabel1.Visible=false;
					lblMessage.Text=null;
					lblMessage1.Text=null;

				}
				catch(Exception ex)
				{
					ErrorLabel1.ErrorText = ex.Message.ToString();
				}

			}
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
			
			this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
			this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
			this.dgItems.EditCommand += new DataGridCommandEventHandler(this.dgItems_EditCommand);
            this.dgItems.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgItems_ItemDataBound);
		}
		#endregion

		#region Other Functions/Sub

		/// <summary>
		/// Fills the drawing officer combo from a reader for the session's TOCode, with DOCode as
		/// the value and DODesc as the text; the reader is closed once bound.
		/// </summary>
		private void BindDDOCodes()
		{
			System.Data.SqlClient.SqlDataReader sqldr;
			sqldr = new CounterBZ().GetAllDOCodes(Session["TOCode"].ToString());
			this.cboDrawingOfficer.DataSource = sqldr;
			this.cboDrawingOfficer.DataValueField="DOCode";
			this.cboDrawingOfficer.DataTextField="DODesc";
			this.cboDrawingOfficer.DataBind();
			sqldr.Close();
		}
        		
		/// <summary>
		/// Puts the first column of the first row returned for the TOCode into txtOfficeCode; with
		/// no rows, Rows[0] throws.
		/// </summary>
		private void GetOfficeCodes()
		{
			System.Data.SqlClient.SqlDataReader sqldr;
			sqldr = new CounterBZ().GetOfficeCodes(Session["TOCode"].ToString());
			System.Data.DataTable dtbl= new System.Data.DataTable();
			dtbl.Load(sqldr);
			txtOfficeCode.Text=((dtbl.Rows[0])[0]).ToString();
		}

		/// <summary>
		/// For user type "25" the requested code is ignored and the session's DOCode is returned,
		/// so such a user writes, deletes and searches only under their own code; other users get
		/// the code they asked for.
		/// </summary>
		private string OwnDOCode(string requested)
		{
			if (Session["Usertype"].ToString()=="25")
			{
				return Session["DOCode"].ToString();
			}
			return requested;
		}

		/// <summary>
		/// Inserts the form as a new record, padding the office code to two digits (for example "5"
		/// becomes "05"). The outcome shows as a success text in lblMessage1 or a failure text in
		/// lblMessage.
		/// </summary>
		public void SaveRecord()
		{
			if(new MasterBZ().ElectricityMasIns(OwnDOCode(this.txtDOCode.Text),this.txtOfficeCode.Text.PadLeft(2,'0'),
				this.txtOfficeName.Text,this.txtOfficeAdd1.Text,this.txtOfficeAdd2.Text,this.txtOfficeAdd3.Text,this.txtMeterNo.Text,
				this.txtServiceConnNo.Text,this.CboDept.SelectedItem.Value,Session["TOCode"].ToString()))
			{
				lblMessage1.Text="Saved successfully.";
			}
			else
			{
				lblMessage.Text="Saving failed...";
			}
		}
		/// <summary>
		/// Works like SaveRecord but through ElectricityMasUpt, and passes the office code
		/// unpadded, as it stands in the box after a grid edit.
		/// </summary>
		public void UpdateRecord()
		{
				if(new MasterBZ().ElectricityMasUpt(OwnDOCode(this.txtDOCode.Text),this.txtOfficeCode.Text,this.txtOfficeName.Text,
					this.txtOfficeAdd1.Text,this.txtOfficeAdd2.Text,this.txtOfficeAdd3.Text,this.txtMeterNo.Text,
					this.txtServiceConnNo.Text,this.CboDept.SelectedItem.Value,Session["TOCode"].ToString()))
				{
					lblMessage1.Text="Updated successfully.";
				}
				else
				{
					lblMessage.Text="Updation failed...";
				}
			
		}

		#endregion

		#region Button Click
		/// <summary>
		/// The check runs once on all text boxes joined into one string, not on each box alone.
		/// </summary>
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			if (!sec.PreventSqlInjection(this.txtDOCode.Text + this.txtMeterNo.Text + this.txtOfficeAdd1.Text + 
				this.txtOfficeAdd2.Text + this.txtOfficeAdd3.Text + this.txtOfficeCode.Text + this.txtOfficeName.Text + 
				this.txtServiceConnNo.Text + this.txtTOCode.Text))
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = "Enter valid Input";
				return;
			}

			// Clears both message labels so that only this action's outcome is shown.
			lblMessage.Text=lblMessage1.Text=null;
			try
			{
				// The button text picks the action, ignoring case. Any other text runs neither,
				// but the form is still cleared and the grid rebound.
				if(btnSave.Text.ToUpper()=="SAVE")
				{
					SaveRecord();
				}
				else if(btnSave.Text.ToUpper()=="UPDATE")
				{
					UpdateRecord();
				}
				ClearForm();
				if (Session["Usertype"].ToString()=="25")
				{
					this.ElectricityMasGetOnDDO();
				}
				else
				{
					Bind2DataGrid();
				}
				// Fetched again after ClearForm, because txtDOCode may have been reset there.
				this.txtOfficeCode.Text = new MasterBZ().fnGetMaxSNoElectricity(this.txtDOCode.Text,Session["TOCode"].ToString(),"ElectricityMas").ToString().PadLeft(2,'0');
				// Delete is offered only while a grid row is being edited, so it is hidden once
				// the form is back in Save mode.
				btnDel.Visible = false;
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}

		/// <summary>
		/// Loads all records for the TOCode and caches the first table in
		/// Session["ElectricityMasRecord"]. Paging for users other than type "25" rebinds from this
		/// cache without another query.
		/// </summary>
		private void Bind2DataGrid()
		{
			DataSet ds = new MasterBZ().ElectricityMasGet(Session["TOCode"].ToString());
			Session["ElectricityMasRecord"] = ds.Tables[0];
			dgItems.DataSource=(DataTable)(Session["ElectricityMasRecord"]);
			dgItems.DataBind();
		}

		/// <summary>
		/// Binds only the DDO user's records, straight from the query. Nothing is cached, so each
		/// page change queries again.
		/// </summary>
		private void ElectricityMasGetOnDDO()
		{
			dgItems.DataSource=new MasterBZ().ElectricityMasGetOnDDO(Session["TOCode"].ToString(),Session["DOCode"].ToString()); 
			dgItems.DataBind();
		}
		/// <summary>
		/// Copies the row's template labels into the form and switches it to update mode. The DO
		/// code, office code and meter number boxes are locked because they identify the record.
		/// </summary>
		private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
		{
			try
			{
				int len = ((Label)e.Item.FindControl("dglbloffcode")).Text.Length;

				//fill to controls
				txtDOCode.Text=((Label)e.Item.FindControl("dglbldocode")).Text;
				txtOfficeCode.Text = ((Label)e.Item.FindControl("dglbloffcode")).Text;
				txtOfficeName.Text = ((Label)e.Item.FindControl("dglbloffname")).Text;
				txtOfficeAdd1.Text=((Label)e.Item.FindControl("dglbladd1")).Text;
				txtOfficeAdd2.Text=((Label)e.Item.FindControl("dglbladd2")).Text;
				txtOfficeAdd3.Text=((Label)e.Item.FindControl("dglbladd3")).Text;
				txtMeterNo.Text=((Label)e.Item.FindControl("dglblmetterno")).Text;
				txtServiceConnNo.Text=((Label)e.Item.FindControl("dglblscno")).Text;

				//select DDO combo value
				string DOCode = ((Label)(e.Item.FindControl("dglbldocode"))).Text;
				// A DropDownList allows only one selected item, so the current one is cleared
				// first. If the row's code is not in the list, FindByValue returns null and the
				// resulting exception's message lands in lblMessage.
				this.cboDrawingOfficer.SelectedItem.Selected = false;
				this.cboDrawingOfficer.Items.FindByValue(DOCode).Selected = true;

				this.txtDOCode.Enabled=false;
				this.txtOfficeCode.Enabled=false;
				this.txtMeterNo.Enabled=false;

				//change button text
				btnSave.Text="Update";
				btnDel.Visible=true;
			}
			catch(Exception ex)
			{
				this.lblMessage.Text =  ex.Message;
			}
		}

		/// <summary>
		/// Puts the form back in Save mode, clears the entry boxes and rebinds the grid for the
		/// user's scope, then fetches the next office code.
		/// </summary>
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				ClearForm();
				txtDOCode.Enabled=true;
				btnSave.Text="Save";
				this.txtOfficeName.Text=null;
				this.txtOfficeAdd1.Text=null;
				this.txtOfficeAdd2.Text=null;
				this.txtOfficeAdd3.Text=null;
				this.txtMeterNo.Text=null;
				this.txtServiceConnNo.Text=null;
				this.txtMeterNo.Enabled=true;
				
				if (Session["Usertype"].ToString()=="25")
				{
					this.ElectricityMasGetOnDDO();
					this.cboDrawingOfficer.SelectedItem.Value = Session["DOCode"].ToString();
					this.cboDrawingOfficer.Enabled=false;
					this.txtDOCode.Enabled=false;
				}
				else
				{
					Bind2DataGrid();
				}
                
				this.txtOfficeCode.Text = new MasterBZ().fnGetMaxSNoElectricity(this.txtDOCode.Text,Session["TOCode"].ToString(),"ElectricityMas").ToString().PadLeft(2,'0');
				btnDel.Visible = false;
			}
			catch(Exception ex)
			{
				this.lblMessage.Text =  ex.Message;
			}
		}
		/// <summary>
		/// Puts the form back in Save mode and rebinds the grid for the user's scope. For user type
		/// "25" the combo and txtDOCode return to the session's DOCode; for other users the combo
		/// moves to whatever code is in txtDOCode. Only the meter and service connection boxes are
		/// emptied here; callers clear the other fields themselves. The next office code is fetched
		/// last, from the final txtDOCode.
		/// </summary>
		private void ClearForm()
		{  
			if(Session["Usertype"].ToString()=="25")
			{
				this.cboDrawingOfficer.SelectedItem.Value=Session["DOCode"].ToString();
				this.txtDOCode.Enabled = false;
				txtDOCode.Text = cboDrawingOfficer.SelectedValue ;
				btnSave.Text="Save";
				ElectricityMasGetOnDDO();
				this.txtMeterNo.Text=null;
				this.txtServiceConnNo.Text=null;
				this.txtMeterNo.Enabled=true;
				ListItem li;
				li = cboDrawingOfficer.Items.FindByValue(Session["DOCode"].ToString());
				// IndexOf gives -1 when FindByValue found nothing, which leaves the combo with no
				// chosen item.
				this.cboDrawingOfficer.SelectedIndex = this.cboDrawingOfficer.Items.IndexOf (li);
				txtDOCode.Text=this.cboDrawingOfficer.SelectedItem.Value ;
			}
			else 
			{
				this.txtDOCode.Enabled = true;
				btnSave.Text="Save";
				this.txtMeterNo.Text=null;
				this.txtServiceConnNo.Text=null;
				this.txtMeterNo.Enabled=true;
				ListItem li;
				li = cboDrawingOfficer.Items.FindByValue(this.txtDOCode.Text);
				this.cboDrawingOfficer.SelectedIndex = this.cboDrawingOfficer.Items.IndexOf (li);
				txtDOCode.Text=this.cboDrawingOfficer.SelectedItem.Value ;
				Bind2DataGrid();
			}
			
			this.txtOfficeCode.Text = new MasterBZ().fnGetMaxSNoElectricity(this.txtDOCode.Text,Session["TOCode"].ToString(),"ElectricityMas").ToString().PadLeft(2,'0');

		}
		/// <summary>
		/// DDO users are queried again for the new page; other users rebind the cached table, which
		/// holds the last full load or search.
		/// </summary>
		private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
		
			dgItems.CurrentPageIndex=e.NewPageIndex;
			if (Session["Usertype"].ToString()=="25")
			{
				this.ElectricityMasGetOnDDO();
			}
			else
			{
			dgItems.DataSource=(DataTable)Session["ElectricityMasRecord"];
			dgItems.DataBind();
			}
		}

		/// <summary>
		/// Stores the typed code in Session["gDOCode"], then lets SyncDOCodeAndDOCombo bring the
		/// combo in line with it.
		/// </summary>
		protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
		{
			Session["gDOCode"] = txtDOCode.Text;
			SyncDOCodeAndDOCombo();
		}


		/// <summary>
		/// Handles a combo change: the chosen code goes into txtDOCode, all entry boxes are cleared
		/// and the form returns to Save mode. A user of type "25" is set back to the session's
		/// DOCode whatever they picked.
		/// </summary>
		protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtDOCode.Text=this.cboDrawingOfficer.SelectedItem.Value ;
			if (Session["Usertype"].ToString()=="25")
			{
				this.cboDrawingOfficer.SelectedItem.Value=Session["DOCode"].ToString();
				this.txtDOCode.Enabled = false;
				txtDOCode.Text = cboDrawingOfficer.SelectedValue ;
				btnSave.Text="Save";
				ElectricityMasGetOnDDO();
				this.txtOfficeName.Text=null;
				this.txtOfficeAdd1.Text=null;
				this.txtOfficeAdd2.Text=null;
				this.txtOfficeAdd3.Text=null;
				this.txtMeterNo.Text=null;
				this.txtServiceConnNo.Text=null;
				this.txtMeterNo.Enabled=true;
				ListItem li;
				li = cboDrawingOfficer.Items.FindByValue(Session["DOCode"].ToString());
				this.cboDrawingOfficer.SelectedIndex = this.cboDrawingOfficer.Items.IndexOf (li);
				txtDOCode.Text=this.cboDrawingOfficer.SelectedItem.Value ;
			}
			else 
			{
				this.txtDOCode.Enabled = true;
				btnSave.Text="Save";
				txtDOCode.Text = cboDrawingOfficer.SelectedValue ;
				this.txtOfficeName.Text=null;
				this.txtOfficeAdd1.Text=null;
				this.txtOfficeAdd2.Text=null;
				this.txtOfficeAdd3.Text=null;
				this.txtMeterNo.Text=null;
				this.txtServiceConnNo.Text=null;
				this.txtMeterNo.Enabled=true;
				Bind2DataGrid();
			}
			// Both branches leave txtDOCode set, so the next office code follows the chosen
			// officer.
			this.txtOfficeCode.Text = new MasterBZ().fnGetMaxSNoElectricity(this.txtDOCode.Text,Session["TOCode"].ToString(),"ElectricityMas").ToString().PadLeft(2,'0');
		}


		/// <summary>
		/// Keeps txtDOCode and the combo in step. An empty box takes the combo's value; otherwise
		/// the upper-cased text is looked up, so "d01" matches a list value "D01". An unknown code
		/// gets a "not valid" message and empties both the selection and the box, and the office
		/// code is then fetched for an empty code.
		/// </summary>
		private void SyncDOCodeAndDOCombo() 
		{
			lblMessage.Text = "";
			if (txtDOCode.Text=="" || txtDOCode.Text==null)
			{
				txtDOCode.Text= this.cboDrawingOfficer.SelectedItem.Value;
				Session["gDOCode"] = txtDOCode.Text;
			}
			else
			{
				ListItem li;
				li = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
				int i = cboDrawingOfficer.Items.IndexOf (li);
				if (i>=0)
				{
					this.cboDrawingOfficer.SelectedIndex = i;
				}
				else
				{
					lblMessage.Text=txtDOCode.Text+ " is not valid." ;
					this.cboDrawingOfficer.SelectedIndex = -1 ;
					txtDOCode.Text = "";
				}
			}


			txtDOCode.Text = txtDOCode.Text.ToUpper() ;

			this.txtOfficeCode.Text = new MasterBZ().fnGetMaxSNoElectricity(this.txtDOCode.Text,Session["TOCode"].ToString(),"ElectricityMas").ToString().PadLeft(2,'0');
		}

		/// <summary>
		/// Deletes the record shown in the form, keyed by DO code (through OwnDOCode), office code,
		/// meter number, selected department and TOCode. The grid is then rebound and the form
		/// cleared, whatever the outcome.
		/// </summary>
		protected void btnDel_Click(object sender, System.EventArgs e)
		{
            if (!sec.PreventSqlInjection(this.txtDOCode.Text + this.txtMeterNo.Text + this.txtOfficeAdd1.Text + 
                this.txtOfficeAdd2.Text + this.txtOfficeAdd3.Text + this.txtOfficeCode.Text + this.txtOfficeName.Text + 
                this.txtServiceConnNo.Text + this.txtTOCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
			if(new MasterBZ().ElectricityMasDel(OwnDOCode(txtDOCode.Text), txtOfficeCode.Text,txtMeterNo.Text,CboDept.SelectedItem.Value,Session["TOCode"].ToString()))
			{
				lblMessage1.Text="Deleted successfully.";
				btnDel.Visible=false;
			}
			else
			{
				lblMessage.Text="Deletion failed...";
			}
			
			
			if (Session["Usertype"].ToString()=="25")
			{
				this.ElectricityMasGetOnDDO();
			}
			else
			{
				Bind2DataGrid();
			}
			ClearForm();
		
		}
		/// <summary>
		/// Handles a row's Delete link. The key values come from the row's labels rather than from
		/// the form, so the form need not be in edit mode. Success shows a browser alert; failure
		/// shows a text in lblMessage.
		/// </summary>
		private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			if(e.CommandName=="Delete")
			{
				string sDrwgOff  =  OwnDOCode(((Label)(e.Item.Cells[0].FindControl("dglbldocode"))).Text); 
				string sOffCode  =  ((Label)(e.Item.Cells[0].FindControl("dglbloffcode"))).Text; 
				// The department goes in as chosen in the department combo, as the Delete button
				// and the insert pass it.
				string sAlp = CboDept.SelectedItem.Value;
				string sToCode = Session["TOCode"].ToString();
				string sScNo  =  ((Label)(e.Item.Cells[0].FindControl("dglblmetterno"))).Text; 
				
				if(new MasterBZ().ElectricityMasDel(sDrwgOff,sOffCode,sScNo,sAlp,sToCode))
				{
					ShowAlert("Deleted Successfully...");
				}
				else
				{
					lblMessage.Text="Deletion failed...";
				}
				if (Session["Usertype"].ToString()=="25")
				{
					this.ElectricityMasGetOnDDO();
				}
				else
				{
					Bind2DataGrid();
				}
				ClearForm();
				btnSave.Text="Save";
			}
		}

		#endregion
	

		/// <summary>
		/// Adds a client confirmation to each data row's delete link, so the click posts back only
		/// when fnconfirmation returns a true value. Header, footer and pager rows are skipped
		/// because they carry no such link.
		/// </summary>
		private void dgItems_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			try
			{
				if(e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item||
					e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
				{
					((LinkButton)e.Item.Cells[8].FindControl("lnkDelete")).Attributes.Add("onclick","return fnconfirmation('Are you sure to delete this record...');");
				}
			}

			catch (Exception ex)
			{
				ErrorLabel1.Visible = true;ErrorLabel1.ErrorText = ex.Message;
			}
		}
        
		/// <summary>
		/// Single quotes become double quotes so the message cannot end the JavaScript string
		/// early; for example, "it's" becomes it"s. The fixed key "change" means only one such
		/// script registers per request.
		/// </summary>
		private void ShowAlert(string errMessage)
		{
			errMessage = errMessage.Replace("'","\""); 
			StringBuilder strScript = new StringBuilder();
			strScript.Append("<script language='JavaScript'>\n");
			strScript.Append("alert('");
			strScript.Append(errMessage); 
			strScript.Append("');");
			strScript.Append("\n </script>");
			ClientScript.RegisterStartupScript
				(
				this.GetType(),
				"change",
				strScript.ToString()
				);
		}

		/// <summary>
		/// Fills the department combo from MasterBZ.GetAllDept, with officecode as the value and
		/// officename as the text, and closes the reader after binding.
		/// </summary>
		private void BindDepartment()
		{
			
			SqlDataReader sqldr;
			sqldr = new MasterBZ().GetAllDept();
			this.CboDept.DataSource = sqldr;
			this.CboDept.DataValueField="officecode";
			this.CboDept.DataTextField="officename";
			this.CboDept.DataBind();
			sqldr.Close();
		}

		/// <summary>
		/// Searches by DO code, limiting a DDO user to their own code, and returns paging to the
		/// first page. The result is cached in Session["ElectricityMasRecord"], so later paging for
		/// other users shows the search result rather than the full list.
		/// </summary>
		protected void btnSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (!sec.PreventSqlInjection(txtDOCode.Text))
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                }
				dgItems.CurrentPageIndex = 0;
				System.Data.SqlClient.SqlDataReader rdr = new CounterBZ().GetElectricity(OwnDOCode(this.txtDOCode.Text), Session["TOCode"].ToString());
				System.Data.DataTable dtbl = new System.Data.DataTable();
				dtbl.Load(rdr);
				Session["ElectricityMasRecord"] = dtbl;

				dgItems.DataSource = dtbl;
				dgItems.DataBind();
			
				btnDel.Visible=false;
			}
			catch (Exception ex)
			{
				lblMessage.Text = ex.Message;
			}
		}
	}
}
