/*
 * Runs the page where a wages bill (type 'W') is entered with its month, year, gross amount and
 * deductions, then updated or passed. For an Auditor4 user under a PAO, the page only shows the
 * checklist. Page_Load reads the mode from session through DoFormInit. In update or passing mode,
 * SetSaveButtonCaption sets the caption and fills the form from the stored record. btnSave_Click
 * then runs SaveBill, UpdateBill, PassBill or DisplayCheckList according to that caption. Save and
 * update go ahead only when BillInfo1's bill amount equals gross minus deductions. Combo month
 * values are one less than the stored month, and the save paths add the one back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data.SqlClient;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.audit
{
    /// <summary>
    /// Summary description for WagesBill.
    /// </summary>
    public class WagesBill : System.Web.UI.Page
    {
        /// <summary>
        /// Bill type code sent with every wages insert and update from this page.
        /// </summary>
        private const char BILLTYPE = 'W';
        private AppGlobal.APP_MODE appMode;
        /// <summary>
        /// Mercury reads, inserts and updates the wages record. common checks and moves bill
        /// objections while a bill is passed.
        /// </summary>
        MercuryBZ Mercury = new MercuryBZ();
        CommonBZ common = new CommonBZ();
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected System.Web.UI.WebControls.Label lblMonth;
        protected bravoDor.WebUI.UserControls.MonthCombo MonthCombo1;
        protected System.Web.UI.WebControls.Label lblYear;
        protected bravoDor.WebUI.UserControls.YearCombo YearCombo1;
        protected System.Web.UI.WebControls.Label lblGross;
        protected System.Web.UI.WebControls.TextBox txtGross;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvdGross;
        protected System.Web.UI.WebControls.RangeValidator rngGross;
        protected System.Web.UI.WebControls.Label lnldeductions;
        protected System.Web.UI.WebControls.TextBox txtDeductions;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        #region Page Load
        /// <summary>
        /// DoFormInit runs first because it redirects to login when the session has no mode, which
        /// ends the request before the rest of this method.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.DoFormInit();
            ErrorLabel1.Visible = false;
            if ((!this.Page.IsPostBack) &&
                (appMode == AppGlobal.APP_MODE.BILL_UPDATE) || (appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                this.SetSaveButtonCaption();
            }
            // For an Auditor4 user under a PAO, pnlControls' inputs are hidden and the caption
            // becomes "Show Checklist". This overrides any caption SetSaveButtonCaption set, so
            // the button only displays the checklist.
            if (!IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                AppGlobal.USER_TYPE userType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor4 == userType)
                {
                    AppGlobal ag = new AppGlobal();
                    ag.HideControls4Auditor4(pnlControls);
                    btnSave.Text = "Show Checklist";
                }
            }
        }
        #endregion Page Load
        #region SetSaveButtonCaption
        /// <summary>
        /// Uses the appMode field set by DoFormInit for the process and update cases, and the
        /// session value again for passing. The caption chosen here is what btnSave_Click matches.
        /// Passing mode also disables the combos and locks the amount boxes.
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
                    this.PopulateForm4Wages();
                    MakeControlsReadOnly(false);
                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4Wages();
                    MakeControlsReadOnly(true); ;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        #endregion


        #region // PopulateForm4Wages()
        /// <summary>
        /// Reads the wages record for the token in session. Column 0 is the month, and one is
        /// subtracted to match the combo's values; for example, a stored 3 selects value 2. Columns
        /// 1 to 3 fill the year, gross amount and deductions. The deductions text is also copied to
        /// Session["deductionamt"]. Errors go to ErrorLabel1, and the reader is disposed on every
        /// path.
        /// </summary>
        private void PopulateForm4Wages()
        {
            SqlDataReader reader = null;
            try
            {
                reader = Mercury.WagesGet(Convert.ToInt64(Session["tokenno"]));
                if (reader.Read())
                {
                    int intMonth = Convert.ToInt32(reader.GetValue(0)); intMonth = intMonth - 1;
                    string strMonth = reader.IsDBNull(0) ? ("") : (intMonth.ToString());
                    string strYear = reader.IsDBNull(1) ? ("") : (reader.GetValue(1).ToString());
                    string strGrossAmount = reader.IsDBNull(2) ? ("") : (reader.GetValue(2).ToString());
                    string strDeductiontAmount = reader.IsDBNull(3) ? ("") : (reader.GetValue(3).ToString());

                    MonthCombo1.SelectItemValue = strMonth;
                    YearCombo1.SelectItemValue = strYear;
                    txtGross.Text = strGrossAmount;
                    txtDeductions.Text = strDeductiontAmount;
                    Session["deductionamt"] = txtDeductions.Text;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }

        #endregion
        #region SaveBill()
        /// <summary>
        /// Checks that the bill amount equals gross minus deductions, with an empty deductions box
        /// counting as 0. For example, a bill amount of 9000 with gross 10000 and deductions 1000
        /// passes. Deductions of 500 give 9500, so an alert is shown and nothing is saved.
        /// </summary>
        private void SaveBill()
        {

            double intFinedTotal = BillInfo1.billAmount;
            double EnteredTotal = (Convert.ToDouble(txtGross.Text));
            double Deduction;
            if (txtDeductions.Text == null || txtDeductions.Text.Length < 1)
            {
                Deduction = 0;
            }
            else
            {
                // Deduction is parsed as a double for the check, as in UpdateBill.
                Deduction = (Convert.ToDouble(txtDeductions.Text));
            }
            lblMessage.Text = "";
            if (intFinedTotal != EnteredTotal - Deduction)
            {
                ErrorAlert("Incorrect Gross and Deduction Values");
                lblMessage.Text = "Incorrect Gross and Deduction Values";
                return;
            }
            try
            {

                // The month is sent as the combo value plus one, and the year as the year combo's
                // text. Gross is converted again with Convert.ToInt32, so "10000.5" passes the
                // check above but throws here, and the catch shows the error. The deduction is
                // converted from the double, which rounds it. A false return shows no message.
                bool retVal = Mercury.WagesBillIns(Convert.ToInt64(BillInfo1.TokenNo), Convert.ToInt32(MonthCombo1.SelectItemValue) + 1, Convert.ToInt32(YearCombo1.SelectItemText), Convert.ToInt32(txtGross.Text), Convert.ToInt32(Deduction), BILLTYPE, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());
                if (retVal == true)
                {
                    ErrorAlert("Saved successfully.");
                    lblMessage1.Text = "Saved successfully.";
                    DisplayCheckList();

                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        #endregion
        #region UpdateBill()
        /// <summary>
        /// Applies the same gross-minus-deductions check as SaveBill, with hasDeduction deciding
        /// whether the deductions text is parsed or taken as 0.
        /// </summary>
        private void UpdateBill()
        {
            double finedamount = BillInfo1.billAmount;
            double total = (Convert.ToDouble(txtGross.Text));
            bool hasDeduction = txtDeductions.Text != null && txtDeductions.Text.Length > 0;
            double deduction = hasDeduction ? Convert.ToDouble(txtDeductions.Text) : 0;
            lblMessage.Text = "";
            if (finedamount != total - deduction)
            {
                ErrorAlert("Incorrect Gross and Deduction Values");
                lblMessage.Text = "Incorrect Gross and Deduction Values";
                return;
            }
            try
            {


                // The month again gets one added back, but the year here comes from the combo's
                // value. The deductions text is converted directly to Int32, or 0 is sent when the
                // box is empty. Only a true return shows the success message and the checklist.
                bool retVal = Mercury.WagesBillUpt(Convert.ToInt64(BillInfo1.TokenNo), Convert.ToInt32(MonthCombo1.SelectItemValue) + 1, Convert.ToInt32(YearCombo1.SelectItemValue), Convert.ToInt32(txtGross.Text), hasDeduction ? Convert.ToInt32(txtDeductions.Text) : 0, BILLTYPE, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());
                if (retVal == true)
                {
                    ErrorAlert("Updated successfully.");
                    lblMessage1.Text = "Updated successfully.";
                    DisplayCheckList();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion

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

        #region PassBill()
        private void PassBill()
        {
            int userTypeId = Convert.ToInt32(Session["userTypeid"]);
            // Auditlevel is the session's audit level plus one. When the user type id equals it, a
            // true result from CheckLastLevelAuditBillPass stops the pass with an alert.
            int Auditlevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if ((userTypeId == Auditlevel) && common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, userTypeId) == true)
            {
                ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                return;
            }
            bool retVal = false;
            // On success, objections are moved only for the user type equal to Auditlevel. The
            // token is then cleared and the mode set back to update before the redirect to the
            // audit start page. A false result is reported as a missing pass order.
            retVal = new CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (retVal == true)
            {
                ErrorAlert("Bill passed");

                if (userTypeId == Auditlevel)
                {
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }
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
        #endregion
        #region  ErrorAlert(string errMessage)

        /// <summary>
        /// Shows errMessage in a browser alert, with single quotes turned into double quotes so the
        /// text stays inside the JavaScript string. All calls share the key "change", so only the
        /// first alert registered in a request appears.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder strScriptBuilder = new StringBuilder();
            strScriptBuilder.Append("<script language='JavaScript'>\n");
            strScriptBuilder.Append("alert('");
            strScriptBuilder.Append(errMessage);
            strScriptBuilder.Append("');");
            strScriptBuilder.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", strScriptBuilder.ToString());
        }
        #endregion
        #region btnSave_Click
        /// <summary>
        /// Clears both message labels and saves the current deductions text in
        /// Session["deductionamt"] before any action. The action is then chosen by the upper-cased
        /// caption. A caption that matches none of the four does nothing.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            string btnCaption = null;
            btnCaption = btnSave.Text.ToUpper();
            Session["deductionamt"] = txtDeductions.Text;
            if (btnCaption.Equals("Save".ToUpper()) == true)
            {
                SaveBill();
            }
            else if (btnCaption.Equals("Update".ToUpper()) == true)
            {
                UpdateBill();
            }
            else if (btnCaption.Equals("Pass".ToUpper()) == true)
            {
                PassBill();
            }
            else if (btnCaption.Equals("Show Checklist".ToUpper()) == true)
            {
                DisplayCheckList();
            }
        }
        #endregion

        #region MakeControlsReadOnly()
        /// <summary>
        /// Enables or disables the month and year combos through their Enable and Enable1
        /// properties. It also sets the gross and deductions boxes to the matching read-only state.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly == true)
            {
                MonthCombo1.Enable = false;
                YearCombo1.Enable1 = false;
                txtGross.ReadOnly = true;
                txtDeductions.ReadOnly = true;
            }
            else
            {
                MonthCombo1.Enable = true;
                YearCombo1.Enable1 = true;
                txtGross.ReadOnly = false;
                txtDeductions.ReadOnly = false;
            }
        }
        #endregion
        #region DoFormInit()
        /// <summary>
        /// A missing mode sends the user to the login page, and Response.Redirect ends the request.
        /// Otherwise the mode is cast and kept in the field for Page_Load and SetSaveButtonCaption.
        /// </summary>
        private void DoFormInit()
        {
            object appmode = Session["appmode"];
            if (appmode == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
            }
            else
            {
                this.appMode = (AppGlobal.APP_MODE)appmode;
            }
        }
        #endregion

        #region  DisplayCheckList()
        /// <summary>
        /// Sets the checklist's code from BillInfo1's bill type, then binds its grid, hides its
        /// check boxes and fills the bill's objections. This runs after a successful save or update
        /// and for the Show Checklist caption.
        /// </summary>
        private void DisplayCheckList()
        {
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }
        #endregion
    }
}
