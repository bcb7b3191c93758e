/*
 * Runs an audit page for entering, updating or passing an HBA bill entry, and the session's app
 * mode decides which of these applies. On first load, Page_Load binds the designation and HBA-type
 * lists. SetSaveButtonCaption may then fill the form from the stored loan row, and it sets the
 * save button's caption, which btnSave_Click later reads to pick SaveBill, UpdateBill, PassBill or
 * DisplayCheckList. Before that dispatch, each click resets the session query lists, loads the
 * system checklist and the allowed installment count, and records a system query when the entered
 * count is above that limit. Save and update first reject a future sanction date and then need
 * ValidateInput to set checkdata. Most methods catch their own exceptions and show the message
 * through ErrorLabel1.
 */
namespace bravoDor.WebUI.audit
{
	using System;
	using System.Web;
	using System.Text;
	using System.Web.Security;
	using System.Data;
    using System.Data.SqlClient;
    using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using bravoDor.BusinessRules;
	using bravoDor.DataAccess;
	using bravoDor.WebUI.UserControls;

	/// Summary description for Hba.
	
	public class Hba : System.Web.UI.Page
	{
        /// <summary>
        /// Holds the outcome of the last ValidateInput call in this request. SaveBill and
        /// UpdateBill test this field, not the method's return value. If ValidateInput throws
        /// before assigning it, the field keeps its default false on the fresh page instance and
        /// nothing is written.
        /// </summary>
        private bool checkdata;
        /// <summary>
        /// Created afresh by FillSystemObjectionList on each save click.
        /// </summary>
        BusinessRules.CheckListBZ check ;

        protected System.Web.UI.WebControls.Label lblnoinstall;
        protected System.Web.UI.WebControls.TextBox txtnoinstall;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
      /// <summary>
      /// Holds the system checklist rows for the bill type, filled by FillSystemObjectionList.
      /// FormSystemQuery matches column 0 against a query code and copies column 1 as the query
      /// text. It stays null if loading failed.
      /// </summary>
      protected DataTable dtsyschecklist;

		BusinessRules.AuditBZ audit = new BusinessRules.AuditBZ();
		BusinessRules.PlutoBZ pluto = new BusinessRules.PlutoBZ();
		/// <summary>
		/// Holds the allowed installment count as text, filled by GetHouseBuildingAdvance. While it
		/// is still empty, Convert.ToInt16 in FormValidationforLoanAmt throws, and the limit check
		/// is reported as an error instead.
		/// </summary>
		string _strnoinstall ="";
        /// <summary>
        /// Set from Session["appmode"] by DoFormInit at the start of every request.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected Panel pnlControls ;
        protected bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;
        protected Label lblSanctionOrder ;
        protected System.Web.UI.WebControls.TextBox txtSanctionOrder;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionOrder;
        protected System.Web.UI.WebControls.Label lblSanctionDate;
        protected System.Web.UI.WebControls.TextBox txtSanctionDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected System.Web.UI.WebControls.Label lblTypeofHba;
        protected System.Web.UI.WebControls.DropDownList cboTypeofHba;
        protected System.Web.UI.WebControls.Label lblBasicPay;
        protected System.Web.UI.WebControls.TextBox txtBasicPay;
        protected System.Web.UI.WebControls.RequiredFieldValidator rvfBasicPay;
        protected System.Web.UI.WebControls.RangeValidator rnvBasicPay;
        protected System.Web.UI.WebControls.Label lblTypeofHba0;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvName;
        protected System.Web.UI.WebControls.Label lblTypeofHba1;
        protected System.Web.UI.WebControls.DropDownList drpDesignation;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtSanctionAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionAmount;
        protected System.Web.UI.WebControls.RangeValidator rnvSanctionAmount;
        protected System.Web.UI.WebControls.Label lblReleaseOrder;
        protected System.Web.UI.WebControls.TextBox txtReleaseOrder;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvReleaseOrder;
        protected System.Web.UI.WebControls.Label lblReleaseDate;
        protected System.Web.UI.WebControls.TextBox txtReleaseDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvReleaseDate;
        protected System.Web.UI.WebControls.Label lblReleaseAmount;
        protected System.Web.UI.WebControls.TextBox txtReleaseAmount;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvReleaseAmount;
        protected System.Web.UI.WebControls.RangeValidator rnvReleaseAmount;
        protected System.Web.UI.WebControls.Label lblInstallmentNo;
        protected System.Web.UI.WebControls.TextBox txtInstallmentNo;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvInstallmentNumber;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.TextBox todaydate;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnView;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl I1;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Label lblMessage2;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        /// <summary>
        /// Used by PassBill for the last-level objection check and for moving objections after a
        /// successful pass.
        /// </summary>
        BusinessRules.CommonBZ common = new BusinessRules.CommonBZ();

