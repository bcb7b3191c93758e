/*
 * Runs the audit screen for a bill's TPF detail rows, tied to the bill token kept in session. On
 * first load it binds the loan nature, category and purpose dropdowns, selects the category that
 * matches the loan nature, and lists the rows already saved; in update or passing mode it also
 * fills the form from the saved row. Add works out the admissible amount, inserts one row and
 * rebinds the grid. Save clears the session objection text, loads the system checklist, rebinds
 * the rows into _dtTPFDetails and runs FormValidation, which adds matching checklist entries to
 * the session. It then passes the bill, shows the checklist, or saves, depending on the Save
 * button's caption.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.audit
{
    /// <summary>
    /// Summary description for Tpf.
    /// </summary>
    public class Tpf : System.Web.UI.Page
    {
        /// <summary>
        /// Set from Session["appmode"] by DoFormInit at the start of every request, before any
        /// other Page_Load logic reads it.
        /// </summary>
        protected AppGlobal.APP_MODE appMode;
        /// <summary>
        /// Rows saved for the current token. BindTPFDetails reloads it, and FormValidation loops
        /// over it, so BindTPFDetails must run earlier in the same request.
        /// </summary>
        protected DataTable _dtTPFDetails;
        /// <summary>
        /// Running total that CalcTotal adds to as grid rows are bound; the footer shows it.
        /// </summary>
        protected Int64 _totalValue;
        CheckListBZ check;
        /// <summary>
        /// System checklist rows for the bill type: column 0 holds the code that FormSystemQuery
        /// matches, column 1 the text it appends. FillSystemObjectionList must fill it first; while
        /// it is null, FormSystemQuery throws and the error label shows the message.
        /// </summary>
        protected DataTable dtsyschecklist;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected System.Web.UI.WebControls.TextBox txtTPFNumber;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.RequiredFieldValidator rvdName;
        protected System.Web.UI.WebControls.TextBox txtDOB;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDateofBirth;
        protected System.Web.UI.WebControls.RegularExpressionValidator revSanctionDate;
        protected System.Web.UI.WebControls.TextBox txtDOR;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected System.Web.UI.WebControls.DropDownList cboPFloanNature;
        protected System.Web.UI.WebControls.TextBox txtPay;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvBasic;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator4;
        protected System.Web.UI.WebControls.DropDownList cboPFcategory;
        protected System.Web.UI.WebControls.DropDownList cboPFloanPurpose;
        protected System.Web.UI.WebControls.TextBox txtSanctionOrder;
        protected System.Web.UI.WebControls.TextBox txtSanctionDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtSancDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Label Label21;
        protected System.Web.UI.WebControls.TextBox txtAGamt;
        protected System.Web.UI.WebControls.RangeValidator rvdAgAmt;
        protected System.Web.UI.WebControls.TextBox txtSubs;
        protected System.Web.UI.WebControls.RangeValidator rvdSubs;
        protected System.Web.UI.WebControls.TextBox txtRefund;
        protected System.Web.UI.WebControls.RangeValidator rvdRefund;
        protected System.Web.UI.WebControls.TextBox txtIDA;
        protected System.Web.UI.WebControls.RangeValidator rvdIDA;
        protected System.Web.UI.WebControls.Label Label22;
        protected System.Web.UI.WebControls.TextBox txtWdl;
        protected System.Web.UI.WebControls.RangeValidator rvdWdl;
        protected System.Web.UI.WebControls.TextBox txtpendingloanamt;
        protected System.Web.UI.WebControls.RangeValidator Rangevalidator1;
        protected System.Web.UI.WebControls.Label Label23;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.TextBox txtBalance;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtbal;
        protected System.Web.UI.WebControls.RangeValidator rvtxtBal;
        protected System.Web.UI.WebControls.TextBox txtAdmissibleAmt;
        protected System.Web.UI.WebControls.RangeValidator rvdSanctionedAmt;
        protected System.Web.UI.WebControls.TextBox txtconamt;
        protected System.Web.UI.WebControls.RangeValidator Rangevalidator2;
        protected System.Web.UI.WebControls.TextBox txtnoinstall;
        protected System.Web.UI.WebControls.RangeValidator Rangevalidator3;
        protected System.Web.UI.WebControls.TextBox txtCommencmentDt;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.TextBox txtSanctionAmt;
        protected System.Web.UI.WebControls.Label lblmonthlyrecovery;
        protected System.Web.UI.WebControls.Button btnAdNew;
        protected System.Web.UI.WebControls.Button btnClear;
        protected System.Web.UI.WebControls.DataGrid dgrdTPFDetails;
        protected System.Web.UI.WebControls.Button btnSave;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;


        /// <summary>
        /// Data access for TPF rows, dropdown readers, the save and delete calls and blank-field
        /// checks.
        /// </summary>
        VenusBZ venus = new VenusBZ();
        protected CommonBZ common = new CommonBZ();
        Security ObjSec = new Security();

        /// <summary>
        /// Page_Load runs on every request, including postbacks, so the session-mode check in
        /// DoFormInit always happens first.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            DoFormInit();
            // Hidden each time so that only errors raised during this request are shown.
            ErrorLabel1.Visible = false;

            if (!Page.IsPostBack)
            {
                // Order matters: loan nature and category must be bound before
                // SelectAdmissiblePercentage reads the nature's value and looks it up among the
                // category items.
                BindGpfLoanNature();
                BindGpfCategory();
                BindGpfLoanPurpose();
                SelectAdmissiblePercentage();
                BindTPFDetails();

            }

            // Runs only on the first request. After that the captions are kept in view state, and
            // btnSave_Click chooses its action from btnSave.Text.
            if (!Page.IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING || appMode == AppGlobal.APP_MODE.BILL_PROCESS))
            {
                SetSaveButtonCaption();

            }

            // Session["gPaoSto"] must be set; a null value throws here, outside any try.
            if (!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                AppGlobal.USER_TYPE userType = (AppGlobal.USER_TYPE)Session["userTypeid"];

                // Runs after SetSaveButtonCaption, so for this user type it replaces any caption
                // set there. "Show Checklist" sends btnSave_Click to DisplayCheckList instead of
                // passing or saving.
                if (AppGlobal.USER_TYPE.Auditor4 == userType)
                {
                    AppGlobal appCls = new AppGlobal();
                    appCls.HideControls4Auditor4(pnlControls); btnSave.Text = "Show Checklist";
                }

            }
        }
        /// <summary>
        /// Loads the saved TPF row for Session["tokenno"] into the entry controls. A token that is
        /// not numeric throws, and the catch below shows the message. Each row overwrites the same
        /// controls, so when there are several rows the last row's values are the ones left.
        /// </summary>
        private void PopulateForm4TPF()
        {

            DataTable dtTPF = new DataTable();

            try
            {

                dtTPF = venus.GetTPFDetailsByTPFNumber(Convert.ToInt64(Session["tokenno"].ToString()));
                


                if (dtTPF.Rows.Count > 0)
                {

                    foreach (DataRow myrow in dtTPF.Rows)
                    {
                        txtTPFNumber.Text = myrow["tpfno"].ToString();
                        // The number is locked once a saved row has been loaded.
                        txtTPFNumber.Enabled = false;

                        txtName.Text = myrow["EmpName"].ToString();
                        txtDOB.Text = myrow["dob"].ToString();
                        txtDOR.Text = myrow["dor"].ToString();
                        txtPay.Text = myrow["Basic"].ToString();
                        txtAGamt.Text = myrow["AgAmt"].ToString();
                        txtSubs.Text = myrow["Subs"].ToString();
                        txtRefund.Text = myrow["Refund"].ToString();
                        txtIDA.Text = myrow["Ida"].ToString();
                        txtWdl.Text = myrow["wDrawal"].ToString();

                        // Clears the current selection before setting the new one, because a
                        // DropDownList with two selected items throws when rendered. If
                        // FindByValue finds no item it returns null, which throws and ends up in
                        // the catch below.
                        cboPFloanNature.SelectedItem.Selected = false;
                        cboPFloanNature.Items.FindByValue(myrow["billNature"].ToString().Trim()).Selected = true;

                        txtCommencmentDt.Text = myrow["CommencementDt"].ToString();
                        cboPFcategory.SelectedItem.Selected = false;
                        cboPFcategory.Items.FindByValue(myrow["Category"].ToString().Trim()).Selected = true;
                        cboPFloanPurpose.SelectedItem.Selected = false;
                        cboPFloanPurpose.Items.FindByValue(myrow["Purpose"].ToString().Trim()).Selected = true;
                        txtSanctionOrder.Text = myrow["Sanctionorder"].ToString();
                        txtSanctionDate.Text = myrow["SanctionDate"].ToString();
                        txtBalance.Text = myrow["BalAmt"].ToString();
                        txtAdmissibleAmt.Text = myrow["Admissiableamt"].ToString();

                        txtnoinstall.Text = myrow["NoofInstallments"].ToString();

                        txtSanctionAmt.Text = myrow["SancAmt"].ToString();

                        // A blank pending or consolidated amount is shown as "0", so the
                        // Convert.ToInt64 calls in SaveIndividualTPFBill can still parse it.
                        txtpendingloanamt.Text = myrow["pendamt"].ToString().Trim().Length > 0 ? myrow["pendamt"].ToString().Trim() : "0";
                        txtconamt.Text = myrow["consamt"].ToString().Trim().Length > 0 ? myrow["consamt"].ToString().Trim() : "0";



                        // Passing or update mode makes the add button act as an update of the
                        // loaded row.
                        btnAdNew.Text = appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING ? "Update TPF Details" : "Add TPF Details";


                    }


                }
                else
                {
                    // No saved row for the token resets the form to its empty defaults.
                    ClearValues();

                }

                

            }

            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Sets the Save caption and the editability for each mode. Passing mode fills the form and
        /// locks it. Process mode leaves the form empty and editable. Update mode fills it and
        /// leaves it editable. The passing check reads the session value directly; the other two
        /// checks use appMode.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4TPF();
                    MakeControlsReadOnly(true);
                }
                else if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnSave.Text = "Save";
                    MakeControlsReadOnly(false);
                }
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    PopulateForm4TPF();
                    MakeControlsReadOnly(false);
                }
            }

            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent wires the grid's ItemCommand before base.OnInit runs, so delete
        /// commands reach dgrdTPFDetails_ItemCommand on postback.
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
            this.dgrdTPFDetails.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(dgrdTPFDetails_ItemCommand);

        }
        #endregion
        /// <summary>
        /// Reloads the system checklist for the current bill type code, passing "S" as the second
        /// argument, with a new CheckListBZ each time.
        /// </summary>
        void FillSystemObjectionList()
        {
            try
            {
                check = new CheckListBZ();
                this.dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");


            }
            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        /// <summary>
        /// Appends every checklist row whose column 0 equals the orders code. The id plus "," goes
        /// to Session["Queryids"], and strUserName, " - ", the row text and "&lt;br&gt;" go to
        /// Session["Querytxt"]. For example, code "102" with label "TPF No: 12/AB" turns an empty
        /// Queryids into "102,". Nothing removes repeats, so a code raised for several rows is
        /// appended several times.
        /// </summary>
        private void FormSystemQuery(string orders, string strUserName)
        {
            try
            {
                if (dtsyschecklist.Rows.Count > 0)
                {

                    foreach (DataRow row in dtsyschecklist.Rows)
                    {
                        if (row[0].ToString() == orders)
                        {
                            Session["Queryids"] = Session["Queryids"] + row[0].ToString() + ",";
                            Session["Querytxt"] = Session["Querytxt"] + strUserName + " - " + row[1].ToString() + "<br>";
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
        /// Checks the saved rows against the bill and raises objections through FormSystemQuery. An
        /// exception on any row, such as a short date string, skips the remaining rows and the
        /// final total check.
        /// </summary>
        private void FormValidation()
        {
            try
            {
                string sTPFNO = "";

                double dsanctionamt = 0;
                double dTotalsanctionamt = 0;
                string objectionmsg = "TPF No:";
                // ViewState["TotalVal"] holds the sum set by BindTPFDetails or the grid footer;
                // Convert.ToInt64 turns a missing value into 0.
                if (BillInfo1.billAmount != (Convert.ToInt64(this.ViewState["TotalVal"])))
                {
                    FormSystemQuery("107", "");
                }

                foreach (DataRow drGpf in _dtTPFDetails.Rows)
                {


                    // Label included in each objection text for this row.
                    sTPFNO = "TPF No: " + drGpf["TPFNo"].ToString() + "/" + drGpf["EmpName"].ToString();
                    dsanctionamt = Convert.ToDouble(drGpf["admissiableamt"]);
                    //    Admissible amount exceeded
                    if (Convert.ToDouble(drGpf["sancamt"]) > dsanctionamt)
                    {
                        FormSystemQuery("107", sTPFNO);
                    }
                    // Sum of the sanctioned amounts, compared with the bill amount after the loop.
                    dTotalsanctionamt = dTotalsanctionamt + Convert.ToDouble(drGpf["sancamt"]);

                    string type = drGpf["billNature"].ToString();
                    objectionmsg = objectionmsg + " " + drGpf["TPFNo"].ToString();

                    string sanctionDate = drGpf["sanctiondate"].ToString();
                    string sDOR = drGpf["dor"].ToString();

                    // The stored dates are read as day/month/year. Characters 3–4, 0–1 and 6–9 are
                    // rearranged into month/day/year before parsing, which uses the current
                    // culture. A string shorter than ten characters throws.
                    DateTime SanctionDate = Convert.ToDateTime(sanctionDate.Substring(3, 2) + "/" + sanctionDate.Substring(0, 2) + "/" + sanctionDate.Substring(6, 4));
                    DateTime DOR = Convert.ToDateTime(sDOR.Substring(3, 2) + "/" + sDOR.Substring(0, 2) + "/" + sDOR.Substring(6, 4));
                    DateTime dAdvanceDateLimit = SanctionDate.AddMonths(4);

                    //Advance Sanction Date 4 Months Check
                    if (type != "S" && DateTime.Compare(dAdvanceDateLimit, DOR) >= 1)
                    {
                        FormSystemQuery("102", sTPFNO);
                    }
                    // Only "p" and "t" natures, in either case, look up the last payment date. An
                    // empty result skips both interval checks.
                    if (type.ToLower() == "p" || type.ToLower() == "t")
                    {
                        string sLastPaydate = venus.GetIndividualGpfDetails(BillInfo1.TokenNo, "0", "0", type);
                        if (sLastPaydate.Trim().Length > 0)
                        {
                            DateTime dLastPaydate = Convert.ToDateTime(sLastPaydate);
                            // For "p", a payment within one year before the sanction date raises
                            // "103"; for "t", a payment within six months raises "104".
                            if (type.ToLower() == "p" && DateTime.Compare(dLastPaydate.AddYears(1), SanctionDate) >= 1)
                            {

                                FormSystemQuery("103", sTPFNO);
                            }
                            if (type.ToLower() == "t" && DateTime.Compare(dLastPaydate.AddMonths(6), SanctionDate) >= 1)
                            {
                                FormSystemQuery("104", sTPFNO);
                            }

                        }


                    }
                    //  Check Loan Ceiling
                    double dTotalAdvance = Convert.ToDouble(drGpf["sancamt"]);
                    double dBal = Convert.ToDouble(drGpf["BalAmt"]);
                    // 90% of the sanctioned amount; for example, 10000 gives 9000. Only a balance
                    // of exactly 9000 then goes on to the one-year-before-retirement check.
                    dTotalAdvance = (90 * dTotalAdvance) / 100;
                    if (dTotalAdvance == dBal)
                    {
                        if (DateTime.Compare(SanctionDate.AddYears(1), DOR) >= 1)
                        {
                            FormSystemQuery("105", sTPFNO);
                        }
                    }




                }
                // Bill amount against the sum of the rows. The message lists every TPF number
                // seen, for example "TPF No: 12 15".
                if (BillInfo1.billAmount != (dTotalsanctionamt))
                {
                    FormSystemQuery("106", objectionmsg);
                }


            }
            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Turns single quotes into double quotes and JavaScript-encodes the text before putting it
        /// inside the alert('...') literal. Every call registers under the same type and key
        /// "change", and the client script manager ignores a repeat registration. So only the first
        /// alert of a request is shown.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = HttpUtility.JavaScriptStringEncode(errMessage.Replace("'", "\""));
            string strErrorAlert = "";
            strErrorAlert = strErrorAlert + "<script language='JavaScript'>\n";
            strErrorAlert = strErrorAlert + "alert('";
            strErrorAlert = strErrorAlert + errMessage;
            strErrorAlert = strErrorAlert + "');";
            strErrorAlert = strErrorAlert + "\n </script>";
            ClientScript.RegisterStartupScript(this.GetType(), "change", strErrorAlert);
        }
        /// <summary>
        /// The value field NatureCode is the same key used by the loan nature list, which lets
        /// SelectAdmissiblePercentage match the two. CalAdmissibleAmount parses the Percentage text
        /// after dropping its last character.
        /// </summary>
        private void BindGpfCategory()
        {
            SqlDataReader dr_GpfCategory = venus.GetGpfCategory();

            cboPFcategory.DataSource = dr_GpfCategory;

            cboPFcategory.DataValueField = "NatureCode";
            cboPFcategory.DataTextField = "Percentage";
            cboPFcategory.DataBind();
            dr_GpfCategory.Close();
        }

        private void BindGpfLoanNature()
        {
            SqlDataReader dr_GpfLoanNature = venus.GetGpfLoanNature();
            cboPFloanNature.DataSource = dr_GpfLoanNature;

            cboPFloanNature.DataValueField = "NatureCode";
            cboPFloanNature.DataTextField = "NatureDesc";
            cboPFloanNature.DataBind();
            dr_GpfLoanNature.Close();
        }

        /// <summary>
        /// The placeholder is inserted after DataBind, because binding replaces the existing items;
        /// it has the value "0".
        /// </summary>
        private void BindGpfLoanPurpose()
        {
            ListItem itm = new ListItem("--Select Purpose--", "0");
            SqlDataReader dr_GpfPurpose = venus.GetGpfLoanPurpose();
            cboPFloanPurpose.DataSource = dr_GpfPurpose;
            cboPFloanPurpose.DataValueField = "PurposeCode";
            cboPFloanPurpose.DataTextField = "PurposeDesc";
            cboPFloanPurpose.DataBind();
            dr_GpfPurpose.Close();
            cboPFloanPurpose.Items.Insert(0, itm);
        }

        /// <summary>
        /// Category stays disabled and the admissible amount stays read-only in both branches,
        /// because both are derived from the loan nature and the balance. The TPF number, balance,
        /// sanction amount and pending-amount fields are not changed here.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {

            if (readOnly)
            {
                txtName.ReadOnly = true;
                txtDOB.ReadOnly = true;
                txtDOR.ReadOnly = true;
                txtPay.ReadOnly = true;
                txtAGamt.ReadOnly = true;
                txtSubs.ReadOnly = true;
                txtRefund.ReadOnly = true;
                txtIDA.ReadOnly = true;
                txtWdl.ReadOnly = true;
                cboPFloanNature.Enabled = false;
                txtCommencmentDt.ReadOnly = true;

                cboPFcategory.Enabled = false;
                cboPFloanPurpose.Enabled = false;
                txtAdmissibleAmt.ReadOnly = true;
                txtSanctionOrder.ReadOnly = true;
                txtSanctionDate.ReadOnly = true;
            }
            else
            {
                txtName.ReadOnly = false;
                txtDOB.ReadOnly = false;
                txtDOR.ReadOnly = false;
                txtPay.ReadOnly = false;
                txtAGamt.ReadOnly = false;
                txtSubs.ReadOnly = false;
                txtRefund.ReadOnly = false;
                txtIDA.ReadOnly = false;
                txtWdl.ReadOnly = false;
                cboPFloanNature.Enabled = true;
                txtCommencmentDt.ReadOnly = false;

                // The category is disabled even when editing, because SelectAdmissiblePercentage
                // sets it from the loan nature.
                cboPFcategory.Enabled = false;
                cboPFloanPurpose.Enabled = true;
                txtAdmissibleAmt.ReadOnly = true;
                txtSanctionOrder.ReadOnly = false;
                txtSanctionDate.ReadOnly = false;
            }


        }

        /// <summary>
        /// Formats today as MM/dd/yyyy and parses it back to drop the time of day, so a sanction
        /// date equal to today passes and only a later date fails. On failure it alerts, sets
        /// lblMessage and returns false.
        /// </summary>
        public bool datecompare(System.DateTime date1)
        {

            String todaysdate = System.DateTime.Now.ToString("MM/dd/yyyy");
            if (System.DateTime.Compare(date1, Convert.ToDateTime(todaysdate)) > 0)
            {
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            lblMessage.Text = "";
            return true;
        }

        /// <summary>
        /// Returns false, with an alert and a message, when date1 is earlier than date2; equal
        /// dates pass.
        /// </summary>
        public bool comparecommdate(System.DateTime date1, System.DateTime date2)
        {

            if (System.DateTime.Compare(date1, date2) < 0)
            {
                ErrorAlert("Commencement Date must be less than Retirement Date");
                lblMessage.Text = "Commencement Date must be less than Retirement Date";
                return false;
            }
            lblMessage.Text = "";
            return true;
        }


        /// <summary>
        /// Concatenates every entry field into one string and passes it to PreventSqlInjection; a
        /// false result stops the handler before any processing.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            //Data validation
            if (!ObjSec.PreventSqlInjection(txtTPFNumber.Text + txtDOB.Text +
                         txtSanctionOrder.Text + txtAGamt.Text +
                         txtRefund.Text + txtWdl.Text + txtBalance.Text + txtconamt.Text + txtCommencmentDt.Text + txtName.Text + txtDOR.Text + txtPay.Text + txtSanctionDate.Text + txtSubs.Text + txtIDA.Text + txtpendingloanamt.Text +
                         txtAdmissibleAmt.Text + txtnoinstall.Text + txtSanctionAmt.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                string btntext = null;
                btntext = btnSave.Text.ToUpper();
                //Set the Nullvalue for the Previous Query
                Session["Queryids"] = "";
                Session["Querytxt"] = "";
                FillSystemObjectionList();
                BindTPFDetails();
                //Call the Validation Method
                FormValidation();
                // The action depends on the caption set in Page_Load; any caption other than Pass
                // or Show Checklist saves the bill.
                if (btntext == "Pass".ToUpper())
                {
                    PassBill();
                }
                else if (btntext == "Show Checklist".ToUpper())
                {
                    DisplayCheckList();
                }
                else
                {
                    venus.TPFSave(BillInfo1.TokenNo, BillInfo1.BillSub1SelectedValue,
                  BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]),
                  Session["userid"].ToString());
                    ErrorAlert("Data Saved successfully");
                    ClearValues();
                }

            }
            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

            // Runs after the try on every path through the handler, including after an exception,
            // so the checklist shows the objections just collected. A successful pass redirects
            // before reaching this line.
            DisplayCheckList();
        }

        /// <summary>
        /// The final audit level is gAuditLevel + 1; for example, level 3 makes user type 4 final.
        /// A final-level user cannot pass a bill that CheckLastLevelAuditBillPass reports as having
        /// objections. When DoBillPass succeeds, a final-level pass also moves the bill's
        /// objections. The token is then cleared and the mode reset to BILL_UPDATE before
        /// redirecting to the audit default page.
        /// </summary>
        private void PassBill()
        {
            int userType = Convert.ToInt32(Session["userTypeid"]);
            int lastLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if (userType == lastLevel)
            {
                if (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, userType))
                {

                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }
            }

            bool passed = false;
            CommonBZ commonBZ = new CommonBZ();
            passed = commonBZ.DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (passed)
            {
                ErrorAlert("Bill passed");
                if (userType == lastLevel)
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



        /// <summary>
        /// Admissible amount = balance × category percentage / 100, rounded with Math.Round's
        /// default to-even rule. For example, a balance of 12345 and category text "75" plus one
        /// trailing character give 9258.75, shown as 9259. A balance of zero or less leaves the
        /// field unchanged, and a balance that is not numeric raises an alert.
        /// </summary>
        private void CalAdmissibleAmount()
        {

            double dBalance = 0;
            double dAdmissibleamt = 0;
            int iPercenter = 0;
            string pfcategoryText = "";

            try
            {
                dBalance = Convert.ToDouble(txtBalance.Text);
                if (dBalance > 0)
                {
                    pfcategoryText = cboPFcategory.SelectedItem.Text;
                    pfcategoryText = pfcategoryText.Substring(0, pfcategoryText.Length - 1);
                    iPercenter = Convert.ToInt16(pfcategoryText);

                    // dBalance is a double, so the division keeps the fraction before rounding.
                    dAdmissibleamt = dBalance * iPercenter / 100;
                    dAdmissibleamt = Math.Round(dAdmissibleamt);
                    txtAdmissibleAmt.Text = dAdmissibleamt.ToString();
                }
            }
            catch (Exception ex)
            {
                ErrorAlert(ex.Message);
            }
        }

        private void DisableValidation()
        {
            // Once any row is saved, Save stops triggering the validators, so the bill can be
            // saved with the entry form empty.
            btnSave.CausesValidation = (dgrdTPFDetails.Items.Count > 0) ? false : true;
        }




        protected void btnAdNew_Click(object sender, System.EventArgs e)
        {
            //Data validation
            if (!ObjSec.PreventSqlInjection(txtTPFNumber.Text + txtDOB.Text +
                      txtSanctionOrder.Text + txtAGamt.Text +
                      txtRefund.Text + txtWdl.Text + txtBalance.Text + txtconamt.Text + txtCommencmentDt.Text + txtName.Text + txtDOR.Text + txtPay.Text + txtSanctionDate.Text + txtSubs.Text + txtIDA.Text + txtpendingloanamt.Text +
                      txtAdmissibleAmt.Text + txtnoinstall.Text + txtSanctionAmt.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // The admissible amount is recalculated from the balance and category before the
                // insert, so the value stored matches them.
                CalAdmissibleAmount();                
                SaveIndividualTPFBill();
                BindTPFDetails();
            }
            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void SaveIndividualTPFBill()
        {
            // The sanction date is rearranged from day/month/year the same way as in
            // FormValidation. A future date makes datecompare return false and skips the insert. A
            // malformed date throws here, outside the inner try, and is caught by the caller.
            if (datecompare(System.Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    // Any numeric field that is blank or not a number throws FormatException
                    // before the insert runs. The bill amount is passed from BillInfo1, not from
                    // this row.
                    venus.TPFBillInsert(BillInfo1.TokenNo,
                      txtTPFNumber.Text,
                      txtName.Text,
                      txtDOB.Text,
                      txtDOR.Text,
                      Convert.ToInt32(txtPay.Text),
                      Convert.ToInt32(txtAGamt.Text),
                      Convert.ToInt32(txtSubs.Text),
                      Convert.ToInt32(txtRefund.Text),
                      Convert.ToInt32(txtIDA.Text),
                      Convert.ToInt32(txtWdl.Text),
                      cboPFloanNature.SelectedItem.Value,
                      txtCommencmentDt.Text,
                      cboPFcategory.SelectedItem.Value,
                      Convert.ToInt32(cboPFloanPurpose.SelectedItem.Value),
                      Convert.ToInt32(BillInfo1.billAmount),
                      txtSanctionOrder.Text,
                      txtSanctionDate.Text,
                      BillInfo1.BillSub1SelectedValue,
                      BillInfo1.BillSub2SelectedValue,
                      Convert.ToInt16(Session["userTypeid"]),
                      Session["userid"].ToString(),
                      Convert.ToInt64(txtBalance.Text),
                      Convert.ToInt64(txtAdmissibleAmt.Text),
                      Convert.ToInt32(txtnoinstall.Text),
                      Convert.ToInt64(txtSanctionAmt.Text),
                      Convert.ToInt64(txtpendingloanamt.Text),
                        Convert.ToInt64(txtconamt.Text));

                    ErrorAlert("TPF Detail Added Successfully...");                  
                }
                catch (Exception ex)
                {

                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }

        /// <summary>
        /// Reloads the rows for the session token (a null token converts to 0), binds the grid, and
        /// stores the sum of sancamt in ViewState["TotalVal"] for FormValidation. DisableValidation
        /// runs last, because it counts the grid items that were just bound.
        /// </summary>
        private void BindTPFDetails()
        {
            Int64 iTotal = 0;
            try
            {
                _dtTPFDetails = new DataTable();
                _dtTPFDetails = venus.GetTPFDetails(Convert.ToInt64(Session["tokenno"]));
                dgrdTPFDetails.DataSource = _dtTPFDetails;
                dgrdTPFDetails.DataBind();

                if (_dtTPFDetails.Rows.Count > 0)
                {
                    foreach (DataRow drTpf in _dtTPFDetails.Rows)
                    {
                        iTotal = iTotal + Convert.ToInt32(drTpf["sancamt"]);
                    }
                }
                this.ViewState["TotalVal"] = iTotal;

                DisableValidation();
            }
            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Selects the category whose value equals the loan nature's value. If there is no match,
        /// FindByValue returns null and the resulting exception is shown as an alert.
        /// </summary>
        private void SelectAdmissiblePercentage()
        {
            try
            {
                string pfcategoryText = cboPFloanNature.SelectedItem.Value.ToString().Trim();
                cboPFcategory.SelectedItem.Selected = false;
                cboPFcategory.Items.FindByValue(pfcategoryText).Selected = true;
            }
            catch (Exception ex)
            {
                ErrorAlert(ex.Message);
            }
        }
        /// <summary>
        /// Always writes 0 to the consolidated amount field.
        /// </summary>
        private void CalConsoildateAmount()
        {
            double dConsoildateamt = 0.0;
            try
            {
                txtconamt.Text = dConsoildateamt.ToString();
            }

            catch (Exception ex)
            {
                ErrorAlert(ex.Message);
            }
        }
        /// <summary>
        /// Only for nature "t": monthly recovery = consolidated amount / number of installments,
        /// using integer division. For example, 10000 over 3 installments shows 3333. Zero or fewer
        /// installments leaves the label unchanged.
        /// </summary>
        private void CalculateMonthlyRecovery()
        {
            int iTotalInstallments = 0;
            long iMonthlyRecoveryAmt = 0;
            long iConsiusionamt = 0;
            try
            {

                if (cboPFloanNature.SelectedItem.Value.ToLower() == "t")
                {
                    iTotalInstallments = Convert.ToInt16(txtnoinstall.Text);
                    iConsiusionamt = Convert.ToInt64(txtconamt.Text);

                    if (iTotalInstallments > 0)
                    {
                        iMonthlyRecoveryAmt = iConsiusionamt / iTotalInstallments;
                        lblmonthlyrecovery.Text = "Monthly Recovery Amount is :- " + iMonthlyRecoveryAmt;
                        lblmonthlyrecovery.Visible = true;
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
        /// The category is selected first so that CalAdmissibleAmount uses the new percentage; the
        /// consolidated amount is reset to 0.
        /// </summary>
        protected void cboPFloanNature_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SelectAdmissiblePercentage();
            CalConsoildateAmount();
            CalAdmissibleAmount();
        }

        /// <summary>
        /// The consolidated amount is reset to 0 before recovery is calculated, so the recovery
        /// shown for nature "t" is 0.
        /// </summary>
        protected void txtpendingloanamt_TextChanged(object sender, System.EventArgs e)
        {
            CalConsoildateAmount();
            CalculateMonthlyRecovery();

        }



        private void txtnoinstall_TextChanged(object sender, System.EventArgs e)
        {
            CalculateMonthlyRecovery();
        }
        private void txtBalance_TextChanged(object sender, System.EventArgs e)
        {
            CalAdmissibleAmount();
        }

        //Calculating balance amount
        private void txtBalAmtCalc_TextChanged(object sender, System.EventArgs e)
        {
            int AGamt, Subamt, Refundamt, IDAamt, Wdlamt, Balamt;

            if (!venus.checkNull(txtAGamt.Text)) { AGamt = Convert.ToInt32(txtAGamt.Text); } else { AGamt = 0; }
            if (!venus.checkNull(txtSubs.Text)) { Subamt = Convert.ToInt32(txtSubs.Text); } else { Subamt = 0; }
            if (!venus.checkNull(txtRefund.Text)) { Refundamt = Convert.ToInt32(txtRefund.Text); } else { Refundamt = 0; }
            if (!venus.checkNull(txtIDA.Text)) { IDAamt = Convert.ToInt32(txtIDA.Text); } else { IDAamt = 0; }
            if (!venus.checkNull(txtWdl.Text)) { Wdlamt = Convert.ToInt32(txtWdl.Text); } else { Wdlamt = 0; }
            Balamt = (AGamt + Subamt + Refundamt + IDAamt) - Wdlamt;
            txtBalance.Text = Convert.ToString(Balamt);

        }


        /// <summary>
        /// For data rows, it adds a confirmation prompt to the delete link and adds the amount
        /// label from the third cell to _totalValue. The footer then shows the total and stores it
        /// in ViewState["TotalVal"] as an Int32, replacing the Int64 set by BindTPFDetails.
        /// </summary>
        private void dgrdTPFDetails_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                string strtemp = "return fnconfirmation('You want to Delete...');";
                ((LinkButton)e.Item.FindControl("lnkDelete")).Attributes.Add("onclick", strtemp);

                Label oLbl = (Label)e.Item.Cells[2].Controls[1];
                CalcTotal(oLbl.Text);


            }
            if (e.Item.ItemType == ListItemType.Footer)
            {
                e.Item.Cells[1].Text = "Total";
                e.Item.Cells[2].Text = Convert.ToString(this._totalValue);
                this.ViewState["TotalVal"] = Convert.ToInt32(_totalValue);
            }
        }
        /// <summary>
        /// An amount that does not parse is reported in the error label and left out of the total.
        /// </summary>
        private void CalcTotal(string _amount)
        {
            try
            {
                _totalValue += Int32.Parse(_amount);

            }
            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Sets the list code before binding. Checkboxes are hidden and the bill's objections are
        /// filled after the grid is bound.
        /// </summary>
        void DisplayCheckList()
        {

            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }

        /// <summary>
        /// Reloads the form using the token in session; the number typed in the box is not read.
        /// </summary>
        private void txtTPFNumber_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                 PopulateForm4TPF();
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = ex.Message;
                ErrorLabel1.Visible = true;

            }
        }

        /// <summary>
        /// A missing session mode redirects to the login page, and Response.Redirect ends the
        /// request there. Otherwise it sets appMode for the rest of the page.
        /// </summary>
        private void DoFormInit()
        {
            object o = Session["appmode"];
            if (o == null)
            {
                this.Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
            }
            else
            {
                this.appMode = (AppGlobal.APP_MODE)o;

            }
        }

        private void dgrdTPFDetails_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

        }
        protected void btnClear_Click(object sender, System.EventArgs e)
        {
            ClearValues();
        }

        /// <summary>
        /// Text fields are blanked, and amount fields are set to "0" so the later Convert calls
        /// still parse. Deselecting a DropDownList makes it render its first item as selected.
        /// </summary>
        private void ClearValues()
        {
            try
            {
                txtName.Text = "";
                txtDOB.Text = "";
                txtDOR.Text = "";
                cboPFloanNature.SelectedItem.Selected = false;
                txtPay.Text = "";
                cboPFcategory.SelectedItem.Selected = false;
                cboPFloanPurpose.SelectedItem.Selected = false;
                txtSanctionOrder.Text = "";
                txtSanctionDate.Text = "";
                txtAGamt.Text = "0";
                txtSubs.Text = "0";
                txtRefund.Text = "0";
                txtIDA.Text = "0";
                txtWdl.Text = "0";
                txtpendingloanamt.Text = "0";
                txtBalance.Text = "0";
                txtAdmissibleAmt.Text = "0";
                txtconamt.Text = "0";
                txtnoinstall.Text = "0";
                txtCommencmentDt.Text = "";
                txtSanctionAmt.Text = "0";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Handles only the "delete" command, in any case. The row key comes from DataKeys at the
        /// clicked index. The grid is rebound afterwards so the rows and ViewState["TotalVal"] are
        /// refreshed; other commands are ignored.
        /// </summary>
        private void dgrdTPFDetails_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {

                switch (e.CommandName.ToLower())
                {
                    case "delete":
                        venus.DeleteTPFDetails(Convert.ToInt64(dgrdTPFDetails.DataKeys[e.Item.ItemIndex].ToString()));
                        BindTPFDetails();
                        break;
                }
            }
            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Same balance formula as txtBalAmtCalc_TextChanged; the admissible amount is not
        /// recalculated here.
        /// </summary>
        protected void txtAGamt_TextChanged(object sender, System.EventArgs e)
        {
            int AGamt, Subamt, Refundamt, IDAamt, Wdlamt, Balamt;

            if (!venus.checkNull(txtAGamt.Text)) { AGamt = Convert.ToInt32(txtAGamt.Text); } else { AGamt = 0; }
            if (!venus.checkNull(txtSubs.Text)) { Subamt = Convert.ToInt32(txtSubs.Text); } else { Subamt = 0; }
            if (!venus.checkNull(txtRefund.Text)) { Refundamt = Convert.ToInt32(txtRefund.Text); } else { Refundamt = 0; }
            if (!venus.checkNull(txtIDA.Text)) { IDAamt = Convert.ToInt32(txtIDA.Text); } else { IDAamt = 0; }
            if (!venus.checkNull(txtWdl.Text)) { Wdlamt = Convert.ToInt32(txtWdl.Text); } else { Wdlamt = 0; }
            Balamt = (AGamt + Subamt + Refundamt + IDAamt) - Wdlamt;
            txtBalance.Text = Convert.ToString(Balamt);
        }
        //Calculating balance amount
        protected void txtAGamt_TextChanged1(object sender, System.EventArgs e)
        {
            int AGamt, Subamt, Refundamt, IDAamt, Wdlamt, Balamt;

            if (!venus.checkNull(txtAGamt.Text)) { AGamt = Convert.ToInt32(txtAGamt.Text); } else { AGamt = 0; }
            if (!venus.checkNull(txtSubs.Text)) { Subamt = Convert.ToInt32(txtSubs.Text); } else { Subamt = 0; }
            if (!venus.checkNull(txtRefund.Text)) { Refundamt = Convert.ToInt32(txtRefund.Text); } else { Refundamt = 0; }
            if (!venus.checkNull(txtIDA.Text)) { IDAamt = Convert.ToInt32(txtIDA.Text); } else { IDAamt = 0; }
            if (!venus.checkNull(txtWdl.Text)) { Wdlamt = Convert.ToInt32(txtWdl.Text); } else { Wdlamt = 0; }
            Balamt = (AGamt + Subamt + Refundamt + IDAamt) - Wdlamt;
            txtBalance.Text = Convert.ToString(Balamt);
        }

        /// <summary>
        /// Recalculates the admissible amount whenever the balance text changes.
        /// </summary>
        protected void txtBalance_TextChanged1(object sender, System.EventArgs e)
        {
            CalAdmissibleAmount();
        }
    }
}
