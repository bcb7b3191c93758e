/*
 * Runs the tour advance bill page, where a list of rows (GPF number, suffix and amount) is kept as
 * a DataTable in ViewState alongside the sanction order and date. On first load it reads the
 * existing rows for the session token, binds the grid and, in update or passing mode, fills the
 * sanction fields. Grid Edit/Delete and the Add/Cancel buttons change the ViewState table. Each
 * rebind adds the amounts into a footer total stored as ViewState["TotalVal"]. The save button
 * acts according to its caption: save and update check the sanction date and that the total equals
 * the bill amount, then write the bill header and each row.
 */
#region NameSpaces

using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Data.SqlClient;

#endregion

namespace bravoDor.WebUI.audit
{
	public class TourAdvance : Page
	{
		#region "Global Vriable"
		
		private long BillTokenNo;
		/// <summary>
		/// Sums the row amounts during a single grid binding; the Page object is created per
		/// request, so the sum starts at zero on each postback.
		/// </summary>
		public long runningTotal;
		
		protected DataView DropDownDataView;
		
		AppGlobal.APP_MODE appMode;
		
		bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
		DataTable _dttable ;
		
		protected DataTable dtsyschecklist;
		bravoDor.BusinessRules.MarsBZ mars = new bravoDor.BusinessRules.MarsBZ();
		bravoDor.BusinessRules.VenusBZ venus = new bravoDor.BusinessRules.VenusBZ();
		bravoDor.BusinessRules.CheckListBZ	check;
		
		
		#endregion
	
		#region "Event Handler"
		
		
		protected UserControls.TopHeader TopHeader1;
		
		protected UserControls.BillInfo BillInfo1;
		protected System.Web.UI.WebControls.Panel pnlControls;
		protected System.Web.UI.WebControls.Label lblSanctionedOrder;
		protected System.Web.UI.WebControls.TextBox txtSanctionOrder;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionOrder;
		protected System.Web.UI.WebControls.Label lblSanctionedDate;
		protected System.Web.UI.WebControls.TextBox txtSanctionDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfdSanctionOrder;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
		protected System.Web.UI.WebControls.TextBox txtGpfNo;
		protected System.Web.UI.WebControls.DropDownList cboGpfSuffix;
		protected System.Web.UI.WebControls.TextBox txtAdvamount;
		protected System.Web.UI.WebControls.Button cmdAdd;
		protected System.Web.UI.WebControls.Button cmdCancel;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Label lblMessage2;
		protected System.Web.UI.WebControls.TextBox todaydate;
		protected System.Web.UI.WebControls.Label lblMessage1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button btnSave;
		protected CheckList CheckList1;
		protected ErrorLabel ErrorLabel1;
		protected Footer Footer1;
		
		
		protected void Page_Load(object sender, EventArgs e)
		{
			// Runs first so that appMode is set before the mode checks below; if the session has
			// no app mode, the user is redirected to login.
			DoFormInit();

			ErrorLabel1.Visible = false;
			
			if (!Page.IsPostBack)
			{
				ViewState["IsAdding"] = false;
				ViewState["TotalVal"] = 0;
				BindGpfSuffix();	
				// Only loads the rows into ViewState; the call on the next line binds them, so the
				// order matters.
				BindDataGrid(Convert.ToInt64(BillInfo1.TokenNo));
				BindTourAdvanceDetails();
			}
			
			// BILL_UPDATE and BILL_PASSING set the caption and populate on first load only.
			if (!Page.IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode==AppGlobal.APP_MODE.BILL_PASSING))
			{
				SetSaveButtonCaption();
			}
			// Validators are enforced only while the grid is empty; once rows exist, the save
			// button skips page validation.
			btnSave.CausesValidation = (DataGrid1.Items.Count > 0) ? false : true;

