/*
 * Records a refund amount against an audited bill and lets the user save, update or pass it from a
 * single button. On the first load the page reads the session mode. In update and pass modes it
 * sets the button caption and read-only state. For Auditor4 users in a PAO session it hides the
 * input panel and switches the caption to show the checklist, and it then prefills the amount from
 * the stored refund for the session token. The caption set at load is the only thing the click
 * handler uses to choose an action, so it decides what a postback does.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.audit
{
    public class Refund : System.Web.UI.Page
    {
        #region DECLARATION SECTION
        /// <summary>
        /// Record type code sent as the last argument of both RefundIns and RefundUpt.
        /// </summary>
        public string TYPE = "R";
        /// <summary>
        /// Filled from Session["appmode"] by DoFormInit at the start of every request, before
        /// anything else reads it.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        private AuditBZ bz = new AuditBZ();

        private long ChallanNo;
        private CommonBZ common=new CommonBZ();

        protected TopHeader TopHeader1;
        protected BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected System.Web.UI.WebControls.Label lblAmount;
        protected System.Web.UI.WebControls.TextBox txtAmount;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected CheckList CheckList1;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        #endregion
        #region EVENTS SECTION

        /// <summary>
        /// The order matters: DoFormInit must run first because both the mode test and
        /// SetSaveButtonCaption read appMode.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no mode in the session the user is sent to the login page and the rest of the
            // handler does not run.
            DoFormInit();
            BindFinancialYear();
            GetTokenYearStocode();
            // Hidden on each request; any handler that fails later in the same request makes it
            // visible again with the exception text.
            ErrorLabel1.Visible = false;

            // In update and pass modes the form is filled and the caption set on the first load
            // only, so the user's edits and the Auditor4 caption are not overwritten on postback.
            if (!(this.Page.IsPostBack) && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                SetSaveButtonCaption();
            }
            if (!(this.Page.IsPostBack))
            {
                // The value is upper-cased and trimmed first, so a stored " pao " also matches.
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    AppGlobal.USER_TYPE userTypeid = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == userTypeid)
                    {
                        AppGlobal ag = new AppGlobal();
                        ag.HideControls4Auditor4(this.pnlControls);
                        // This overrides whatever caption SetSaveButtonCaption set, so for these
                        // users a click only shows the checklist.
                        this.btnSave.Text = "Show Checklist";
                    }
                }


                // The prefill runs in every mode on the first load, including process mode, where
                // SetSaveButtonCaption was not called.
                GetGrossAmount();
            }
        }

        #endregion

       

        #region BINDING SECTION
        private void BindFinancialYear()
        {
        }
        #endregion

        #region GENERAL SECTION
        private void GetTokenYearStocode()
        {
        }


        #endregion
        #region OVERRIDED EVENTS SECTION
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            // The designer wiring runs before the base Init events fire.
            base.OnInit(e);
        }
		
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// 
        private void InitializeComponent()
        {

        }
        #endregion
        private void DoFormInit()
        {
            // The session holds a boxed APP_MODE, which the cast below unboxes; a value of another
            // type would throw InvalidCastException.
            object userWise = Session["appmode"];
            if (userWise == null)
            {
                // Response.Redirect(string) ends the response with a ThreadAbortException, so the
                // request stops here.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;

            }
            else
            {
                appMode = (AppGlobal.APP_MODE)userWise;
            }

        }
        /// <summary>
        /// Maps appMode to the caption and read-only state; btnSave_Click later dispatches on that
        /// caption alone.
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
                    PopulateForm4Refund();
                    MakeControlsReadOnly(false);
                }
                else if (System.Convert.ToInt32(Session["appmode"]) == System.Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4Refund();
                    MakeControlsReadOnly(true);
                }
            }
            catch (Exception ex)
            {
                // Errors from loading the form are shown in the label instead of failing the page.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void PopulateForm4Refund()
        {

        }

        /// <summary>
        /// The amount is parsed with ToInt64, so an entry such as "12.50" throws FormatException
        /// before RefundIns is called; btnSave_Click catches it and shows it in the error label.
        /// </summary>
        public void SaveRecord()
        {

            if (bz.RefundIns(System.Convert.ToInt64(BillInfo1.TokenNo), System.Convert.ToInt64(txtAmount.Text), (this.BillInfo1.BillSub1SelectedValue),
                (this.BillInfo1.BillSub2SelectedValue), (System.Convert.ToInt16(Session["userTypeid"])), (Session["userid"].ToString()),TYPE))
            {
                ErrorAlert("Saved successfully...");
                this.lblMessage1.Text = "Saved successfully.";
                // On success the checklist is bound so the user can go on to the bill objections.
                DisplayCheckList();
            }
            else
            {
                ErrorAlert("Saving failed...");
                this.lblMessage.Text = "Saving failed...";
            }
        }

        public void UpdateRecord()
        {
            // Takes the same arguments in the same order as RefundIns; only the business call and
            // the messages differ.
            if (bz.RefundUpt(System.Convert.ToInt64(BillInfo1.TokenNo), System.Convert.ToInt64(txtAmount.Text), (this.BillInfo1.BillSub1SelectedValue),
                (this.BillInfo1.BillSub2SelectedValue), (System.Convert.ToInt16(Session["userTypeid"])), (Session["userid"].ToString()),TYPE))
            {
                ErrorAlert("Updated successfully.");
                this.lblMessage1.Text = "Updated successfully.";
                DisplayCheckList();
            }
            else
            {
                ErrorAlert("Updation failed...");
                this.lblMessage.Text = "Updation failed...";
            }
        }

        #region "Button Events"


        /// <summary>
        /// The caption comparison ignores case; a caption that matches none of the four branches
        /// does nothing.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // Clears the failure text left over from an earlier click.
            this.lblMessage.Text = null;
            try
            {

                if (this.btnSave.Text.ToUpper() == "Save".ToUpper())
                {
                    SaveRecord();
                }
                else if (this.btnSave.Text.ToUpper() == "Update".ToUpper())
                {
                    UpdateRecord();
                }
                else if (this.btnSave.Text.ToUpper() == "Pass".ToUpper())
                {
                    PassBill();
                }
                else if (this.btnSave.Text.ToUpper() == "Show Checklist".ToUpper())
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

        private void PassBill()
        {
            //Auditor 3 - Check Last Level Audit Bill Objections
            int usertypeid = Convert.ToInt32(Session["userTypeid"]);
            // The user counts as the last audit level when their type id equals the session audit
            // level plus one; with gAuditLevel 2, only user type 3 is checked for open objections
            // here and has its objections moved after passing.
            int AuditLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if (usertypeid == (AuditLevel))
            {
                if (common.CheckLastLevelAuditBillPass(this.BillInfo1.TokenNo, usertypeid))                
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                 }
            }


            Boolean flg = false;
            // A false result falls through to the message below about the pass order.
            flg = new CommonBZ().DoBillPass(this.BillInfo1.TokenNo, (System.Convert.ToInt16(Session["userTypeid"])));
            if (flg)
            {
                ErrorAlert("Bill passed");
                if (usertypeid == (AuditLevel))
                {
                    common.MovePassedBillObjections(this.BillInfo1.TokenNo);
                }
                // The token is cleared and the mode reset to update before redirecting, so the
                // audit default page does not start on the bill that was just passed.
                Session["Tokenno"] = "";
                Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx");
                return;
            }
            ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
            this.lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
        }
        #endregion
        private void ClearForm()
        {
            this.txtAmount.Text = null;
        }

        #region FORM LEVEL METHODS
        /// <summary>
        /// Only txtAmount is affected; the other BillInfo1 fields are left as they are.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {

                this.txtAmount.ReadOnly = true;

            }
            else
            {

                this.txtAmount.ReadOnly = false;

            }
        }

        private void DisplayCheckList()
        {
            try
            {
                // The bill type code is assigned first, then the grid is bound, and the checkbox
                // hiding and objection fill come after the bind.
                CheckList1.ListCode = this.BillInfo1.GetBillTypeCode4Query();
                CheckList1.BindDataGrid();
                CheckList1.ToHideCheckBox();
                CheckList1.FillBillObjections();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the text cannot end the JavaScript string
            // literal; "can't" is sent as can"t.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            strBuilder.Append("<script language='JavaScript'>\n");
            strBuilder.Append("alert('");
            strBuilder.Append(errMessage);
            strBuilder.Append("');");
            strBuilder.Append("\n </script>");
            // The script is registered under the key "change" with the page type, so only the
            // first alert registered in a request is emitted.
            this.ClientScript.RegisterStartupScript(GetType(), "change", strBuilder.ToString());
        }
        #endregion

       
        #region Component Designer generated code
        private long GetFullChallanNo()
        {
            string ch =null;
            ch = ch.PadLeft(6, '0');
            return System.Convert.ToInt64(ch);
        }
   
        #endregion

        protected void txtChallanNO_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the refund rows for the session token into a DataTable and copies the Amount of
        /// the first row into the text box. With no rows the box is left unchanged, and any
        /// exception is swallowed, so a missing token or a failed query also leaves it unchanged.
        /// </summary>
        private void GetGrossAmount()
        {
            try
            {
                SqlDataReader mySqlDataReader = null;

                 mySqlDataReader =  bz.RefundAmountGet(Session["Tokenno"].ToString());
                System.Data.DataTable dtTemp = new DataTable();
                dtTemp.Load(mySqlDataReader);
                if (dtTemp.Rows.Count >= 1)
                {
                    this.txtAmount.Text = dtTemp.Rows[0]["Amount"].ToString();

                }
            }
            catch
            { }
        }
    }
}
