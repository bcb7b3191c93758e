/*
 * Drives a web form for entering, updating or passing the special provident fund details of a
 * bill, where the bill is chosen by the token number in session. Each request first reads the
 * application mode from session. On first load the SPF type list is bound, then the withdrawal
 * type list for the chosen SPF type; in update or passing mode the saved record is loaded and the
 * button caption is set. The button caption is the only state btnSave_Click reads to choose save,
 * update, pass or checklist display. Results are reported through labels, a browser alert and the
 * error label control.
 */
namespace bravoDor.WebUI.audit
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Configuration;
    using System.Data.SqlClient;


    using BusinessRules;
    using DataAccess;


    using System.Text;
  
                                                                



    public partial class SpecialProvidentFund : System.Web.UI.Page
    {
      
        /// <summary>
        /// Set from Session["appmode"] by DoFormInit on every request; Page_Load tests it to decide
        /// whether the saved record is loaded.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
                      
        private bravoDor.BusinessRules.AuditBZ audit = new bravoDor.BusinessRules.AuditBZ();
        /// <summary>
        /// Used by PassBill for the last-level objection check and for moving objections after a
        /// successful pass.
        /// </summary>
        private bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();

        protected void Page_Load(object sender, EventArgs e)
        {
            // DoFormInit must run first: it sets appMode, which the mode test below reads, and it
            // redirects to login when the session holds no mode.
            DoFormInit();
            ErrorLabel1.Visible = false;
            if (!Page.IsPostBack)
            {
                // The SPF types are bound before the withdrawal types because BindTypeWD is driven
                // by the SPF type selected here, which after DataBind is the first item.
                BindSpfType();
                BindTypeWD( cboSpfType.SelectedItem.Value);

                // In update or passing mode the saved record is loaded and the caption becomes
                // Update or Pass; in any other mode the caption stays as the markup sets it.
                if (!Page.IsPostBack && appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING)
                    SetSaveButtonCaption();
            }

            // Runs after the caption step, so for a PAO session with an Auditor4 user the caption
            // is overwritten with Show Checklist and btnSave_Click then only displays the
            // checklist.
            if (!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                AppGlobal.USER_TYPE userrole = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if ((AppGlobal.USER_TYPE.Auditor4 == userrole))
                {
                    AppGlobal appUtility = new AppGlobal();
                    appUtility.HideControls4Auditor4(pnlControls);
                    btnSave.Text = "Show Checklist";
                }

            }
        }

        /// <summary>
        /// used to compare with sanction date and today's date
        /// </summary>
        /// <param name="date1"></param>
        /// <returns>bool</returns>
        public bool datecompare(DateTime date1)
        {
            // Today is formatted as text and parsed back, so it carries no time of day; a sanction
            // date equal to today compares as 0 and passes, while tomorrow compares above 0 and
            // fails.
            string today;
            today = (DateTime.Now.ToString("MM/dd/yyyy"));

            if (DateTime.Compare(date1, Convert.ToDateTime(today)) > 0)
            {
                // The message goes to both an alert and the label, and false makes the caller skip
                // its save or update.
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }

            lblMessage.Text = "";
            return true;
        }

        /// <summary>
        /// under serssion control - if not the session variable for 
        /// the session control and loading of all controls in the page
        /// </summary>
        private void DoFormInit()
        {
            // Shows today as dd/MM/yyyy, the same day-first layout the sanction date is typed in.
            todaydate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            object modeObj = Session["appmode"];
            if (modeObj == null)
            {
                // With no mode in session the user is sent to login; Response.Redirect ends the
                // response here, so appMode is not set.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (AppGlobal.APP_MODE)modeObj;
        }

        /// <summary>
        /// set Save Button Caption as Save Update Pass depending on whether  
        /// trasaction is entry,update or passing
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {                
                // The mode decides the caption, and btnSave_Click later picks its action by
                // comparing that caption text, so the captions here must match the strings it
                // compares.
                if ((int)appMode == (int)AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnSave.Text = "Save";
                    MakeControlsReadOnly(false);
                }
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    PopulateForm4spf();
                    MakeControlsReadOnly(false);
                }
               else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4spf();
                    // Passing locks the fields, so the loaded data can be reviewed but not edited.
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
        /// used to populate the Page controls in update mode - based upon - token no
        /// </summary>
        private void PopulateForm4spf()
        {
            SqlDataReader loopdr = null;
            try
            {

                // The session token selects the record; only the first row is used, columns are
                // read by position 0 to 5, and database nulls are shown as empty text.
                loopdr = this.audit.SpecialProvidentFundBRGet(Convert.ToInt64(Session["tokenno"]));
                if (loopdr.Read())
                {
                    GPFNumber1.GpfNo = (loopdr.IsDBNull(0) ? "" : (loopdr.GetString(0)));
                    GPFNumber1.GpfSuffix = (loopdr.IsDBNull(1) ? "" : (loopdr.GetString(1)));
                    txtSanctionOrder.Text = (loopdr.IsDBNull(2) ? "" : (loopdr.GetString(2)));
                    txtSanctionDate.Text = (loopdr.IsDBNull(3) ? "" : (loopdr.GetString(3)));

                    // The SPF type is selected and the withdrawal list rebound for it before
                    // column 5 is selected, because the withdrawal choices depend on the SPF type.
                    string spfId = (loopdr.IsDBNull(4) ? "" : (loopdr.GetString(4)).ToString());
                    ListItem li = cboSpfType.Items.FindByValue(spfId);
                    // A value not in the list makes FindByValue return null and IndexOf return -1,
                    // which clears the selection instead of throwing.
                    cboSpfType.SelectedIndex = cboSpfType.Items.IndexOf(li);
                    BindTypeWD(spfId);

                    String TWD = (loopdr.IsDBNull(5) ? "" : (loopdr.GetString(5)).ToString());
                    ListItem li1 = cboTypeWD.Items.FindByValue(TWD);
                    cboTypeWD.SelectedIndex = cboTypeWD.Items.IndexOf(li1);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (loopdr != null)
                {
                    // The reader is disposed in finally, so it is released even when a read fails.
                    loopdr.Dispose();
                }
            }

        }

        /// <summary>
        /// used to Bind dropdownlist of Bind Spftype
        /// </summary>
        private void BindSpfType()
        {

            SqlDataReader loopdr = null;
            try
            {                
                loopdr = this.audit.GetSpfType();
                // DataBind reads the reader through once, and the finally block then disposes it;
                // the spfid value field is what BindTypeWD and the save calls receive.
                cboSpfType.DataSource = loopdr;
                cboSpfType.DataValueField = "spfid";
                cboSpfType.DataTextField = "spftype";
                cboSpfType.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (loopdr != null)
                {
                    loopdr.Dispose();
                }
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// On Initializing Control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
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

        /// <summary>
        /// Event towhich the control passed 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cboSpfType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebinding keeps the withdrawal list in step with the chosen SPF type, and it
            // replaces any earlier withdrawal choice with the new list.
            BindTypeWD( cboSpfType.SelectedItem.Value);
        }

        /// <summary>
        /// Used to bind data Bind Type WD Dropdown
        /// </summary>
        /// <param name="spfid">spf id</param>
        private void BindTypeWD( string spfid)
        {
            SqlDataReader loopdr = null;
            try
            {
                // The withdrawal types are fetched for the given SPF id; TypeWD is the stored
                // value and WDDesc the shown text.
                loopdr = this.audit.GetTypeWD(spfid);
                cboTypeWD.DataSource = loopdr;
                cboTypeWD.DataValueField = "TypeWD";
                cboTypeWD.DataTextField = "WDDesc";
                cboTypeWD.DataBind();
            }
            catch (Exception ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (loopdr != null)
                {
                    loopdr.Dispose();
                }
            }
        }

        /// <summary>
        /// event to trigger the functions passed to its body
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Both message labels are cleared so that only this click's outcome shows.
            lblMessage.Text = "";
            lblMessage1.Text = "";
            string strBtnCaption = null;
            strBtnCaption = btnSave.Text.ToUpper();
            try
            {
                // Captions are compared upper-cased, so the action follows the text set by
                // SetSaveButtonCaption or Page_Load.
                if ((strBtnCaption == "Save".ToUpper()))
                {
                    SaveBill();
                }
                else if ((strBtnCaption == "Update".ToUpper()))
                {
                    UpdateBill();
                }
                else if ((strBtnCaption == "Pass".ToUpper()))
                {
                    PassBill();
                }
                else if ((strBtnCaption == "Show Checklist".ToUpper()))
                {
                    DisplayCheckList();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Used to save the bill
        /// </summary>
        private void SaveBill()
        {
            // The sanction date is typed as dd/MM/yyyy and rebuilt as MM/dd/yyyy before parsing.
            // For example, day 31 and month 01 become "01/31/" plus the year. Text shorter than 10
            // characters makes Substring throw, and btnSave_Click shows the error.
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    // The sanction date is sent as the typed text, not the parsed value; the token
                    // comes from the bill info control and the user type from session, narrowed to
                    // Int16.
                    bool result = this.audit.SpfMasIns(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text, txtSanctionDate.Text, cboSpfType.SelectedItem.Value, cboTypeWD.SelectedItem.Value, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());                    
                    if(!result)
                    {
                        this.ErrorAlert("Failed to save SPF Details.");
                        lblMessage.Text = "Failed to save SPF Details.";
                    }
                    else
                    {
                        this.ErrorAlert("SPF Details Saved.");
                        lblMessage1.Text = "SPF Details Saved.";
                        // After a successful save, the checklist is shown for the bill.
                        DisplayCheckList();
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
        /// Used to update the bill
        /// </summary>
        private void UpdateBill()
        {
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    // Sends the same fields as SaveBill but calls the update; a false result is
                    // reported with the same wording as a failed save.
                    bool result = this.audit.SpfBRUpt(Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text, txtSanctionDate.Text, cboSpfType.SelectedItem.Value, cboTypeWD.SelectedItem.Value, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());
                    if(!result)
                    {
                        this.ErrorAlert("Failed to save SPF Details.");
                        lblMessage.Text = "Failed to save SPF Details.";
                    }
                    else
                    {
                        this.ErrorAlert("SPF Details Updated.");
                        lblMessage1.Text = "SPF Details Updated.";
                        DisplayCheckList();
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
        /// Used to pass the bill 
        /// </summary>
        private void PassBill()
        {

            int userrole = Convert.ToInt32(Session["userTypeid"]);
            // The last audit level is one above gAuditLevel; for example, gAuditLevel 3 makes 4
            // the last level, and only a user of type 4 gets the objection check and the objection
            // move.
            int lastlevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;

            // At the last level, outstanding objections on the bill stop the pass before
            // DoBillPass is called.
            if (userrole == lastlevel && common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, userrole))
            {
                ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                return;
            }

            bool result = false;
            // DoBillPass runs on a new CommonBZ instance; a false result is reported as a missing
            // pass order.
            result = new bravoDor.BusinessRules.CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (result)
            {
                ErrorAlert("Bill passed");
                if (userrole == lastlevel)
                {
                    // Objections are moved only after a successful pass at the last level.
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }

                // Session keys are case-insensitive, so this clears the same token that
                // PopulateForm4spf reads as tokenno; the mode is then reset to update before
                // returning to the audit default page.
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
        /// Error Alert Message  
        /// </summary>
        /// <param name="errMessage">message string</param>
        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot end the single-quoted
            // JavaScript string early.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("<script language='JavaScript'>\n");
            strBuilder.Append("alert('");
            strBuilder.Append(errMessage);
            strBuilder.Append("');");
            strBuilder.Append("\n </script>");
            // Because the type and key are fixed, only the first alert registered in a request is
            // emitted; later calls with the same type and key are ignored.
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", strBuilder.ToString());
        }

        /// <summary>
        /// used to make controls ReadOnly
        /// </summary>
        /// <param name="readOnly">readonly status</param>
        private void MakeControlsReadOnly(bool readOnly)
        {
            // True locks the text boxes, the SPF type list and the GPF combo for passing; false
            // unlocks them for entry and update.
            if (readOnly)
            {
                txtSanctionOrder.ReadOnly = true;
                txtSanctionDate.ReadOnly = true;
                cboSpfType.Enabled = false;
                cboTypeWD.Enabled = false;
                GPFNumber1.EnableCombo = false;
            }
            else
            {
                txtSanctionOrder.ReadOnly = false;
                txtSanctionDate.ReadOnly = false;
                cboSpfType.Enabled = true;
                cboSpfType.Enabled = true;
                GPFNumber1.EnableCombo = true;
            }
        }

        /// <summary>
        /// used to display the checklist for the managing the bill
        /// </summary>
        private void DisplayCheckList()
        {
            // ListCode is set from the bill type before the grid is bound, so the grid loads the
            // checklist for this bill type; objections are filled last.
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }

        #endregion
    }
}
