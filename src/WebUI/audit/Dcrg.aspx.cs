/*
 * Runs the page for entering, updating or passing a DCRG bill whose token number and user details
 * are held in session. On every request `Page_Load` calls `DoFormInit` to read the app mode from
 * `Session["appmode"]`. On the first request of update or passing mode it also sets the save
 * button's caption and loads the stored record. `btnsave_Click` later uses that caption to choose
 * save, update, pass or checklist display. Save and update reject a future sanction date, write
 * the record through the pension business object and then store the tapal details for final
 * settlement. Messages reach the user as a browser alert from `ErrorAlert` and through the labels.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.WebUI.audit
{
    public class Dcrg : System.Web.UI.Page
    {
        /// <summary>
        /// Each request creates its own business objects. `pension` reads, inserts and updates the
        /// DCRG record and final settlement. `common` passes bills, handles objections and looks up
        /// settlement details. `audit` only checks for duplicate DCRG entries.
        /// </summary>
        PensionBZ pension = new PensionBZ();
        CommonBZ common = new CommonBZ();
        AuditBZ audit = new AuditBZ();

        /// <summary>
        /// Only `DoFormInit` sets this, from session, on each request, so it is valid only after
        /// that call in `Page_Load`.
        /// </summary>
        AppGlobal.APP_MODE appMode;

        /// <summary>
        /// ASP.NET binds these protected fields to the server controls in the markup that have the
        /// same IDs, so a renamed field must also be renamed in the markup.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm Dcrg1;
        protected TopHeader TopHeader1;
        protected BillInfo BillInfo1;
        protected Panel pnlControls;
        protected RadioButtonList radService;
        protected Label lblDCRGType;
        protected DropDownList ddlDCRGType;
        protected Label lblTapalDate;
        protected TextBox txtTapalDate;
        protected RequiredFieldValidator rfvDeductionDate;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox txtTapalNo;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtPPONumber;
        protected Label lblName;
        protected TextBox txtName;
        protected Label lblSanctionOrderNo;
        protected TextBox txtSanctionOrderNo;
        protected Label lblSanctionDate;
        protected TextBox txtSanctionDate;
        protected RequiredFieldValidator rfvSanctionDate;
        protected RegularExpressionValidator Regularexpressionvalidator2;
        protected Label lblDeduction;
        protected TextBox txtDeductions;
        protected RangeValidator rngtxtdeductions;
        protected TextBox txtGrossAmount;
        protected Label lblDateOfRetirement;
        protected TextBox txtDateOfRetirement;
        protected RegularExpressionValidator Regularexpressionvalidator1;
        protected Label lbldeathdate;
        protected TextBox txtDateofDeath;
        protected Label lblMessage;
        protected Button btnsave;
        protected ImageButton ImageButton1;
        protected Label lblMessage1;
        protected PlaceHolder PlaceHolder1;
        protected TextBox todaydate;
        protected CheckList CheckList1;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden at the start of every request so that an error from an earlier postback does
            // not stay on screen; only the catch blocks make it visible again.
            ErrorLabel1.Visible = false;
            // Must run before the `appMode` check below; when the session has no app mode it
            // redirects to login.
            DoFormInit();
            if (!Page.IsPostBack)
            {
                // Attaches a client-side handler, by name, that runs when the deductions box loses
                // focus.
                txtDeductions.Attributes.Add("onblur", "calculateGrossAmoount();");
                
                // These fields are filled by code, either from the stored record or from the tapal
                // lookup, so on first load the user cannot type into them.
                txtPPONumber.Enabled = false;
                txtName.Enabled = false;
                txtDateOfRetirement.Enabled = false;
                txtGrossAmount.Enabled = false;
                txtSanctionOrderNo.Enabled = false;
            }

            // Only update and passing modes set the caption here; in any other mode the button
            // keeps the caption from its markup, and `btnsave_Click` compares against that.
            if (!Page.IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                SetSaveButtonCaption();
            }

            radService.Attributes.Add("onclick", "checkServiceGratuity();");
            // Needs `Session["gPaoSto"]` to be present; the comparison with "PAO" ignores case and
            // surrounding spaces.
            if (!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                AppGlobal.USER_TYPE userType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                // For this auditor type the panel's controls are hidden and the caption is
                // changed, so a click only shows the checklist.
                if (AppGlobal.USER_TYPE.Auditor4 == userType)
                {
                    AppGlobal appGlobal = new AppGlobal();
                    appGlobal.HideControls4Auditor4(pnlControls);
                    btnsave.Text = "Show Checklist";
                }
            }
        }

        private void DoFormInit()
        {
            // Refreshed on every request with today's date in dd/MM/yyyy form.
            todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            object obj = Session["appmode"];
            if (obj == null)
            {
                // `Response.Redirect(string)` ends the response, so the cast below is not reached
                // when the session has expired.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (AppGlobal.APP_MODE)obj;
        }

        /// <summary>
        /// Formats today as MM/dd/yyyy and parses it back, which drops the time of day, so any
        /// `date1` later than midnight today fails. Callers must build `date1` in the same
        /// month-first order before converting it.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            string tdate = System.DateTime.Now.ToString("MM/dd/yyyy");
            if (System.DateTime.Compare(date1, Convert.ToDateTime(tdate)) > 0)
            {
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            lblMessage.Text = "";
            return true;
        }

        /// <summary>
        /// The caption set here decides which action `btnsave_Click` runs. Update and passing both
        /// load the stored record, and passing also makes the text boxes read-only. Any failure,
        /// including one wrapped by `PopulateForm4Dcrg`, is shown in `ErrorLabel1`.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnsave.Text = "Save";
                    MakeControlsReadOnly(false);
                }
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnsave.Text = "Update";
                    PopulateForm4Dcrg();
                    MakeControlsReadOnly(false);
                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnsave.Text = "Pass";
                    PopulateForm4Dcrg();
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
        /// Fills the form from the stored DCRG record and its tapal details, both keyed by
        /// `Session["tokenno"]`.
        /// </summary>
        private void PopulateForm4Dcrg()
        {
            SqlDataReader dr = null;
            string retiredstatus = "";
            try
            {
                dr = pension.DcrgGet(Convert.ToInt64(Session["tokenno"]));
                if (dr.Read())
                {
                    txtPPONumber.Text = (dr.IsDBNull(0) ? "" : dr.GetString(0));
                    txtName.Text = (dr.IsDBNull(1) ? "" : dr.GetString(1));
                    txtSanctionOrderNo.Text = (dr.IsDBNull(2) ? "" : dr.GetString(2));
                    txtSanctionDate.Text = (dr.IsDBNull(3) ? "" : dr.GetValue(3).ToString());
                    // Column 4 is used when present, and column 5 otherwise. The same null test
                    // below picks the radio value: "0" when column 4 has a value, "1" when it is
                    // null. Save and update then write the date back into the matching argument
                    // position.
                    txtDateOfRetirement.Text = (dr.IsDBNull(4) ? dr.GetValue(5).ToString() : dr.GetValue(4).ToString());
                    // A null deduction shows as "0", so the amount check in `btnsave_Click` still
                    // has a number to subtract.
                    txtDeductions.Text = (dr.IsDBNull(6) ? "0" : dr.GetValue(6).ToString());
                    Session["deductionamt"] = txtDeductions.Text;
                    retiredstatus = (dr.IsDBNull(4) ? "1" : "0");
                    // Clears the current selection first so that only one item ends up selected;
                    // the list needs items with values "0" and "1".
                    radService.SelectedItem.Selected = false;
                    radService.Items.FindByValue(retiredstatus).Selected = true;

                    // A second reader supplies the tapal number, tapal date and gross amount; the
                    // `using` block disposes it.
                    using (SqlDataReader dr1 = pension.GetTapalDetailsFromDCRG(Convert.ToInt64(Session["tokenno"])))
                    {
                    if (dr1.Read())
                    {
                        txtTapalNo.Text=(dr1.IsDBNull(0) ? "": dr1.GetString(0));
                        txtTapalDate.Text = (dr1.IsDBNull(1) ? "" : dr1.GetString(1));
                        txtGrossAmount.Text = (dr1.IsDBNull(2) ? "" : dr1.GetString(2));

                    }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept in the wrapped exception; `SetSaveButtonCaption`
                // catches it and shows it.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // The first reader is disposed here; the second is disposed where it is read.
                if (dr != null)
                    dr.Dispose();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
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
        /// Reorders the typed sanction date from dd/MM/yyyy to MM/dd/yyyy by character position:
        /// characters 3–4, then 0–1, then 6–9. If `datecompare` accepts the date, the method checks
        /// for duplicates, inserts the record and records the tapal details.
        /// </summary>
        private void SaveBill()
        {
            // A sanction date shorter than ten characters makes `Substring` throw here, outside
            // this method's try. The exception reaches the catch in `btnsave_Click`.
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    DataSet dsCheckDCRG = audit.DCRGAlreadyExists(txtPPONumber.Text);
                    // `IsEmpty` treats a DataSet with no rows in any table as having no earlier
                    // DCRG for this PPO number.
                    if (!IsEmpty(dsCheckDCRG))
                    {
                        for (int k = 0; k < dsCheckDCRG.Tables[0].Rows.Count; k++)
                        {
                            // Compares each existing row's type with the selected type's display
                            // text, not its value; the first match stops the save.
                            if (dsCheckDCRG.Tables[0].Rows[k]["DCRGType"].ToString() == ddlDCRGType.SelectedItem.Text)
                            {
                                ErrorAlert(dsCheckDCRG.Tables[0].Rows[0]["DCRGType"].ToString() + " Cannot Be Drawn Twice");
                                return;
                            }
                        }
                    }


                    bool saved;
                    // Value "0" puts the date in the sixth argument and leaves the seventh empty,
                    // and any other value swaps them. This mirrors how `PopulateForm4Dcrg` reads
                    // columns 4 and 5.
                    if (radService.SelectedItem.Value == "0")
                    {
                        // `Convert.ToInt32` throws on empty or non-integer deductions; the catch
                        // below shows the message.
                        saved = pension.DcrgIns(Convert.ToInt64(BillInfo1.TokenNo), txtPPONumber.Text, txtSanctionOrderNo.Text, txtSanctionDate.Text, txtName.Text, txtDateOfRetirement.Text, "", 2, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), Convert.ToInt32(txtDeductions.Text), ddlDCRGType.SelectedValue.ToString());
                    }
                    else
                    {
                        saved = pension.DcrgIns(Convert.ToInt64(BillInfo1.TokenNo), txtPPONumber.Text, txtSanctionOrderNo.Text, txtSanctionDate.Text, txtName.Text, "", txtDateOfRetirement.Text, 2, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), Convert.ToInt32(txtDeductions.Text), ddlDCRGType.SelectedValue.ToString());
                    }

                    if (saved)
                    {

                        // Runs only after the insert succeeds. The tapal date goes through
                        // `FormatGivenDate` into month-first order. "Data Saved" appears only if
                        // this second write also succeeds, but the checklist is shown either way.
                        bool ret = pension.UpdateTokenNoFinal_Settlement(Convert.ToInt64(BillInfo1.TokenNo), txtTapalNo.Text, FormatGivenDate(txtTapalDate.Text), "DCRG", Session["TOCode"].ToString());
                        if (ret)
                        {
                            ErrorAlert("Data Saved");
                            lblMessage1.Text = "Data Saved";
                        }

                        DisplayCheckList();
                    }
                    else
                    {
                        ErrorAlert("Error in Saving Pensioner DCRG Details ");
                        lblMessage.Text = "Error in Saving Pensioner DCRG Details ";
                    }
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }

        /// <summary>
        /// Follows the same steps as `SaveBill` but calls `DcrgUpt` and skips the duplicate check.
        /// The outer try also catches failures from building and comparing the sanction date.
        /// </summary>
        private void UpdateBill()
        {
            try
            {
                if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
                {
                    try
                    {
                        bool updated;
                        if (radService.SelectedItem.Value == "0")
                        {
                            updated = pension.DcrgUpt(Convert.ToInt64(BillInfo1.TokenNo), txtPPONumber.Text, txtSanctionOrderNo.Text, txtSanctionDate.Text, txtName.Text, txtDateOfRetirement.Text, "", 2, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), Convert.ToInt32(txtDeductions.Text), ddlDCRGType.SelectedValue.ToString());
                        }
                        else
                        {
                            updated = pension.DcrgUpt(Convert.ToInt64(BillInfo1.TokenNo), txtPPONumber.Text, txtSanctionOrderNo.Text, txtSanctionDate.Text, txtName.Text, "", txtDateOfRetirement.Text, 2, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), Convert.ToInt32(txtDeductions.Text), ddlDCRGType.SelectedValue.ToString());
                        }

                        if (updated)
                        {

                            bool ret = pension.UpdateTokenNoFinal_Settlement(Convert.ToInt64(BillInfo1.TokenNo), txtTapalNo.Text, FormatGivenDate(txtTapalDate.Text), "DCRG", Session["TOCode"].ToString());
                            if (ret)
                            {
                                ErrorAlert("Data Updated");
                                lblMessage1.Text = "Data Updated";
                            }
                            DisplayCheckList();
                        }
                        else
                        {
                            ErrorAlert("Error in Updating Pensioner DCRG Details ");
                            lblMessage.Text = "Error in Updating Pensioner DCRG Details ";
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = ex.Message;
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
        /// Returns true when the DataSet has no tables or every table has zero rows. For example,
        /// two tables with 0 and 3 rows give false.
        /// </summary>
        private bool IsEmpty(DataSet ds)
        {
            foreach (DataTable t in ds.Tables)
                if (t.Rows.Count != 0)
                    return false;
            return true;
        }

        /// <summary>
        /// Every caption, including Pass and Show Checklist, first has to pass the amount check.
        /// Gross minus deductions must equal the bill amount: a gross of 100000 with deductions of
        /// 2500 gives 97500, which must equal `billAmount`. An empty gross amount is always
        /// rejected.
        /// </summary>
        protected void btnsave_Click(object sender, EventArgs e)
        {
                if (!string.IsNullOrEmpty(txtGrossAmount.Text))

                    {
                        if ((Convert .ToInt64(txtGrossAmount.Text)-Convert .ToInt64(txtDeductions.Text))!=Convert .ToInt64(BillInfo1.billAmount))
                        {
                            ErrorAlert("Consolidate Amount should match with Bill Amount");
                            return;
                        }
                    }
                else
                    {
                        ErrorAlert("Consolidate Amount should match with Bill Amount");
                        return;
                    }




                lblMessage.Text = "";
                string buttonText = null;
                // The caption is upper-cased before comparison, so the check does not depend on
                // how the caption was capitalised.
                buttonText = btnsave.Text.ToUpper();
                // Stores the deduction amount currently in the box in session before any action
                // runs.
                Session["deductionamt"] = txtDeductions.Text;
                try
                {
                    if (buttonText == "Save".ToUpper())
                        SaveBill();
                    else if (buttonText == "Update".ToUpper())
                        UpdateBill();
                    else if (buttonText == "Pass".ToUpper())
                        PassBill();
                    else if (buttonText == "Show Checklist".ToUpper())
                        DisplayCheckList();
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
        }
        /// <summary>
        /// The last audit level is the session audit level plus one; for example, `gAuditLevel` 3
        /// makes user type 4 the last level. Only that level is blocked by open objections and
        /// moves them after a successful pass.
        /// </summary>
        private void PassBill()
        {
            int loggedInUserType = Convert.ToInt32(Session["userTypeid"]);
            int lastLevelAuditor = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if (loggedInUserType == lastLevelAuditor)
            {
                if (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, loggedInUserType))
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }
            }
            
            bool ok = false;
            ok = new CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (ok)
            {
                ErrorAlert("Bill passed");
                if (loggedInUserType == lastLevelAuditor)
                {
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }
                // After passing, the token is cleared and the mode is reset to update before
                // redirecting to the audit default page.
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


        /// <summary>
        /// Replaces single quotes with double quotes so that the message cannot close the
        /// JavaScript string it is placed in. The script is registered under the fixed key
        /// "change", and `RegisterStartupScript` ignores a second registration with the same type
        /// and key. So only the first alert in a request is shown.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder ErrorAlert = new System.Text.StringBuilder();
            ErrorAlert.Append("<script language='JavaScript'>\n");
            ErrorAlert.Append("alert('");
            ErrorAlert.Append(errMessage);
            ErrorAlert.Append("');");
            ErrorAlert.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", ErrorAlert.ToString());
        }


        /// <summary>
        /// Sets `ReadOnly` on six text boxes. This is separate from the `Enabled` flags set on
        /// first load, so a box disabled there stays disabled either way.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                txtPPONumber.ReadOnly = true;                
                txtName.ReadOnly = true;
                txtSanctionOrderNo.ReadOnly = true;
                txtSanctionDate.ReadOnly = true;
                txtDateOfRetirement.ReadOnly = true;
                txtDateofDeath.ReadOnly = true;

            }
            else
            {
                txtPPONumber.ReadOnly = false;
                txtName.ReadOnly = false;
                txtSanctionOrderNo.ReadOnly = false;
                txtSanctionDate.ReadOnly = false;
                txtDateOfRetirement.ReadOnly = false;
                txtDateofDeath.ReadOnly = false;
            }
        }

        /// <summary>
        /// Takes the list code from the bill type shown in `BillInfo1`. It then binds the
        /// checklist, hides its check boxes and fills the bill objections, in that order.
        /// </summary>
        private void DisplayCheckList()
        {
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }

        /// <summary>
        /// Toggles a lookup grid of existing DCRG entries for the current PPO number. When
        /// `ViewState["lookup"]` is null, "" or "N`, the lookup control is loaded and bound. Any
        /// other value only resets the flag to "N". The control is added dynamically and not
        /// recreated on later postbacks, so that click leaves it off the page.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            string lookup = (string)ViewState["lookup"];
            if (lookup == "" || lookup == "N" || lookup == null)
            {
                string pponumber = txtPPONumber.Text;
                string[] values = { pponumber };
                string ControlPath = "../UserControls/LookUp.ascx";
                LookUp ctrlLookup = (LookUp)Page.LoadControl(ControlPath);

                // The control is added to the placeholder before its properties are set and it is
                // bound.
                PlaceHolder1.Controls.Add(ctrlLookup);
                ctrlLookup.procedureName = "DCRGAlreadyExists";
                ctrlLookup.paramValues = values;
                ctrlLookup.Visible = true;
                ctrlLookup.BindDataGrid();

                ViewState["lookup"] = "Y";
            }
            else
            {
                ViewState["lookup"] = "N";
            }
        }

        /// <summary>
        /// Fills the form from the final-settlement record that matches the tapal number, the
        /// reordered tapal date, the type "DCRG" and the session's `TOCode`. Only the first row is
        /// used. Any exception is shown in `lblMessage` rather than as an alert.
        /// </summary>
        protected void txtTapalNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtTapalNo.Text == "")
                {
                    ErrorAlert("Enter Tapal Number");
                    return;
                }

                DataSet ds = common.GetDetailsFinal_Settlement(txtTapalNo.Text, FormatGivenDate(txtTapalDate.Text), "DCRG", Session["TOCode"].ToString());

                if (ds.Tables[0].Rows.Count > 0)
                {
                    txtTapalDate.Text = ds.Tables[0].Rows[0]["TapalDate"].ToString();
                    txtPPONumber.Text = ds.Tables[0].Rows[0]["PPOGPFNo"].ToString();
                    txtName.Text = ds.Tables[0].Rows[0]["Name"].ToString();
                    txtDateOfRetirement.Text = ds.Tables[0].Rows[0]["DOR"].ToString();
                    txtGrossAmount.Text =ds.Tables[0].Rows[0]["Amount"].ToString();
                    txtSanctionOrderNo.Text = ds.Tables[0].Rows[0]["AGAuthNo"].ToString();
                    txtSanctionDate.Text = ds.Tables[0].Rows[0]["AGAuthDate"].ToString();
                }
            }
            catch (Exception e1)
            {
                lblMessage.Text = e1.Message;
            }
        }
        /// <summary>
        /// Converts dd/MM/yyyy text to MM/dd/yyyy by character position. Blank or whitespace-only
        /// input returns "". Non-blank input shorter than ten characters makes `Substring` throw.
        /// </summary>
        private string FormatGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
                return (_strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4));
            else
                return "";
        }
}
}
