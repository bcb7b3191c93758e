/*
 * Runs the web form for entering, updating, passing or viewing the checklist of a pension FA bill,
 * with the mode read from the session on each request. On first load the festival list is bound.
 * In update or passing mode, the stored record for the session's token number then fills the form,
 * and the save button's caption is set to match the mode. That caption is kept in view state, and
 * btnSave_Click dispatches on it at later postbacks, so it carries the mode between requests.
 * Saving, updating and passing call the pension and common business objects and report through a
 * script alert, labels and the error label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.audit
{
    public partial class PensionFa : System.Web.UI.Page
    {
        #region Variables
        /// <summary>
        /// Business object behind the festival list and the read, insert and update of the pension
        /// FA record. A new one is created with each page instance, so with each request.
        /// </summary>
        PensionBZ pension = new PensionBZ();
        /// <summary>
        /// Used by PassBill for the last-level objection check and to move objections once a bill
        /// is passed.
        /// </summary>
        CommonBZ common=new CommonBZ();
        /// <summary>
        /// Set by DoFormInit from Session["appmode"] at the start of every Page_Load; each mode
        /// test in this page reads it after that.
        /// </summary>
        private AppGlobal.APP_MODE appMode;       
        #endregion

        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs first so that appMode is set, or the user is sent to the login page, before any
            // mode test below.
            DoFormInit();            
            ErrorLabel1.Visible = false;
            if (!this.IsPostBack)
            {
                // Bound only on first load, since the items then persist in view state. It must
                // come before the population below, which selects a festival by index and so needs
                // the items in place.
                BindFestival();
            }
            // On first load only, in update or passing mode, the form is populated and the
            // caption set; later postbacks keep the caption from view state.
            if ((!this.IsPostBack) && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
                SetSaveButtonCaption();

            // Needs Session["gPaoSto"] to be set, or this line throws. The block runs after the
            // caption was set, so for Auditor4 the "Show Checklist" caption replaces Update or
            // Pass, and btnSave_Click then only shows the checklist.
            if (!this.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                AppGlobal.USER_TYPE postid = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor4 == postid)
                {
                    AppGlobal ag = new AppGlobal();
                    // Hides the entry controls held in pnlControls for this user type.
                    ag.HideControls4Auditor4(pnlControls);
                    btnSave.Text = "Show Checklist";
                }
            }
        }        
        #endregion

        #region Methods
        /// <summary>
        /// Reads the mode from the session. Response.Redirect with one argument ends the response,
        /// so when the entry is missing no later step of the request runs.
        /// </summary>
        private void DoFormInit()
        {
            Object postvalue;
            postvalue = Session["appmode"];
            if (postvalue == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }

            appMode = (AppGlobal.APP_MODE)postvalue;
        }
        /// <summary>
        /// Maps the mode to a caption and to whether the inputs can be edited; the update and
        /// passing branches also fill the form from the stored record. Any exception is shown in
        /// the error label rather than thrown.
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
                    PopulateForm4PensionFa();
                    MakeControlsReadOnly(false);
                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4PensionFa();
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
        /// Loads the record for the session's token number and fills the form from the first row
        /// only; a NULL column becomes an empty string. If there is no row, the inputs are left as
        /// they are.
        /// </summary>
        private void PopulateForm4PensionFa()
        {
            SqlDataReader dr = null;
            try
            {
                dr = pension.PensionFaGet(Convert.ToInt64(Session["tokenno"]));
                if (dr.Read())
                {
                    txtPpoNo.Text = (dr.IsDBNull(0) ? "" : dr.GetString(0));
                    txtName.Text = (dr.IsDBNull(1) ? "" : dr.GetString(1));

                    string bankBranchCode = (dr.IsDBNull(2) ? "" : dr.GetString(2));
                    // The bank code is the first six characters of the branch code. A branch code
                    // shorter than six characters, including the empty one from a NULL column,
                    // throws here, and the catch shows the message.
                    Bank1.BankCode = bankBranchCode.Substring(0, 6);
                    Bank1.BankBranchCode = bankBranchCode;

                    string festivalCode = (dr.IsDBNull(3) ? "" : Convert.ToInt32(dr.GetValue(3)).ToString());
                    // The stored code becomes a list index by subtracting one, so code 3 selects
                    // index 2, the third item. This holds only while the festival list is bound in
                    // code order starting at 1. A NULL code gives an empty string, which
                    // Convert.ToInt32 rejects, so the catch shows the error.
                    cboFestival.SelectedIndex = Convert.ToInt32(festivalCode) - 1;
                    // Keeps the loaded PPO number in the session; btnSave_Click refreshes it from
                    // the text box before each action.
                    Session["USRPPONO"] = txtPpoNo.Text.ToString();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // The reader is disposed on every path, including when Read or a conversion
                // throws.
                if (dr != null)
                    dr.Dispose();
            }
        }
        /// <summary>
        /// True locks the PPO number, name, bank, branch and festival inputs for passing; false
        /// reopens them.
        /// </summary>
        private void MakeControlsReadOnly(Boolean readOnly)
        {
            if (readOnly)
            {
                txtPpoNo.ReadOnly = true;
                txtName.ReadOnly = true;
                Bank1.BankEnable = false;
                Bank1.BranchEnable = false;
                cboFestival.Enabled = false;
            }
            else
            {
                txtPpoNo.ReadOnly = false;
                txtName.ReadOnly = false;
                Bank1.BankEnable = true;
                Bank1.BranchEnable = true;
                cboFestival.Enabled = true;
            }
        }
       
        /// <summary>
        /// Binds the festival drop-down from the reader, with FestivalCode as each item's value and
        /// FestivalName as its text. A failure is shown in the error label, and the reader is
        /// disposed either way.
        /// </summary>
        private void BindFestival()
        {
            SqlDataReader dr = null;
            try
            {                    
                dr = pension.GetFestival();
                cboFestival.DataSource = dr;
                cboFestival.DataValueField = "FestivalCode";
                cboFestival.DataTextField = "FestivalName";
                cboFestival.DataBind();                    
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }
             
        override protected void OnInit(EventArgs e)
        {           
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
           
        }
        /// <summary>
        /// Inserts the bill from the form and from BillInfo1, with the user type and user id taken
        /// from the session. On success the checklist is shown; a false result is reported by an
        /// alert and lblMessage.
        /// </summary>
        private void SaveBill()
        {
            try
            {
               
                bool result = pension.PensionFaIns(Convert.ToInt64(BillInfo1.TokenNo), 
                                                txtPpoNo.Text,
                                                txtName.Text,
                                                Bank1.BankBranchCode, 
                                                cboFestival.SelectedItem.Value, 
                                                5, 
                                                BillInfo1.BillSub1SelectedValue,
                                                BillInfo1.BillSub2SelectedValue,
                                                Convert.ToInt16(Session["userTypeid"]),
                                                Session["userid"].ToString());
                if (result)
                {
                    ErrorAlert("Data Saved");
                    lblMessage1.Text = "Data Saved";
                    DisplayCheckList();
                }
                else
                {
                    ErrorAlert("Error in Saving Pensioner FA Details ");
                    lblMessage.Text = "Error in Saving Pensioner FA Details ";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Same call shape as SaveBill but updates the existing record, and it reports through the
        /// same alert, labels and checklist display.
        /// </summary>
        private void UpdateBill()
        {
            try
            {
                bool result = pension.PensionFaUpt(Convert.ToInt64(BillInfo1.TokenNo),
                                                txtPpoNo.Text,
                                                txtName.Text,
                                                Bank1.BankBranchCode,
                                                cboFestival.SelectedItem.Value,
                                                5,
                                                BillInfo1.BillSub1SelectedValue,
                                                BillInfo1.BillSub2SelectedValue,
                                                Convert.ToInt16(Session["userTypeid"]),
                                                Session["userid"].ToString());
                if (result)
                {
                    ErrorAlert("Data Updated");
                    lblMessage1.Text = "Data Updated";
                    DisplayCheckList();
                }
                else
                {
                    ErrorAlert("Error in Updating Pensioner FA Details ");
                    lblMessage.Text = "Error in Updating Pensioner FA Details ";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Passes the bill at the current user's level. lastLevel is the session's audit level plus
        /// one, so gAuditLevel 3 gives 4. Only a user whose type id equals lastLevel gets the
        /// objection check first and has the objections moved after the pass.
        /// </summary>
        private void PassBill()
        {
            int login = Convert.ToInt32(Session["userTypeid"]);
            int lastLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;

            // At the last level, an existing objection blocks the pass, and the method returns
            // before DoBillPass is called.
            if (login == lastLevel && common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, login))
            {
                ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                return;
            }

            bool result = false;
            CommonBZ commonBZ = new CommonBZ();
            result = commonBZ.DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (result)
            {
                ErrorAlert("Bill passed");
                if (login == lastLevel)
                {
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }
                // The token is cleared and the mode reset to update before the redirect; the
                // redirect ends the response, so nothing after it runs.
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
        /// Shows a browser alert on the next render. Single quotes become double quotes so the text
        /// cannot end the JavaScript string literal early. Because the key "change" is fixed, only
        /// the first alert registered in a request is emitted; later calls with the same type and
        /// key are ignored.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }
        #endregion

        #region Control_Events

        /// <summary>
        /// Dispatches on the caption set on first load and kept in view state, comparing
        /// upper-cased text; a caption matching none of the four does nothing. The PPO number is
        /// stored in the session before any action runs.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            string saveButtonCaption = null;
            saveButtonCaption = btnSave.Text.ToUpper();
            Session["USRPPONO"] = txtPpoNo.Text.ToString();
            if (saveButtonCaption == "Save".ToUpper())
            {
                SaveBill();
            }
            else if (saveButtonCaption == "Update".ToUpper())
            {
                UpdateBill();
            }
            else if (saveButtonCaption == "Pass".ToUpper())
            {
                PassBill();
            }
            else if (saveButtonCaption == "Show Checklist".ToUpper())
            {
                DisplayCheckList();
            }
        }

        private void lbtnLookUp_Click(object sender, EventArgs e)
        {
          

        }
        /// <summary>
        /// Toggles the lookup grid on alternate clicks using the view-state flag "lookup". When the
        /// flag is empty, missing or "N", the LookUp user control is loaded into PlaceHolder1 and
        /// runs "LookUpPensionFa" with the entered PPO number as its only parameter, and the flag
        /// is set to "Y". The next click only sets "N". A dynamically added control is not
        /// recreated on postback, so the lookup is gone after that click.
        /// </summary>
        protected void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string LookUp = (string)ViewState["lookup"];
            if (LookUp == "" || LookUp == "N" || LookUp == null)
            {
                string ppono = this.txtPpoNo.Text;
                string[] values = new string[] { ppono };
                string usercontrol = "../UserControls/LookUp.ascx";
                UserControls.LookUp WUC_Lookup = (UserControls.LookUp)Page.LoadControl(usercontrol);
                PlaceHolder1.Controls.Add(WUC_Lookup);
                WUC_Lookup.procedureName = "LookUpPensionFa";
                WUC_Lookup.paramValues = values;
                WUC_Lookup.Visible = true;
                WUC_Lookup.BindDataGrid();
                ViewState["lookup"] = "Y";
            }
            else
            {
                ViewState["lookup"] = "N";
            }
        }
        /// <summary>
        /// ListCode must be set from the bill type before BindDataGrid. The list is then shown
        /// without check boxes and with the bill's objections filled in.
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
