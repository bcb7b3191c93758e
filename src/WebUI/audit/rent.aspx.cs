/*
 * Enters a rent bill for audit and lets the user save, update or pass it from one button. The user
 * picks an office whose displayed text carries a monthly rent after a '-', a from and a to month
 * and year, extra days and income tax. The gross rent is worked out as the monthly rent times the
 * inclusive month span, plus the extra days pro-rated on the length of the to month. Each click
 * recalculates the rent, reloads the system checklist and adds system queries to
 * Session["Queryids"] and Session["Querytxt"] where the bill amount conflicts with the rent or the
 * voucher total, then dispatches on the button caption. The month combos hold zero-based values,
 * so one is added when storing and one is taken away when loading.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;



namespace bravoDor.WebUI.audit
{
	public class Rent : System.Web.UI.Page
	{
		#region DECLARATION SECTION
		
		/// <summary>
		/// Filled from Session["appmode"] by DoFormInit on every request.
		/// </summary>
		private AppGlobal.APP_MODE appMode;

        private EarthBZ earth = new EarthBZ();
        private CommonBZ common = new CommonBZ();
        /// <summary>
        /// Pieces of the selected office's text split on '-'; RentCalculation reads index 1 as the
        /// monthly rent.
        /// </summary>
        protected string[] _strRent = new string[2];
        /// <summary>
        /// Created fresh by FillSystemObjectionList on each click.
        /// </summary>
        private CheckListBZ check;

        protected System.Web.UI.WebControls.Button btnSubVoucher;
        protected System.Web.UI.WebControls.ListBox ListBox1;
        protected TopHeader TopHeader1;
        protected BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected System.Web.UI.WebControls.Label lblOfficeCode;
        protected System.Web.UI.WebControls.DropDownList cboOfficeCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqOfficecode;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtIncomeTax;
        protected System.Web.UI.WebControls.RangeValidator rnvIncomeTax;
        protected System.Web.UI.WebControls.Label Label1;
        protected MonthCombo MonthCombo1;
        protected YearCombo YearCombo1;
        protected System.Web.UI.WebControls.Label Label3;
        protected MonthCombo MonthCombo2;
        protected YearCombo YearCombo2;
        protected System.Web.UI.WebControls.TextBox txtdays;
        protected System.Web.UI.WebControls.Label lblgrossrent;
        protected System.Web.UI.WebControls.TextBox txtgrossrent;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Button btnSave;
        protected ContingencyVoucher ContingencyVoucher1;
        protected CheckList CheckList1;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

		#endregion

        #region EVENTS SECTION

        /// <summary>
        /// The error label is hidden and the mode read before any branch that depends on them.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;

            DoFormInit();
            if (!(this.IsPostBack))
            {
                // The office list is bound only on the first load; on postbacks the items come
                // back from view state.
                GetOfficeDetails();
            }
            // In update and pass modes the stored bill is loaded on first load only, so edits and
            // the Auditor4 caption survive postbacks.
            if (!(this.Page.IsPostBack) && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                // Runs after GetOfficeDetails, and PopulateRent binds the list again before it
                // selects the stored office.
                SetSaveButtonCaption();
            }
            if (!(this.Page.IsPostBack))
            {
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    AppGlobal.USER_TYPE userTypeid = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == userTypeid)
                    {
                        AppGlobal ag = new AppGlobal();
                        ag.HideControls4Auditor4(this.pnlControls);
                        // This overrides the caption set by SetSaveButtonCaption, so these users
                        // can only view the checklist.
                        this.btnSave.Text = "Show Checklist";
                    }
                }
            }
           }
        #endregion
        #region OVERRIDED EVENTS SECTION
        private void DoFormInit()
        {
             object userWise = Session["appmode"];
             if (userWise == null)
             {
                  // Response.Redirect(string) ends the response by throwing ThreadAbortException,
                  // so nothing after it runs.
                  Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                 return;
              
             }
             else
             {
                 appMode = (AppGlobal.APP_MODE)userWise;
             }

        }

        /// <summary>
        /// Maps appMode to a caption and read-only state; btnSave_Click later dispatches on that
        /// caption.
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
                    PopulateRent();
                     MakeControlsReadOnly(false);
                }
                else if (System.Convert.ToInt32(Session["appmode"]) == System.Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateRent();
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
        /// Reads the stored rent row for the session token. Column 1 holds the office code, columns
        /// 2 to 5 the from month, from year, to month and to year, and column 6 the income tax. The
        /// stored months are 1-based and the combo values are zero-based, so a stored month 4 is
        /// selected as combo value "3".
        /// </summary>
        private void PopulateRent()
        {
            SqlDataReader mySqlDataReader = null;
            try
            {
                mySqlDataReader = earth.RentGet(System.Convert.ToInt64(Session["tokenno"]));

                if (mySqlDataReader.Read())
                {

                    // The list is rebound so that FindByValue searches the current office items.
                    GetOfficeDetails();
                    string strOfficeCode = (mySqlDataReader.IsDBNull(1) ? "" : mySqlDataReader.GetString(1).ToString());
                    ListItem li = cboOfficeCode.Items.FindByValue(strOfficeCode);
                    // With no matching office, FindByValue returns null, IndexOf gives -1 and the
                    // selection is cleared.
                    cboOfficeCode.SelectedIndex = cboOfficeCode.Items.IndexOf(li);

                    int z=System.Convert.ToInt32(mySqlDataReader.GetValue(2));
                    z = z -1;
                    MonthCombo1.SelectItemValue = (mySqlDataReader.IsDBNull(2) ? "" :z.ToString());
                    YearCombo1.SelectItemValue = (mySqlDataReader.IsDBNull(3) ? "" : mySqlDataReader.GetValue(3).ToString());
                    int a = System.Convert.ToInt32(mySqlDataReader.GetValue(4));
                    a = a - 1;
                    MonthCombo2.SelectItemValue = (mySqlDataReader.IsDBNull(4) ? "" :   a.ToString());
                    YearCombo2.SelectItemValue = (mySqlDataReader.IsDBNull(5) ? "" :mySqlDataReader.GetValue(5).ToString());
                    txtIncomeTax.Text = (mySqlDataReader.IsDBNull(6) ? "" : mySqlDataReader.GetValue(6).ToString());
                    // Recomputes the gross rent from the restored values so the total box matches
                    // the stored bill.
                    RentCalculation();
                }
            }
            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // The reader is disposed whether or not a row was read or an error occurred.
                if (mySqlDataReader != null)
                    mySqlDataReader.Dispose();
            }
        }

        /// <summary>
        /// Switches the office list, the four date combos and the tax box together; txtdays and
        /// txtgrossrent are not changed here.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                cboOfficeCode.Enabled = false;
                MonthCombo1.Enable = false;
                YearCombo1.Enable1 = false;
                MonthCombo2.Enable = false;
                YearCombo2.Enable1 = false;
                txtIncomeTax.Enabled = false;
               
            }
            else
            {
                cboOfficeCode.Enabled = true;
                MonthCombo1.Enable = true;
                YearCombo1.Enable1 = true;
                MonthCombo2.Enable = true;
                YearCombo2.Enable1 = true;
                txtIncomeTax.Enabled = true;
                
            }
        }
        protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			// The designer wiring runs before the base Init events.
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion

        private string[] GetOfficecodeRent()
        {
            // For an item text of "Office-5000" this returns {"Office", "5000"}. Text with no '-'
            // gives one element, and reading index 1 then throws inside RentCalculation's try.
            return this.cboOfficeCode.SelectedItem.Text.Split(new Char[] { '-' });
        }

        /// <summary>
        /// Counts months inclusively from the from month to the to month, after turning the
        /// zero-based combo values into 1-based months. In the same year, values 3 to 5 (April to
        /// June) give 6 + 1 - 4 = 3. In a later year, values 10 to 1 (November to February) give 12
        /// - 11 + 1 + 2 = 4. Only whether the to year is later is checked, not by how much, and an
        /// earlier to year gives 0.
        /// </summary>
        private int GetNoofMonths()
        {
            int MonthFrom = 0;
            int MonthTo = 0;

            MonthFrom = System.Convert.ToInt16(this.MonthCombo1.SelectItemValue.ToString())+1;
            MonthTo = System.Convert.ToInt16(this.MonthCombo2.SelectItemValue.ToString()) + 1;
           if (System.Convert.ToInt16(this.YearCombo2.SelectItemValue.ToString()) == System.Convert.ToInt16(this.YearCombo1.SelectItemValue.ToString()))
           {
               return MonthTo + 1 - MonthFrom;
           }
           else if (System.Convert.ToInt16(this.YearCombo2.SelectItemValue.ToString()) > System.Convert.ToInt16(this.YearCombo1.SelectItemValue.ToString()))
           {
               return 12 - MonthFrom + 1 + MonthTo;
           }
           else
               return 0;
        }

        private void RentCalculation()
        {
            double Amt = 0;
            int noofMonths = 0;
            int days_in_month = 0;
            long RentamtPerMonth = 0;
            try
            {
                // Only the years are compared here; in the same year, a to month before the from
                // month is not caught at this point.
                if (System.Convert.ToInt16(this.YearCombo2.SelectItemValue.ToString()) >= System.Convert.ToInt16(this.YearCombo1.SelectItemValue.ToString()))
                {
                    _strRent = GetOfficecodeRent();
                    RentamtPerMonth = System.Convert.ToInt64(_strRent[1]);
                    noofMonths = GetNoofMonths();

                    // Adds one to the zero-based to month for DaysInMonth, so the day rate uses
                    // the length of the to month; value 1 in 2023 gives February and 28 days.
                    days_in_month = System.DateTime.DaysInMonth(System.Convert.ToInt16(this.YearCombo2.SelectItemValue.ToString()), System.Convert.ToInt16(this.MonthCombo2.SelectItemValue.ToString()) + 1);
                    if (System.Convert.ToInt16(this.txtdays.Text.Trim()) <= days_in_month && System.Convert.ToInt16(this.txtdays.Text.Trim()) > 0)
                    {
                        // The day rate uses long division and is truncated. A rent of 3000 over 3
                        // months with 10 extra days in a 28-day month gives 3000/28 = 107, so 9000
                        // + 1070 = 10070.
                        Amt = RentamtPerMonth * noofMonths + (RentamtPerMonth / days_in_month) * System.Convert.ToInt16(this.txtdays.Text.Trim());

                    }
                    // With zero extra days only whole months count: 3000 over 3 months gives 9000.
                    // A day count that is negative or larger than the month leaves Amt at 0.
                    if (this.txtdays.Text.Trim() == "0")
                    {
                        Amt = RentamtPerMonth * noofMonths;

                    }
                }
                else
                {
                    ErrorAlert("To Date Should be Grater than the From Date");   
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            // This sits outside the try, so after an exception, such as an empty days box failing
            // to parse, the box still shows 0.
            this.txtgrossrent.Text = Amt.ToString();
        }

        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            strBuilder.Append("<script language='JavaScript'>\n");
            strBuilder.Append("alert('");
            strBuilder.Append(errMessage);
            strBuilder.Append("');");
            strBuilder.Append("\n </script>");
            // Registered under the key "click", so only the first alert in a request reaches the
            // browser.
            this.ClientScript.RegisterStartupScript(GetType(), "click", strBuilder.ToString());
        }
        /// <summary>
        /// Binds the offices for the session's DOCode and TOCode. The "-- Select Office --" item
        /// with an empty value is inserted at index 0 even when the query fails or returns no rows.
        /// </summary>
        private void GetOfficeDetails()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = earth.GetDeptlist(Session["DOCode"].ToString(), Session["TOCode"].ToString());
                if (dt.Rows.Count > 0)
                {
                    cboOfficeCode.DataSource = dt;
                    cboOfficeCode.DataValueField = "OfficeCode";
                    cboOfficeCode.DataTextField = "OfficeName";
                    cboOfficeCode.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            ListItem li1 = new ListItem("-- Select Office --", "");
            cboOfficeCode.Items.Insert(0, li1);
        }
        /// <summary>
        /// Binds the office list from GetOfficeCode, with no placeholder item.
        /// </summary>
        private void BindOfficeCode()
        {
            cboOfficeCode.DataSource = earth.GetOfficeCode();
            cboOfficeCode.DataTextField = "OfficeName";
            cboOfficeCode.DataValueField = "OfficeCode";
            cboOfficeCode.DataBind();
        }
        /// <summary>
        /// Raises up to three system queries. Code 201 is raised when the bill amount is above the
        /// computed gross rent, for example a bill of 12000 against a gross of 10070. Code 200 is
        /// raised when a non-zero voucher total differs from the bill amount. Code 202 is raised
        /// when the bill is above 1000 and there is no voucher total. Each code is recorded only if
        /// it exists in dtsyschecklist.
        /// </summary>
        private void FormValidation()
        {
            if (BillInfo1.billAmount > System.Convert.ToDouble(txtgrossrent.Text))
            {
                FormSystemQuery("201");
            }
            long grossAmount = 0;
            grossAmount = System.Convert.ToInt64(ContingencyVoucher1.GetGrandTotal);
            if (BillInfo1.billAmount != grossAmount && grossAmount >0)
            {
                FormSystemQuery("200");
            }
            if (BillInfo1.billAmount > 1000 && grossAmount == 0)
            {
                FormSystemQuery("202");
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The rent is recalculated first so that FormValidation compares against the current
            // inputs. The session query strings are reset before new queries are appended. Queries
            // are only recorded; the save, update or pass below runs whatever they contain.
            lblMessage.Text = "";
            string Mode_TY = null;
            Mode_TY = btnSave.Text.ToUpper();
            RentCalculation();
            Session["Queryids"] = "";
            Session["Querytxt"] = "";
            FillSystemObjectionList();
            FormValidation();
            if (Mode_TY == "Save".ToUpper())
            {
                SaveBill();
            }
            else if (Mode_TY == "Update".ToUpper())
            {
                UpdateBill();
            }
            else if (Mode_TY == "Pass".ToUpper())
            {
                PassBill();
            }
            else if (Mode_TY == "Show Checklist".ToUpper())
            {
                DisplayCheckList();
            }
        }

        private void SaveBill()
        {
            // A save is refused when the income tax is above the bill amount, and nothing is sent
            // to RentIns.
            if (System.Convert.ToInt32(txtIncomeTax.Text) > System.Convert.ToInt32(BillInfo1.billAmount))
            {
                ErrorAlert("IT cannot be greater than Bill Amount");
                lblMessage.Text = "IT cannot be greater than Bill Amount";
                return;

            }
            bool saved = false;

            // The admitted amount is the bill amount minus the tax, for example 10000 - 1000 =
            // 9000.
            int amtAdmitted = System.Convert.ToInt32(BillInfo1.billAmount) - System.Convert.ToInt32(this.txtIncomeTax.Text);
            try
            {

                // Months are stored 1-based by adding one to the combo values; the from year is
                // read from SelectItemText and the to year from SelectItemValue.
                saved = earth.RentIns(System.Convert.ToInt64(this.BillInfo1.TokenNo), this.cboOfficeCode.SelectedItem.Value, (System.Convert.ToInt32(this.MonthCombo1.SelectItemValue) + 1), System.Convert.ToInt32(this.YearCombo1.SelectItemText),
                    (System.Convert.ToInt32(this.MonthCombo2.SelectItemValue) + 1), System.Convert.ToInt32(this.YearCombo2.SelectItemValue), System.Convert.ToInt32(this.txtIncomeTax.Text), amtAdmitted, (this.BillInfo1.BillSub1SelectedValue),
                    (this.BillInfo1.BillSub2SelectedValue), (System.Convert.ToInt16(Session["userTypeid"])), (Session["userid"].ToString()));

                if (saved)
                {
                    ErrorAlert("Data Saved");
                    this.lblMessage1.Text = "Data Saved";
                    DisplayCheckList();
                }
                else
                {
                    ErrorAlert("Bill Saving failed.");
                    this.lblMessage.Text = "Bill Saving failed.";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Unlike SaveBill, this does not compare the tax with the bill amount before sending the
        /// update.
        /// </summary>
        private void UpdateBill()
        {
            bool Flg = false;

            int amtAdmitted = System.Convert.ToInt32(BillInfo1.billAmount) - System.Convert.ToInt32(this.txtIncomeTax.Text);

            try
            {

                // Same conversions as SaveBill, except that both years are read from
                // SelectItemText.
                Flg = earth.RentUpt(System.Convert.ToInt64(this.BillInfo1.TokenNo), this.cboOfficeCode.SelectedItem.Value, (System.Convert.ToInt32(this.MonthCombo1.SelectItemValue) + 1), System.Convert.ToInt32(this.YearCombo1.SelectItemText),
                (System.Convert.ToInt32(this.MonthCombo2.SelectItemValue) + 1), System.Convert.ToInt32(this.YearCombo2.SelectItemText), System.Convert.ToInt32(this.txtIncomeTax.Text), amtAdmitted, (this.BillInfo1.BillSub1SelectedValue),
                (this.BillInfo1.BillSub2SelectedValue), (System.Convert.ToInt16(Session["userTypeid"])), (Session["userid"].ToString()));

                if (Flg)
                {
                    ErrorAlert("Data Updated Successfully");
                    this.lblMessage1.Text = "Data Updated Successfully";
                    DisplayCheckList();
                }
                else
                {
                    ErrorAlert("Bill Updation failed. - Duplicate entry exists");  
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void PassBill()
        {
            //Auditor 3 - Check Last Level Audit Bill Objections
            int usertypeid = Convert.ToInt32(Session["userTypeid"]);
            // With gAuditLevel 2, only user type 3 counts as the last level: it is blocked while
            // objections exist and has its objections moved after passing.
            int AuditLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if (usertypeid == (AuditLevel))
            {
                if (common.CheckLastLevelAuditBillPass(this.BillInfo1.TokenNo, usertypeid))
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }
            }


            Boolean flg = false;
            // A false result skips the redirect and shows the pass order message below.
            flg = new CommonBZ().DoBillPass(this.BillInfo1.TokenNo, (System.Convert.ToInt16(Session["userTypeid"])));
            if (flg)
            {
                ErrorAlert("Bill passed");
                if (usertypeid == (AuditLevel))
                {
                    common.MovePassedBillObjections(this.BillInfo1.TokenNo);
                }
                // The token is cleared and the mode reset to update so the audit default page does
                // not reopen the passed bill.
                Session["Tokenno"] = "";
                Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx");
                return;
            }
            ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
            this.lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
        }
        /// <summary>
        /// Has no exception handling of its own, so failures go to the caller.
        /// </summary>
        private void DisplayCheckList()
        {
            CheckList1.ListCode = this.BillInfo1.GetBillTypeCode4Query();

            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();


        }

        private void FillSystemObjectionList()
        {
            try
            {
                check = new CheckListBZ();
                // Loads the "S" checklist for the bill type into dtsyschecklist, which
                // FormSystemQuery searches during this click.
                dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");


            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        /// <summary>
        /// Appends each checklist row whose first column equals the code; "201" adds "201," to
        /// Queryids and that row's text plus "&lt;br&gt;" to Querytxt. If dtsyschecklist was never
        /// loaded, reading Rows throws and the error label shows the message.
        /// </summary>
        private void FormSystemQuery(string orders)
        {
            try
            {
                if (dtsyschecklist.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtsyschecklist.Rows)
                    {
                        if (dr[0].ToString() == orders)
                        {
                            Session["Queryids"] += dr[0].ToString() + ",";
                            Session["Querytxt"] += dr[1].ToString() + "<br>";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Not kept in view state, so it holds data only for the request in which
        /// FillSystemObjectionList filled it.
        /// </summary>
        protected DataTable dtsyschecklist;
}
}
