/*
 * Runs a web form where a bill's EL record is entered, updated or passed: a GPF number and suffix,
 * a name, a sanction order and date, and EL and ELPA days and amounts. Each request reads the mode
 * from Session["appmode"]; on the first request in update or passing mode the form is filled from
 * the stored record and given a button caption. btnsave_Click then routes on that caption to
 * saving, updating, passing or showing the checklist. The code needs these session keys set before
 * the page runs: appmode, gPaoSto, userTypeid, userid, tokenno and gAuditLevel.
 */
namespace bravoDor.WebUI.audit
{
    using bravoDor.BusinessRules;
    using bravoDor.WebUI.UserControls;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    public class EL : Page
    {
        /// <summary>
        /// Gives PassBill the last-level objection check and moves objections after a bill passes;
        /// DoBillPass itself runs on a fresh CommonBZ instance.
        /// </summary>
        private CommonBZ common = new CommonBZ();
        /// <summary>
        /// Set again by DoFormInit on every request, because a field is not kept between postbacks.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        protected Button btnSave;
        protected BillInfo BillInfo1;
        protected CheckList CheckList1;
        protected CompareValidator cfvELPAAmount;
        protected CompareValidator cfvELPADays;
        protected CompareValidator cfvElAmount;
        protected CompareValidator cfvElDays;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        protected GPFNumber GPFNumber1;
        protected ImageButton ImageButton1;
        protected Label lblELPAamt;
        protected Label lblELPAdays;
        protected Label lblElAmount;
        protected Label lblElDays;
        protected Label lblMessage;
        protected Label lblMessage1;
        protected Label lblName;
        protected Label lblSanctionDate;
        protected Label lblSanctionOrderNo;
        protected PlaceHolder PlaceHolder1;
        private PensionBZ pension = new PensionBZ();
        protected RegularExpressionValidator Regularexpressionvalidator1;
        protected RequiredFieldValidator rfvELAmount;
        protected RequiredFieldValidator rfvELDays;
        protected RequiredFieldValidator rfvSanctionDate;
        protected RequiredFieldValidator rfvSanctionOrder;
        protected Panel pnlControls;
        protected TextBox todaydate;
        protected TextBox txtELPAAmount;
        protected TextBox txtELPADays;
        protected TextBox txtElAmount;
        protected TextBox txtElDays;
        protected TextBox txtName;
        protected TextBox txtSanctionDate;
        protected TextBox txtSanctionOrderNo;
        protected TopHeader TopHeader1;
        /// <summary>
        /// Strips the time of day from now by formatting it as MM/dd/yyyy and parsing it back, so a
        /// sanction date of today compares equal and passes. On a later date it shows the message
        /// as both an alert and label text and returns false. On success it clears the label.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            string strDate= System.DateTime.Now.ToString("MM/dd/yyyy");
            DateTime today = System.Convert.ToDateTime(strDate);            
            if (DateTime.Compare(date1, today) > 0)
            {
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            lblMessage.Text = "";
            return true;
        }
        /// <summary>
        /// Takes the bill type code from BillInfo1 and loads the checklist grid for it with its
        /// checkboxes hidden. Bill objections are filled in after the grid is bound.
        /// </summary>
        private void DisplayCheckList()
        {
            this.CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            this.CheckList1.BindDataGrid();
            this.CheckList1.ToHideCheckBox();
            this.CheckList1.FillBillObjections();
        }
        /// <summary>
        /// If the session has lost appmode, the user is sent back to login and appMode keeps its
        /// default value.
        /// </summary>
        private void DoFormInit()
        {
            this.todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            object objAppMode = base.Session["appmode"];
            if (objAppMode == null)
            {
                base.Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
            }
            else
            {
                this.appMode = (AppGlobal.APP_MODE)objAppMode;
            }
        }
        /// <summary>
        /// Single quotes become double quotes because the message is placed inside a single-quoted
        /// JavaScript string. Every alert is registered under the same type and key "change", so
        /// only the first alert registered in a request is emitted.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder builder = new StringBuilder();
            builder.Append("<script language='JavaScript'>\n");
            builder.Append("alert('");
            builder.Append(errMessage);
            builder.Append("');");
            builder.Append("\n </script>");
            base.ClientScript.RegisterStartupScript(base.GetType(), "change", builder.ToString());
        }
        private void InitializeComponent()
        {
        }
        /// <summary>
        /// Passing mode calls this with true so the auditor sees the record but cannot edit it;
        /// process and update modes call it with false.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                this.GPFNumber1.EnableCombo = false;
                this.txtName.ReadOnly = true;
                this.txtSanctionOrderNo.ReadOnly = true;
                this.txtSanctionDate.ReadOnly = true;
                this.txtElDays.ReadOnly = true;
                this.txtElAmount.ReadOnly = true;
                this.txtELPADays.ReadOnly = true;
                this.txtELPAAmount.ReadOnly = true;
            }
            else
            {
                this.GPFNumber1.EnableCombo = true;
                this.txtName.ReadOnly = false;
                this.txtSanctionOrderNo.ReadOnly = false;
                this.txtSanctionDate.ReadOnly = false;
                this.txtElDays.ReadOnly = false;
                this.txtElAmount.ReadOnly = false;
                this.txtELPADays.ReadOnly = false;
                this.txtELPAAmount.ReadOnly = false;
            }
        }
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden on each request, so an error shows only during the request that set it.
            this.ErrorLabel1.Visible = false;
            this.DoFormInit();
            // Update and passing modes fill the form only on the first request, so a postback
            // keeps what the clerk edited and the caption set for the auditor below.
            if (!this.Page.IsPostBack && ((this.appMode == AppGlobal.APP_MODE.BILL_UPDATE) || (this.appMode == AppGlobal.APP_MODE.BILL_PASSING)))
            {
                this.SetSaveButtonCaption();
            }
            // Runs after the mode caption is set, so for an Auditor4 user in PAO it replaces that
            // caption with "Show Checklist". The gPaoSto value is compared trimmed and in upper
            // case.
            if (!this.Page.IsPostBack && (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO"))
            {
                AppGlobal.USER_TYPE userType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor4 == userType)
                {
                    AppGlobal obj = new AppGlobal();
                    obj.HideControls4Auditor4(this.pnlControls);
                    this.btnSave.Text = "Show Checklist";
                }
            }
        }
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // The "lookup" flag in view state lets the lookup load only once. After the first
            // click sets it to "Y", later clicks on the page do nothing.
            string qry = (string)this.ViewState["lookup"];
            if ((qry == "") || (qry == "N") || (qry == null))
            {
                string gpfNo = this.GPFNumber1.GpfNo;
                string gpfSuffix = this.GPFNumber1.GpfSuffix;
                string[] paramValues = new string[] { gpfNo, gpfSuffix };
                // The grid is loaded from the stored procedure "GetELDetails", with the GPF number
                // and suffix currently shown as its parameters.
                LookUp child = (LookUp)this.Page.LoadControl("../UserControls/LookUp.ascx");
                this.PlaceHolder1.Controls.Add(child);
                child.procedureName = "GetELDetails";
                child.paramValues = paramValues;
                child.Visible = true;
                child.BindDataGrid();
                this.ViewState["lookup"] = "Y";
            }
        }
        private void PassBill()
        {
            // A user type one above the session's audit level marks the last audit level. For
            // example, with gAuditLevel 2 a user of type 3 is the last level, and only that user
            // is checked for objections and has objections moved after passing.
            int userTypeid = System.Convert.ToInt32(Session["userTypeid"]);
            int audLevel = System.Convert.ToInt32(Session["gAuditLevel"]) + 1;

            // At the last level, a true result from CheckLastLevelAuditBillPass stops the pass
            // before DoBillPass runs.
            if ((userTypeid == audLevel) && (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, userTypeid) == true))
            {
                ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                return;
            }            

            Boolean billpass = false;
            billpass = new CommonBZ().DoBillPass(BillInfo1.TokenNo, System.Convert.ToInt16(Session["userTypeid"]));

            if (billpass)
            {
                ErrorAlert("Bill passed");

                if (userTypeid == audLevel)
                {
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }

                // After a pass, the token is cleared and the mode is reset to update before the
                // redirect, so the next bill opens in update mode.
                Session["Tokenno"] = "";
                Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx");
            }
            else
            {
                // A false result from DoBillPass is shown as a missing pass order, and the user
                // stays on the page.
                ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");

                lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing"; 
            }
        }
        
        private void PopulateForm4EL()
        {
            // The record is keyed by Session["tokenno"], and only the first row is read. The
            // reader's column order sets the order of the fields: GPF number, suffix, name, order
            // number, date, EL days, EL amount, ELPA days, ELPA amount. A DB null becomes empty
            // text.
            using (SqlDataReader drRecords = this.pension.ELGet(System.Convert.ToInt64(Session["tokenno"])))
            {
                try
                {
                    if (drRecords.Read())
                    {
                        this.GPFNumber1.GpfNo = drRecords.IsDBNull(0) ? "" : drRecords.GetString(0);
                        this.GPFNumber1.GpfSuffix = drRecords.IsDBNull(1) ? "" : drRecords.GetString(1);
                        this.txtName.Text = drRecords.IsDBNull(2) ? "" : drRecords.GetString(2);
                        this.txtSanctionOrderNo.Text = drRecords.IsDBNull(3) ? "" : drRecords.GetString(3);
                        // The date is stored as the dd/MM/yyyy text the save path wrote, so it
                        // comes back in the layout the save path slices.
                        this.txtSanctionDate.Text = drRecords.IsDBNull(4) ? "" : drRecords.GetValue(4).ToString();
                        this.txtElDays.Text = drRecords.IsDBNull(5) ? "" : drRecords.GetValue(5).ToString();
                        this.txtElAmount.Text = drRecords.IsDBNull(6) ? "" : drRecords.GetValue(6).ToString();
                        this.txtELPADays.Text = drRecords.IsDBNull(7) ? "" : drRecords.GetValue(7).ToString();
                        this.txtELPAAmount.Text = drRecords.IsDBNull(8) ? "" : drRecords.GetValue(8).ToString();
                    }
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }
        private void SaveBill()
        {
            // One EL record is allowed per GPF number and suffix. If one already exists, nothing
            // is saved and the user is sent to the lookup.
            if (this.pension.CheckELRecexists(this.GPFNumber1.GpfNo, this.GPFNumber1.GpfSuffix) == true)
            {
                ErrorAlert("Data Already Exists..Click Lookup to view Details");
                lblMessage.Text = "Data Already Exists..Click Lookup to view Details";
                return;
            }
            // The date is typed as dd/MM/yyyy and rebuilt as MM/dd/yyyy before parsing. For
            // example, "25/03/2024" becomes "03/25/2024". Text shorter than ten characters throws
            // here, outside the inner try, and the error is caught in btnsave_Click.
            if (this.datecompare(System.Convert.ToDateTime(this.txtSanctionDate.Text.Substring(3, 2) + "/" + this.txtSanctionDate.Text.Substring(0, 2) + "/" + this.txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    // The day and amount boxes go through Convert.ToInt32, so non-numeric or empty
                    // text throws into the catch below. The constant 4, the bill sub-type
                    // selections, the user type and the user id are passed as they are.
                    if (this.pension.ELIns(System.Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtName.Text, txtSanctionOrderNo.Text, txtSanctionDate.Text, System.Convert.ToInt32(txtElDays.Text), System.Convert.ToInt32(txtElAmount.Text), System.Convert.ToInt32(txtELPADays.Text), System.Convert.ToInt32(txtELPAAmount.Text), 4, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, System.Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString()))
                    {
                        ErrorAlert("Data Saved");
                        lblMessage1.Text = "Data Saved";
                        // After a successful save the bill's checklist appears on the same page,
                        // without a redirect.
                        DisplayCheckList();
                    }
                    else
                    {
                        ErrorAlert("Error in Saving Data ");
                        lblMessage.Text = "Error in Saving Data ";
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
        /// The caption set here is what btnsave_Click later matches on. In update and passing modes
        /// the stored record is loaded first, and the passing branch also locks the fields.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                if (this.appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    this.btnSave.Text = "Save";
                    this.MakeControlsReadOnly(false);
                }
                else if (this.appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    this.btnSave.Text = "Update";
                    this.PopulateForm4EL();
                    this.MakeControlsReadOnly(false);
                }
                else if (System.Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    this.btnSave.Text = "Pass";
                    this.PopulateForm4EL();
                    this.MakeControlsReadOnly(true);
                }
            }
            catch (Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
        }
        /// <summary>
        /// This path has the same date slicing and number conversion as SaveBill, but it skips the
        /// duplicate check because the record already exists for this token.
        /// </summary>
        private void UpdateBill()
        {
            if (this.datecompare(System.Convert.ToDateTime(this.txtSanctionDate.Text.Substring(3, 2) + "/" + this.txtSanctionDate.Text.Substring(0, 2) + "/" + this.txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    if (this.pension.ELUpt(System.Convert.ToInt64(BillInfo1.TokenNo), GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtName.Text, txtSanctionOrderNo.Text, txtSanctionDate.Text, System.Convert.ToInt32(txtElDays.Text), System.Convert.ToInt32(txtElAmount.Text), System.Convert.ToInt32(txtELPADays.Text), System.Convert.ToInt32(txtELPAAmount.Text), 4, BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, System.Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString()))
                    {
                        ErrorAlert("Data Updated");
                        lblMessage1.Text = "Data Updated";
                        DisplayCheckList();
                    }
                    else
                    {
                        ErrorAlert("Error in Updating Data ");
                        lblMessage.Text = "Error in Updating Data ";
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
        /// The action is picked by comparing the button caption without regard to case. A caption
        /// that matches none of the four does nothing. Any exception raised before an inner handler
        /// catches it, such as a bad sanction date, ends up in ErrorLabel1.
        /// </summary>
        protected void btnsave_Click(object sender, EventArgs e)
        {
            this.lblMessage.Text = "";
            string btnCaption = null;
            btnCaption = this.btnSave.Text.ToUpper();
            try
            {
                if (btnCaption == ("Save".ToUpper()))
                {
                    this.SaveBill();
                }
                else if (btnCaption == ("Update".ToUpper()))
                {
                    this.UpdateBill();
                }
                else if (btnCaption == ("Pass".ToUpper()))
                {
                    this.PassBill();
                }
                else if (btnCaption == ("Show Checklist".ToUpper()))
                {
                    this.DisplayCheckList();
                }
            }
            catch (Exception exc)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exc.Message;
            }
        }
    }
}
