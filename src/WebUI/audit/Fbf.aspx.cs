/*
 * The page records a claim against a bill. It loads the claim types into a dropdown. Depending on
 * the application mode held in session, the user enters a new claim, edits the stored one, or
 * passes the bill with the fields read-only. The button caption set on first load decides on
 * postback what btnSave_Click runs: Save, Update, Pass or Show Checklist. Before any of these, the
 * handler parses both dates, requires the death date to come before the sanction date, and
 * compares the bill amount with the amount returned for the chosen claim type. Writes go through
 * AuditBZ, passing goes through CommonBZ, and a success shows the checklist user control.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace bravoDor.WebUI.audit
{
	public class Fbf : System.Web.UI.Page
    {
        #region Variables

        const string ImmediateRelief = "1";
        const string FinalSettlement = "2";
        /// <summary>
        /// Every bill read and write on this page goes through this business object, including
        /// claim types, the stored claim, earlier claims, inserts and updates.
        /// </summary>
        bravoDor.BusinessRules.AuditBZ audit = new bravoDor.BusinessRules.AuditBZ();
        bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
        /// <summary>
        /// Created fresh each time FillSystemObjectionList runs, not at construction.
        /// </summary>
        bravoDor.BusinessRules.CheckListBZ check;

        /// <summary>
        /// Filled by FillSystemObjectionList and scanned by FormSystemQuery; stays null if the
        /// fetch throws.
        /// </summary>
        protected DataTable dtsyschecklist;

        /// <summary>
        /// Set from Session["appmode"] by DoFormInit at the start of every request, before any
        /// other code reads it.
        /// </summary>
        AppGlobal.APP_MODE appMode;
        /// <summary>
        /// Being static, one value is shared by all requests in the application; FormValidation
        /// sets it to true on entry and clears it on any amount mismatch.
        /// </summary>
        private static bool Status = true;

        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;
        protected System.Web.UI.WebControls.Label lblSanctionOrder;
        protected System.Web.UI.WebControls.TextBox txtSanctionOrder;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionOrder;
        protected System.Web.UI.WebControls.Label lblSanctionDate;
        protected System.Web.UI.WebControls.TextBox txtSanctionDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected System.Web.UI.WebControls.Label lblTypeofClaim;
        protected System.Web.UI.WebControls.DropDownList cboTypeofClaim;
        protected System.Web.UI.WebControls.Label lblDeath;
        protected System.Web.UI.WebControls.TextBox txtDeath;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.TextBox todaydate;
        protected System.Web.UI.WebControls.Panel pnlGrid;
        protected System.Web.UI.WebControls.GridView GridFbfDetails;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        #endregion

        #region Events

        /// <summary>
        /// DoFormInit must run first: it sets appMode and redirects away when the session has no
        /// mode.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
            DoFormInit();

            // The claim types are bound only on first load; later requests keep the items through
            // view state. Binding must happen before SetSaveButtonCaption, because
            // PopulateForm4FBF selects an item by its value.
            if (!Page.IsPostBack)
            {
                BindTypeofClaim();
            }

            // The grid of earlier claims is hidden on every request and shown again only by the
            // duplicate-claim branch of SaveBill in the same request.
            pnlGrid.Visible = false;

            // This runs on first load only, for both BILL_UPDATE and BILL_PASSING, filling the
            // form from the stored bill.
            if (!Page.IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                SetSaveButtonCaption();
            }

            if (!Page.IsPostBack)
            {
                // This runs after SetSaveButtonCaption, so for a PAO Auditor4 user it overrides
                // the Update or Pass caption; their click then only validates and shows the
                // checklist.
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    AppGlobal.USER_TYPE usertypeIDV;
                    usertypeIDV = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == usertypeIDV)
                    {
                        AppGlobal objApp = new AppGlobal();
                        objApp.HideControls4Auditor4(pnlControls);
                        btnSave.Text = "Show Checklist";
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the system checklist for the bill's type with the flag "S" into dtsyschecklist;
        /// errors go to the error label instead of propagating.
        /// </summary>
        private void FillSystemObjectionList()
        {

            try
            {
                check = new bravoDor.BusinessRules.CheckListBZ();

                dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        /// <summary>
        /// Each row whose first column equals orders appends its id plus "," to Session["Queryids"]
        /// and its text plus "&lt;br&gt;" to Session["Querytxt"]. For example, orders "7" matching
        /// row ("7", "X") turns empty strings into "7," and "X&lt;br&gt;". A duplicate match
        /// appends twice.
        /// </summary>
        private void FormSystemQuery(string orders)
        {

            try
            {
                if (dtsyschecklist.Rows.Count > 0)
                {
                    foreach (DataRow drsys in dtsyschecklist.Rows)
                    {
                        if (drsys[0].ToString() == orders)
                        {
                            // Adding a string to the session object concatenates strings, so a
                            // missing session value counts as empty.
                            Session["Queryids"] = Session["Queryids"] + drsys[0].ToString() + ",";
                            Session["Querytxt"] = Session["Querytxt"] + drsys[1].ToString() + "<br>";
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
        /// The caption set here is kept in view state, and btnSave_Click later dispatches on it.
        /// The passing branch compares the raw session value as a number rather than appMode.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnSave.Text = "Save";
                    this.MakeControlsReadOnly(false);
                }
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    PopulateForm4FBF();
                    this.MakeControlsReadOnly(false);
                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4FBF();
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
        /// Today is rebuilt from its date string, so it carries no time of day. A date equal to
        /// today passes; only a strictly later date fails, showing both an alert and the label
        /// message.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            string tt = System.DateTime.Now.ToString("MM/dd/yyyy");

            if (DateTime.Compare(date1, Convert.ToDateTime(tt)) > 0)
            {
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            lblMessage.Text = "";
            return true;
        }
        
        /// <summary>
        /// Loads the stored claim for Session["tokenno"] and reads only the first row. The reader's
        /// columns map as follows: 1 is the GPF number, 2 the suffix, 3 the sanction order, 4 the
        /// sanction date, 5 the claim type value and 7 the death date. A null column becomes empty
        /// text.
        /// </summary>
        private void PopulateForm4FBF()
        {
            System.Data.SqlClient.SqlDataReader DR = null;
            try
            {
                DR = audit.Fbfget(Convert.ToInt64(Session["tokenno"]));

                if (DR.Read())
                {
                    GPFNumber1.GpfNo = (DR.IsDBNull(1)) ? "" : DR.GetString(1);
                    GPFNumber1.GpfSuffix = (DR.IsDBNull(2)) ? "" : DR.GetString(2);
                    txtSanctionOrder.Text = (DR.IsDBNull(3)) ? "" : DR.GetString(3);
                    txtSanctionDate.Text = (DR.IsDBNull(4)) ? "" : DR.GetValue(4).ToString();
                    txtDeath.Text = (DR.IsDBNull(7)) ? "" : DR.GetValue(7).ToString();

                    string _s_noID = (DR.IsDBNull(5)) ? "" : DR.GetString(5).ToString();
                    ListItem _s_no = new ListItem(_s_noID);

                    // The claim type is selected by its stored value, not its description.
                    cboTypeofClaim.SelectedIndex = cboTypeofClaim.Items.IndexOf
                        (cboTypeofClaim.Items.FindByValue(_s_noID));
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // Disposing in finally closes the reader even when reading a column throws.
                if (DR != null)
                {
                    DR.Dispose();
                }
            }
        }

        /// <summary>
        /// Only the claim type, sanction order, sanction date and GPF combo are toggled; txtDeath
        /// stays editable in every mode.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                cboTypeofClaim.Enabled = false;
                txtSanctionOrder.ReadOnly = true;
                txtSanctionDate.ReadOnly = true;
                GPFNumber1.EnableCombo = false;
            }
            else
            {
                cboTypeofClaim.Enabled = true;
                txtSanctionOrder.ReadOnly = false;
                txtSanctionDate.ReadOnly = false;
                GPFNumber1.EnableCombo = true;
            }
        }
        
        #endregion

       #region "Web Form Designer generated code"
        override protected void OnInit(System.EventArgs e)
		{
				
			// The controls are initialised before base.OnInit raises the page's Init event.
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    

		}

        /// <summary>
        /// Each item's value comes from the TypeofClaim column and its text from the Cdesc column.
        /// The reader is disposed after binding whether or not binding throws.
        /// </summary>
        private void BindTypeofClaim()
        {
            System.Data.SqlClient.SqlDataReader DR = audit.GetFbfClaimType();
            cboTypeofClaim.DataSource = DR;
            cboTypeofClaim.DataValueField = "TypeofClaim";
            cboTypeofClaim.DataTextField = "Cdesc";
            try
            {
                cboTypeofClaim.DataBind();
            }
            finally
            {
                if (DR != null)
                {
                    DR.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns true when no table has rows, including a DataSet with no tables at all.
        /// </summary>
        private bool IsEmpty(DataSet ds)
        {
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.Rows.Count != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Claim types "1", "2" and "3" require the bill amount to equal the amount
        /// GetFbfClaimAmount returns for the selected value; other values pass without a check. For
        /// example, if type "2" returns 145000 and the bill is 140000, an alert is raised and false
        /// is returned.
        /// </summary>
        private bool FormValidation()
        {
            #region -- FBF Validator --

            long billamt;
            long amt;
            Status = true;
            try
            {
                // A non-numeric bill amount throws here; the catch shows the message and returns
                // false.
                billamt = Convert.ToInt64(BillInfo1.billAmount);
                amt = audit.GetFbfClaimAmount(cboTypeofClaim.SelectedItem.Value);

                if (cboTypeofClaim.SelectedItem.Value == "1")
                {
                    if (billamt != amt)
                    {
                        ErrorAlert("Claim Amount Should Be Equal to 5000");
                        Status = false;
                    }
                }
                if (cboTypeofClaim.SelectedItem.Value == "2")
                {
                    if (billamt != amt)
                    {
                        ErrorAlert("Claim Amount Should Be Equal to 145000");
                        Status = false;
                    }
                }

                if (cboTypeofClaim.SelectedItem.Value == "3")
                {
                    if (billamt != amt)
                    {
                        ErrorAlert("Claim Amount Should Be Equal to 150000");
                        Status = false;
                    }
                }

                if (Status == false)
                    return false;
                else
                    return true;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return false;
            }
            #endregion
        }

		#endregion

        /// <summary>
        /// Validates the dates and the amount, then runs the action named by the current button
        /// caption.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {

            System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo();
            // With this pattern, the first two digits of the typed text are the day and the next
            // two the month.
            dtfi.ShortDatePattern = "dd/MM/yyyy";

            try
            {
            // Both dates are parsed as dd/MM/yyyy; empty or malformed text is shown in the
            // error label.
            DateTime dt = Convert.ToDateTime(txtSanctionDate.Text.Trim(), dtfi);
            DateTime dt1 = Convert.ToDateTime(txtDeath.Text.Trim(), dtfi);

            // Equal dates are rejected too; the sanction date must be strictly later than the
            // death date.
            if (dt <= dt1)
            {
                ErrorAlert("Death date should be before Sanction date");
                return;
            }
           
            lblMessage.Text = "";

            string mode=null;
            // The comparisons below upper-case both sides, so the dispatch ignores the caption's
            // case.
            mode = btnSave.Text.ToUpper();

            // Both query strings are cleared on each click, so FormSystemQuery appends to empty
            // values rather than to those of an earlier click.
            Session["Queryids"] = "";
            Session["Querytxt"] = "";

                FillSystemObjectionList();

                // Only a passing amount check reaches an action; a caption matching none of the
                // four does nothing.
                if (FormValidation() == true)
                {
                    if (mode == "Save".ToUpper())
                    {
                        SaveBill();
                    }
                    else if (mode == "Update".ToUpper())
                    {
                        UpdateBill();
                    }
                    else if (mode == "Pass".ToUpper())
                    {
                        PassBill();
                    }
                    else if (mode == "Show Checklist".ToUpper())
                    {
                        DisplayCheckList();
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
        /// Swaps the day and month of a dd/MM/yyyy string by position: "ab/cd/efgh" becomes
        /// "cd/ab/efgh". Blank input returns empty, and any non-blank text shorter than ten
        /// characters throws.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + @"/" + _strDate.Substring(0, 2) + @"/" + _strDate.Substring(6, 4);
            }
            return "";
        }

        /// <summary>
        /// Refuses a claim type already drawn for this GPF number and suffix. It then requires
        /// neither date to be in the future, inserts the claim, and shows the checklist on success.
        /// </summary>
        private void SaveBill()
        {
            string claimtype = cboTypeofClaim.SelectedItem.Value;
            Int64 _tk_no = Convert.ToInt64(BillInfo1.TokenNo);
            string _gpf_no = GPFNumber1.GpfNo;
            string _gpf_suffix = GPFNumber1.GpfSuffix;

            DataSet Fbfds;
            bool success;

            // The earlier claims come back as a DataSet; only its first table is scanned below.
            Fbfds = audit.FBFAlllowance(GPFNumber1.GpfNo, GPFNumber1.GpfSuffix);

            // This warns, shows the earlier claims and stops the save when the claim type has
            // already been drawn for this GPF number.
            if (!IsEmpty(Fbfds))
            {
                for (int i = 0; i < Fbfds.Tables[0].Rows.Count; i++)
                {
                    // The stored TypeofClaim is compared with the selected item's description
                    // text, not its value.
                    string claim = Fbfds.Tables[0].Rows[i]["TypeofClaim"].ToString();
                    if (claim == cboTypeofClaim.SelectedItem.Text)
                    {
                        ErrorAlert("FBF Claim Has Been Already Drawn");
                        pnlGrid.Visible = true;
                        GridFbfDetails.DataSource = Fbfds;
                        GridFbfDetails.DataBind();
                        return;
                   }
                }
            }


            // Each date is rewritten as MM/dd/yyyy before parsing, the same swap FormateGivenDate
            // performs. A future sanction or death date leaves the failure message set and skips
            // the insert.
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + @"/" + txtSanctionDate.Text.Substring(0, 2) + @"/" + txtSanctionDate.Text.Substring(6, 4))))
            {
                if (datecompare(Convert.ToDateTime(txtDeath.Text.Substring(3, 2) + @"/" + txtDeath.Text.Substring(0, 2) + @"/" + txtDeath.Text.Substring(6, 4))))
                {
                    try
                    {


                        // The sanction and death dates are passed as typed text in dd/MM/yyyy
                        // form, not as the parsed values.
                        success = audit.FbfMasIns(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text, txtSanctionDate.Text, cboTypeofClaim.SelectedItem.Value, Convert.ToInt64(BillInfo1.billAmount), BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), txtDeath.Text);

                        if (success)
                        {
                            ErrorAlert("Bill saved successfully.");
                            lblMessage1.Text = "Bill saved successfully.";
                            DisplayCheckList();
                        }
                        else
                        {
                            ErrorAlert("Saving bill failed.");
                            lblMessage.Text = "Saving bill failed.";
                        }
                    }


                    catch (Exception ex)
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same path as SaveBill without the duplicate-claim check, writing through
        /// FbfMasUpt instead of FbfMasIns.
        /// </summary>
        private void UpdateBill()
        {
            string claimtype = cboTypeofClaim.SelectedItem.Value;
            Int64 _tk_no = Convert.ToInt64(BillInfo1.TokenNo);
            string _gpf_no = GPFNumber1.GpfNo;
            string _gpf_suffix = GPFNumber1.GpfSuffix;

            bool success;
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + @"/" + txtSanctionDate.Text.Substring(0, 2) + @"/" + txtSanctionDate.Text.Substring(6, 4))))
            {
                if (datecompare(Convert.ToDateTime(txtDeath.Text.Substring(3, 2) + @"/" + txtDeath.Text.Substring(0, 2) + @"/" + txtDeath.Text.Substring(6, 4))))
                {
                    try
                    {


                        success = audit.FbfMasUpt(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text, txtSanctionDate.Text, cboTypeofClaim.SelectedItem.Value, Convert.ToInt64(BillInfo1.billAmount), BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), txtDeath.Text);

                        if (success)
                        {
                            ErrorAlert("Data Updated ");
                            lblMessage1.Text = "Data Updated ";

                            DisplayCheckList();
                        }
                        else
                        {
                            ErrorAlert("Updation failed.");
                            lblMessage.Text = "Updation failed.";
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = ex.Message;
                    }
                }
            }
            
        }

        private void PassBill()
        {
            int _userTypeID = Convert.ToInt32(Session["userTypeid"]);
            // The last audit level is one above the session's audit level; with gAuditLevel 3, a
            // user of type 4 is at the last level.
            int _maxAuditLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;

            // Only a last-level user is blocked when CheckLastLevelAuditBillPass reports true for
            // this token; other levels go straight to DoBillPass.
            if ((_userTypeID == _maxAuditLevel) && (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, _userTypeID)))
            {
                ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                return;
            }

            bool _blStatus = false;
            bravoDor.BusinessRules.CommonBZ _objCommon = new bravoDor.BusinessRules.CommonBZ();
            _blStatus = _objCommon.DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));

            if (_blStatus)
            {
                ErrorAlert("Bill passed");
                // Objections are moved only when the pass happens at the last level.
                if (_userTypeID == _maxAuditLevel)
                {
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }

                // The token is cleared and the mode reset to update before leaving for the audit
                // start page.
                Session["Tokenno"] = "";
                Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx");
            }
            else
            {
                // A false result from DoBillPass is reported as a missing pass order.
                ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
                lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
            }
        }

        /// <summary>
        /// Shows errMessage as a browser alert once the page loads.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot end the JavaScript string
            // literal early.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            // Registering by page type under the fixed key "change" means only the first alert
            // raised in a request is rendered.
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }
        /// <summary>
        /// The list code must be set before the grid binds. Checkbox hiding and objection filling
        /// then act on the bound grid.
        /// </summary>
        private void DisplayCheckList()
        {
                CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
                CheckList1.BindDataGrid();
                CheckList1.ToHideCheckBox();
                CheckList1.FillBillObjections();
         }

        private void DoFormInit()
        {
            // Today's date in dd/MM/yyyy is refreshed on every request.
            todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");

            object objAppMode = Session["appmode"];

            if (objAppMode == null)
            {
                // The redirect ends the request, so Page_Load goes no further without a mode.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
            }
            else
            {
                appMode = (AppGlobal.APP_MODE)objAppMode;
            }
        }

        /// <summary>
        /// Alternate clicks show and hide the GPF lookup: a null, empty or "N" flag loads and binds
        /// the control and sets "Y"; a "Y" flag sets "N" and loads nothing.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {

            string _action = (string)ViewState["lookup"];
            if ((_action == "") || (_action == "N") || (_action == null))
            {
                string gpf_no = GPFNumber1.GpfNo;
                string gpf_suffix = GPFNumber1.GpfSuffix;
                string[] paramArray = {gpf_no,gpf_suffix};
                
                string strURL = "../UserControls/LookUp.ascx";
                // Controls added at run time are not re-created on postback, so the lookup is
                // loaded again each time it is shown and simply disappears on the next hiding
                // click.
                UserControls.LookUp ctlBillInfo = (UserControls.LookUp)this.Page.LoadControl(strURL);
                PlaceHolder1.Controls.Add(ctlBillInfo);
                ctlBillInfo.procedureName = "LookUpGpfAispfTpf";
                // The lookup procedure receives the current GPF number and suffix, in that order.
                ctlBillInfo.paramValues = paramArray;
                ctlBillInfo.Visible = true;
                ctlBillInfo.BindDataGrid();
                ViewState["lookup"] = "Y";
            }
            else
            {
                ViewState["lookup"] = "N";
            }
        }

    }
}