		//--------------------------------------------------------------------        
		/// handle the page load event of the page. 
		//--------------------------------------------------------------------        
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs first, so a request with no app mode in session is sent to login before appMode
			// is used below.
			this.DoFormInit();
            // Both are hidden on every request. btnView_Click shows I1 again only for its own
            // response, and error paths show ErrorLabel1 again.
            this.ErrorLabel1.Visible = false;
            this.I1.Visible = false;
			if (!Page.IsPostBack)
			{
                // The lists are bound only on first load, and later postbacks rely on view state
                // to keep their items and selections. Binding must come before
                // SetSaveButtonCaption, which selects stored values from these lists.
                bindDesignation(this.drpDesignation, "--Select--");
				BindHbaType();
			}
			// This runs on first load only, in update or passing mode, and fills the form from the
			// database.
			if (!Page.IsPostBack && ((appMode == AppGlobal.APP_MODE.BILL_UPDATE) || (appMode == AppGlobal.APP_MODE.BILL_PASSING)))
					SetSaveButtonCaption();
			// For an Auditor4 user in a PAO session, the controls are hidden and the caption
			// becomes one that btnSave_Click maps to DisplayCheckList. This replaces any caption
			// SetSaveButtonCaption set just above.
			if (!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
			{
				AppGlobal.USER_TYPE userTypeid = (AppGlobal.USER_TYPE)Session["userTypeid"];
				if (AppGlobal.USER_TYPE.Auditor4 == userTypeid)
				{
					AppGlobal app = new AppGlobal();
					app.HideControls4Auditor4(pnlControls);
					btnSave.Text = "Show Checklist";
				}
			}
		}

