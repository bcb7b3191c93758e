/*
 * Records, updates or passes an education-advance bill. The action is chosen by the save button's
 * caption, which comes from the mode in Session["appmode"] and the user type. DoFormInit runs
 * first on every request, so a lost session redirects to login before anything else. On save,
 * GetEducationCourseAmt returns a "limit,installments" string for the chosen course, which is
 * checked against the bill amount and the entered installment count. Each breach appends a system
 * query to Session["Queryids"] and Session["Querytxt"], and only then does the caption's action
 * run. Saves and updates finish by showing the checklist.
 */
namespace bravoDor.WebUI.audit
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Data.SqlClient;
    using System.Text;

    public class EducationAdvance : System.Web.UI.Page
    {
        /// <summary>
        /// Set by DoFormInit from Session["appmode"] on each request and read by Page_Load and
        /// SetSaveButtonCaption.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        bravoDor.BusinessRules.PlutoBZ pluto = new bravoDor.BusinessRules.PlutoBZ();
        bravoDor.BusinessRules.CheckListBZ check;
        bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
        /// <summary>
        /// Holds the system checklist rows for the bill type. FillSystemObjectionList loads it and
        /// FormSystemQuery searches it; it stays null if loading failed.
        /// </summary>
        protected System.Data.DataTable dtsyschecklist;
        protected System.Web.UI.HtmlControls.HtmlForm EducationalAdvance;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;
        protected System.Web.UI.WebControls.Label lblFormSanctionOrder;
        protected System.Web.UI.WebControls.TextBox txtSanctionOrder;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvdSanctionOrder;
        protected System.Web.UI.WebControls.Label lblDate;
        protected System.Web.UI.WebControls.TextBox txtSanctionDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvdSanctionDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected System.Web.UI.WebControls.Label lblCourseType;
        protected System.Web.UI.WebControls.DropDownList cboCourseType;
        protected System.Web.UI.WebControls.Label lblAmount;
        protected System.Web.UI.WebControls.Label lblAmountText;
        protected System.Web.UI.WebControls.Label lblnoinstall;
        protected System.Web.UI.WebControls.TextBox txtnoinstall;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.TextBox todaydate;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
    

        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
            // Must come before the mode checks below, because it fills appMode or redirects.
            DoFormInit();
            if (!Page.IsPostBack)
            {
                // Binding also fills the admissible-amount label for the first course.
                BindEducationCourseTypes();
            }
            // Only update and passing modes load the saved bill and set the caption here.
            if (!Page.IsPostBack && ((appMode == AppGlobal.APP_MODE.BILL_UPDATE) || (appMode == AppGlobal.APP_MODE.BILL_PASSING)))
            {
                SetSaveButtonCaption();
            }

            // Runs after SetSaveButtonCaption, so for an Auditor4 user at a PAO the caption ends
            // as "Show Checklist" and a click only displays the checklist.
            if (!Page.IsPostBack && (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO"))
            {
                AppGlobal.USER_TYPE userTypeid = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor4 == userTypeid)
                {
                    AppGlobal clsAppGlobal = new AppGlobal();
                    clsAppGlobal.HideControls4Auditor4(pnlControls);
                    btnSave.Text = "Show Checklist";
                }
            }
        }


        /// <summary>
        /// Returns false, with an alert and a message, when date1 is after today at midnight; today
        /// itself passes. Today is written as MM/dd/yyyy and parsed back, which drops the time of
        /// day.
        /// </summary>
        public bool datecompare(System.DateTime date1)
        {
            string todaydate;
            todaydate = System.DateTime.Now.ToString("MM/dd/yyyy");
            if (System.DateTime.Compare(date1, Convert.ToDateTime(todaydate)) > 0)
            {
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            lblMessage.Text = "";
            return true;
        }

        /// <summary>
        /// Sets the caption that btnSave_Click dispatches on. Process mode gives "Save" with
        /// editable fields, and update mode gives "Update" with the saved bill loaded. Passing mode
        /// gives "Pass" with the bill loaded read-only; that test reads Session["appmode"], the
        /// same value appMode came from.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                //Save or Show checklist
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnSave.Text = "Save";
                    MakeControlsReadOnly(false);
                }
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    PopulateForm4EducationAdv();
                    MakeControlsReadOnly(false);
                }
                else if (System.Convert.ToInt32(Session["appmode"]) == System.Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4EducationAdv();
                    MakeControlsReadOnly(true);
                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        /// <summary>
        /// Reads the saved bill for Session["tokenno"] by column position: 1 and 2 are GPF number
        /// and suffix, 3 the sanction order, 4 the date, 5 the course type and 7 the installment
        /// count. Column 6 is not read, and a NULL becomes an empty string.
        /// </summary>
        private void PopulateForm4EducationAdv()
        {
            SqlDataReader objSDR = null;

            try
            {
                objSDR = pluto.EducationAdvBRGet(Convert.ToInt64(Session["tokenno"]));
                if (objSDR.Read())
                {
                    GPFNumber1.GpfNo = (objSDR.IsDBNull(1) ? "" : objSDR.GetString(1));
                    GPFNumber1.GpfSuffix = (objSDR.IsDBNull(2) ? "" : objSDR.GetString(2));
                    txtSanctionOrder.Text = (objSDR.IsDBNull(3) ? "" : objSDR.GetString(3));
                    txtSanctionDate.Text = (objSDR.IsDBNull(4) ? "" : objSDR.GetValue(4).ToString());
                    string courseType = (objSDR.IsDBNull(5) ? "" : objSDR.GetString(5).ToString());
                    // A course type missing from the list gives null from FindByValue and -1 from
                    // IndexOf.
                    ListItem li = cboCourseType.Items.FindByValue(courseType);
                    cboCourseType.SelectedIndex = cboCourseType.Items.IndexOf(li);
                    txtnoinstall.Text = (objSDR.IsDBNull(7) ? "" : objSDR.GetValue(7).ToString());
                    GetLoanAdmissibleAmount();
                }
            }
            catch (Exception exp)
            {
                throw new System.ApplicationException(exp.Message);
            }
            finally
            {
                if ((objSDR != null))
                {
                    objSDR.Dispose();
                }
            }
        }

        /// <summary>
        /// Binds course codes as values and descriptions as text, then shows the admissible amount
        /// of the course selected after binding. For "50000,10" the label gets "50000". Errors are
        /// rethrown with the message only, and the reader is disposed in finally.
        /// </summary>
        private void BindEducationCourseTypes()
        {
            SqlDataReader objSDR6 = null;
            try
            {
                objSDR6 = pluto.GetEducationCourseType();
                cboCourseType.DataSource = objSDR6;
                cboCourseType.DataValueField = "CourseType";
                cboCourseType.DataTextField = "CourseDesc";
                cboCourseType.DataBind();
                string strLoanAdms;
                strLoanAdms = pluto.GetEducationCourseAmt(cboCourseType.SelectedItem.Value);
                string[] words = new string[2];
                words = strLoanAdms.Split(',');
                lblAmountText.Text = System.Convert.ToString(words[0]);

            }
            catch (Exception exp)
            {
                throw new System.ApplicationException(exp.Message);
            }
            finally
            {
                if ((objSDR6 != null))
                {
                    objSDR6.Dispose();
                }
            }
        }

        /// <summary>
        /// Only passing mode calls this with true; txtnoinstall is not changed in either branch.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                txtSanctionOrder.ReadOnly = true;
                txtSanctionDate.ReadOnly = true;
                cboCourseType.Enabled = false;
                GPFNumber1.EnableCombo = false;
            }

            else
            {
                txtSanctionOrder.ReadOnly = false;
                txtSanctionDate.ReadOnly = false;
                cboCourseType.Enabled = true;
                GPFNumber1.EnableCombo = true;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {




        }

        /// <summary>
        /// Loads the "S" checklist for the bill type code. It must run before FormSystemQuery,
        /// which reads dtsyschecklist.
        /// </summary>
        private void FillSystemObjectionList()
        {
            try
            {
                check = new bravoDor.BusinessRules.CheckListBZ();
                dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        /// <summary>
        /// For each row whose first column equals the code, appends the code plus "," to Queryids
        /// and the second column plus "&lt;br&gt;" to Querytxt. One match of "100" gives Queryids
        /// "100,". A null table throws on Rows, and the error is shown.
        /// </summary>
        private void FormSystemQuery(string orders)
        {
            try
            {
                if (dtsyschecklist.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dtRow in dtsyschecklist.Rows)
                    {
                        if ((dtRow[0].ToString() == orders))
                        {
                            Session["Queryids"] = Session["Queryids"] + dtRow[0].ToString() + ",";
                            Session["Querytxt"] = Session["Querytxt"] + dtRow[1].ToString() + "<br>";
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        /// <summary>
        /// Raises query "100" when the bill amount exceeds the course limit and "101" when the
        /// installment count exceeds the course maximum. With "50000,10", a bill of 60000 and 12
        /// installments, Queryids ends as "100,101,". A non-numeric installment entry parses to 0
        /// and never raises "101".
        /// </summary>
        private void FormValidationforLoanAmt()
        {
            Double billamt = 0;
            long k = 0;
            string[] defAmt = new string[2];
            // Index 0 is the amount limit and index 1 the installment maximum. A string without a
            // comma makes defAmt[1] throw.
            defAmt = pluto.GetEducationCourseAmt(cboCourseType.SelectedItem.Value).ToString().Split(',');

            try
            {
                billamt = BillInfo1.billAmount;
                long.TryParse(txtnoinstall.Text, out k);
                if ((billamt > Convert.ToDouble(defAmt[0])))
                {
                    FormSystemQuery("100");
                }
                if ((k > Convert.ToInt16(defAmt[1])))
                {
                    FormSystemQuery("101");
                }
            }
            catch (Exception exp)
            {
                throw new System.ApplicationException(exp.Message);
            }


        }

        /// <summary>
        /// Turns a failure of the limit checks into an ErrorLabel1 message, so btnSave_Click still
        /// goes on to the caption's action.
        /// </summary>
        private void FormValidation()
        {
            try
            {
                FormValidationforLoanAmt();
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        protected void btnSave_Click(object sender, System.EventArgs e)
        {

            try
            {
                lblMessage.Text = "";

                string strBtnCaption = null;
                strBtnCaption = btnSave.Text.ToUpper();
                // Emptied on each click, so the accumulators hold only the queries raised by this
                // submission.
                Session["Queryids"] = "";
                Session["Querytxt"] = "";

                FillSystemObjectionList();
                FormValidation();

                // Captions are compared in upper case; a caption outside these four does nothing.
                if (strBtnCaption == "Save".ToUpper()) { SaveBill(); }
                else if (strBtnCaption == "Update".ToUpper()) { UpdateBill(); }
                else if (strBtnCaption == "Pass".ToUpper()) { PassBill(); }
                else if (strBtnCaption == "Show Checklist".ToUpper()) { DisplayCheckList(); }
                // Runs after every action so that the label matches the selected course.
                GetLoanAdmissibleAmount();
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        /// <summary>
        /// Uses the same split as BindEducationCourseTypes for the course now selected; a null
        /// SelectedItem throws, and the error is shown.
        /// </summary>
        private void GetLoanAdmissibleAmount()
        {
            try
            {
                string strLoanAdms;
                strLoanAdms = pluto.GetEducationCourseAmt(cboCourseType.SelectedItem.Value);
                string[] words = new string[2];
                words = strLoanAdms.Split(',');
                lblAmountText.Text = System.Convert.ToString(words[0]);

            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        protected void cboCourseType_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            try
            {
                GetLoanAdmissibleAmount();
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        private void SaveBill()
        {
            lblMessage.Text = BillInfo1.billAmount.ToString();
            // This overwrites the bill amount written on the line above, so lblMessage ends
            // holding the admissible amount.
            lblMessage.Text = lblAmountText.Text;
            // The sanction date is expected as dd/MM/yyyy and is reordered to MM/dd/yyyy:
            // characters 3-4 give the month, 0-1 the day and 6-9 the year. Text shorter than ten
            // characters throws here, outside the inner try, and btnSave_Click shows the error.
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))) == true)
            {

                try
                {
                        // Inserts only when GetGpfNoCheck returns true for this GPF number, suffix
                        // and course. The stored amount is lblAmountText converted to Int32, not
                        // the bill amount.
                        if (pluto.GetGpfNoCheck(GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, cboCourseType.SelectedItem.Value))
                        {
                            pluto.EducationAdvBRIns(System.Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text, txtSanctionDate.Text, cboCourseType.SelectedItem.Value, Convert.ToInt32(lblAmountText.Text), BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), txtnoinstall.Text.Trim());
                            ErrorAlert("Data Saved");
                            lblMessage1.Text = "Data Saved";
                            DisplayCheckList();
                        }
                        else
                        {
                            ErrorAlert("Education Loan Already Sanctioned");
                            lblMessage.Text = "Education Loan Already Sanctioned";
                        }
                }
                catch (Exception exp)
                { 
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = exp.Message;
                }
            }
        }


        private void UpdateBill()
        {
            // Same date check and fields as SaveBill, except the amount is converted to Int64 and
            // the bool result of EducationAdvBRUpt picks the message.
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))) == true)
            {
                try
                {
                    bool blnResult = false;
                    blnResult = pluto.EducationAdvBRUpt(System.Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text, txtSanctionDate.Text, cboCourseType.SelectedItem.Value, System.Convert.ToInt64(lblAmountText.Text), BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), txtnoinstall.Text.Trim());

                    if (!blnResult)
                    {
                        ErrorAlert("Updation failed.");
                        lblMessage.Text = "Updation failed.";
                    }
                    else
                    {
                        ErrorAlert("Data Updated.");
                        lblMessage1.Text = "Data Updated.";
                        DisplayCheckList();
                    }
                }
                catch (Exception exp)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = exp.Message;
                }
            }
        }
        private void PassBill()
        {
            // The user type serves as the audit level, and the last level is one above
            // Session["gAuditLevel"]: with 3, user type 4 is last. At that level a true result
            // from CheckLastLevelAuditBillPass blocks the pass.
            int auditorlevel = Convert.ToInt32(Session["userTypeid"]);
            int maxAuditorLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;

            if ((auditorlevel == maxAuditorLevel) && (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, auditorlevel)))
            {
                ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                return;
            }

            //for bill -- with sys and audit queries
            else
            {

                bool blnResult = false;
                blnResult = new bravoDor.BusinessRules.CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
                if (blnResult)
                {
                    ErrorAlert("Bill passed");

                    // Only the last level moves the bill's objections, and only after DoBillPass
                    // succeeded.
                    if (auditorlevel == maxAuditorLevel)
                    {
                        common.MovePassedBillObjections(BillInfo1.TokenNo);
                    }

                    // Clears the token and resets the mode to update before redirecting to the
                    // audit default page.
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
        }
        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so that the message cannot close the JavaScript
            // string. Every call uses the type and key "change", and ClientScriptManager keeps
            // only the first startup script under a key, so at most one alert appears per request.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder builder = new StringBuilder();
            builder.Append("<script language='JavaScript'>\n");
            builder.Append("alert('");
            builder.Append(errMessage);
            builder.Append("');");
            builder.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", builder.ToString());
        }

        private void DisplayCheckList()
        {
            // Points the checklist control at this bill's query code, then binds it, hides its
            // check boxes and fills the bill's objections.
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }

        private void DoFormInit()
        {
            // Today's date goes into todaydate as dd/MM/yyyy.
            todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            object sessionVal;
            sessionVal = Session["appmode"];
            if ((sessionVal == null))
            {
                // Response.Redirect with only a URL ends the response, so the cast below runs only
                // when a session value exists.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
            }
            appMode = (AppGlobal.APP_MODE)sessionVal;
        }

    }
}