			// For Auditor4
			if (!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
			{
				AppGlobal.USER_TYPE enumUserType = (AppGlobal.USER_TYPE) Session["userTypeid"];
				if (AppGlobal.USER_TYPE.Auditor4 == enumUserType)
				{
					AppGlobal gc = new AppGlobal();
					gc.HideControls4Auditor4(pnlControls);
					// btnSave_Click reads this caption and routes the click to DisplayCheckList
					// instead of save, update or pass.
					btnSave.Text = "Show Checklist";
				}
			}
			
			
		}
		
		
		/// <summary>
		/// Returns false and shows the message when the date is after today. A date equal to today
		/// passes because the comparison is made against midnight.
		/// </summary>
		public bool datecompare(DateTime date1)
		{
			
			// Formatting and parsing back drops the time of day, so the value compared against is
			// today at 00:00.
			string d1 = DateTime.Now.ToString("MM/dd/yyyy");
			if (DateTime.Compare(date1,Convert.ToDateTime(d1))>0)
			{
				this.ErrorAlert("Sanction Date can not be greater than todays date");
				lblMessage.Text = "Sanction Date can not be greater than todays date";
				return false;
			}
			else
			{
				lblMessage.Text = "";
				return true;
			}
			
		}		
		
		
		#endregion
		#region "User Define Function"

		private void DoFormInit()
		{
			// Today's date is shown as dd/MM/yyyy, the same layout SaveBill and UpdateBill expect
			// when they slice the sanction date.
			todaydate.Text = DateTime.Now.ToString("dd/MM/yyyy");
			object appModeObj = Session["appmode"];
			if (appModeObj == null)
			{
				Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
				return;
			}
			appMode = (AppGlobal.APP_MODE)appModeObj;
			
		}
		
		
		/// <summary>
		/// Sets the caption that btnSave_Click later matches on, and loads or locks the sanction
		/// fields for update and pass.
		/// </summary>
		private void SetSaveButtonCaption()
		{

			try
			{
				//Adding
				if ((int)appMode == (int)AppGlobal.APP_MODE.BILL_PROCESS)
				{
					btnSave.Text = "Save";
					MakeControlsReadOnly(false);
				}
					//Updating
				else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
				{
					btnSave.Text = "Update";
					this.PopulateForm4Ta();
					MakeControlsReadOnly(false);
				}
				
					//Passing
				else if ((Convert.ToInt32(Session["appmode"]) == Convert.ToInt16((int)AppGlobal.APP_MODE.BILL_PASSING)))
				{
					btnSave.Text = "Pass";
					this.PopulateForm4Ta();
					MakeControlsReadOnly(true);
				}

			}
			catch (Exception err)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = err.Message;
			}
		}


