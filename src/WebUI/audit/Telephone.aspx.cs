/*
 * Records a telephone bill against a token number and moves it through saving, updating and
 * passing between auditors. On first load the page reads whether the treasury office is a PAO,
 * fills the challan Yes/No list and the office list, and in update or passing mode reloads the
 * stored bill and the office's call and amount limits. Those limits decide whether the bill amount
 * is over the maximum and so whether the challan fields open. BtnSave_Click acts on the button
 * caption set earlier: it resets the session query lists, runs the system checks, then saves,
 * updates, passes or shows the checklist. Session values such as appmode, tokenno, TOCode, DOCode,
 * mDOCode, userTypeid and userid are read throughout.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI.WebControls;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
#endregion


namespace bravoDor.WebUI.audit
{
	/// <summary>
	///	Telephone Bill UI class.
	///	This class is used for inserting Telephone Bill details.
	///	
	/// </summary>
	public class Telephone : System.Web.UI.Page
	{

		#region Web Form Designer generated code
		
		protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
		protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
		protected System.Web.UI.WebControls.Panel pnlControls;
		protected System.Web.UI.WebControls.Label Label1;
		protected bravoDor.WebUI.UserControls.YesNo YesNo1;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList cboOfficeCode;
		protected System.Web.UI.WebControls.RequiredFieldValidator reqOfficecode;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtMaximumCalls;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtMaximumAmount;
		protected System.Web.UI.WebControls.Label lblMonth;
		protected bravoDor.WebUI.UserControls.MonthCombo MonthCombo1;
		protected System.Web.UI.WebControls.Label lblYear;
		protected bravoDor.WebUI.UserControls.YearCombo YearCombo1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox txtPreviousReading;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvPreviousReading;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox txtCurrentReading;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvCurrentReading;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox txtBillDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvBillDate;
		protected System.Web.UI.WebControls.Label lblAmountExceeded;
		protected System.Web.UI.WebControls.TextBox txtAmountExceeded;
		protected System.Web.UI.WebControls.Label lblcboChallan;
		protected System.Web.UI.WebControls.DropDownList cboChallan;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox txtChallanNo;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox txtChallanDate;
		protected System.Web.UI.WebControls.Label lblChallanAmount;
		protected System.Web.UI.WebControls.TextBox txtChallanAmount;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.TextBox todaydate;
		protected System.Web.UI.WebControls.Label lblMessage1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl I1;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnView;
		protected bravoDor.WebUI.UserControls.ContingencyVoucher ContingencyVoucher1;
		protected bravoDor.WebUI.UserControls.CheckList CheckList1;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		#endregion

		/// <summary>
		/// Copied from Session["appmode"] by DoFormInit on every request. It picks the save button
		/// caption and makes the challan fields read-only in passing mode.
		/// </summary>
		private AppGlobal.APP_MODE appMode;
		/// <summary>
		/// Set in FillSystemObjectionList on each save click, together with dtsyschecklist.
		/// FormSystemQuery reads that table, so FillSystemObjectionList must run first.
		/// </summary>
		private CheckListBZ check;
		protected System.Data.DataTable dtsyschecklist;
		/// <summary>
		/// Holds the result of the last CheckExcessAmt call in BtnSave_Click.
		/// </summary>
		public bool chk = false;
		private EarthBZ earth = new EarthBZ();
		private CommonBZ common=new CommonBZ();
		/// <summary>
		/// Filled on every request by GetPAOSTO. It stays null when no row is read or the lookup
		/// fails, and Page_Load then takes the non-PAO branch.
		/// </summary>
		public string PAOSTO = null;
		/// <summary>
		/// Set only by GetOfficeDetails. A new page object is built for each request, so this is 0
		/// on any request that does not call that method.
		/// </summary>
		public int MAXAMT = 0;

		/// <summary>
		/// DoFormInit runs first because it redirects when the session has no appmode and sets
		/// appMode before anything reads it. GetPAOSTO must run before the PAOSTO branches below.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//  Initialize Form Controls including BillInfo UserControl
			DoFormInit();
			//  Get the  Error message inside TextBox in the ErrorLabel
			ErrorLabel1.Visible=false;
			GetPAOSTO();

			if (!Page.IsPostBack )
			{
				// Challan items are added only on the first load; view state keeps them on
				// postbacks, and adding them again would duplicate them.
				BindChallan();
			}
			I1.Visible = false;

			// PAO offices type the meter readings. Other offices get both readings disabled and
			// forced to "0" on every request, so the saved readings are zero.
			if(PAOSTO=="PAO")
			{
				txtPreviousReading.Enabled = true;
				txtCurrentReading.Enabled = true;
				if (!Page.IsPostBack )
				{
					GetTeleOfficeDetails();
				}
			}
			else
			{
				txtPreviousReading.Enabled = false;
				txtCurrentReading.Enabled = false;
				txtPreviousReading.Text = "0";
				txtCurrentReading.Text = "0";
				if (!Page.IsPostBack )
				{
					GetTeleOfficeDetails();
				}
			}

			//  Save or Modify the information according to appMode (From Workspace only when appmode=1)

			if(!Page.IsPostBack && (appMode==AppGlobal.APP_MODE.BILL_UPDATE || appMode==AppGlobal.APP_MODE.BILL_PASSING))
			{
				// In update or passing mode SetSaveButtonCaption calls PopulateTelephone, which
				// selects the stored office. The SelectedIndex test below therefore sees that
				// selection, with index 0 being the "-- Select Office --" entry.
				SetSaveButtonCaption();

				if (cboOfficeCode.SelectedIndex > 0)
				{
					string tokenNo=null;
					if (Session["tokenno"] != null)
						tokenNo = Session["tokenno"].ToString();
					else
						tokenNo = "";
					BillInfo1.GetBillDetailsByTokenNo(Convert.ToInt64(tokenNo));
					GetOfficeDetails(cboOfficeCode.SelectedItem.Value);
				}
			}
			//  This if added for hiding some control in the page and to display the pass button only
			//  When the user is Auditor-4
			if (!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim()=="PAO")
			{
				// This runs after SetSaveButtonCaption, so for an Auditor-4 at a PAO the caption
				// becomes "Show Checklist". BtnSave_Click maps that caption to DisplayCheckList.
				AppGlobal.USER_TYPE userTypeId=(AppGlobal.USER_TYPE)Session["userTypeid"];
				if(AppGlobal.USER_TYPE.Auditor4 == userTypeId)
				{
					AppGlobal globalObj=new AppGlobal();
					globalObj.HideControls4Auditor4(this.pnlControls);
					btnSave.Text="Show Checklist";
				}
			}
		}
		private void GetTeleOfficeDetails()
		{
			// Binds OfficeCode as the value and OfficeName as the text, and inserts the
			// placeholder at index 0 after binding. When no rows come back the list is left
			// without a placeholder.
			DataTable dttele=new DataTable();
			try
			{
				dttele=earth.GetTeleDeptlist(Session["DOCode"].ToString(),Session["TOCode"].ToString());
				if(dttele.Rows.Count>0)
				{
					this.cboOfficeCode.DataSource=dttele;
					cboOfficeCode.DataValueField="OfficeCode";
					cboOfficeCode.DataTextField="OfficeName";
					cboOfficeCode.DataBind();
					cboOfficeCode.Items.Insert(0, "-- Select Office --");
				}
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}

		// This function is to handle the event of selectedindex changing in the yesno radiolist
		private void YesNo1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string SelItemVal=this.YesNo1.SelectedItemValue.ToString();
		}

		// Function To Fill System Objection List After Filtering With Office Type Code
		private void FillSystemObjectionList()
		{
			try
			{
				// Loads the system ("S") checklist for the bill's type code. If this fails, the
				// error label is shown and dtsyschecklist keeps whatever value it had.
				check = new CheckListBZ();
				dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}

		// This Function is used to add system defined Query Ids and Queries to session variable
		private void FormSystemQuery(string orders)
		{
			// Appends each row whose first column equals orders to the session lists: the id
			// followed by "," and the text followed by "<br>". For example, matching "200" and
			// then "202" leaves Queryids as "200,202,".
			try
			{
				if (dtsyschecklist.Rows.Count > 0)
				{
					foreach (DataRow dr in dtsyschecklist.Rows)
					{
						if (dr[0].ToString() == orders)
						{
							//Retrieve the Query Ids Added from session variable and add the newly added Query Id with comma delimiter
							Session["Queryids"]= Session["Queryids"] + dr[0].ToString() + ",";
							//Retrieve the Queries Added from session variable and add the newly added Query with <br> delimiter
							Session["Querytxt"]= Session["Querytxt"] + dr[1].ToString() + "<br>";
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}

		public bool datecompare(System.DateTime date1)
		{
			// Today is formatted and parsed back, which drops the time of day. Any time today
			// passes, and any later day fails. Both this string and the caller's date are read by
			// Convert.ToDateTime with the current culture.
			string today =System.DateTime.Now.ToString("MM/dd/yyyy") ;
			if (DateTime.Compare(date1,Convert.ToDateTime(today))>0)
				{
					ErrorAlert("Bill Date can not be greater than todays date");
					lblMessage.Text = "Bill Date can not be greater than todays date";
					return false ;
				}
				lblMessage.Text = "";
				return true;
		}

		// This function is used to initialize the form objects
		// including Bill information control
		private void DoFormInit()
		{
			object obj=Session["appmode"];
			// todaydate is refilled in dd/MM/yyyy form on every request, before the session check.
			this.todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
			if(obj==null)
			{
				// Response.Redirect with one argument ends the request, so the cast below is
				// reached only when appmode is present.
				Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
				return;
			}
			appMode=(AppGlobal.APP_MODE)obj;
		}

		private void GetPAOSTO()
		{
			SqlDataReader dr=null;
			try
			{	
				// Reads only the first column of the first row, and a database null becomes "".
				// The finally block closes the reader whether or not the read throws.
				dr=earth.GetPAOSTO(Session["TOCode"].ToString());
				if (dr.Read())
				{
					PAOSTO=dr.IsDBNull(0)?"":dr.GetString(0);
				}
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
			finally
			{
				if (dr !=null)
					dr.Close();
			}
		}


		private void SetSaveButtonCaption()
		{
			try
			{
				// Process mode leaves the fields editable. Update reloads the bill and keeps it
				// editable, and passing reloads it and locks the inputs. The passing test reads
				// the session value, which matches appMode because DoFormInit copied it.
				if ((int)appMode==(int)AppGlobal.APP_MODE.BILL_PROCESS)
				{
					this.btnSave.Text="Save";
					MakeControlsReadOnly(false);
				}
				else if (appMode==AppGlobal.APP_MODE.BILL_UPDATE)
				{
					this.btnSave.Text="Update";
					PopulateTelephone();
					MakeControlsReadOnly(false); 
				}
				else if (Convert.ToInt32(Session["appmode"])==Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
				{
					this.btnSave.Text="Pass";
					PopulateTelephone();
					MakeControlsReadOnly(true);
				}
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
		}
		
		
		private void PopulateTelephone()
		{
			
			SqlDataReader dr=null;
			try
			{
				// Columns are read by position: 1 is the office code, 2 the month, 3 the year, 4
				// to 9 the readings, bill date and challan details, 10 the challan flag and 11 the
				// Yes/No value.
				dr=earth.TelephoneGet(Convert.ToInt64(Session["tokenno"]));
				
				if(dr.Read())
				{
					string offcd=dr.IsDBNull(1) ?"":dr.GetString(1).ToString();
					ListItem li=this.cboOfficeCode.Items.FindByValue(offcd);
					cboOfficeCode.SelectedIndex=cboOfficeCode.Items.IndexOf(li);

					int month=dr.IsDBNull(2)?0:dr.GetInt32(2);
					// The stored month runs 1 to 12, while the month combo's values are one lower;
					// a stored 3 selects "2". SaveBill and UpdateBill add 1 back.
					month=month-1;
					this.MonthCombo1.SelectItemValue=dr.IsDBNull(2) ? "" : month.ToString();
					// The years are bound before selecting so that the stored year exists as an
					// item.
					this.YearCombo1.BindYears();
					this.YearCombo1.SelectItemValue=dr.IsDBNull(3)?"":dr.GetValue(3).ToString();

					txtPreviousReading.Text=dr.IsDBNull(4)?"":dr.GetValue(4).ToString();
					txtCurrentReading.Text=dr.IsDBNull(5)?"":dr.GetValue(5).ToString();
					txtBillDate.Text=dr.IsDBNull(6)?"":dr.GetValue(6).ToString();
					txtChallanNo.Text=dr.IsDBNull(7)?"":dr.GetValue(7).ToString();
					txtChallanDate.Text=dr.IsDBNull(8)?"":dr.GetValue(8).ToString();
					txtChallanAmount.Text=dr.IsDBNull(9)?"":dr.GetValue(9).ToString();
					string challanFlag=dr.IsDBNull(10)?"":dr.GetString(10);
					// A flag of "Y" selects index 1, "Yes", in the order BindChallan adds items;
					// anything else selects "No". Setting the index here does not call
					// FieldsEnable.
					if(challanFlag=="Y")
					{
						cboChallan.SelectedIndex=1;
					}
					else
					{
						cboChallan.SelectedIndex=0;
					}
					YesNo1.SelectedItemValue=dr.IsDBNull(11)?"":dr.GetValue(11).ToString();
				}
			}
			catch (Exception ex)
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
			finally
			{
				if (dr !=null)
					dr.Close();
			}
		}
		
		//  This function is used to read writeonly property when logged in as Auditor-4
		//  to view completed bills for his query
		private void MakeControlsReadOnly(bool readOnly)
		{
			// txtChallanAmount is not changed here. GetOfficeDetails sets its read-only state from
			// appMode.
			if(readOnly)
			{
				this.cboOfficeCode.Enabled = false;
				this.MonthCombo1.Enable = false;
				this.YearCombo1.Enable1 = false;
				txtPreviousReading.ReadOnly = true;
				txtPreviousReading.ReadOnly = true ;
				txtCurrentReading.ReadOnly = true ;
				txtBillDate.ReadOnly = true ;
				txtChallanNo.ReadOnly = true ;
				txtChallanDate.ReadOnly = true ;
				this.YesNo1.Enable = false;
				this.cboChallan.Enabled = false;
			}
			else
			{
				this.cboOfficeCode.Enabled = true;
				this.MonthCombo1.Enable = true;
				this.YearCombo1.Enable1 = true;
				txtPreviousReading.ReadOnly = false;
				txtCurrentReading.ReadOnly = false;
				txtBillDate.ReadOnly = false;
				txtChallanNo.ReadOnly = false;
				txtChallanDate.ReadOnly = false;
				this.YesNo1.Enable = true;
				this.cboChallan.Enabled = true;
			}
		}


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent is empty, so this only lets the base class raise Init.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    		
			
		}
		#endregion

		private void dropChanged_Click(object sender, System.EventArgs e)
		{
			string SelItemVal=this.YesNo1.SelectedItemValue.ToString();
		}

		public void BindChallan()
		{
			// Index 0 is "No" and index 1 is "Yes". PopulateTelephone depends on these positions
			// and FieldsEnable on the "No" text. The first item is selected by default, so
			// FieldsEnable starts with the challan fields disabled.
			cboChallan.Items.Add("No");
			cboChallan.Items.Add("Yes");
			FieldsEnable();
		}

		private bool CheckExcessAmt()
		{
			string ch = txtChallanAmount.Text;
			// The excess is the bill amount minus the maximum amount in the text box. When it is
			// positive, the challan amount must parse and equal it exactly. For example, bill 1500
			// and maximum 1000 give 500: a challan of "500" passes and "450" fails. An excess of
			// zero or less passes, and a positive excess also overwrites txtAmountExceeded.
			double total = BillInfo1.billAmount-Convert.ToInt64(txtMaximumAmount.Text);
			if(total>0)
			{
				this.txtAmountExceeded.Text = total.ToString();
				if(this.txtAmountExceeded.Text!=null && this.txtAmountExceeded.Text!="" && total!=0)
				{
					double paid;
					if(!double.TryParse(ch, out paid) || total!=paid)
					{
						ErrorAlert(" Incorrect Challan Amount");
						lblMessage.Text = " Incorrect Challan Amount";
						return false;
					}
					else
						return true ;
				}
				else
					return false ;
			}
			else
				return true ;

		}


		//Function to perform validation before saving bill
		private void FormValidation()
		{
			long billAmt= 0;
			// Convert.ToInt64 rounds to the nearest whole number, with halves going to the even
			// one. A bill of 1234.5 becomes 1234, differs from the amount and posts query 200; a
			// bill of 1234.0 posts nothing.
			billAmt=Convert.ToInt64(BillInfo1.billAmount); 
			if(BillInfo1.billAmount!=billAmt && billAmt>0)
			{	
				FormSystemQuery("200"); 
			}
			if(BillInfo1.billAmount>1000 && billAmt==0)
			{	
				FormSystemQuery("202");
			}
		}

		protected void BtnSave_Click(object sender, System.EventArgs e)
		{
			string btn = null;
			btn = this.btnSave.Text.ToUpper();

			//  Set the Session variable containing Query Ids and Queries to null
			Session["Queryids"]="";
			// Clearing both lists on each click keeps queries from an earlier click from carrying
			// over before FormSystemQuery appends to them.
			Session["Querytxt"]="";
			
			// Get the check list defined for this office
			FillSystemObjectionList();
			
			//  Function to validate the form and post system query if there is any error found
			FormValidation();

			// The caption is compared in upper case. The challan check runs only when "Yes" is
			// chosen, and a failed check returns before anything is written.
			if(btn =="Save".ToUpper())
			{
				if(this.cboChallan.SelectedItem.Text =="Yes")
				{
					chk = CheckExcessAmt();
					if(!chk)
						return;
				}
				SaveBill();
			}
			else if(btn =="Update".ToUpper())
			{
				if(this.cboChallan.SelectedItem.Text =="Yes")
				{
					chk = CheckExcessAmt();
					if(!chk)
						return;
				}
				UpdateBill();
			}
				//  Next Two elseif's are to read the postbutton text and inform system query
				//  based on the Auditor who had attched with the bill
			else if(btn=="Pass".ToUpper())
			{
					PassBill();
			}
			else if(btn=="Show Checklist".ToUpper())
			{
				DisplayCheckList();
			}
		}

		// Checks the dd/MM/yyyy bill date against today; text that cannot be read is rejected.
		private bool IsBillDateValid()
		{
			try
			{
				// The date is rearranged from dd/MM/yyyy. Text shorter than ten characters makes
				// Substring throw, which lands in the catch like any unreadable date.
				return datecompare(Convert.ToDateTime(txtBillDate.Text.Substring(3,2) + "/"+ txtBillDate.Text.Substring(0,2)  +"/"+ txtBillDate.Text.Substring(6,4)));
			}
			catch (Exception)
			{
				ErrorAlert("Invalid Bill Date");
				lblMessage.Text = "Invalid Bill Date";
				return false;
			}
		}

		//  This method is to Save bill information to database
		private void SaveBill()
		{
			// The bill date is typed as dd/MM/yyyy and is rearranged to MM/dd/yyyy before parsing,
			// so "25/03/2010" becomes "03/25/2010". Text that cannot be rearranged or parsed is
			// rejected with a message.
			if(IsBillDateValid())
			{
				try
				{
					// The result is discarded, but a month value that is not a number throws here
					// and reaches the catch before any database call.
					Convert.ToInt32(MonthCombo1.SelectItemValue);
					string officeName = cboOfficeCode.SelectedItem.Text;
					// The telephone number is the office name text after its first "-". For
					// example, "Office-2345678" gives "2345678". With no hyphen IndexOf returns
					// -1, so the whole name is used.
					string telephoneNo = officeName.Substring(officeName.IndexOf("-",0)+1);
					
					if(txtChallanAmount.Text == null || txtChallanAmount.Text=="")
					{
						// FieldsEnable empties the challan amount when "No" is chosen. Writing "0"
						// lets the Int64 conversion below succeed.
						this.txtChallanAmount.Text = "0";
					}

					// The month combo's value gets 1 added to store 1 to 12, while the year is
					// taken from the combo's text. On success the telephone number goes into the
					// session and the checklist is shown.
					bool saved = earth.TelephoneIns(Convert.ToInt64(BillInfo1.TokenNo), cboOfficeCode.SelectedItem.Value,
						Convert.ToInt32(MonthCombo1.SelectItemValue)+1,
						Convert.ToInt32(YearCombo1.SelectItemText),
						Convert.ToInt64(this.txtPreviousReading.Text),Convert.ToInt64(this.txtCurrentReading.Text),
						this.txtBillDate.Text, this.txtChallanNo.Text, this.txtChallanDate.Text,
						Convert.ToInt64(this.txtChallanAmount.Text), telephoneNo, this.YesNo1.SelectedItemValue,
						cboChallan.SelectedItem.Value,
						BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), 
						Session["userid"].ToString());
					if (saved==true)
					{
						ErrorAlert("Bill saved successfully.");
						lblMessage1.Text = "Bill saved successfully.";
						Session["TelephoneNo"] = telephoneNo;
						DisplayCheckList();
					}
					else
					{
						ErrorAlert("Bill saving failed.");
						lblMessage.Text="Bill saving failed.";
					}
				}

				catch (Exception ex)
				{
					ErrorLabel1.Visible=true;
					ErrorLabel1.ErrorText=ex.Message;
				}
			}
		}

		//  This method is to Update bill information to database
		private void UpdateBill()
		{
			if(IsBillDateValid())
			{
				try
				{
					int month=Convert.ToInt32(MonthCombo1.SelectItemValue);

					string officeName = cboOfficeCode.SelectedItem.Text;
					string telephoneNo = officeName.Substring(officeName.IndexOf("-",0)+1);
					
					if(txtChallanAmount.Text == null || txtChallanAmount.Text=="")
					{
						this.txtChallanAmount.Text = "0";
					}
					// The values are built the same way as in SaveBill but sent to TelephoneUpt.
					// The same success steps follow: session telephone number, then checklist.
					bool saved = earth.TelephoneUpt(Convert.ToInt64(BillInfo1.TokenNo), cboOfficeCode.SelectedItem.Value,
						Convert.ToInt32(MonthCombo1.SelectItemValue)+1,
						Convert.ToInt32(YearCombo1.SelectItemText),
						Convert.ToInt64(this.txtPreviousReading.Text),Convert.ToInt64(this.txtCurrentReading.Text),
						this.txtBillDate.Text, this.txtChallanNo.Text, this.txtChallanDate.Text,
						Convert.ToInt64(this.txtChallanAmount.Text), telephoneNo, this.YesNo1.SelectedItemValue,
						cboChallan.SelectedItem.Value,
						BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), 
						Session["userid"].ToString());
					
					if (saved==true)
					{
						ErrorAlert("Bill Updated successfully.");
						lblMessage1.Text="Bill Updated successfully.";
						Session["TelephoneNo"] = telephoneNo;
						DisplayCheckList();
					}
					else
					{
						ErrorAlert("Bill Updation failed.");
						lblMessage.Text="Bill Updation failed.";
					}
				}

				catch (Exception ex)
				{
					ErrorLabel1.Visible=true;
					ErrorLabel1.ErrorText=ex.Message;
				}
			}
		}

		//  This Function is used to Move Forward the bill
		//  from current auditor to next auditor
		private void PassBill()
		{
			int userlevel=Convert.ToInt32(Session["userTypeid"]);
			// The last audit level is one above gAuditLevel; for example, gAuditLevel 3 makes user
			// type 4 the last level. Only at that level do existing objections block passing.
			int lastlevel=Convert.ToInt32(Session["gAuditLevel"])+1;
			if(userlevel==lastlevel)
			{
				bool exists=common.CheckLastLevelAuditBillPass(this.BillInfo1.TokenNo,userlevel);
				if (exists == true)
				{
					ErrorAlert("Bill Objections Exists - You cann\'t Pass the Bill...");
					return;
				}
			}
			bool isPassed=false;
			CommonBZ comm=new CommonBZ();
			isPassed=comm.DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
			if(isPassed==true)
			{
				ErrorAlert("Bill passed");
				//  When the system query posted by auditor 4 is passed
				if(userlevel==lastlevel)
					common.MovePassedBillObjections(BillInfo1.TokenNo);
				Session["Tokenno"]="";
				Session["appmode"]=AppGlobal.APP_MODE.BILL_UPDATE;
				Response.Redirect("../Audit/AuditDefault.aspx");
			}
			else
			{
				ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
				lblMessage.Text="Pass Order should be entered before Auditor-3 Bill passing";
			}
		}

		//  This is a common method to display javascript alerting error m
		private void ErrorAlert(string errMessage)
		{
			// Single quotes become double quotes so that the message cannot end the JavaScript
			// string literal it is placed in.
			errMessage=errMessage.Replace("'","\"");
			StringBuilder sb=new StringBuilder();
			sb.Append("<script language=\'JavaScript\'>\n");
			sb.Append("alert(\'");
			sb.Append(errMessage);
			sb.Append("\');");
			sb.Append("\n </script>");
			// Every alert uses the same type and key "change". Only the first alert registered in
			// a request is emitted, and later ones in that request are dropped.
			ClientScript.RegisterStartupScript(this.GetType(),"change",sb.ToString());
		}

		protected void cboOfficeCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// GetOfficeDetails catches its own errors, so this catch covers failures reading
				// the selected item.
				if(cboOfficeCode.SelectedItem.Value.Length>0 )
				{
					this.GetOfficeDetails(cboOfficeCode.SelectedItem.Value);
				}
				else
				{
					ClearFieldValues();
				}
			}
			catch(Exception ex)
			{
				ErrorAlert("Enter Telephone Details for this Office" + ex.Message);
				lblMessage.Text="Enter Telephone Details for this Office" + ex.Message;
			}
		}

		private void ClearFieldValues()
		{
			// The limits are reset to "0" rather than emptied, so CheckExcessAmt can still convert
			// txtMaximumAmount.
			this.txtMaximumCalls.Text="0";
			this.txtMaximumAmount.Text="0";
			this.txtAmountExceeded.Text="0";
			this.txtChallanNo.Text="";
			this.txtChallanDate.Text="";
			this.txtChallanAmount.Text="0";
		}
		
		private void GetOfficeDetails(string officecode)
		{
			SqlDataReader dr=null;
			try
			{
				string DOCode=Session["mDOCode"].ToString();
				// The district code comes from Session["mDOCode"], not from Session["DOCode"] used
				// in GetTeleOfficeDetails. Column 0 is the maximum number of calls and column 1
				// the maximum amount; when no row is read, the fields are left unchanged.
				dr=earth.GetTelephoneCallDetails(DOCode,officecode.Trim());
				int maxcalls=0;
				if(dr.Read())
				{
					maxcalls=Convert.ToInt32(dr.GetValue(0));
					this.MAXAMT = Convert.ToInt32(dr.GetValue(1));
					int amount = Convert.ToInt32(this.BillInfo1.billAmount);
					this.txtMaximumCalls.Text=maxcalls.ToString();

					this.txtMaximumAmount.Text=this.MAXAMT.ToString();
					// For example, bill 1500 and maximum 1000 give 500. The challan controls are
					// enabled and editable except in passing mode. An excess of zero or less shows
					// "0" and locks them.
					int exceedamt = amount - this.MAXAMT;
					if(exceedamt>0)
					{
						this.txtAmountExceeded.Text=exceedamt.ToString();
						this.cboChallan.Enabled=true;
						this.txtChallanNo.Enabled=true;
						this.txtChallanDate.Enabled=true;
						this.txtChallanAmount.Enabled=true;
						this.txtChallanNo.ReadOnly=appMode==AppGlobal.APP_MODE.BILL_PASSING;
						this.txtChallanDate.ReadOnly=appMode==AppGlobal.APP_MODE.BILL_PASSING;
						this.txtChallanAmount.ReadOnly=appMode==AppGlobal.APP_MODE.BILL_PASSING;
					}
					else
					{
						this.cboChallan.Enabled=false;
						this.txtAmountExceeded.Text="0";
						this.txtChallanNo.ReadOnly=true;
						this.txtChallanDate.ReadOnly=true;
						this.txtChallanAmount.ReadOnly=true;
					}
				}
			}
			catch (Exception ex) 
			{
				ErrorLabel1.Visible=true;
				ErrorLabel1.ErrorText=ex.Message;
			}
			finally
			{
				if (dr !=null)
					dr.Close();
			}
		}

		protected void cboChallan_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FieldsEnable();
		}

		private void FieldsEnable()
		{
			//if no selected then challan fields are not allowed to edit
			if(cboChallan.SelectedItem.Text == "No")
			{
				this.txtChallanNo.Enabled=false;
				this.txtChallanDate.Enabled=false;
				this.txtChallanAmount.Enabled=false;
				txtChallanNo.Text="";
				txtChallanDate.Text="";
				txtChallanAmount.Text="";
			}
			//if yes selected then challan fields are allowed to edit
			else
			{
				this.txtChallanNo.Enabled=true;
				this.txtChallanDate.Enabled=true;
				this.txtChallanAmount.Enabled=true;
			}
		}
		
		private void DisplayCheckList()
		{
			// The list code must be set before BindDataGrid. Checkboxes are hidden and objections
			// filled only after the grid is bound.
			this.CheckList1.ListCode=BillInfo1.GetBillTypeCode4Query();
			CheckList1.BindDataGrid();
			CheckList1.ToHideCheckBox();
			CheckList1.FillBillObjections();
		}
		
		protected void txtCurrentReading_TextChanged(object sender, System.EventArgs e)
		{
			lblMessage.Text="";
			// Only PAO offices are checked. The current reading must be strictly greater, so 500
			// against a previous 500 is rejected. This only warns and sets the message; it does
			// not stop a later save.
			if(PAOSTO=="PAO")
				if(Convert.ToInt32(txtCurrentReading.Text) <= Convert.ToInt32(txtPreviousReading.Text))
				{
					ErrorAlert("Current Reading must be greater than Previous Reading");
					lblMessage.Text="Current Reading must be greater than Previous Reading";
				}
		}

		protected void btnView_Click1(object sender, EventArgs e)
		{		
			string DOCode = this.BillInfo1.DOCode.ToString();	
			string URL = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fTelephoneRegister&rs:Command=Render&DOCode=" + DOCode;

			this.I1.Visible=true;
			// The frame points at the report server with DOCode from the bill control and TOCode
			// from the session. Page_Load hides I1 on every request, so it shows only in the
			// response to this click.
			this.I1.Attributes["src"] = bravoDor.DataAccess.SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fTelephoneRegister&rs:Command=Render&DOCode=" + DOCode + "&TOCode=" + Session["TOCode"].ToString();
		}
	}
}
