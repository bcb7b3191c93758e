/*
 * Drives an ASP.NET Web Forms page for one LTC advance bill: header fields such as sanction order,
 * sanction date, basic pay, block year, advance and scale, plus an editable grid of family
 * members. Each request first reads the application mode from session, which decides whether the
 * form is loaded from the database and what the main button says. The button's caption then routes
 * a click to saving, updating or passing the bill. Grid rows are inserted or updated through the
 * edit row, with ViewState["IsAdding"] telling the two apart across postbacks.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using bravoDor.WebUI;
using bravoDor.WebUI.UserControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.audit
{
    public class LTCDetailed : System.Web.UI.Page
    {
        /// <summary>
        /// Filled from Session["appmode"] by DoFormInit on every request, so it holds a value
        /// before any other Page_Load logic or event handler reads it.
        /// </summary>
        private AppGlobal.APP_MODE appMode;

        /// <summary>
        /// Page fields do not survive postbacks, so this is set again from BillInfo1.TokenNo in
        /// Page_Load on each postback. The grid command handlers rely on it when they rebind.
        /// </summary>
        private long BillTokenNo;
        /// <summary>
        /// Set only by CheckIsEditing. Because it is a field, it starts false on every request, and
        /// when true it blocks the Edit, Delete and Add handlers for the rest of that request.
        /// </summary>
        private bool isEditing; // used for the editing item checking
        CommonBZ common = new CommonBZ();

        /// <summary>
        /// Rebuilt on every postback by BindRelationShip from the first table of the relationship
        /// data set. It is protected, so the page's markup can reach it.
        /// </summary>
        protected System.Data.DataView DropDownDataView;
        bravoDor.SystemFrameworks.Security ObjSec = new bravoDor.SystemFrameworks.Security();
        VenusBZ venus = new VenusBZ();

        protected TopHeader TopHeader1;
        protected Panel pnlControls;
        protected BillInfo BillInfo1;
        protected GPFNumber GPFNumber1;
        protected Label Label1;
        protected TextBox txtBasic;
        protected RequiredFieldValidator rfdBasic;
        protected Label lblBlockYear;
        protected TextBox txtBlockYear;
        protected RegularExpressionValidator revBlockYear;
        protected Label lblSanctionOrder;
        protected TextBox txtSanctionOrder;
        protected RequiredFieldValidator rfdSanctionOrder;
        protected Label lblSanctionDate;
        protected TextBox txtSanctionDate;
        protected RequiredFieldValidator rfvSanctionDt;
        protected RegularExpressionValidator Regularexpressionvalidator2;
        protected Label lblAdvance;
        protected TextBox txtAdvDrawn;
        protected RequiredFieldValidator rfdOneTwoWay;
        protected RangeValidator rngtxtAdvance;
        protected Label lblScale;
        protected DropDownList cboScale;
        protected DataGrid dgrdFamMembers;
        protected Label lblMessage;
        protected TextBox todaydate;
        protected LinkButton lbtnEmpFamAdd;
        protected LinkButton lbtnEmpDetails;
        protected Button btnSave;
        protected Label lblMessage1;
        protected CheckList CheckList1;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        #region Event Handlers

        /// <summary>
        /// DoFormInit must run first, because everything below depends on appMode. The scale list
        /// is bound only on the first load, while the relationship view is rebuilt on each
        /// postback.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            DoFormInit();
            ErrorLabel1.Visible = false;

            if (!Page.IsPostBack)
            {
                ViewState["IsAdding"] = false;
                BindScale();
            } //if
            else
            {
                BillTokenNo = BillInfo1.TokenNo;
                BindRelationShip();
            }

            // Runs on every request, so in BILL_PROCESS mode Save stays disabled whatever the
            // caption is.
            if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
            {
                btnSave.Enabled = false;
            }
            // BILL_UPDATE and BILL_PASSING set the caption and load the form on the first load only.
            if (!Page.IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
                SetSaveButtonCaption();
            // Expects Session["gPaoSto"] to be set. The value is compared after trimming and
            // upper-casing, so " pao" also matches.
            if (!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                AppGlobal.USER_TYPE auditorLevel = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor4 == auditorLevel)
                {
                    AppGlobal appGlob = new AppGlobal();
                    appGlob.HideControls4Auditor4(this.pnlControls);
                    // "Show Checklist" matches none of the captions tested in btnSave_Click, so
                    // for this user a click does only the input check there.
                    btnSave.Text = "Show Checklist";
                }
            }
        } //Page_Load


        #endregion
        #region Web Controls created in the Designer
        /// <summary>
        /// Attaches the grid's event handlers. OnInit calls this before base.OnInit, so the
        /// handlers exist before the postback events are raised.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgrdFamMembers.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdFamMembers_ItemCreated);
            this.dgrdFamMembers.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdFamMembers_CancelCommand);
            this.dgrdFamMembers.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdFamMembers_EditCommand);
            this.dgrdFamMembers.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdFamMembers_UpdateCommand);
            this.dgrdFamMembers.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdFamMembers_DeleteCommand);

        }
        #endregion
        #region Private Subs
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }
        /// <summary>
        /// The today-date box is refreshed with the server date in dd/MM/yyyy on every request. If
        /// the session has no mode, the user is sent to the login page.
        /// </summary>
        private void DoFormInit()
        {
            todaydate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            Object obj = Session["appmode"];
            if ((obj) == null)
            {
                // Response.Redirect with one argument ends the response, so the cast to the mode
                // below is not reached without a session value.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }

            appMode = (AppGlobal.APP_MODE)obj;
        }
        /// <summary>
        /// Sets the button caption and field locking for the current mode. Page_Load calls it only
        /// for BILL_UPDATE and BILL_PASSING, so the BILL_PROCESS branch is not reached from there.
        /// Any exception is shown in ErrorLabel1 instead of being thrown.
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
                    this.PopulateForm4Ltc();
                    this.MakeControlsReadOnly(false);
                }



                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    // Passing mode loads the stored bill and then locks the header fields, so the
                    // auditor sees the values without changing them.
                    btnSave.Text = "Pass";
                    this.PopulateForm4Ltc();
                    this.MakeControlsReadOnly(true);
                }

            }
            catch (Exception error)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = error.Message;
            }
        }

        /// <summary>
        /// Today's date is formatted and then parsed back, which drops the time of day, so a date
        /// equal to today passes. Example: date1 is 26 Dec and today is 25 Dec, so Compare is
        /// greater than 0; the method alerts and returns false. On success it clears lblMessage.
        /// </summary>
        public Boolean datecompare(DateTime date1)
        {

            string strdate = DateTime.Now.ToString("MM/dd/yyyy");

            if (DateTime.Compare(date1, Convert.ToDateTime(strdate)) > 0)//11-11-2001 > 10-11-2001
            {

                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            lblMessage.Text = "";
            return true;
        }


        /// <summary>
        /// Reads the first row that LtcGet returns for Session["tokenno"] and fills the fields by
        /// column position: 0 GPF number, 1 suffix, 2 sanction order, 3 sanction date, 4 basic, 5
        /// block year, 6 advance, 7 scale code. A DB null becomes an empty string.
        /// </summary>
        private void PopulateForm4Ltc()
        {
            SqlDataReader sqlReader = null;
            try
            {
                sqlReader = venus.LtcGet(Convert.ToInt64(Session["tokenno"]));
                if (sqlReader.Read())
                {
                    GPFNumber1.GpfNo = (sqlReader.IsDBNull(0) ? "" : sqlReader.GetString(0));
                    GPFNumber1.GpfSuffix = sqlReader.IsDBNull(1) ? "" : sqlReader.GetString(1);
                    txtBasic.Text = (sqlReader.IsDBNull(4) ? "" : sqlReader.GetValue(4).ToString());
                    txtBlockYear.Text = (sqlReader.IsDBNull(5) ? "" : sqlReader.GetValue(5).ToString());
                    txtSanctionOrder.Text = (sqlReader.IsDBNull(2) ? "" : sqlReader.GetValue(2).ToString());
                    txtSanctionDate.Text = (sqlReader.IsDBNull(3) ? "" : sqlReader.GetValue(3).ToString());
                    txtAdvDrawn.Text = (sqlReader.IsDBNull(6) ? "" : sqlReader.GetValue(6).ToString());

                    string Scale = (sqlReader.IsDBNull(7) ? "" : sqlReader.GetValue(7).ToString());
                    // If the stored code is not in the list, FindByValue gives null and IndexOf
                    // gives -1, which leaves no scale selected.
                    ListItem LstScale = cboScale.Items.FindByValue(Scale);
                    cboScale.SelectedIndex = cboScale.Items.IndexOf(LstScale);
                    // The family grid is bound only when a bill row was found, so an unknown token
                    // leaves the grid empty.
                    this.BindDataGrid(Convert.ToInt64(Session["tokenno"]));

                }





            }
            catch (Exception error)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = error.Message;
            }
            finally
            {
                // The reader is disposed in finally, so it is released even when reading a column
                // throws.
                if (sqlReader != null)
                {
                    sqlReader.Dispose();
                }
            }
        }

        private void BindRelationShip()
        {
            DataSet DropDownObj = venus.GetRelationShip();
            DropDownDataView = DropDownObj.Tables[0].DefaultView;
        }

        /// <summary>
        /// Called only on the first load. The list's value is the "code" column, which SaveBill and
        /// UpdateBill later send as Int16.
        /// </summary>
        private void BindScale()
        {

            // The reader is bound directly and disposed once binding is done.
            using (SqlDataReader sqlReader = venus.GetScale())
            {
                cboScale.DataSource = sqlReader;
                cboScale.DataValueField = "code";
                cboScale.DataTextField = "Scale";
                cboScale.DataBind();
            }
        }

        /// <summary>
        /// Fetches the members again on each call. EditItemIndex must be set before calling this,
        /// so the right row renders in edit mode.
        /// </summary>
        private void BindDataGrid(long TokenNo)
        {
            dgrdFamMembers.DataSource = venus.GetLtcAdvBillEmpFamDet(TokenNo);
            dgrdFamMembers.DataBind();
        }

        #endregion

        #region EmpFamAdding Data grid Manipulation methods
        /// <summary>
        /// The five header texts are joined and checked together before the validators. If that
        /// check fails, the grid is not refreshed.
        /// </summary>
        protected void lbtnEmpDetails_Click(object sender, System.EventArgs e)
        {


            if (!ObjSec.PreventSqlInjection(txtSanctionOrder.Text + txtSanctionDate.Text + txtBasic.Text + txtBlockYear.Text + txtAdvDrawn.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;

            }
            if (Page.IsValid)
            {
                BillTokenNo = BillInfo1.TokenNo;
                BindDataGrid(BillTokenNo);
            }
        }

        /// <summary>
        /// If a row is open for editing, any command other than Cancel or Update shows an alert and
        /// sets isEditing. That stops Edit, Delete and Add from acting in this request.
        /// </summary>
        private void CheckIsEditing(string CommandName)
        {
            if (dgrdFamMembers.EditItemIndex != -1)
            {
                if (CommandName != "Cancel" && CommandName != "Update")
                {
                    ErrorAlert("Click  Update  or  Cancel!");
                    lblMessage.Text = "Click  Update  or  Cancel!";

                    isEditing = true;
                    return;
                }
            }
        }

        /// <summary>
        /// IsAdding is cleared so that a later Update changes the stored member rather than
        /// inserting a new one.
        /// </summary>
        private void dgrdFamMembers_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (!isEditing)
            {
                ViewState["IsAdding"] = false;
                dgrdFamMembers.EditItemIndex = e.Item.ItemIndex;
                this.BindDataGrid(BillTokenNo);
            }
        }

        /// <summary>
        /// The grid is rebound from the database. A row added by lbtnEmpFamAdd_Click and not yet
        /// saved existed only in that earlier data set, so it disappears.
        /// </summary>
        private void dgrdFamMembers_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            dgrdFamMembers.EditItemIndex = -1;
            this.BindDataGrid(BillTokenNo);
        }



        /// <summary>
        /// Deletes the member whose serial is read from cell 3's text for the clicked row. Any
        /// exception, including a non-numeric cell, is shown in ErrorLabel1.
        /// </summary>
        private void dgrdFamMembers_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

            try
            {
                if (!isEditing)
                {
                    long iTokenNo = BillInfo1.TokenNo;
                    int iEmpFamSno = Convert.ToInt32(dgrdFamMembers.Items[e.Item.ItemIndex].Cells[3].Text.ToString());//Empfamsno

                    if (venus.LtcBillEmpFamDel(iTokenNo, iEmpFamSno))
                    {
                        ErrorAlert("Emp.Fam.Member :" + iEmpFamSno + " deleted successfully.");
                        lblMessage.Text = ("Emp.Fam.Member :" + iEmpFamSno + " deleted successfully.");
                    }
                }

                // After the delete, the row now at the clicked position is placed in edit mode
                // when the grid is rebound.
                dgrdFamMembers.EditItemIndex = e.Item.ItemIndex;

                this.BindDataGrid(BillTokenNo);

            }
            catch (Exception error)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = error.Message;
            }
        }


        /// <summary>
        /// Reads the edit row's controls by cell position: 3 serial, 4 name, 5 age, 6 sex, 7
        /// relationship list (its second control), 8 registration number, 9 date of birth, 10
        /// from-date, 11 amount.
        /// </summary>
        private void dgrdFamMembers_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            long iTokenNo = BillInfo1.TokenNo;
            int iEmpFamSno = Convert.ToInt16(((TextBox)e.Item.Cells[3].Controls[0]).Text.ToString());

            string sEmpFamName = ((TextBox)e.Item.Cells[4].Controls[0]).Text;
            TextBox txtAge = new TextBox();
            txtAge = (TextBox)e.Item.Cells[5].Controls[0];
            // Empty, non-numeric or out-of-range age text is taken as 0, which the age check
            // below rejects.
            short shortAge;
            int iAge = short.TryParse(txtAge.Text, out shortAge) ? shortAge : 0;

            string sSex = ((TextBox)e.Item.Cells[6].Controls[0]).Text.ToString();

            DropDownList ddl = new DropDownList();
            ddl = (DropDownList)e.Item.Cells[7].Controls[1];

            int iRelationShip = Convert.ToInt16(ddl.SelectedItem.Value);
            string sRegNo = ((TextBox)e.Item.Cells[8].Controls[0]).Text.ToString();

            TextBox txt = new TextBox();
            txt = (TextBox)e.Item.Cells[9].Controls[0];
            string dDob = txt.Text;

            TextBox txt1 = new TextBox();
            txt1 = (TextBox)e.Item.Cells[10].Controls[0];
            string dFrom = txt1.Text;
            TextBox txt2 = new TextBox();
            txt2 = (TextBox)e.Item.Cells[11].Controls[0];
            // The amount must parse as a long. If it does not, the user is alerted and the method
            // returns before the age check, leaving the row in edit mode.
            long lAmt;
            if (!long.TryParse(txt2.Text, out lAmt))
            {
                ErrorAlert("Check Amount");
                lblMessage.Text = "Check Amount";
                return;
            }


            // Only ages from 1 to 100 are accepted. For example, an empty age gives 0 and 101 is
            // too high; both show "Check Age".
            if (iAge > 0 && iAge < 101)
            {
                try
                {
                    // IsAdding is true only after lbtnEmpFamAdd_Click, so an added row is inserted
                    // and an edited row is updated.
                    if ((bool)ViewState["IsAdding"] == true)
                    {
                        if (venus.LtcBillEmpFamIns(iTokenNo, iEmpFamSno, sEmpFamName, iAge, sSex, iRelationShip, sRegNo, dDob, dFrom, lAmt))
                        {
                            ErrorAlert("Emp.Fam.Member :" + iEmpFamSno + " added successfully.");
                            lblMessage.Text = "Emp.Fam.Member :" + iEmpFamSno + " added successfully.";
                        }
                    }
                    else
                    {
                        if (venus.LtcBillEmpFamUpd(iTokenNo, iEmpFamSno, sEmpFamName, iAge, sSex, iRelationShip, sRegNo, dDob, dFrom, lAmt))
                        {
                            ErrorAlert("Emp.Fam.Member :" + iEmpFamSno + " updated successfully.");
                            lblMessage.Text = "Emp.Fam.Member :" + iEmpFamSno + " updated successfully.";
                        }
                    }



                    // Runs whether the insert or update returned true or false. The grid leaves
                    // edit mode and Save is enabled again. An exception instead disables Save.
                    dgrdFamMembers.EditItemIndex = -1;

                    BindDataGrid(BillTokenNo);
                    btnSave.Enabled = true;

                }
                catch (Exception error)
                {
                    btnSave.Enabled = false;
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = error.Message;
                }

            }//if

            else
            {
                ErrorAlert("Check Age");
                lblMessage.Text = "Check Age";
            }
        }


        /// <summary>
        /// Loads the current members, appends a placeholder row and opens that row for editing. The
        /// grid is bound directly rather than through BindDataGrid, because fetching again would
        /// lose the new row.
        /// </summary>
        protected void lbtnEmpFamAdd_Click(object sender, System.EventArgs e)
        {
            if (!ObjSec.PreventSqlInjection(txtSanctionOrder.Text + txtSanctionDate.Text + txtBasic.Text + txtBlockYear.Text + txtAdvDrawn.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;

            }
            if (!isEditing)
            {
                // A token number of 0 is treated as not entered.
                if (BillInfo1.TokenNo != 0)
                {
                    ViewState["IsAdding"] = true;

                    DataSet dsDataItem1;

                    dsDataItem1 = venus.GetLtcAdvBillEmpFamDet(Convert.ToInt64(BillInfo1.TokenNo));

                    // The first value is characters 8 to 14 of the token number's text. For
                    // example, 123456789012345 gives "9012345", which becomes 9012345. A token
                    // with fewer than 15 digits makes Substring throw. The remaining values fill
                    // the following columns in order.
                    object[] sdr = { Convert.ToInt64(BillInfo1.TokenNo.ToString().Substring(8, 7)), "0", "", "0", "M", "2", "1" ,""};
                    dsDataItem1.Tables[0].Rows.Add(sdr);
                    // The appended row is the last one, so its index is Rows.Count - 1.
                    dgrdFamMembers.EditItemIndex = dsDataItem1.Tables[0].Rows.Count - 1;

                    dgrdFamMembers.DataSource = dsDataItem1;
                    dgrdFamMembers.DataBind();

                }// tokenno
                else
                {
                    ErrorAlert("Type  TokenNumber Pl..");
                    lblMessage.Text = "Type  TokenNumber Pl..";
                }

            }//isEditing


        }
        #endregion

        #region Save / Update Button Click Event


        /// <summary>
        /// The button's current caption decides the action, compared without regard to case.
        /// Captions other than Save, Update or Pass do nothing after the input check.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";

            if (!ObjSec.PreventSqlInjection(txtSanctionOrder.Text + txtSanctionDate.Text + txtBasic.Text + txtBlockYear.Text + txtAdvDrawn.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;

            }

            String IsShow = null;
            IsShow = btnSave.Text.ToUpper();

            if (IsShow == "Save".ToUpper())
            {
                SaveBill();

            }

            if (IsShow == "Update".ToUpper())
            {
                UpdateBill();

            }

            if (IsShow == "Pass".ToUpper())
            {
                PassBill();
            }


        }

        private void SaveBill()
        {
            // The sanction date is typed as dd/MM/yyyy and rebuilt here as MM/dd/yyyy before
            // conversion, e.g. "25/12/2010" becomes "12/25/2010". A text shorter than ten
            // characters is reported and nothing is saved.
            if (txtSanctionDate.Text.Length < 10)
            {
                ErrorAlert("Sanction Date should be in dd/MM/yyyy format");
                lblMessage.Text = "Sanction Date should be in dd/MM/yyyy format";
                return;
            }
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/"
                                + txtSanctionDate.Text.Substring(0, 2) + "/"
                                + txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    bool hasRecord;
                    // The reader is closed before the insert runs. A bill is inserted only when
                    // GetLtcAdvBr finds no row for the token; if one exists, nothing is saved and
                    // no message is shown.
                    using (SqlDataReader sqlReader = venus.GetLtcAdvBr(BillInfo1.TokenNo))
                    {
                        hasRecord = sqlReader.Read();
                    }
                    if (!hasRecord)
                    {

                        // Basic pay and advance are converted with Convert.ToInt32, so non-numeric
                        // text throws. The catch below reports that in ErrorLabel1.
                        if (venus.LtcBillBrIns(Convert.ToInt64(BillInfo1.TokenNo), BillInfo1.BillTypeCode,
                            GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text, txtSanctionDate.Text,
                            Convert.ToInt32(txtBasic.Text), txtBlockYear.Text, Convert.ToInt32(txtAdvDrawn.Text), BillInfo1.BillSub1SelectedValue,
                            BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), Convert.ToInt16(cboScale.SelectedItem.Value)))
                        {
                            ErrorAlert("Bill Saved Successfully");
                            lblMessage1.Text = "Bill Saved Successfully";
                            // After a successful save, the checklist for the bill type is loaded
                            // below the form.
                            this.DisplayCheckList();

                        }
                        else
                        {
                            ErrorAlert("Error in Saving Bill");
                            lblMessage.Text = "Error in Saving Bill";

                        }
                    }//if

                }//try
                catch (Exception error)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = error.Message;
                }

            }
        }


        /// <summary>
        /// Uses the same date-length and not-in-the-future checks as SaveBill, but updates the
        /// stored bill without first checking that it exists.
        /// </summary>
        private void UpdateBill()
        {
            if (txtSanctionDate.Text.Length < 10)
            {
                ErrorAlert("Sanction Date should be in dd/MM/yyyy format");
                lblMessage.Text = "Sanction Date should be in dd/MM/yyyy format";
                return;
            }
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/"
                                + txtSanctionDate.Text.Substring(0, 2) + "/"
                                + txtSanctionDate.Text.Substring(6, 4))))
            {

                try
                {

                    if (venus.LtcBillBrUpd(Convert.ToInt64(BillInfo1.TokenNo), BillInfo1.BillTypeCode,
                        GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text, txtSanctionDate.Text,
                        Convert.ToInt32(txtBasic.Text), txtBlockYear.Text, Convert.ToInt32(txtAdvDrawn.Text), BillInfo1.BillSub1SelectedValue,
                        BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), Convert.ToInt16(cboScale.SelectedItem.Value)))
                    {
                        ErrorAlert("Bill Updated Successfully");
                        lblMessage1.Text = "Bill Updated Successfully";
                        this.DisplayCheckList();

                    }
                    else
                    {
                        ErrorAlert("Error in Updating Bill");
                        lblMessage.Text = "Error in Updating Bill";

                    }


                }//try
                catch (Exception error)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = error.Message;
                }

            }
        }

        /// <summary>
        /// A user whose type equals gAuditLevel + 1 is treated as the last audit level. For
        /// example, gAuditLevel 2 and user type 3 give that case, and the bill is blocked while
        /// objections remain.
        /// </summary>
        private void PassBill()
        {
            int userLevel = Convert.ToInt32(Session["userTypeid"]);
            int nextLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if (userLevel == nextLevel && common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, userLevel))
            {
                ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                return;

            }
            bool success = false;
            success = new CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (success)
            {
                ErrorAlert("Bill passed");
                if (userLevel == nextLevel)
                {

                    // Only at the last level are the bill's objections moved once the pass
                    // succeeds.
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }
                // The session token is cleared and the mode is reset before redirecting, so the
                // next page does not reopen this bill in passing mode.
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
        /// Single quotes become double quotes so the message cannot end the JavaScript string
        /// literal. Every alert is registered under the same type and key "change", and a later
        /// registration with the same type and key is ignored, so only the first alert of a request
        /// is shown.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            StringBuilder sbValidations = new StringBuilder();
            errMessage = errMessage.Replace("'", "\"");
            sbValidations.Append("<script language='JavaScript'>\n");
            sbValidations.Append("alert('");
            sbValidations.Append(errMessage);
            sbValidations.Append("');");
            sbValidations.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sbValidations.ToString());
        }


        /// <summary>
        /// Sets the list code from the bill type before binding. It then hides the check boxes and
        /// fills in the bill's objections.
        /// </summary>
        private void DisplayCheckList()
        {
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }

        /// <summary>
        /// Locks or unlocks the five header text boxes, the GPF combo and the add-member link
        /// together. The scale list and the grid are not changed.
        /// </summary>
        private void MakeControlsReadOnly(Boolean readOnly)
        {

            if (readOnly == true)
            {
                txtSanctionOrder.ReadOnly = true;
                txtSanctionDate.ReadOnly = true;
                txtAdvDrawn.ReadOnly = true;
                txtBasic.ReadOnly = true;
                txtBlockYear.ReadOnly = true;
                GPFNumber1.EnableCombo = false;
                lbtnEmpFamAdd.Enabled = false;
                return;
            }
            txtSanctionOrder.ReadOnly = false;
            txtSanctionDate.ReadOnly = false;
            txtAdvDrawn.ReadOnly = false;
            txtBasic.ReadOnly = false;
            txtBlockYear.ReadOnly = false;
            GPFNumber1.EnableCombo = true;
            lbtnEmpFamAdd.Enabled = true;

        }

        /// <summary>
        /// Sets widths only for the edit row. Cell 7 is skipped because its relationship list is
        /// not a TextBox at Controls[0].
        /// </summary>
        private void dgrdFamMembers_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.EditItem)
            {
                ((TextBox)e.Item.Cells[3].Controls[0]).Width = Unit.Pixel(30);
                ((TextBox)e.Item.Cells[4].Controls[0]).Width = Unit.Pixel(150);
                ((TextBox)e.Item.Cells[5].Controls[0]).Width = Unit.Pixel(30);
                ((TextBox)e.Item.Cells[6].Controls[0]).Width = Unit.Pixel(20);
                ((TextBox)e.Item.Cells[8].Controls[0]).Width = Unit.Pixel(50);
                ((TextBox)e.Item.Cells[9].Controls[0]).Width = Unit.Pixel(80);
                ((TextBox)e.Item.Cells[10].Controls[0]).Width = Unit.Pixel(80);
                ((TextBox)e.Item.Cells[11].Controls[0]).Width = Unit.Pixel(50);
            }
        }

        #endregion

    }
}
