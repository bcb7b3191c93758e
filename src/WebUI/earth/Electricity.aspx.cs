/*
 * Keeps the electricity part of a bill that is identified by a token number. The user picks an
 * office, a meter, a month range, a year and a bill date, and adds readings and an amount for each
 * meter to a grid; the grid footer totals those amounts into the gross amount. Each request first
 * reads the mode from session, and on the first request it fills the office and meter lists and,
 * in update or passing mode, loads the stored bill. The save button's caption decides what
 * btnSave_Click runs: save, update, pass or show the checklist. Before that, objection codes are
 * gathered by comparing the bill amount with the grid and voucher totals. State is shared through
 * session keys, ViewState["TotalVal"] and the runningTotal field.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data.SqlClient;
using  bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.earth
{
    /// <summary>
    /// Page code-behind whose field names match server controls declared in the page markup; the
    /// grid events are wired in InitializeComponent.
    /// </summary>
    public class Electricity : System.Web.UI.Page
    {
        /// <summary>
        /// Business-rule object behind every electricity read, insert, update and delete on this
        /// page.
        /// </summary>
        EarthBZ earth = new EarthBZ();
        protected System.Data.DataView DropDownDataView;
        /// <summary>
        /// Read from Session["appmode"] by DoFormInit on every request, so it always reflects the
        /// current session value.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        /// <summary>
        /// Assigned from BillInfo1.TokenNo only when the grid footer binds; as an instance field it
        /// starts at zero on each request.
        /// </summary>
        private Int64 BillTokenNo;
        /// <summary>
        /// Set by CheckIsEditing; when true, the parameterless BindDataGrid does not rebind or add
        /// a blank row.
        /// </summary>
        private bool isEditing = false;
        /// <summary>
        /// Result of the last SaveRecord or UpdateRecord call; UpdateBill reads it to choose its
        /// message.
        /// </summary>
        bool status;
        /// <summary>
        /// Sum of the item-row amounts added by DataGrid1_ItemDataBound; it starts at 0 per request
        /// and is not reset inside this class.
        /// </summary>
        public int runningTotal = 0;
        private CheckListBZ check;
        protected System.Web.UI.WebControls.Label lblgrossrent;
        protected System.Web.UI.WebControls.TextBox txtgrossrent;
        protected System.Web.UI.WebControls.ListBox ListBox1;
        /// <summary>
        /// System objection rows filled by FillSystemObjectionList and scanned by FormSystemQuery.
        /// </summary>
        protected System.Data.DataTable dtsyschecklist;
        protected TopHeader TopHeader1;
        protected BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox txtBillDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvBillDate;
        protected System.Web.UI.WebControls.Label lblYear;
        protected YearCombo YearCombo1;
        protected System.Web.UI.WebControls.Label lblMonth;
        protected MonthCombo MonthCombo1;
        protected System.Web.UI.WebControls.Label lblToMonth;
        protected MonthCombo MonthCombo2;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DropDownList cboOfficeCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqOfficecode;
        protected System.Web.UI.WebControls.Label lblTotal;
        protected System.Web.UI.WebControls.TextBox txtgrossamt;
        protected System.Web.UI.WebControls.Panel ebInput;
        protected System.Web.UI.WebControls.DropDownList cboMeterNo1;
        protected System.Web.UI.WebControls.TextBox txtPreviousReading;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvPreviousReading;
        protected System.Web.UI.WebControls.RangeValidator rvfPreviousReading;
        protected System.Web.UI.WebControls.TextBox txtCurrentReading;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvCurrentReading;
        protected System.Web.UI.WebControls.RangeValidator rvfCurrentReading;
        protected System.Web.UI.WebControls.TextBox txtebamount;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtAmount;
        protected System.Web.UI.WebControls.Button btnaddebbilldetails;
        protected System.Web.UI.WebControls.Button btnmetercancel;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.LinkButton lbtnListEmp;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Label lblMessage2;
        protected System.Web.UI.WebControls.TextBox todaydate;
        protected System.Web.UI.WebControls.Button btnSave;
        protected ContingencyVoucher ContingencyVoucher1;
        protected CheckList CheckList1;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        protected System.Web.UI.WebControls.ValidationSummary errsummary;

        /// <summary>
        /// Order matters: DoFormInit must set appMode before any mode check, and GetPAOSTO
        /// refreshes Session["goffice"], which ValidateForm reads later in the same request.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
             // Hidden again on each request so an earlier error does not linger.
             ErrorLabel1.Visible = false;
            // With no mode in session this redirects to login; Response.Redirect(string) ends the
            // response, so the steps below do not run.
            DoFormInit();
            GetPAOSTO();
            if (!Page.IsPostBack)
            {
                // PopulateElectricityOfficeCode already calls PopulateMeterNo itself, so the meter
                // list is bound twice on the first request.
                this.PopulateElectricityOfficeCode();
                this.PopulateMeterNo();
            }

            // In update and passing modes the caption is set and the bill loaded on the first
            // request only.
            if (!Page.IsPostBack && 
                (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                this.SetSaveButtonCaption();
            }
            if (!Page.IsPostBack)
            {
                // The session indexer returns null for a missing key, and calling ToString on it
                // throws, so gPaoSto must be set before this page opens.
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    // For Auditor4 users in a PAO context the inputs in pnlControls are hidden,
                    // and the caption makes btnSave_Click only display the checklist; the caption
                    // survives postbacks through the button's view state.
                    AppGlobal.USER_TYPE userType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == userType)
                    {
                        AppGlobal m = new AppGlobal();
                        m.HideControls4Auditor4(this.pnlControls);
                        btnSave.Text = "Show Checklist";
                    }
                }
            }
        }
       
        /// <summary>
        /// Looks up the office for Session["TOCode"] and stores the first column of the first row
        /// in Session["goffice"]. A NULL value becomes "", and when no row is found the previous
        /// session value stays.
        /// </summary>
        private void GetPAOSTO()
        {
            using (SqlDataReader dr = earth.GetPAOSTO(Session["TOCode"].ToString()))
            if (dr.Read())
            {
                string code = dr.IsDBNull(0) ? "" : dr.GetString(0);
                 Session["goffice"] = code;
            }
            

        }
        /// <summary>
        /// Adds one grid amount to runningTotal; for example, rows "100" and "250" give 350. Text
        /// that Int32.Parse rejects, such as "12.50" or "", is reported on ErrorLabel1 and adds
        /// nothing.
        /// </summary>
        private void CalcTotal(String _price)
        {
            try
            {
                runningTotal += Int32.Parse(_price);
            }
            catch (System.Exception fex)
            {               
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = fex.Message;
            }
            
           
        }
        

    
        /// <summary>
        /// Formatting Now as MM/dd/yyyy and parsing it back drops the time of day, so any moment
        /// today counts as not later than today. Only a date after today's midnight fails, shows
        /// the alert and returns false.
        /// </summary>
        public bool  datecompare(DateTime date1)
        {
        
            string n =DateTime.Now.ToString("MM/dd/yyyy");

            if(DateTime.Compare(date1, Convert.ToDateTime(n))>0)
            {
                ErrorAlert("Bill Date can not be greater than todays date");
                lblMessage.Text = "Bill Date can not be greater than todays date";
                return false;
            }
            else
            {
                lblMessage.Text ="";
                return true;
            }
        }
        /// <summary>
        /// Picks the button caption and editability for the mode; update and passing modes also
        /// load the stored bill, and passing mode locks the header inputs.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnSave.Text = "Save";
                    MakeControlsReadOnly(false);
                }
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    this.PopulateElectricity();
                    MakeControlsReadOnly(false);
                }
                else if ((Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING)))
                {
                    btnSave.Text = "Pass";
                    this.PopulateElectricity();
                    MakeControlsReadOnly(true);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Fills the form from the stored bill for Session["tokenno"]. The code reads column 1 as
        /// the office code, 2 as the from month, 3 as the year, 6 as the bill date, 8 as the meter
        /// number and 9 as the to month.
        /// </summary>
        private void PopulateElectricity()
        {

            using (SqlDataReader reader = earth.ElectricityGet(Convert.ToInt64(Session["tokenno"])))
            if (reader.Read())
            {

                string username = reader.IsDBNull(7) ? "" : reader.GetString(7).ToString();


                // Rebinds the office list before selecting, so the stored code is looked up among
                // fresh items; a code that is not in the list gives index -1.
                PopulateElectricityOfficeCode();
                string ebcode = reader.IsDBNull(1) ? "" : reader.GetString(1).ToString();
                ListItem it = cboOfficeCode.Items.FindByValue(ebcode);
                cboOfficeCode.SelectedIndex = cboOfficeCode.Items.IndexOf(it);
                PopulateMeterNo();
                string meterno = reader.IsDBNull(8) ? "" : reader.GetString(8).ToString();
                ListItem mt = cboOfficeCode.Items.FindByValue(meterno);
                int fromMonth = reader.IsDBNull(2) ? 0 : reader.GetInt32(2);
                // Months are stored 1-based but the month combos are 0-based; a stored 4 becomes
                // "3". SaveRecord and UpdateRecord add the 1 back.
                fromMonth = fromMonth - 1;
                MonthCombo1.SelectItemValue = fromMonth.ToString();
                int Tomonth = reader.IsDBNull(9) ? 0 : reader.GetInt32(9);
                Tomonth = Tomonth - 1;
                MonthCombo2.SelectItemValue = Tomonth.ToString();
                YearCombo1.SelectItemValue = reader.IsDBNull(3) ? "" : reader.GetValue(3).ToString();
                txtBillDate.Text = reader.IsDBNull(6) ? "" : reader.GetValue(6).ToString();

                // Falls back to the token held by BillInfo1 when the session has none.
                if (Session["tokenno"] != null)
                {
                    this.BindDataGrid(Convert.ToInt64(Session["tokenno"]));
                }
                else
                {

                    this.BindDataGrid(Convert.ToInt64(BillInfo1.TokenNo));
                }

                // Depends on the grid footer having been bound just above, since that is where
                // ViewState["TotalVal"] is written.
                txtgrossamt.Text = this.ViewState["TotalVal"].ToString();



            }
        }

        /// <summary>
        /// Locks or unlocks the header and reading inputs together; the amount box and the meter
        /// list are left as they are.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                cboOfficeCode.Enabled = false;
                MonthCombo1.Enable = false;
                MonthCombo2.Enable = false;
                YearCombo1.Enable1 = false;
                txtPreviousReading.ReadOnly = true;
                txtPreviousReading.ReadOnly = true;
                txtCurrentReading.ReadOnly = true; ;
                txtBillDate.ReadOnly = true;

            }
            else
            {
                cboOfficeCode.Enabled = true;
                MonthCombo1.Enable = true;
                MonthCombo2.Enable = true;
                YearCombo1.Enable1 = true;
                txtPreviousReading.ReadOnly = false;
                txtCurrentReading.ReadOnly = false;
                txtBillDate.ReadOnly = false;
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
            this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
            this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
            this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
            this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);

        }
        #endregion
        /// <summary>
        /// Binds offices for the session's DOCode and TOCode only when rows come back. The
        /// placeholder with an empty value is inserted even after an error. The meter list is then
        /// refreshed for whatever item is selected.
        /// </summary>
        private void PopulateElectricityOfficeCode()
        {
            DataTable dt = new DataTable();
            try {

            dt =earth.GetEBDeptlist(Session["DOCode"].ToString(),Session["TOCode"].ToString());
            if (dt.Rows.Count > 0)
            {
                this.cboOfficeCode.DataSource = dt;
                this.cboOfficeCode.DataValueField = "OfficeCode";
                this.cboOfficeCode.DataTextField = "OfficeName";
                this.cboOfficeCode.DataBind();

            }
            }catch (System.Exception fex)
            {               
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = fex.Message;
            }
            ListItem newItem = new ListItem("-- Select Office --", "");
            cboOfficeCode.Items.Insert(0, newItem);
            // After a fresh bind no item is marked selected, so the placeholder at index 0 counts
            // as selected and meters are looked up with an empty code.
            this.PopulateMeterNo();

        }

        /// <summary>
        /// Binds the meters of the selected office, using MeterNo as both text and value, then puts
        /// an empty-value placeholder first.
        /// </summary>
        protected void PopulateMeterNo()
        {
            string id = cboOfficeCode.SelectedItem.Value;
            SqlDataReader rd = null;
            try
            {
                try {

                rd = earth.GetElectricityOfficeCode(id);
                this.cboMeterNo1.DataSource = rd;
                this.cboMeterNo1.DataTextField = "MeterNo";
                this.cboMeterNo1.DataValueField = "MeterNo";
                this.cboMeterNo1.DataBind();
                }catch (System.Exception fex)
                {               
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = fex.Message;
                }

            }
            finally
            {
                // The reader is disposed in finally even when binding throws, because the data
                // source is a live reader.
                if (rd != null)
                {
                    rd.Dispose();
                }
            }
            ListItem newItem1 = new ListItem("-- Select Meter No --", "");
            cboMeterNo1.Items.Insert(0, newItem1);
        }

        /// <summary>
        /// Checks the date and the form, then reports success and shows the checklist; it writes
        /// nothing itself, since meter rows are stored by btnaddebbilldetails_Click.
        /// </summary>
        private void SaveBill()
        {
          // The bill date is expected as dd/MM/yyyy text and is reordered to MM/dd/yyyy before
          // parsing, so characters 3–4 become the month. Text shorter than 10 characters makes
          // Substring throw, and btnSave_Click catches it.
          if(datecompare(Convert.ToDateTime(txtBillDate.Text.Substring(3,2)+"/"+txtBillDate.Text.Substring(0,2)+ "/"+txtBillDate.Text.Substring(6,4))))
          {

              try
              {
                  if (!this.ValidateForm())
                  {
                      return;
                  }
                  ErrorAlert("Data Saved");
                  lblMessage1.Text = "Data Saved";
                  this.DisplayCheckList();
              }
              catch (Exception e1)
              {
                  ErrorLabel1.Visible = true;
                  ErrorLabel1.ErrorText = e1.Message;
              }
          }
        }

        /// <summary>
        /// Clears the session query strings, reloads the system objections and runs FormValidation,
        /// then branches on the caption. FillSystemObjectionList must come before FormValidation,
        /// because FormSystemQuery reads the table it fills.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {   lblMessage.Text=null;
                string btntext = null;
                btntext = this.btnSave.Text.ToUpper();
                Session["Queryids"] = "";
                Session["Querytxt"] = "";
                this.FillSystemObjectionList();
                FormValidation();
                // The caption is upper-cased before comparing, so the match ignores case.
                if ((btntext == "Save".ToUpper()))
                {
                    SaveBill();

                }
                else if (btntext == "Update".ToUpper())
                {
                    this.UpdateBill();
                }
                else if ((btntext == "Pass".ToUpper()))
                {
                    this.PassBill();
                }
                else if ((btntext == "Show Checklist".ToUpper()))
                {
                    this.DisplayCheckList();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        
		/// <summary>
		/// Shows a browser alert on the next render. Single quotes become double quotes so the text
		/// fits inside the single-quoted JavaScript literal.
		/// </summary>
		private void ErrorAlert(string errMessage)
		{
			errMessage = errMessage.Replace("'","\"");
			StringBuilder sb = new StringBuilder();
			sb.Append("<script language='JavaScript'>\n");
			sb.Append("alert('");
			sb.Append(errMessage);
			sb.Append("');");
			sb.Append("\n </script>");
			// The key is always "click", and a second registration under an existing key is
			// ignored, so only the first alert of a request appears.
			ClientScript.RegisterStartupScript(this.GetType(),
				"click",sb.ToString());
		}

        /// <summary>
        /// Units are the current reading minus the previous one, and a blank box counts as 0;
        /// readings 1200 and 1350 give 150 units, which are then priced by GetEBRate.
        /// </summary>
        private void CalEBAmount()
        {
            long prevReading = 0;
            long curReading=0;
            long nounits=0;

            try
            {
               prevReading = txtPreviousReading.Text.Trim().Length>0?Convert.ToInt64(txtPreviousReading.Text):0;
               curReading = txtCurrentReading.Text.Trim().Length>0?Convert.ToInt64(txtCurrentReading.Text):0;
               nounits = curReading - prevReading;
               GetEBRate(nounits);
            }
            catch (Exception e)
            {
                // Rethrown as an ApplicationException carrying only the message; the original
                // exception is not attached as the inner exception.
                throw new ApplicationException(e.Message);
            }
        }



        /// <summary>
        /// Prices units slab by slab, in the order GetEBRates returns its rows, charging each
        /// slab's Units at its Amount per unit until no units remain.
        /// </summary>
        private void GetEBRate(long nounits)
        {
            DataTable dt = null;
            double amount = 0;
            try
            {
            dt = this.earth.GetEBRates();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow drow in dt.Rows)
                {
                         
                    // Worked case: slabs 100 @ 2.0 and 200 @ 3.5 with 150 units give 100×2.0 =
                    // 200, leaving 50; then 50×3.5 = 175, total 375. The remainder becomes 50−200
                    // = −150, so later slabs add nothing.
                    if (nounits > 0)
                    {             
                        if (nounits == Convert.ToInt64(drow["Units"]))
                        {
                         amount += Convert.ToInt64(drow["Units"]) * Convert.ToDouble(drow["Amount"]);
                         nounits -=Convert.ToInt64(drow["Units"]);
                        }
                        else if (nounits > Convert.ToInt64(drow["Units"]))
                        {
                         amount += Convert.ToInt64(drow["Units"]) * Convert.ToDouble(drow["Amount"]);
                         nounits -= Convert.ToInt64(drow["Units"]);
                        }
                        else if(nounits < Convert.ToInt64(drow["Units"]))
                        {
                            amount += (nounits)  * Convert.ToDouble(drow["Amount"]);
                            nounits -=Convert.ToInt64(drow["Units"]);
                        }


                                          }
               }
             }
            }
            catch (Exception e1)
            {
                throw new ApplicationException(e1.Message);
            }
            
        }

        
        /// <summary>
        /// Adds objection codes: 201 when the bill amount differs from the gross amount totalled in
        /// the grid, 200 when a non-zero voucher total differs from it, and 202 when the bill
        /// exceeds 1000 with no voucher total. For example, bill 1500, gross 1500 and voucher 0 add
        /// only 202.
        /// </summary>
        private void FormValidation()
        {
            Int64 total=0;
            if(BillInfo1.billAmount != Convert.ToDouble(txtgrossamt.Text))
            {
                FormSystemQuery("201");
            }
            total=Convert.ToInt64(ContingencyVoucher1.GetGrandTotal);

            if(BillInfo1.billAmount != total && total >0)
            {
                this.FormSystemQuery("200");
            }
            if(BillInfo1.billAmount > 1000  && total ==0)
            {
                FormSystemQuery("202");
            }
        }


        /// <summary>
        /// Loads the system ("S") checklist for the bill type. On failure the table keeps its
        /// previous value, null on a fresh request, and FormSystemQuery then throws and reports the
        /// error itself.
        /// </summary>
        private void FillSystemObjectionList()
        {
            try
            {
                check = new CheckListBZ();
                dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(),"S");
            }
            catch (System.Exception fex)
            {               
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = fex.Message;
            }

        }

        /// <summary>
        /// Appends each checklist row whose first column equals the code: the id is followed by a
        /// comma and the text by &lt;br&gt;. Codes 201 and then 202 give Queryids "201,202,".
        /// </summary>
        private void FormSystemQuery(string orders)
        {
            try
            {
                if (dtsyschecklist.Rows.Count > 0)
                {
                    foreach (DataRow sdRow in dtsyschecklist.Rows)
                    {

                        if (sdRow[0].ToString() == orders)
                        {
								Session["Queryids"] = Session["Queryids"] + sdRow[0].ToString() +",";
								Session["Querytxt"] = Session["Querytxt"] + sdRow[1].ToString() + "<br>";
                        }
              
                    }
                }

            }
            catch (System.Exception fex)
            {               
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = fex.Message;
            }

        }

        

        /// <summary>
        /// For a PAO office, only readings whose text is exactly "0" are refused. Otherwise the
        /// 1-based from month may not be later than the current month unless the year combo shows a
        /// different year.
        /// </summary>
        private bool ValidateForm()
        {   int month;
 
            if(Session["goffice"].ToString().ToUpper()== "PAO")
            {   
                if (txtCurrentReading.Text == "0" || txtPreviousReading.Text == "0")
                {
                    ErrorAlert("Meter Reading cannot be zero");
                    lblMessage.Text = "Meter Reading cannot be zero";
                    return false;
                }
                return true;
            }
            else
            {




                // The combo value is 0-based, so "6" means month 7; with the current month at 6
                // and the current year selected, 7 > 6 reaches the rejection below.
                month = Convert.ToInt16(MonthCombo1.SelectItemValue) + 1;
                if (month <= DateTime.Now.Month)
                {
                    return true;

                }
                if (month > DateTime.Now.Month)
                {
                    if (YearCombo1.SelectItemText != DateTime.Now.Year.ToString())
                    {
                        return true;
                    }
                }
				
                ErrorAlert("From Month cannot be greater than current Month");
                lblMessage.Text = "From Month cannot be greater than current Month";
                return false;


            }
        }


        /// <summary>
        /// Reorders and checks the bill date as SaveBill does, checks both months, rewrites every
        /// meter row through UpdateRecord, and reports from the status that UpdateRecord left.
        /// </summary>
        private void UpdateBill()
        {   
            if(datecompare(Convert.ToDateTime(txtBillDate.Text.Substring(3,2)+"/"+txtBillDate.Text.Substring(0,2)+ "/"+txtBillDate.Text.Substring(6,4))))
            {
            try
            {
                if (!this.Validateupdation())
                {
                    return;
                }
                string eBname = cboOfficeCode.SelectedItem.Text.ToString();
                this.UpdateRecord();

                if (this.status)
                {
                    ErrorAlert("Bill Updated");
                    lblMessage1.Text = "Bill Updated";
                    this.DisplayCheckList();
                }
                else
                {
                    ErrorAlert("Bill Updation failed.");
                    lblMessage.Text = "Bill Updation failed.";
                }
            }
            catch (Exception e1)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = e1.Message;
            }
            }
        }


        /// <summary>
        /// Passes the bill through CommonBZ with BillInfo1's token and the session user type. On
        /// success it clears the token, sets the mode back to BILL_UPDATE for the next page, and
        /// redirects to the audit list.
        /// </summary>
        private void PassBill()
        {
            try
            {
                bool status = false;
                CommonBZ com = new CommonBZ();
                status = com.DoBillPass(BillInfo1.TokenNo,Convert.ToInt16(Session["userTypeid"]));
                if (status)
                {
                    ErrorAlert("Bill passed");
                    lblMessage1.Text = "Bill passed";
                    Session["Tokenno"] = "";
                    Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                    Response.Redirect("../Audit/AuditDefault.aspx");
                }
                else
                {
                    ErrorAlert("Bill passing failed.");
                    lblMessage.Text = "Bill passing failed.";
                }
            }
            catch (Exception e1)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = e1.Message;
            }
        }

        /// <summary>
        /// Refuses a from month or a to month later than the current month, but only when the year
        /// combo shows the current year; a past year passes any month.
        /// </summary>
        private bool Validateupdation()
        {

            if (Convert.ToInt16(MonthCombo1.SelectItemValue) + 1 > DateTime.Now.Month)
            {
                if (YearCombo1.SelectItemText == DateTime.Now.Year.ToString())
                {
                    ErrorAlert("From Month cannot be greater than current Month");
                    lblMessage.Text = "From Month cannot be greater than current Month";
                    return false;
                }
            }

            if (Convert.ToInt16(MonthCombo2.SelectItemValue) + 1 > DateTime.Now.Month)
            {
                if (YearCombo1.SelectItemText == DateTime.Now.Year.ToString())
                {
                    ErrorAlert("To Month cannot be greater than current Month");
                    lblMessage.Text = "To Month cannot be greater than current Month";
                    return false;
                }
            }

            return true;

        }




       

        /// <summary>
        /// ListCode is set first because BindDataGrid and FillBillObjections work on the bill type
        /// code it holds.
        /// </summary>
        private void DisplayCheckList()
        {
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();

        }

        /// <summary>
        /// Refreshes today's date box and reads the mode on every request; a missing mode sends the
        /// user to login.
        /// </summary>
        private void DoFormInit()
        {
            todaydate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            object appModeObject = Session["appmode"];
            if (appModeObject == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (AppGlobal.APP_MODE)appModeObject;
        }

        /// <summary>
        /// Reloads the meters so the list matches the newly chosen office.
        /// </summary>
        protected void cboOfficeCode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.PopulateMeterNo();
        }


        private void lbtnListEmp_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Binds the stored meter rows for a token; binding raises ItemDataBound, which sums the
        /// amounts and stores the footer total in ViewState["TotalVal"].
        /// </summary>
        private void BindDataGrid(long TokenNo)
        {
            DataSet ds = null;

            ds = this.earth.ElectricityMeterGet(TokenNo);
            this.DataGrid1.DataSource = ds;
            DataGrid1.DataBind();
        }

       

        /// <summary>
        /// Compares the footer total with the bill amount. The cast needs ViewState["TotalVal"] to
        /// hold an Int32, which the footer handler stores.
        /// </summary>
        private bool ValidateTotal()
        {
            if (((int)this.ViewState["TotalVal"]) == BillInfo1.billAmount)
            {
                return true;
            }
            else
            {
                ErrorAlert("Sum of Individual Meter Total is not equal to Bill Amount");
                lblMessage.Text = "Sum of Individual Meter Total is not equal to Bill Amount";
                return false;
            }

        }

        /// <summary>
        /// Shows a warning and sets isEditing for any command other than Cancel or Update while
        /// EditItemIndex is not 1.
        /// </summary>
        private void CheckIsEditing(string CommandName)
        { string err="";
            if ((DataGrid1.EditItemIndex != 1) && (CommandName != "Cancel") && (CommandName != "Update"))
            {
                err = "Click Update or Cancel First! ";
                ErrorAlert(err);
                lblMessage.Text = err;
                isEditing = true;
            }
        }

        /// <summary>
        /// Clears the add and edit flags, leaves grid edit mode and rebinds with BillTokenNo.
        /// </summary>
        private void DataGrid1_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            ViewState["IsAdding"] = false;
            this.ViewState["IsEditing"] = false;
            DataGrid1.EditItemIndex = -1;
            this.BindDataGrid(BillTokenNo);
        }
        /// <summary>
        /// Copies the clicked row into the entry boxes instead of using inline editing; cells 2–5
        /// hold the meter number, previous reading, current reading and amount labels. The caption
        /// change sends the next add-button click to UpdateRecord.
        /// </summary>
        private void DataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // The current meter item is deselected first, because a DropDownList throws when more
            // than one item is marked selected. A meter text missing from the list makes
            // FindByText return null.
            this.cboMeterNo1.SelectedItem.Selected = false;
            this.cboMeterNo1.Items.FindByText(((Label)e.Item.Cells[2].Controls[1]).Text.ToString()).Selected = true;
            this.txtPreviousReading.Text = ((Label)e.Item.Cells[3].Controls[1]).Text.ToString();
            this.txtCurrentReading.Text = ((Label)e.Item.Cells[4].Controls[1]).Text.ToString();
            this.txtebamount.Text = ((Label)e.Item.Cells[5].FindControl("lblAmount")).Text.ToString();
            this.btnaddebbilldetails.Text = "Update Meter Details";
           
        }


        /// <summary>
        /// Leaves edit mode and rebinds from BillInfo1's token. The cell values are parsed before
        /// the try, so non-numeric text throws out of this handler.
        /// </summary>
        private void DataGrid1_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            Int64 tokenno = BillInfo1.TokenNo;
            String meterno = ((TextBox)e.Item.Cells[2].Controls[1]).Text;
            Int64 prevreading = Convert.ToInt64(((TextBox)e.Item.Cells[3].Controls[1]).Text);
            Int64 curreading = Convert.ToInt64(((TextBox)e.Item.Cells[4].Controls[1]).Text);
            Int64 amount = Convert.ToInt64(((TextBox)e.Item.Cells[5].Controls[1]).Text);

            try
            {
                this.DataGrid1.EditItemIndex = -1;
                this.ViewState["IsEditing"] = false;
                this.BindDataGrid(Convert.ToInt64(BillInfo1.TokenNo));
            }
            catch (Exception e1)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = e1.Message;
            }
            ViewState["IsAdding"] = false;
        }

        /// <summary>
        /// Loads the stored meter rows and appends a blank row so the grid shows an empty line; the
        /// four values fill the first four columns in order.
        /// </summary>
        private void BindDataGrid()
        {
            ViewState["IsAdding"] = true;
            if (!isEditing)
            {
                this.ViewState["IsAdding"] = true;
                this.ViewState["IsDeleting"] = true;
                DataSet ds;
                ds = this.earth.ElectricityMeterGet(Convert.ToInt64(BillInfo1.TokenNo));
                DataTable dt = new DataTable();

                object[] vals = new object[4] { BillInfo1.TokenNo, "", "0", "0" };
                ds.Tables[0].Rows.Add(vals);
                DataGrid1.DataSource = ds;
                DataGrid1.DataBind();

            }

        }



        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            this.BindDataGrid();
        }


        private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            this.CheckIsEditing(e.CommandName);
        }

        /// <summary>
        /// Item and alternating rows add their amount label (cell 5, control 1) to runningTotal.
        /// The footer binds after all items, so it writes the full sum and stores it as an int in
        /// ViewState["TotalVal"]. Header rows are ignored.
        /// </summary>
        private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

            if ((e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem))
            {
                Label MM = (Label)e.Item.Cells[5].Controls[1];
                this.CalcTotal(MM.Text.ToString());
            }
            else if (e.Item.ItemType == ListItemType.Footer)
            {
                e.Item.Cells[0].Text = "Total";
                e.Item.Cells[5].Text = Convert.ToString(this.runningTotal);
                this.ViewState["TotalVal"] =Convert.ToInt32(this.runningTotal);
                BillTokenNo = BillInfo1.TokenNo;
            }
        }


        /// <summary>
        /// Returns the entry area to add mode: empty boxes, the add caption and no meter marked
        /// selected.
        /// </summary>
        private void ClearTextBox()
        {
            txtCurrentReading.Text = "";
            txtPreviousReading.Text = "";
            txtebamount.Text = "";
            this.btnaddebbilldetails.Text = "Add Meter Details";
            cboMeterNo1.SelectedItem.Selected=false;
           
        }
       
		/// <summary>
		/// Blocked while ViewState["IsEditing"] is true. Otherwise deletes the meter row by token
		/// and meter text. The grid is rebound whether or not the delete succeeded, which refreshes
		/// the footer total.
		/// </summary>
		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
            if(this.ViewState["IsEditing"] != null && ((bool)this.ViewState["IsEditing"]) == true)
			{
				ErrorAlert("Click Cancel button to exit from Edit mode.");
				lblMessage.Text = "Click Cancel button to exit from Edit mode.";
				return ;
			}

			long tokenno = BillInfo1.TokenNo;
			string meterno = ((Label)e.Item.Cells[2].Controls[1]).Text.ToString();
			
			
			if(this.earth.ElectricityMeterDel(tokenno,meterno))
			{
				ErrorAlert("Deleted Successfully");
				lblMessage1.Text = "Deleted Successfully";
			}
			this.BindDataGrid(Convert.ToInt64(BillInfo1.TokenNo));
            this.ClearTextBox();
        
   
		}

        /// <summary>
        /// The caption chooses insert or update. The rebind afterwards recomputes
        /// ViewState["TotalVal"] and copies it into the read-only gross amount box, which
        /// FormValidation compares with the bill amount.
        /// </summary>
        protected void btnaddebbilldetails_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = null;
            try
            {
                if (this.btnaddebbilldetails.Text.ToUpper() == "ADD METER DETAILS")
                {

                    this.SaveRecord();
                }
                else if (this.btnaddebbilldetails.Text.ToUpper() == "UPDATE METER DETAILS")
                {
                    this.UpdateRecord();
                }

                this.BindDataGrid(Convert.ToInt64(BillInfo1.TokenNo));
                this.ClearTextBox();
                this.txtgrossamt.ReadOnly = true;
                this.txtgrossamt.Text = this.ViewState["TotalVal"].ToString();
            }
            catch (Exception e1)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = e1.Message;
            }
           

        }

        /// <summary>
        /// Inserts one meter row from the header and entry fields, with the months converted to
        /// 1-based and the meter taken by its text. The office value is passed in two argument
        /// positions. A conversion error is reported and leaves status unchanged.
        /// </summary>
        public void SaveRecord()
        {
            
            try
            {
                Session["BillType2"] = BillInfo1.BillSub2SelectedValue;
                if (this.earth.ElectricityIns(Convert.ToInt64(BillInfo1.TokenNo), cboOfficeCode.SelectedItem.Value,
                    Convert.ToInt32(MonthCombo1.SelectItemValue) + 1,
                    Convert.ToInt32(MonthCombo2.SelectItemValue) + 1,
                    Convert.ToInt32(YearCombo1.SelectItemValue),
                    Convert.ToInt32(txtPreviousReading.Text), Convert.ToInt32(txtCurrentReading.Text), txtBillDate.Text,
                    this.cboMeterNo1.SelectedItem.Text, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), cboOfficeCode.SelectedItem.Value, Convert.ToDouble(txtebamount.Text)))
                {
                    ErrorAlert("Meter Details added Successfully");
                    lblMessage1.Text = "Meter Details added Successfully";
                    status = true;
                }
                else
                {
                    ErrorAlert("Saving failed.");
                    lblMessage.Text = "Saving failed.";
                    status = false;
                }
            }
            catch (Exception e1)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = e1.Message;
            }
        }

        /// <summary>
        /// Rewrites every stored meter row of the bill with the current header fields and that
        /// row's own readings and amount, or, for the row being edited, the readings and amount
        /// in the entry boxes. status reflects only the last row.
        /// </summary>
        public void UpdateRecord()
        {
            try
            {
                Session["BillType2"] = BillInfo1.BillSub2SelectedValue;
                // Reads the currently stored rows, so rows added earlier keep their own readings
                // unless they are the one being edited.
                DataSet ds = earth.ElectricityMeterGet(Convert.ToInt64(BillInfo1.TokenNo));
                DataTable dt = ds.Tables[0];
                foreach (DataRow uRow in dt.Rows)
                {
                    // A row counts as edited only in update-caption mode and when its meter number
                    // (column 1) equals the selected meter's text; columns 2, 3 and 4 supply the
                    // stored previous reading, current reading and amount.
                    bool edited = this.btnaddebbilldetails.Text.ToUpper() == "UPDATE METER DETAILS" && uRow[1].ToString() == this.cboMeterNo1.SelectedItem.Text;
                    // Every row also receives the current office, months, year and bill date, so a
                    // header change reaches all meters of the bill.
                    if (this.earth.ElectricityUpt(Convert.ToInt64(BillInfo1.TokenNo), cboOfficeCode.SelectedItem.Value,
                        Convert.ToInt32(MonthCombo1.SelectItemValue) + 1,
                        Convert.ToInt32(MonthCombo2.SelectItemValue) + 1,
                        Convert.ToInt32(YearCombo1.SelectItemValue),
                        edited ? Convert.ToInt32(txtPreviousReading.Text) : Convert.ToInt32(uRow[2]), edited ? Convert.ToInt32(txtCurrentReading.Text) : Convert.ToInt32(uRow[3]), txtBillDate.Text,
                        uRow[1].ToString(), BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), cboOfficeCode.SelectedItem.Value, edited ? Convert.ToDouble(txtebamount.Text) : Convert.ToDouble(uRow[4])))
                    {
                        // Runs once per row, but ErrorAlert always uses the same script key, so
                        // only the first message of the request is shown.
                        ErrorAlert("Meter Details added Successfully");
                        lblMessage1.Text = "Meter Details added Successfully";
                        status = true;
                    }
                    else
                    {
                        ErrorAlert("Saving failed.");
                        lblMessage.Text = "Saving failed.";
                        status = false;
                    }
                }
            }

            catch (Exception e1)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = e1.Message;

            }
        }

        /// <summary>
        /// Only resets the entry area; nothing stored is changed.
        /// </summary>
        protected void btnmetercancel_Click(object sender, System.EventArgs e)
        {
            this.ClearTextBox();
        }

        protected void txtCurrentReading_TextChanged(object sender, System.EventArgs e)
        {

        }

        protected void cboMeterNo1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
    }
}