        #region bindDesignation
        /// <summary>
        /// Binds the designations into drpDesignation itself, whatever list is passed, then inserts
        /// StartingText at the top of ddlList and selects it. The inserted item's value is changed
        /// to "-1", while every bound item carries the designation as both value and text.
        /// </summary>
        public void bindDesignation(DropDownList ddlList, string StartingText)
        {
            System.Web.UI.WebControls.ListItem item;
            DataSet ds ;
            item = new System.Web.UI.WebControls.ListItem("--Select--", "");
            ds = pluto.GetDesignationCodeMas();
            this.drpDesignation.DataSource = ds;
            this.drpDesignation.DataValueField = "Designation";
            this.drpDesignation.DataTextField = "Designation";
            this.drpDesignation.DataBind();
            ddlList.Items.Insert(0, StartingText);
            ddlList.Items[0].Selected = true;
            ddlList.SelectedItem.Value = "-1";
        }
        #endregion
        public bool datecompare(System.DateTime date1)
        {

            // Turning today into a date-only string and converting it back drops the time of day.
            // So a date1 of today compares as equal and is accepted, and only a later day fails.
            string outputstring = System.DateTime.Now.ToString("MM/dd/yyyy");
            if (DateTime.Compare(date1, System.Convert.ToDateTime(outputstring)) > 0)
            {
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            else
            {
                lblMessage.Text = "";
                return true;
            }
        }
        //--------------------------------------------------------------------        
        /// <summary>
        /// Set the buttons according to the appmode
        /// </summary>
		//--------------------------------------------------------------------        
		private void SetSaveButtonCaption()
		{
			
			try
			{

                
				// btnSave_Click compares against the caption chosen here to decide the action, so
				// changing these strings needs the matching change there. Page_Load calls this
				// method only in update or passing mode, so the Save branch is not reached from
				// it.
				if(appMode == AppGlobal.APP_MODE.BILL_PROCESS)
				{
					this.btnSave.Text = "Save";
					this.MakeControlsReadOnly(false);
				}
				else
					if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
				{
					this.btnSave.Text = "Update";
					PopulateForm4Hba();
					this.MakeControlsReadOnly(false);
				}
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
				{
					this.btnSave.Text = "Pass";
					this.PopulateForm4Hba();
                    // In passing mode the loaded figures are shown but locked against editing.
                    this.MakeControlsReadOnly(true);
				}


			}
			catch (Exception ex)
			{
				this.ErrorLabel1.Visible = true;
				this.ErrorLabel1.ErrorText = ex.Message;

			}

		}

		//--------------------------------------------------------------------        
		/// Get the hba loanee from the database and populate the form
		//--------------------------------------------------------------------        

		private void PopulateForm4Hba()
		{
                try
                {
                    // Loads the loan row for the session's token number and reads only the first
                    // row; the using block closes the reader. Columns are read by position, so the
                    // 0 to 12 order here must match what HbaLoanGet returns. A NULL column shows
                    // as an empty field.
                    using (SqlDataReader reader = this.audit.HbaLoanGet(Convert.ToInt64(Session["tokenno"])))
                    {
                    if(reader.Read())
                    {
                        this.GPFNumber1.GpfNo = reader.IsDBNull(0) ? "" : reader.GetString(0);
                        this.GPFNumber1.GpfSuffix = reader.IsDBNull(1) ? "" : reader.GetString(1);
                        this.txtSanctionOrder.Text = reader.IsDBNull(2) ? "" : reader.GetString(2);
                        this.txtSanctionDate.Text = reader.IsDBNull(3) ? "" : reader.GetValue(3).ToString();
                        string str = reader.IsDBNull(4) ? "" : reader.GetString(4).ToString();
                        // If the stored type is not in the list, FindByValue returns null, IndexOf
                        // gives -1, and setting SelectedIndex to -1 clears the selection.
                        ListItem listitem = this.cboTypeofHba.Items.FindByValue(str);
                        int index = this.cboTypeofHba.Items.IndexOf(listitem);

                        this.cboTypeofHba.SelectedIndex = index;
                        this.txtBasicPay.Text = reader.IsDBNull(5) ? "" : reader.GetValue(5).ToString();
                        this.txtName.Text = reader.IsDBNull(6) ? "" : reader.GetValue(6).ToString();
                       

                        // Designation is matched by text, and unlike the type list it is applied
                        // only when found. An unknown stored designation leaves the "--Select--"
                        // item chosen.
                        ListItem listitem1 = this.drpDesignation.Items.FindByText(reader.IsDBNull(7) ? "" : reader.GetValue(7).ToString());
                        int index1 = this.drpDesignation.Items.IndexOf(listitem1);
                        if (index1 >= 0)
                        {
                            this.drpDesignation.SelectedIndex = index1;
                        }
                        this.txtSanctionAmount.Text = reader.IsDBNull(8) ? "" : reader.GetValue(8).ToString();
                        this.txtReleaseOrder.Text = reader.IsDBNull(9) ? "" : reader.GetValue(9).ToString();
                        this.txtReleaseDate.Text = reader.IsDBNull(10) ? "" : reader.GetValue(10).ToString();
                        this.txtReleaseAmount.Text = reader.IsDBNull(11) ? "" : reader.GetValue(11).ToString();
                        this.txtInstallmentNo.Text = reader.IsDBNull(12) ? "" : reader.GetValue(12).ToString();
                    }
                    }
                }
                catch (Exception ex)
                {
                    this.ErrorLabel1.Visible = true;
                    this.ErrorLabel1.ErrorText = ex.Message;
                }

		}
		//--------------------------------------------------------------------        
		/// Made it True for Auditor1 for modification of values in readonly state
		//--------------------------------------------------------------------        

		private void MakeControlsReadOnly(bool readOnly)
		{
			// Name and designation are in neither branch, so they stay editable in every mode.
			if(readOnly)
			{
				this.txtSanctionOrder.ReadOnly = true;
				this.txtSanctionDate.ReadOnly = true;
			this.cboTypeofHba.Enabled = false;
				this.txtBasicPay.ReadOnly = true;
				this.txtInstallmentNo.ReadOnly = true;
				this.txtReleaseAmount.ReadOnly = true;
				this.txtReleaseDate.ReadOnly = true;
				this.txtReleaseOrder.ReadOnly = true;
				this.txtSanctionAmount.ReadOnly = true;
				
				this.GPFNumber1.EnableCombo = false;

			}
			else
			{
				this.txtSanctionOrder.ReadOnly = false;
				this.txtSanctionDate.ReadOnly = false;
			this.cboTypeofHba.Enabled = true;
				this.txtBasicPay.ReadOnly = false;
				this.txtInstallmentNo.ReadOnly = false;
				this.txtReleaseAmount.ReadOnly = false;
				this.txtReleaseDate.ReadOnly = false;
				this.txtReleaseOrder.ReadOnly = false;
				this.txtSanctionAmount.ReadOnly = false;

				this.GPFNumber1.EnableCombo = true;

			}

		}

		//--------------------------------------------------------------------        
		/// Bind the drop down list to hba types
		//--------------------------------------------------------------------        
		private void BindHbaType()
		{
            // The reader is handed straight to DataBind. HBAType becomes each item's value, which
            // PopulateForm4Hba matches and the insert and update calls send.
            SqlDataReader ds = this.audit.GetHbaType();

            this.cboTypeofHba.DataSource = ds;
			this.cboTypeofHba.DataValueField = "HBAType";
			this.cboTypeofHba.DataTextField = "HBATypedesc";
			this.cboTypeofHba.DataBind();

		}


		//--------------------------------------------------------------------        
		/// Handles onClick() event of Save/Modify button.
		//--------------------------------------------------------------------        
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Both labels are cleared first so an earlier click's messages do not linger;
                // later steps may set them again.
                lblMessage.Text = "";
                lblMessage1.Text = "";
                string modechange = null;
                // The action is chosen by the button caption set on first load, compared in upper
                // case.
                modechange = this.btnSave.Text.ToUpper();
				// The query lists are reset before FormValidation can append to them, so each
				// click holds only its own system queries.
				Session["Queryids"] = "";
				Session["Querytxt"] = "";
				//added for checklist
				FillSystemObjectionList();
				// Order matters: FillSystemObjectionList must load dtsyschecklist before
				// FormValidation can add a query from it. An installment count above the limit
				// does not stop the save below; it only adds a query to the session lists.
				GetHouseBuildingAdvance();
                FormValidation();// validating the no of installment 
                #region Save

                if (modechange == "Save".ToUpper())
                {
                    SaveBill();
                }
                #endregion
               //For Modification of Bill
                #region Save

                if (modechange == "Update".ToUpper())
                {
                    UpdateBill();
                }
                #endregion                
                #region Save

                if (modechange == "Pass".ToUpper())
                {
                    PassBill();
                    
                }

                // Only an Auditor4 user in a PAO session gets this caption, set in Page_Load.
                if (modechange == "Show Checklist".ToUpper())
                {
                    DisplayCheckList();
                }
                #endregion
				
			}
			catch(Exception ex)
			{
				// Catches exceptions the dispatched methods do not handle themselves, such as a
				// sanction date too short for the Substring calls in SaveBill or UpdateBill.
				this.ErrorLabel1.Visible = true;
				this.ErrorLabel1.ErrorText = ex.Message;

			}

		}
        //---------------------------------------------------------------------------
        /// This method will do form validation for NO OF INSTALLMENTS
        //---------------------------------------------------------------------------
        private void FormValidation()
        {

            try
            {
                FormValidationforLoanAmt();
            }
            catch (Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
        }
        //---------------------------------------------------------------------------
        /// This method will do get the allowed value of No of installmements
        //---------------------------------------------------------------------------
        private void GetHouseBuildingAdvance()
        {

            try
            {
                // On failure the field keeps its last value, which is empty unless an earlier call
                // in this request succeeded.
                _strnoinstall = pluto.GetHouseBuildingAdvance().ToString();
            }
            catch (Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
        }
        //--------------------------------------------------------------------------
       // / compare the noof installment in the database with noof installemt entered by the user
        //---------------------------------------------------------------------------
        private void FormValidationforLoanAmt()
        {
            long noofinstall = 0;
     
            try
            {
                // Fetches the limit again itself, so the check does not depend on the caller
                // having done so.
                GetHouseBuildingAdvance();
                double amt = BillInfo1.billAmount;
                // An empty or non-numeric installment count counts as zero.
                long.TryParse(txtInstallmentNo.Text, out noofinstall);
                // Example: with a limit of 240, an entry of 300 gives 300 > 240 and query code
                // "101" is recorded, while an entry of 240 passes.
                if (noofinstall > System.Convert.ToInt16(_strnoinstall))
                {
                    this.FormSystemQuery("101");

                }
            }
            catch (Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
        }
		//--------------------------------------------------------------------        
		/// Validate the sanction and release amounts
		//--------------------------------------------------------------------        
        private bool ValidateInput()
        {

            SqlDataReader reader = null;
            
            try
            {
                // A returned row means this sanction order already exists for the same GPF number
                // and suffix. The bill is then checked against what remains of that sanction. With
                // no row, it is checked against the amounts entered on the form.
                reader  = this.audit.CheckHbaSanctionExists(this.txtSanctionOrder.Text, this.GPFNumber1.GpfNo, this.GPFNumber1.GpfSuffix);
                if (reader.Read())
                {
                    double maxSanAmt = this.audit.GetHbaSanctionAmount(this.BillInfo1.TokenNo, this.txtSanctionOrder.Text, this.GPFNumber1.GpfNo, this.GPFNumber1.GpfSuffix);
                    double relamt = this.audit.GetHbaReleaseAmount(this.BillInfo1.TokenNo, this.txtSanctionOrder.Text, this.GPFNumber1.GpfNo, this.GPFNumber1.GpfSuffix);
                    double billamt = Convert.ToDouble(this.BillInfo1.billAmount);
                    // ErrorAlert emits only the first alert of a request, so these figures also go
                    // to the labels, which show them either way.
                    ErrorAlert("Total Sanction Amount  -  " + Convert.ToString(maxSanAmt));
                    ErrorAlert("Amount Released So Far  - " + Convert.ToString(relamt));
                    lblMessage1.Text = "Total Sanction Amount - " + Convert.ToString(maxSanAmt);
                    lblMessage2.Text = "Amount Released So Far  - " + Convert.ToString(relamt);
                    
                    // Example: a sanction of 500000 with 300000 already released leaves 200000; a
                    // bill of 250000 fails and one of 200000 passes.
                    if (billamt > (maxSanAmt - relamt))
                    {
                        ErrorAlert("The Bill Amount is incorrect");
                        lblMessage.Text = "The Bill Amount is incorrect - See details";
                        checkdata = false;
                    }
                    else
                    {
                        checkdata = true;
                    }
                   	
                }
                else
                {
                    // This check fails if the release amount is above either the entered sanction
                    // amount or the bill amount. Example: with sanction 100000, bill 40000 and
                    // release 50000, it fails because 50000 > 40000. An empty or non-numeric
                    // amount makes Convert.ToInt64 throw, and the catch turns that into false.
                    if (Convert.ToInt64(this.txtReleaseAmount.Text) > Convert.ToInt64(this.txtSanctionAmount.Text) || Convert.ToInt64(this.txtReleaseAmount.Text) > Convert.ToInt64(this.BillInfo1.billAmount))
                    {
                        ErrorAlert("Incorrect Release Amount");
                        lblMessage.Text = "Incorrect Release Amount";
                        checkdata = false;
                    }
                    else
                    {
                        checkdata = true; //not system level
                    }
                }
                return checkdata;
            }
            catch (Exception ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = ex.Message;
                return false;
            }
            finally
            {
                reader.Dispose();
            }
        }

        private void SaveBill()
        {
          
            // The sanction date is entered day first. The Substring calls rearrange characters
            // 4-5, 1-2 and 7-10 into month/day/year before converting, so the text needs at least
            // ten characters in dd/MM/yyyy layout. A future date stops the save once datecompare
            // has alerted.
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    // The return value is ignored; the outcome is read from checkdata just below.
                    this.ValidateInput();
                     if (checkdata)
                    {
                        // Numeric fields are converted here, so a value that fails Convert.ToInt32
                        // or Convert.ToInt64 aborts the insert, and its message shows through the
                        // catch.
                        bool x = this.audit.HbaMasIns(Convert.ToInt64(this.BillInfo1.TokenNo), this.GPFNumber1.GpfNo,
                            this.GPFNumber1.GpfSuffix, this.txtSanctionOrder.Text,
                            this.txtSanctionDate.Text, this.cboTypeofHba.SelectedItem.Value,
                            Convert.ToInt32(this.txtBasicPay.Text),
                            this.txtName.Text,this.drpDesignation.SelectedValue,Convert.ToInt64(this.txtSanctionAmount.Text),
                            this.txtReleaseOrder.Text, this.txtReleaseDate.Text,
                            Convert.ToInt64(this.txtReleaseAmount.Text), Convert.ToInt32(this.txtInstallmentNo.Text), this.BillInfo1.BillSub1SelectedValue,
                            this.BillInfo1.BillSub2SelectedValue,
                            Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());

                        if (x)
                        {
                            ErrorAlert("HBA Details Saved.");
                            lblMessage1.Text = "HBA Details Saved.";
                            // On success the checklist is shown straight away.
                            DisplayCheckList();
                        }
                        else
                        {
                            ErrorAlert("Failed to save HBA Details.");
                            lblMessage.Text = "Failed to save HBA Details.";
                        }
                    } 
                }
                catch (Exception ex)
                {
                    this.ErrorLabel1.Visible = true;
                    this.ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }

        private void UpdateBill()
        {
            // Uses the same date handling and validation as SaveBill, but writes through HbaMasUpt
            // and reports its own success or failure by alert only, not in the labels.
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    this.ValidateInput();
                     if (checkdata)
                    {
                        bool x = this.audit.HbaMasUpt(Convert.ToInt64(this.BillInfo1.TokenNo), this.GPFNumber1.GpfNo,
                            this.GPFNumber1.GpfSuffix, this.txtSanctionOrder.Text,
                            this.txtSanctionDate.Text, this.cboTypeofHba.SelectedItem.Value,
                            Convert.ToInt32(this.txtBasicPay.Text),
                            this.txtName.Text,this.drpDesignation.SelectedValue, Convert.ToInt64(this.txtSanctionAmount.Text),
                            this.txtReleaseOrder.Text, this.txtReleaseDate.Text,
                            Convert.ToInt64(this.txtReleaseAmount.Text), Convert.ToInt32(this.txtInstallmentNo.Text), this.BillInfo1.BillSub1SelectedValue,
                            this.BillInfo1.BillSub2SelectedValue,
                            Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());

                        if (x)
                        {
                            ErrorAlert("HBA Details Saved.");
                            DisplayCheckList();
                        }
                        else
                        {
                            ErrorAlert("Failed to save HBA Details.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.ErrorLabel1.Visible = true;
                    this.ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }

        /// <summary>
        /// Passing does not repeat the date check or ValidateInput; it relies only on the objection
        /// check and DoBillPass.
        /// </summary>
        private void PassBill()
        {

            // Do not allow passing a bill which has criticals at the last audit level

            int iUserType = Convert.ToInt32(Session["userTypeid"]);
            // The last audit level is one above the session's gAuditLevel. Example: with
            // gAuditLevel 2, a user of type 3 is at the last level and must have no open
            // objections before passing.
            int iAuditLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if (iUserType == iAuditLevel)
            {
                bool bObjectionExist = common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, iUserType);
                if (bObjectionExist)
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }
            }
            bool result = false;
            BusinessRules.CommonBZ com = new CommonBZ();
            // Uses a separate CommonBZ instance from the common field. A false result is reported
            // as a missing pass order.
            result = com.DoBillPass(Convert.ToInt64(this.BillInfo1.TokenNo), Convert.ToInt16(Session["userTypeid"]));
            if (result)
            {
                ErrorAlert("Bill passed");
                // move objections
                if (iUserType == iAuditLevel)
                {
                    // Objections are moved only after a successful pass at the last level.
                    common.MovePassedBillObjections(this.BillInfo1.TokenNo);
                }
                // Leaves the session with no token and in update mode before going to the audit
                // default page.
                Session["Tokenno"] = "";
                Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx");
            }
            else
            {
                ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
                lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
            }
        }
		//--------------------------------------------------------------------        
		/// javascript functions to display alert to the user.
		//--------------------------------------------------------------------        

		private void ErrorAlert(string errMessage)
		{
			// A single quote would end the JavaScript string literal, so it is swapped for a
			// double quote; for example, "cann't" is shown as cann"t.
			errMessage = errMessage.Replace("'", "\"");
			StringBuilder errMsg = new StringBuilder();
			errMsg.Append("<script language='JavaScript'>\n");
			errMsg.Append("alert('");
			errMsg.Append(errMessage);
			errMsg.Append("');");
			errMsg.Append("\n </script>");
			// Every call uses the same type and key "change", and ClientScript keeps only one
			// startup script per type and key pair. So only the first alert of a request reaches
			// the browser, and later calls are ignored.
			ClientScript.RegisterStartupScript(this.GetType(), "change", errMsg.ToString());
		}
        //---------------------------------------------------------------------
        // Initialise the form from the session
        //---------------------------------------------------------------------
		private void DoFormInit()
		{
			// Refreshed on every request with today's date, day first.
			this.todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
			object tmp = Session["appmode"];		// Session variable is an Enum
			// A missing app mode is treated as an expired session, and the user is sent to the
			// login page.
			if(tmp == null)
            {
				Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
			this.appMode= (AppGlobal.APP_MODE) tmp;

		}
        private void DisplayCheckList()
        {
            // Called after a successful save or update, and for the Show Checklist action.
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();

            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent is empty, so this does nothing beyond the base page initialisation.
		/// </summary>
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
		
		}
		#endregion


        private void FillSystemObjectionList()
        {

            try
            {
                // Loads rows for the bill's type code with the "S" argument. If the call fails,
                // the table stays null, and FormSystemQuery then reports that through its own
                // catch.
                check = new CheckListBZ();
                dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");
            }
            catch (Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
        }
        private void FormSystemQuery(string orders)
        {

            try
            {
                if (dtsyschecklist.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in dtsyschecklist.Rows)
                    {
                        // Each matching row appends its code and a comma to Queryids, and its text
                        // and a <br> to Querytxt. The session object and the string concatenate as
                        // strings. Example: starting empty, one match on "101" gives Queryids
                        // "101,". Duplicate rows append twice.
                        if (dr[0].ToString() == orders)
                        {
                            Session["Queryids"] += dr[0].ToString() + ",";
                            Session["Querytxt"] += dr[1].ToString() + "<br>";
                        }


                    }
                }

            }
            catch (Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }

        }
        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The lookup is shown and hidden on alternate clicks, tracked in view state. A null,
            // empty or "N" flag loads it; "Y" only flips the flag back. A control added by
            // LoadControl is not recreated on the next postback, so on that click the lookup no
            // longer appears.
            string lookup = (string)this.ViewState["lookup"];
            if (lookup == "" || lookup == "N" || lookup == null)
            {
                string gpfno = GPFNumber1.GpfNo;
                string gpfsuffix = GPFNumber1.GpfSuffix;
               
                string[] paramValues = { gpfno, gpfsuffix };
                string ctrlname1 = "../UserControls/LookUp.ascx";
                LookUp look1 = (LookUp)Page.LoadControl(ctrlname1);
                this.PlaceHolder1.Controls.Add(look1);

                // The lookup runs the LookUpHba procedure with the current GPF number and suffix
                // as its parameters.
                look1.procedureName = "LookUpHba";
                look1.paramValues = paramValues;
                look1.Visible = true;
                look1.BindDataGrid();
                this.ViewState["lookup"] = "Y";
            }
            else
            {
                this.ViewState["lookup"] = "N";
            }
        }
        protected void btnView_Click(object sender, System.EventArgs e)
        {
            string strDOCode = this.BillInfo1.DOCode.ToString();
            this.I1.Visible = true;
            // Builds the report address from the report server base plus the bill's sub-type, its
            // DO code and the session's TO code. Page_Load hides the frame again on the next
            // request.
            this.I1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fLoansAndAdvanceRegister&rs:Command=Render&SubBillType=" + this.BillInfo1.BillSub1SelectedValue + "&DOCode=" + strDOCode + "&TOCode=" + Session["TOCode"].ToString() + "";
        }

	}//end of class
}