		private void BindGpfSuffix()
		{
			// Inserted after DataBind so it sits at index 0; cmdAdd_Click rejects SelectedIndex 0
			// as "no suffix chosen".
			ListItem liSelect = new ListItem("--Select--","");
			try
			{
				DataSet dsGpfSuffix = venus.GetGpfSuffix();
				cboGpfSuffix.DataSource = dsGpfSuffix.Tables[0].DefaultView;
				cboGpfSuffix.DataTextField = "GpfSuffix" ;
				cboGpfSuffix.DataValueField = "GpfSuffix";
				cboGpfSuffix.DataBind();
				cboGpfSuffix.Items.Insert(0,liSelect);
			}
			catch (Exception err)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = err.Message;
			}
		}


		/// <summary>
		/// Reads one record for the session token: column 0 is the sanction order and column 1 the
		/// sanction date, with DBNull shown as empty. The reader is disposed in finally, even on
		/// error.
		/// </summary>
		private void PopulateForm4Ta()
		{
			SqlDataReader sqlDr = null;
			try
			{
				sqlDr = mars.TaGet(Convert.ToInt64(Session["tokenno"]));
				if(sqlDr.Read())
				{
					txtSanctionOrder.Text = (sqlDr.IsDBNull(0)) ? "": sqlDr.GetValue(0).ToString();
					txtSanctionDate.Text = (sqlDr.IsDBNull(1))  ? "": sqlDr.GetValue(1).ToString();
					// Reloads the row table into ViewState; this does not rebind the grid.
					BindDataGrid(Convert.ToInt64(Session["tokenno"]));
				}
				
			}
			catch(Exception err)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = err.Message;
			}
			finally
			{
				if (sqlDr != null) sqlDr.Dispose();
			}
		}

		
		/// <summary>
		/// Affects only the two sanction fields; the row entry controls are left as they are.
		/// </summary>
		private void MakeControlsReadOnly(bool readOnly)
		{
			
			if (readOnly == true)
			{
				txtSanctionOrder.ReadOnly = true;
				txtSanctionDate.ReadOnly = true;
			}
			else
			{
				txtSanctionOrder.ReadOnly = false;
				txtSanctionDate.ReadOnly = false;
			}
			
		}

		protected override void OnInit(EventArgs e)
		{
			// Grid handlers are attached before base.OnInit so they are in place for postback
			// events.
			InitializeComponent();
			base.OnInit(e);
		}
		
		
		private void InitializeComponent()
		{
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
		}


		#region "DataGrid Events and Functions"

		
		/// <summary>
		/// A value that does not parse is skipped without a message. For example, "1500", "abc" and
		/// "200" give a total of 1700.
		/// </summary>
		private void CalcTotal(string _price)
		{
			try
			{
				runningTotal = runningTotal + 	long.Parse(_price);
			}
			catch
			{
				
			}
		}

		
		/// <summary>
		/// Fetches the rows for the token in Session["tokenno"] and keeps the table in ViewState,
		/// so later postbacks can edit it without reading the database again.
		/// </summary>
		private void BindDataGrid(long TokenNo)
		{
			//To Get Available Rows From DB
			_dttable= mars.GetTourAdvanceDesc(Convert.ToInt64(Session["tokenno"])).Tables[0];
			ViewState["dtTourAdvance"]= _dttable; 

		}
		
		//Function to bind datagrid
		private void BindTourAdvanceDetails()
		{
			DataGrid1.DataSource = (DataTable)ViewState["dtTourAdvance"];
			DataGrid1.DataBind();
		}


		/// <summary>
		/// Compares the footer total from the last binding with the bill amount; both are whole
		/// numbers, so they must match exactly.
		/// </summary>
		private bool ValidateTotal()
		{
			if ((long)ViewState["TotalVal"] != BillInfo1.billAmount)
			{
				ErrorAlert("Sum of Individual Amount is not equal to Bill Amount");
				lblMessage.Text = "Sum of Individual Amount is not equal to Bill Amount";
				return false;
			}
			return true;
		}

		
		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			try	
			{
				string gpfno = "";
				string gpfsuffix = "";
				switch(e.CommandName)
				{
					case("Edit"):
					
						// Edit copies the row's labels into the entry fields, remembers the row
						// index and sets cmdAdd to "Update", so the next cmdAdd_Click overwrites
						// that row instead of adding one.
						txtGpfNo.Text = ((Label)(e.Item.FindControl("lblGpfNo"))).Text;

						txtAdvamount.Text = ((Label)(e.Item.FindControl("lblAmount"))).Text;
						// A DropDownList cannot render with two selected items, so the current
						// selection is cleared first.
						cboGpfSuffix.SelectedItem.Selected = false; 
						// If the row's suffix is not in the list, FindByValue returns null and the
						// resulting exception is shown through the catch below.
						cboGpfSuffix.Items.FindByValue(((Label)(e.Item.FindControl("Label2GpfSuffix"))).Text).Selected=true;
						Label lblGpfSuffix = (Label)(e.Item.FindControl("Label2GpfSuffix"));

						ViewState["lblGpfSuffix"] = lblGpfSuffix.Text;
						cmdAdd.Text = "Update";
						ViewState["rowIndex"] = e.Item.ItemIndex;
					break;
					
					case("Delete"):
						gpfno = ((Label)(e.Item.FindControl("lblGpfNo"))).Text;
						gpfsuffix = ((Label)(e.Item.FindControl("Label2GpfSuffix"))).Text;  

						// The token number is taken from the first cell's text. The grid row index
						// is used as the table row index, which assumes grid rows are in the same
						// order as the ViewState table.
						OnDelete(Convert.ToInt64(e.Item.Cells[0].Text),gpfno,gpfsuffix,e.Item.ItemIndex); 						
					break;
					
				}
			}
			catch(Exception err)	
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = err.Message;
			}
		}


		private void OnDelete(long TokenNo, string gpfno, string gpfsuffix,int rowIndex) 
		{
			try
			{
				// The database row is deleted before the ViewState copy; if the delete throws, the
				// table and grid stay unchanged.
				mars.TourAdvanceDel(TokenNo, gpfno, gpfsuffix); 
				//To Remove From SecObj				
				DataTable ctable1 = (DataTable) ViewState["dtTourAdvance"];
				ctable1.Rows.RemoveAt(rowIndex);
				// Commits the removal so the table stored in ViewState carries no pending row
				// states.
				ctable1.AcceptChanges();
				
				ViewState["dtTourAdvance"] = ctable1;
				BindTourAdvanceDetails();
			}
			catch(Exception err)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = err.Message;
			}
		}

		private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{					
			// The footer is bound after all item rows, so by then runningTotal holds the sum of
			// every row.
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// Assumes the amount label is the second control in the fourth cell of the
				// template.
				Label lbl = (Label)(e.Item.Cells[3].Controls[1]);
				CalcTotal(lbl.Text);
			}
			else if(e.Item.ItemType == ListItemType.Footer)
			{
				e.Item.Cells[0].Text = "Total";
				e.Item.Cells[3].Text = Convert.ToString(runningTotal);

				// Stored as a long because ValidateTotal unboxes it with a (long) cast and
				// FormValidation compares it with the bill amount.
				ViewState["TotalVal"] = Convert.ToInt64(runningTotal);
				this.BillTokenNo = BillInfo1.TokenNo;
			}
		}

		#endregion
		#endregion
		
		#region System Process
		private void FillSystemObjectionList()
		{
			try
			{
				check = new bravoDor.BusinessRules.CheckListBZ();
				// FormSystemQuery depends on this table, so btnSave_Click loads it before
				// FormValidation runs.
				dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(),"S");
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
		}

		/// <summary>
		/// Appends each checklist row whose first column equals the code. For example, code "200"
		/// matching a row with text T adds "200," to Queryids and "T&lt;br&gt;" to Querytxt.
		/// </summary>
		private void FormSystemQuery(string orders)
		{
			try
			{
				if (dtsyschecklist.Rows.Count>0)
				{
					foreach (DataRow dtr in dtsyschecklist.Rows)
					{
						if (dtr[0].ToString() == orders)
						{
							Session["Queryids"] = Session["Queryids"] + dtr[0].ToString() + ","; 
							Session["Querytxt"] = Session["Querytxt"] + dtr[1].ToString() + "<br>"; 
						}
					}
				}
			
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
		}

		#endregion
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				lblMessage.Text = "";
				lblMessage1.Text = "";
				// The query strings are cleared first so FormSystemQuery appends only this click's
				// objections.
				Session["Queryids"]="";	
				Session["Querytxt"]="";
				FillSystemObjectionList();
				this.FormValidation();
				
				string v=null;
				// The action depends on the caption set by SetSaveButtonCaption or Page_Load,
				// compared in upper case.
				v = this.btnSave.Text.ToUpper();
				//Save
				if (v == "SAVE")
				{
					SaveBill();
				}
				
				// Update 
				else if (v == "UPDATE")
				{
					UpdateBill();
				}
				
				//Passing
				else if (v == "Pass".ToUpper()) 
				{
					PassBill();
				}
				// Temperoroy Pass
				else if(v == "Show Checklist".ToUpper()) 
				{
					this.DisplayCheckList();
				}								

			}
			catch(Exception err)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = err.Message;
			}
		}
		#region "Bill Save, Update and pass and Validation"
		private void SaveBill()
		{
			// The dd/MM/yyyy text is rearranged to month/day/year from character positions 0-1,
			// 3-4 and 6-9. Shorter text makes Substring throw, and btnSave_Click catches it.
			if(!datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3,2)+"/"+txtSanctionDate.Text.Substring(0,2)+"/"+txtSanctionDate.Text.Substring(6,4))))
			{
				return;
			}
			if(ValidateTotal())
			{
				try
				{
					string pBillSub2 = BillInfo1.BillSub1SelectedValue;
					// The bill header is written first; rows are written only when this returns
					// true.
					bool status = mars.TourAdvanceBrIns(Convert.ToInt64(BillInfo1.TokenNo),txtGpfNo.Text,cboGpfSuffix.SelectedItem.Text,txtSanctionOrder.Text,txtSanctionDate.Text,BillInfo1.BillSub1SelectedValue,BillInfo1.BillSub2SelectedValue,Convert.ToInt16(Session["userTypeid"]),Session["userid"].ToString());
					if(status)
					{
						ErrorAlert("Bill Saved Successfully");
						lblMessage1.Text = "Bill Saved Successfully";
						//TourAdvance
						SaveTourAdvanceDetails();
						this.DisplayCheckList();
					}
					else
					{
						ErrorAlert("Error in Saving Bill");
						lblMessage.Text = "Error in Saving Bill";
					}
				}
				catch(Exception err)
				{
					this.ErrorAlert(err.Message);
					lblMessage.Text = err.Message;
				}
			}
		}


		private void UpdateBill()
		{
			if(!datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3,2)+"/"+txtSanctionDate.Text.Substring(0,2)+"/"+txtSanctionDate.Text.Substring(6,4))))
			{
				return;
			}
			if(ValidateTotal())
			{
				try
				{
					// Same header call as SaveBill, followed by the same row writes and checklist.
					bool status = mars.TourAdvanceBrIns(Convert.ToInt64(BillInfo1.TokenNo),txtGpfNo.Text,cboGpfSuffix.SelectedItem.Text,txtSanctionOrder.Text,txtSanctionDate.Text,BillInfo1.BillSub1SelectedValue,BillInfo1.BillSub2SelectedValue,Convert.ToInt16(Session["userTypeid"]),Session["userid"].ToString());
					if(status)
					{
						ErrorAlert("Bill Updated Successfully");
						lblMessage1.Text = "Bill Updated Successfully";
						//TourAdvance
						SaveTourAdvanceDetails();
						this.DisplayCheckList();

					}
					else
					{
						ErrorAlert("Error in Saving Bill");
						lblMessage.Text = "Error in Saving Bill";
					}
				}
				catch(Exception err)
				{
					this.ErrorAlert(err.Message);
					lblMessage.Text = err.Message;
				}
			}
		}


		private void PassBill()
		{
			//AuditLevel chk
			int iUserTypeId = Convert.ToInt32(Session["userTypeid"]);
			// The last audit level is the stored level plus one. A user whose type id equals it
			// cannot pass a bill that still has objections.
			int iLastAuditLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
			if (iUserTypeId == iLastAuditLevel)
			{
				if  (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, iUserTypeId))
				{
					ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
					return;
				}
			}

			Boolean boolRes = false;
			
			//PassOrder chk
			boolRes = new bravoDor.BusinessRules.CommonBZ().DoBillPass(BillInfo1.TokenNo,Convert.ToInt16(Session["userTypeid"]));
			
			if (boolRes)  
			{
				ErrorAlert("Bill passed");
				if (iUserTypeId == iLastAuditLevel)
				{
					// Only the last audit level moves the objections once the bill is passed.
					common.MovePassedBillObjections(BillInfo1.TokenNo);
				}
				Session["Tokenno"] = "";
				// The token is cleared and the mode reset before returning to the audit list.
				Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
				Response.Redirect("../Audit/AuditDefault.aspx");
			}
			else
			{
				ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
				lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
			}
		}
		
		
		
		


		/// <summary>
		/// Adds system query "200" to the session objection strings when the grid total differs
		/// from the bill amount.
		/// </summary>
		private void FormValidation()
		{
			//Bill Amount should be updated in all inner tables
			
			//(AB) Bill amount and debit total should be tallied
			if(BillInfo1.billAmount != Convert.ToInt64(ViewState["TotalVal"]))
			{
				FormSystemQuery("200");
			}
		}

		#endregion
		#region "Javascript Function"
		private void ErrorAlert(string errMessage) 
		{
			// Single quotes become double quotes so the message cannot close the JavaScript string
			// literal.
			errMessage = errMessage.Replace("'", "\"");
			StringBuilder sbJavaScript = new StringBuilder();
			sbJavaScript.Append("<script language='JavaScript'>\n");
			sbJavaScript.Append("alert('");
			sbJavaScript.Append(errMessage);
			sbJavaScript.Append("');");
			sbJavaScript.Append("\n </script>");
			// Registered under the fixed key "change", so only the first alert in a response is
			// emitted and later calls are ignored.
			ClientScript.RegisterStartupScript(GetType(), "change", sbJavaScript.ToString());
		}
		#endregion
		private void DisplayCheckList()
		{
			// The checklist control needs its list code set before it binds and loads the bill
			// objections.
			CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
			CheckList1.BindDataGrid();
			CheckList1.ToHideCheckBox();
			CheckList1.FillBillObjections();
		}

		
		private void SaveTourAdvanceDetails()
		{
			
			try
			{
				if(ViewState["dtTourAdvance"] != null)
				{
					DataTable dtTourAdvance1 = (DataTable) ViewState["dtTourAdvance"];
					if(dtTourAdvance1.Rows.Count > 0)
					{
						foreach (DataRow dtBillPass1 in dtTourAdvance1.Rows )
						{								
							// Columns 0 to 3 are read as token number, GPF number, suffix and
							// amount; each row is a separate insert.
							mars.TourAdvanceIns(Convert.ToInt64(dtBillPass1[0]),dtBillPass1[1].ToString(),dtBillPass1[2].ToString(),Convert.ToInt64(dtBillPass1[3]));
						}
					}
				}	
			}
			catch(Exception err)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = err.Message;
			}									
		}

	
		protected void cmdAdd_Click(object sender, System.EventArgs e)
		{
			// Row entry requires a GPF number and a real suffix choice; the amount is not checked
			// here.
			if (txtGpfNo.Text.Trim().Length <=0)
			{
				ErrorAlert("GPF Number is Required");
				return;
			}

			if (cboGpfSuffix.SelectedIndex == 0)
			{
				ErrorAlert("GPF Suffix is Required");
				return;
			}

			DataRow dr ;
			int i=0;

			try	
			{
				// Reloads the rows from the database if ViewState has no table yet.
				if (ViewState["dtTourAdvance"] == null)
				{
					this.BindDataGrid(Convert.ToInt64(BillInfo1.TokenNo));
				}

				DataTable ct = (DataTable) ViewState["dtTourAdvance"];		
				// A missing rowIndex converts to 0; the index is used only when the caption is not
				// "add".
				i = Convert.ToInt16(ViewState["rowIndex"]);
				//Add New Row
				if (cmdAdd.Text.ToLower() == "add")
				{
					dr = ct.NewRow();
					dr[0] = Convert.ToInt64(BillInfo1.TokenNo);
					dr[1] = txtGpfNo.Text;
					dr[2] = cboGpfSuffix.SelectedItem.Value;
					// The amount goes in as text and the DataTable converts it to the column's
					// type; text that cannot be converted throws and is shown through the catch.
					dr[3] = txtAdvamount.Text;
				
					ct.Rows.Add(dr);
					ct.AcceptChanges();
				}
				else // Modify Existing Row
				{
					dr = ct.Rows[i];
					dr[0] = Convert.ToInt64(BillInfo1.TokenNo);
					dr[1] = txtGpfNo.Text;
					dr[2] = cboGpfSuffix.SelectedItem.Value;
					dr[3] = txtAdvamount.Text;
					
					ct.AcceptChanges();
				}
			
				ViewState["dtTourAdvance"] = ct;
				BindTourAdvanceDetails();
			
				// After adding or updating, the entry fields are cleared and the button goes back
				// to add mode.
				ClearValues();
				cmdAdd.Text = "Add";
			}
			catch(Exception err)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = err.Message;
			}
			
		}

		
		private void ClearValues()
		{
			txtGpfNo.Text = "";
			cboGpfSuffix.SelectedItem.Selected = false; 
			// Resets the amount to "0" rather than empty.
			txtAdvamount.Text = "0";
		}

		
		
		protected void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// Drops a pending edit; the stored rowIndex stays but is ignored while the caption is
			// "Add".
			this.ClearValues();
			cmdAdd.Text = "Add";
		}
	}
}
