/*
 * Lets a user enter, update or pass the festival advance details of a bill, and checks them
 * against system objections and a per-person advance limit. Each request begins with DoFormInit,
 * which reads the application mode from session. On first load the festival list is bound, and in
 * update or passing mode the saved row for the session token is loaded. A click on the single
 * action button is routed by its caption: Save and Update validate and then write through the
 * audit business object, Pass hands the bill on and redirects, and Show Checklist only displays
 * the checklist. Objections found during validation build up in the session keys Queryids and
 * Querytxt, and the checkdata field carries the validation result into the write step.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Reporting.WebForms;

namespace bravoDor.WebUI.audit
{
    public class FestivalAdvance : System.Web.UI.Page
    {

        /// <summary>
        /// Business object behind every festival lookup, the read and write of the festival row,
        /// and the per-person advance amount.
        /// </summary>
        private bravoDor.BusinessRules.AuditBZ audit = new bravoDor.BusinessRules.AuditBZ();
        private bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
        /// <summary>
        /// Assigned by DoFormInit on every request from Session["appmode"]; Page_Load reads it
        /// after that call.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        /// <summary>
        /// Set only by ValidateInput; SaveInput and UpdateInput write nothing while it is false.
        /// Each request gets a new page instance, so it starts out false on every postback.
        /// </summary>
        private bool checkdata = false;

        /// <summary>
        /// Null until FillSystemObjectionList fills it at the start of a button click. If that
        /// fetch fails it stays null, so the row access in FormSystemQuery throws and its catch
        /// shows the message.
        /// </summary>
        protected System.Data.DataTable dtsyschecklist = null;
        private bravoDor.BusinessRules.CheckListBZ check = null;

        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected System.Web.UI.WebControls.Label lblSanctionOrder;
        protected System.Web.UI.WebControls.TextBox txtSanctionOrder;
        protected System.Web.UI.WebControls.Label lblSanctionDate;
        protected System.Web.UI.WebControls.TextBox txtSanctionDate;
        protected System.Web.UI.WebControls.Label lblFestival;
        protected System.Web.UI.WebControls.DropDownList cboFestival;
        protected System.Web.UI.WebControls.Label lblNumberofPersons;
        protected System.Web.UI.WebControls.TextBox txtNumberofPersons;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RangeValidator rngBillAmount;
        protected System.Web.UI.WebControls.Label lblAuthority;
        protected System.Web.UI.WebControls.TextBox txtAuthority;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtDepartment;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.TextBox todaydate;
        protected System.Web.UI.WebControls.Button lblSave;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        /// <summary>
        /// Runs DoFormInit first, because every branch below depends on the appMode it sets.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Put user code to initialize the page here
            DoFormInit();
            // Hidden on every request, so an error stays on screen only for the request whose
            // handler raised it.
            ErrorLabel1.Visible = false;

            if (!Page.IsPostBack)
            {
                // for the first time page is loaded
                BindFestival();
            }
            // In update or passing mode the caption is set and the form is populated from the
            // database on the first load only; postbacks keep the caption from view state.
            if (!Page.IsPostBack && ((appMode == AppGlobal.APP_MODE.BILL_UPDATE) || (appMode == AppGlobal.APP_MODE.BILL_PASSING)))
            {
                SetSaveButtonCaption();
            }

            // Only on first load, and only when the session's gPaoSto value reads PAO: Auditor4
            // users get the panel's controls hidden and the button relabelled. A click then only
            // shows the checklist.
            if (!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                AppGlobal.USER_TYPE userTypeId = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor4 == userTypeId)
                {
                    AppGlobal g = new AppGlobal();
                    g.HideControls4Auditor4(this.pnlControls);

                    this.lblSave.Text = "Show Checklist";

                }
            }

        }

        /// <summary>
        /// Loads the system checklist (kind "S") for the current bill type. FormSystemQuery matches
        /// objection codes against this table.
        /// </summary>
        private void FillSystemObjectionList()
        {
            try
            {
                check = new bravoDor.BusinessRules.CheckListBZ();
                dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");
            }
            catch (System.Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message; ;
            }
        }

        /// <summary>
        /// Adds every checklist row whose first column equals orders to the session objection
        /// lists: its id followed by a comma, its text followed by &lt;br&gt;. For example, with an
        /// empty session and a matching row (100, T), Queryids becomes "100," and Querytxt becomes
        /// "T&lt;br&gt;". Two matching rows append twice.
        /// </summary>
        private void FormSystemQuery(string orders)
        {
            try
            {
                if (dtsyschecklist.Rows.Count > 0)
                { // checking for First 'if'
                    foreach (DataRow dr in dtsyschecklist.Rows)
                    { // checking for 'foreach'
                        if (dr[0].ToString() == orders)
                        {// checking for Second 'if'
                            Session["Queryids"] = Session["Queryids"] + dr[0].ToString() + ",";
                            Session["Querytxt"] = Session["Querytxt"] + dr[1].ToString() + "<br>";

                        }// End for the Second 'if'
                    }// End for the 'foreach'
                }// End for the First 'if'


            }
            catch (System.Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message; ;
            }

        }

        /// <summary>
        /// Records objection 100 when the selected festival's date is before today, and objection
        /// 101 when no authority is entered. Both can be recorded on one click.
        /// </summary>
        private void FormValidation()
        {
            try
            {
                DateTime d = Convert.ToDateTime(this.audit.GetFestivalDate(Convert.ToInt32(this.cboFestival.SelectedItem.Value)));
                // Formatting and re-parsing strips the time of day, so d1 is midnight today and a
                // festival dated today does not count as past.
                DateTime d1 = Convert.ToDateTime(DateTime.Now.ToShortDateString());

                if (d < d1)
                {

                    FormSystemQuery("100");

                }

                if (this.txtAuthority.Text.Trim().Length <= 0)
                {
                    FormSystemQuery("101");

                }


            }
            catch (System.Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message; ;
            }

        }

        /// <summary>
        /// Checks date1 against today's date, which is formatted and parsed back. Any later value
        /// shows the alert and returns false; otherwise it clears the message and returns true.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            string dt = DateTime.Now.ToString("MM/dd/yyyy");
            if (DateTime.Compare(date1, Convert.ToDateTime(dt)) > 0)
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

        /// <summary>
        /// The caption set here is what lblSave_Click dispatches on. Update and Pass also load the
        /// saved row first.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                if (this.appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    this.lblSave.Text = "Save";
                    MakeControlsReadOnly(false);
                }
                else if (this.appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    this.lblSave.Text = "Update";
                    PopulateForm4Festival();
                    MakeControlsReadOnly(false);
                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    lblSave.Text = "Pass";
                    PopulateForm4Festival();
                    MakeControlsReadOnly(true);

                }
            }
            catch (System.Exception exc)
            {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = exc.Message;;
            }

        }

        /// <summary>
        /// Reads the first row for the session token into the form, in column order: order, date,
        /// festival code, persons, authority, department. Null columns become empty text.
        /// </summary>
        private void PopulateForm4Festival()
        {
            SqlDataReader dr = null;
            try
            {
                dr = audit.FestivalBRGet(Convert.ToInt64(this.Session["tokenno"]));
                if (dr.Read())
                {
                    this.txtSanctionOrder.Text = dr.IsDBNull(0) ? "" : dr.GetString(0);
                    this.txtSanctionDate.Text = dr.IsDBNull(1) ? "" : dr.GetString(1);
                    string festivalValue = dr.IsDBNull(2) ? "" : dr.GetString(2).ToString();
                    // When no item has the stored code, FindByValue gives null and IndexOf gives
                    // -1, so setting SelectedIndex to -1 clears the selection.
                    ListItem item = this.cboFestival.Items.FindByValue(festivalValue);
                    this.cboFestival.SelectedIndex = this.cboFestival.Items.IndexOf(item);
                    this.txtNumberofPersons.Text = dr.IsDBNull(3) ? "" : dr.GetValue(3).ToString();
                    this.txtAuthority.Text = dr.IsDBNull(4) ? "" : dr.GetValue(4).ToString();
                    this.txtDepartment.Text = dr.IsDBNull(5) ? "" : dr.GetValue(5).ToString();
                }

            }
            catch (System.Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message; ;
            }
            finally
            {
                // The reader is disposed whether or not a row was read.
                if (dr != null)
                {
                    dr.Dispose();
                }
            }
        }

        /// <summary>
        /// Toggles the text boxes between read-only and editable. The festival dropdown stays
        /// enabled in both branches.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                this.txtSanctionOrder.ReadOnly = true;
                this.txtSanctionDate.ReadOnly = true;

                this.cboFestival.Enabled = true;
                this.txtNumberofPersons.ReadOnly = true;
            }
            else
            {
                this.txtSanctionOrder.ReadOnly = false;
                this.txtSanctionDate.ReadOnly = false;

                this.cboFestival.Enabled = true;
                this.txtNumberofPersons.ReadOnly = false;
            }
        }

        /// <summary>
        /// Fills the dropdown with FestivalCode as the value and FestivalName as the text. DataBind
        /// must read the reader inside the using block, before the reader is disposed.
        /// </summary>
        private void BindFestival()
        {
            using (SqlDataReader drpDwnUserNames = this.audit.GetFestival())
            {
                this.cboFestival.DataSource = drpDwnUserNames;
                this.cboFestival.DataValueField = "FestivalCode";
                this.cboFestival.DataTextField = "FestivalName";
                this.cboFestival.DataBind();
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

        }
        #endregion

        /// <summary>
        /// Clears the session objection lists and reloads the checklist table before dispatching,
        /// so objections from an earlier click are not carried over. A caption that matches none of
        /// the four actions does nothing.
        /// </summary>
        protected void lblSave_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            string action = null;
            action = this.lblSave.Text.ToUpper();
            Session["Queryids"] = "";
            Session["Querytxt"] = "";
            FillSystemObjectionList();
            try
            {
                if (action == "Save".ToUpper())
                {
                    SaveBill();
                }
                else if (action == "Update".ToUpper())
                {
                    UpdateBill();
                }
                else if (action == "Pass".ToUpper())
                {
                    PassBill();
                }
                else if (action == "Show Checklist".ToUpper())
                {
                    this.DisplayCheckList();
                }
            }
            catch (System.Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message; ;
            }
        }

        /// <summary>
        /// Inserts the festival row, together with the bill sub-heads and the user from session,
        /// and returns the business layer's result. A bad number of persons throws inside the try,
        /// so it returns false and shows the message.
        /// </summary>
        private bool SaveData()
        {
            try
            {
                bool blnSaveData = false;

                blnSaveData = this.audit.FestivalMasIns(Convert.ToInt64(BillInfo1.TokenNo), this.txtSanctionOrder.Text, this.txtSanctionDate.Text, this.cboFestival.SelectedItem.Value, Convert.ToInt32(this.txtNumberofPersons.Text), this.BillInfo1.BillSub1SelectedValue, this.BillInfo1.BillSub2SelectedValue, Convert.ToInt16(this.Session["userTypeid"]), this.Session["userid"].ToString(), this.txtAuthority.Text, this.txtDepartment.Text);
                return blnSaveData;
            }
            catch (System.Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
                return false;

            }
        }

        /// <summary>
        /// Same arguments and error handling as SaveData, but calls the update routine for the
        /// existing token.
        /// </summary>
        private bool UpdateData()
        {
            try
            {
                bool blnUpdateData = false;
                blnUpdateData = this.audit.FestivalBRUpt(Convert.ToInt64(BillInfo1.TokenNo), this.txtSanctionOrder.Text, this.txtSanctionDate.Text, this.cboFestival.SelectedItem.Value, Convert.ToInt32(this.txtNumberofPersons.Text), this.BillInfo1.BillSub1SelectedValue, this.BillInfo1.BillSub2SelectedValue, Convert.ToInt16(this.Session["userTypeid"]), this.Session["userid"].ToString(), this.txtAuthority.Text, this.txtDepartment.Text);
                return blnUpdateData;
            }
            catch (System.Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
                return false;

            }
        }

        /// <summary>
        /// The order matters: FormValidation records objections, ValidateInput sets checkdata, and
        /// UpdateInput writes only if checkdata is true. The return value of ValidateInput is
        /// ignored because the field carries it.
        /// </summary>
        private void UpdateBill()
        {
            lblMessage.Text = "";
            FormValidation();
            ValidateInput();
            UpdateInput();
        }

        /// <summary>
        /// Same three steps as UpdateBill, but ending in an insert.
        /// </summary>
        private void SaveBill()
        {
            lblMessage.Text = "";

            FormValidation();
            ValidateInput();
            SaveInput();
        }

        /// <summary>
        /// The loop body runs at most once, since both branches break, and is skipped when
        /// checkdata is already true. With an advance of 500 and 4 persons the limit is 2000: a
        /// bill amount of 2100 is rejected, while 2000 passes.
        /// </summary>
        private bool ValidateInput()
        {
            while (!this.checkdata)
            {
                int festivalAdvance = this.audit.GetFestivalAdvanceAmount(this.Session["TOCode"].ToString());
                // Nothing here catches the exception thrown by non-numeric or overflowing input;
                // the catch in lblSave_Click does.
                int calcAmount = Convert.ToInt32(this.txtNumberofPersons.Text) * festivalAdvance;
                if (this.BillInfo1.billAmount > calcAmount)
                {
                    ErrorAlert("Bill Amount is Incorrect for the Number of Persons entered");
                    lblMessage.Text = "Bill Amount is Incorrect for the Number of Persons entered";
                    this.checkdata = false;
                    break;
                }
                else
                {
                    checkdata = true;
                    break;
                }
            }

            return this.checkdata;
        }

        /// <summary>
        /// Writes only after validation passed. On success it also shows the checklist so the user
        /// can review objections.
        /// </summary>
        private void SaveInput()
        {
            if (checkdata)
            {
                bool status = false;
                status = SaveData();
                if (status == true)
                {
                    ErrorAlert("Data Saved");
                    lblMessage.Text = "Data Saved";
                    this.DisplayCheckList();
                }
                else
                {
                    ErrorAlert("Festival Advance Details Not Saved Error Occurred");
                    lblMessage.Text = "Festival Advance Details Not Saved Error Occurred";
                }
            }
        }

        /// <summary>
        /// Mirror of SaveInput that calls UpdateData, with the same messages.
        /// </summary>
        private void UpdateInput()
        {
            if (checkdata)
            {
                bool status = false;
                status = UpdateData();
                if (status == true)
                {
                    ErrorAlert("Data Saved");
                    lblMessage.Text = "Data Saved";
                    this.DisplayCheckList();
                }
                else
                {
                    ErrorAlert("Festival Advance Details Not Saved Error Occurred");
                    lblMessage.Text = "Festival Advance Details Not Saved Error Occurred";
                }
            }
        }

        /// <summary>
        /// A user whose type id is one above the session audit level is the last level. For
        /// example, with gAuditLevel 2 and userTypeid 3, any existing bill objections stop the
        /// pass. After a successful pass at that level the objections are moved on.
        /// </summary>
        private void PassBill()
        {
            int userTypeId = Convert.ToInt32(Session["userTypeid"]);
            int auditLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if (userTypeId == auditLevel)
            {
                if (common.CheckLastLevelAuditBillPass(this.BillInfo1.TokenNo, userTypeId) == true)
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }
            }
            bool status = false;
            status = new bravoDor.BusinessRules.CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (status)
            {
                ErrorAlert("Bill passed");
                if (userTypeId == auditLevel)
                {
                    this.common.MovePassedBillObjections(this.BillInfo1.TokenNo);
                }
                // Clears the token and puts the mode back to update before redirecting, so the
                // next page does not reuse this bill.
                this.Session["Tokenno"] = "";
                this.Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx");
                
            }
            else
            {
                // Shown whenever DoBillPass returns false.
                ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
                lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
            }
        }

        /// <summary>
        /// Single quotes become double quotes so the message cannot end the JavaScript string
        /// literal. Scripts are registered under one fixed type and key, so when several alerts are
        /// raised in one request only the first is emitted.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder strB = new StringBuilder();
            strB.Append("<script language='JavaScript'>\n");
            strB.Append("alert('");
            strB.Append(errMessage);
            strB.Append("');");
            strB.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", strB.ToString());
        }

        /// <summary>
        /// Sets the list code before binding the grid, then hides the checkboxes and fills in this
        /// bill's objections.
        /// </summary>
        private void DisplayCheckList()
        {
            this.CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            this.CheckList1.BindDataGrid();
            this.CheckList1.ToHideCheckBox();
            this.CheckList1.FillBillObjections();
        }

        /// <summary>
        /// Stamps today's date in day/month/year form and reads the mode. With no mode in session
        /// it redirects to login, and Response.Redirect ends the request, so the cast is not
        /// reached.
        /// </summary>
        private void DoFormInit()
        {
            todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");

            object appModeInSession = Session["appmode"];
            if (appModeInSession == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (AppGlobal.APP_MODE)appModeInSession;
        }

    }
}
