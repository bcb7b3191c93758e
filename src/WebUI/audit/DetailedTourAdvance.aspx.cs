/*
 * Lets an audit user enter, edit and delete settlement rows for earlier tour advances against the
 * bill in Session["tokenno"], and then save, update or pass that bill. The settlement rows live in
 * a DataTable held in ViewState under "dtTourSettlement". That table is loaded from the mars
 * business object on first load, changed in memory by cmdAdd_Click, the grid's Edit command and
 * OnDelete, and rebound to DataGrid1, whose footer recomputes the amount total into
 * ViewState["TotalVal"]. btnSave_Click rebuilds the system query lists in Session, checks the
 * sanction date, then acts on the Save button's caption: Save and Update write the bill header and
 * then every settlement row. The caption is chosen on first load from the session's application
 * mode and user type.
 */
namespace bravoDor.WebUI.audit
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using bravoDor.WebUI.UserControls;
	using bravoDor.Common;
	using bravoDor.BusinessRules;

	/// <summary>
	///		Summary description for TourAdvance.
	/// </summary>
	public class DetailedTourAdvance : System.Web.UI.Page
	{
        #region Declarartions

        #region Controls
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected System.Web.UI.HtmlControls.HtmlForm TourAdvance;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DropDownList advSelect;
        protected System.Web.UI.WebControls.Label lblSanctionedOrder;
        protected System.Web.UI.WebControls.TextBox txtSanctionOrder;
        protected System.Web.UI.WebControls.Label lblSanctionedDate;
        protected System.Web.UI.WebControls.TextBox txtSanctionDate;
        protected System.Web.UI.WebControls.TextBox txtdTokenNo;
        protected System.Web.UI.WebControls.TextBox txtGpfNo;
        protected System.Web.UI.WebControls.DropDownList cboGpfSuffix;
        protected System.Web.UI.WebControls.TextBox txtdtcompletion;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected System.Web.UI.WebControls.TextBox txtdtsubmission;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
        protected System.Web.UI.WebControls.TextBox txtGrossAmount;
        protected System.Web.UI.WebControls.TextBox txtAdvamount;
        protected System.Web.UI.WebControls.TextBox txtAmount;
        protected System.Web.UI.WebControls.DropDownList drpchallan;
        protected System.Web.UI.WebControls.TextBox txtchNumber;
        protected System.Web.UI.WebControls.TextBox txtchDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator3;
        protected System.Web.UI.WebControls.TextBox txtchAmount;
        protected System.Web.UI.WebControls.Button btnTAAnnexure;
        protected System.Web.UI.WebControls.Button cmdAdd;
        protected System.Web.UI.WebControls.Button cmdCancel;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblMessage2;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.TextBox todaydate;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidTokenNo;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        #endregion Controls

        #region Variables
        private long BillTokenNo;
        private bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
        private bravoDor.BusinessRules.MarsBZ mars = new bravoDor.BusinessRules.MarsBZ();
        private bravoDor.BusinessRules.VenusBZ venus = new bravoDor.BusinessRules.VenusBZ();
        /// <summary>
        /// Sums the amount column while DataGrid1 binds; as an instance field it starts at zero on
        /// each request, so the footer total covers only the rows bound in that request.
        /// </summary>
        public int runningTotal;

        protected bool isEditing;
        protected DataView DropDownDataView;
        /// <summary>
        /// Read from Session["appmode"] by DoFormInit on every request; it is not kept in
        /// ViewState.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        private DataTable _dttable;

        /// <summary>
        /// Filled by FillSystemObjectionList at the start of btnSave_Click and searched by
        /// FormSystemQuery; on other postbacks it stays null.
        /// </summary>
        protected DataTable dtsyschecklist;
        private bravoDor.BusinessRules.CheckListBZ check;
        #endregion Variables

        #endregion Delcarations



        #region  Page Load
        protected void Page_Load(object sender, System.EventArgs e)
		{
            // Runs first so that a request without Session["appmode"] is sent to the login page;
            // Response.Redirect ends the request there.
            this.DoFormInit();
            this.ErrorLabel1.Visible = false;
            string strBill = "";
            if (!Page.IsPostBack)
            {
                // TotalVal starts as a boxed int 0 so the int unboxing in ValidateTotal works;
                // binding the grid below overwrites it with the footer total.
                this.ViewState["IsAdding"] = false;
                this.ViewState["TotalVal"] = 0;
                this.BindGpfSuffix();
                this.LoadChallanYesNo();
                // The suffix and challan lists are filled before any row can be edited, and the
                // settlement table is stored in ViewState before BindDataGrid reads it.
                this.GetTourAdvanceSettlement(Convert.ToInt64(Session["tokenno"]));
                this.BindDataGrid();

            }
            // This runs on first load only, in update or passing mode.
            if (!Page.IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                // Runs after the first-load binding; the update and passing branches also fill the
                // sanction order and date from the saved bill.
                SetSaveButtonCaption();
            }
            // Page validators fire on Save only while the grid is empty; once it holds a row, Save
            // posts without validating.
            this.btnSave.CausesValidation = ((DataGrid1.Items.Count > 0) ? false : true);
            // ClientID is the id ASP.NET renders for the dropdown, so the browser script can find
            // it.
            advSelect.Attributes.Add("onchange", "enableSanctionOrder('" + advSelect.ClientID + "');");
            hidTokenNo.Value = this.BillInfo1.TokenNo.ToString();
            // The popup receives token, GPF number and suffix text joined by hyphens. The values
            // are those posted with this request, read before any click handler changes the form.
            // JavaScriptStringEncode keeps quotes in them from ending the script string.
            strBill = "ShowScrollPopup('DetailTAAnnexure.aspx','" + HttpUtility.JavaScriptStringEncode(Session["tokenno"].ToString() + "-" + txtGpfNo.Text + "-" + cboGpfSuffix.SelectedItem.Text) + "','','TAAnnexure','750','600');";
            btnTAAnnexure.Attributes.Add("onclick", strBill);
            
            // Hide the Select option for Auditor-4
            if (!Page.IsPostBack)
            {
                // Runs on first load only, for a PAO session whose user type is Auditor4. Panel
                // controls are hidden and the caption becomes "Show Checklist", overriding what
                // SetSaveButtonCaption set above, so btnSave_Click then only shows the checklist.
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    AppGlobal.USER_TYPE uType = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == uType)
                    {
                        AppGlobal obj = new AppGlobal();
                        //Hide select checkbox from control object
                        obj.HideControls4Auditor4(pnlControls);
                        btnSave.Text = "Show Checklist";
                    }
                }
            }
        }
        //Get Details from database
        private void GetTourAdvanceSettlement(long TokenNo)
        {
            try
            {
                // The table is fetched for Session["tokenno"]; the first table of the returned
                // DataSet is kept in ViewState so in-memory edits survive postbacks.
                _dttable = mars.GetTourAdvanceSettlement(Convert.ToInt64(Session["tokenno"])).Tables[0];
                this.ViewState["dtTourSettlement"] = _dttable;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        // Get data from the view state and bind to the data grid control.
        private void BindDataGrid()
        {
            try
            {
                // Binding raises ItemDataBound for each row and the footer, which recomputes
                // runningTotal and ViewState["TotalVal"]; callers must store the current table in
                // ViewState first.
                DataGrid1.DataSource = (DataTable)this.ViewState["dtTourSettlement"];
                DataGrid1.DataBind();
                btnSave.CausesValidation = ((DataGrid1.Items.Count > 0) ? false : true);
            }
            catch (Exception ex)
            {
                // Errors here are written straight into the response instead of ErrorLabel1.
                Response.Write(ex.Message);
            }
        }
        //Get the total amount for the particular Token number and GPF No from E-Pension
        private void GetTourAdvanceAmt(long TokenNo, string Gpfno, string Gpfsuffix)
        {
            string strAmt = "";           
            try
            {
                // Fills the advance box with the amount returned for the given token, GPF number
                // and suffix.
                strAmt = mars.GetTourAdvanceAmt(TokenNo, Gpfno, Gpfsuffix);
                this.txtAdvamount.Text = strAmt;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        //Date comparison
        public bool datecompare(DateTime date1)
        {
            // Formatting today's date and converting it back drops the time of day, so the
            // comparison is against midnight today: a sanction date of today passes and any later
            // day fails.
            string sdate = System.DateTime.Now.ToString("MM/dd/yyyy");
            if (DateTime.Compare(date1, Convert.ToDateTime(sdate)) > 0)
            {
                // btnSave_Click stops before any save as soon as this returns false.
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
        #endregion
        #region DoForm Init
        private void DoFormInit()
        {
            // Today's date in dd/MM/yyyy, refreshed on every request.
            todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            object o = Session["appmode"];
            if (o == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
            }
            else
            {
                appMode = (AppGlobal.APP_MODE)o;
            }
        }
        private void SetSaveButtonCaption()
        {
            try
            {
                // Page_Load calls this only in update and passing mode, so the BILL_PROCESS branch
                // is taken only if the method is called from elsewhere in that mode.
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    this.btnSave.Text = "Save All";
                    MakeControlsReadOnly(false);
                }
                else
                    if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                    {
                        this.btnSave.Text = "Update All";
                        // Update mode fills the sanction order and date from the saved bill and
                        // keeps them editable; passing mode fills them but locks them.
                        PopulateForm4Ta();
                        MakeControlsReadOnly(false);
                    }
                    else
                        if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                        {
                            this.btnSave.Text = "Pass";
                            PopulateForm4Ta();
                            MakeControlsReadOnly(true);


                        }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        private void BindGpfSuffix()
        {
            // The placeholder goes in at index 0 after binding, because DataBind replaces the item
            // list; cmdAdd_Click treats index 0 as no suffix chosen.
            ListItem li = new ListItem("--Select--", "");
            try
            {
                DataSet ds = venus.GetGpfSuffix();
                cboGpfSuffix.DataSource = ds.Tables[0].DefaultView;
                // Text and value are both the suffix column, so the Edit command can find an item
                // by the suffix shown in the grid.
                cboGpfSuffix.DataTextField = "GpfSuffix";
                cboGpfSuffix.DataValueField = "GpfSuffix";
                cboGpfSuffix.DataBind();
                cboGpfSuffix.Items.Insert(0, li);
            }
            catch (Exception caught)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = caught.Message;
            }
        }

        private void PopulateForm4Ta()
        {
            SqlDataReader dr = null;
            try
            {
                // Only the first two columns of the first row are used, as sanction order and
                // sanction date; a NULL in either becomes an empty string.
                dr = mars.TaGet(Convert.ToInt64(Session["tokenno"]));
                if (dr.Read())
                {
                    this.txtSanctionOrder.Text = dr.IsDBNull(0) ? "" : dr.GetValue(0).ToString();
                    this.txtSanctionDate.Text = dr.IsDBNull(1) ? "" : dr.GetValue(1).ToString();

                 }

             }
             catch (Exception ex)
             {
                 ErrorLabel1.Visible = true;
                 ErrorLabel1.ErrorText = ex.Message;
             }
             finally
             {
                 // Disposing in finally releases the reader even when Read or a conversion throws.
                 if (dr != null)
                 {
                     dr.Dispose();
                 }
             }
 }


 private void MakeControlsReadOnly(bool readOnly)
 {
     if (readOnly == true)
     {
         this.txtSanctionOrder.ReadOnly = true;
         this.txtSanctionDate.ReadOnly = true;
     }
     else
     {
         this.txtSanctionOrder.ReadOnly = false;
         this.txtSanctionDate.ReadOnly = false;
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
 ///		Required method for Designer support - do not modify
 ///		the contents of this method with the code editor.
 /// </summary>
 private void InitializeComponent()
 {
     this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
     this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);

 }
 #endregion


 private void CalcTotal(string _price)
 {
     try
     {
         // int.Parse rejects blanks, decimals and thousands separators; such a row is reported
         // through ErrorLabel1 and left out of the total.
         runningTotal = runningTotal + int.Parse(_price);
     }
     catch (Exception ex)
     {
         ErrorLabel1.Visible = true;
         ErrorLabel1.ErrorText = ex.Message;
     }
 }
    
 private bool ValidateTotal()
 {
     // TotalVal is the footer sum from the last grid binding, kept across postbacks. For example,
     // rows of 1200 and 800 give 2000, which must equal BillInfo1.billAmount exactly.
     if ((int)this.ViewState["TotalVal"] != this.BillInfo1.billAmount)
     {
		ErrorAlert("Sum of Individual Amount is not equal to Bill Amount");
		lblMessage.Text = "Sum of Individual Amount is not equal to Bill Amount";
		return false;
     }
     else
     {
         return true;
     }
 }
 #region Grid Event Handlers
    
 private void CheckIsEditing(string CommandName)
 {
     if ((DataGrid1.EditItemIndex != 1) && (CommandName != "Cancel") && (CommandName != "Update"))
     {
		ErrorAlert("Click Update or Cancel First! ");
		lblMessage.Text = "Click Update or Cancel First! ";
		isEditing = true;
     }
    
 }

 private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
 {
     // Only data rows add to the total; the header and other row types are skipped.
     if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
     {
         // The amount label is taken as the second control of the fifth cell, so the grid's column
         // layout must keep the amount template there.
         Label lbl = (Label)e.Item.Cells[4].Controls[1];
         CalcTotal(lbl.Text);
     }
    
     // The footer binds after all data rows, so runningTotal is complete here; the total is shown
     // under the amount column and saved for ValidateTotal and FormValidation.
     if (e.Item.ItemType == ListItemType.Footer)
     {
         e.Item.Cells[0].Text = "Total";
         e.Item.Cells[4].Text = Convert.ToString(runningTotal);
         this.ViewState["TotalVal"] = Convert.ToInt32(runningTotal);
         BillTokenNo = BillInfo1.TokenNo;
     }
 }
 #endregion

 #region SaveAll ,Delete and Update Functions
 protected void btnSave_Click(object sender, System.EventArgs e)
 {
     try
     {
         // Messages and the session query lists are reset first, so each click rebuilds them from
         // scratch.
         this.lblMessage.Text = "";
         this.lblMessage1.Text = "";
         Session["Queryids"] = "";
         Session["Querytxt"] = "";
         // Must run before FormValidation, because FormSystemQuery looks codes up in
         // dtsyschecklist, which this fills.
         FillSystemObjectionList();
         // Only records system queries in Session; raising one does not stop the save.
         FormValidation();
         string btnText = null;
         btnText = this.btnSave.Text.ToUpper();
         if(txtSanctionDate.Text.Trim().Length > 0)
         {
             string customerdate;
             // Reorders dd/MM/yyyy into MM/dd/yyyy by position (day at 0-1, month at 3-4, year at
             // 6-9); text shorter than ten characters throws and is reported by the catch below.
             customerdate= txtSanctionDate.Text.Substring(3,2) + "/" + txtSanctionDate.Text.Substring(0,2) + "/" + txtSanctionDate.Text.Substring(6,4);
             if(!datecompare(Convert.ToDateTime(customerdate)))
                     return;
         }

         // The action follows the button caption compared in upper case; a caption matching none
         // of these four does nothing.
         if (btnText == "SAVE ALL")
         {
             SaveBill();
         }
         if (btnText == "UPDATE ALL")
         {
             UpdateBill();

         }
         if (btnText == ("Pass".ToUpper()))
         {
             PassBill();
         }
         if (btnText == ("Show Checklist".ToUpper()))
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
 /// Writes the bill header and, only when that succeeds, every settlement row and then the
 /// checklist; if the grid total differs from the bill amount, nothing is written.
 /// </summary>
 private void SaveBill()
 {
     if (ValidateTotal())
     {
         try
         {
             string aSub1 = BillInfo1.BillSub1SelectedValue;

             bool status = false;
             // Sub-heads come from the BillInfo1 control, the token, GPF and sanction fields from
             // the form, and the user type and id from the session.
             string oSub1 = BillInfo1.BillSub1SelectedValue;
             string oSub2 = BillInfo1.BillSub2SelectedValue;
             status = mars.TourAdvanceBrIns(Convert.ToInt64(BillInfo1.TokenNo), txtGpfNo.Text, cboGpfSuffix.SelectedItem.Text, txtSanctionOrder.Text, txtSanctionDate.Text, oSub1, oSub2, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());
             if (status == true)
             {
                 ErrorAlert("Bill Saved Successfully");
                 lblMessage1.Text = "Bill Saved Successfully";
                 // Every row in the ViewState table is inserted, whether it was loaded from the
                 // database or added on this page.
                 AddTourSettlementToDB();
                 DisplayCheckList();
             }
             else
             {
                 ErrorAlert("Error in Saving Bill");
                 lblMessage.Text = "Error in Saving Bill";
             }
         }
         catch (Exception caught)
         {
             // Only the message is carried over, and btnSave_Click shows it in ErrorLabel1.
             throw new System.ApplicationException(caught.Message);
         }
     }
 }
 /// <summary>
 /// Follows the same path as SaveBill, including the same TourAdvanceBrIns call; only the messages
 /// differ.
 /// </summary>
 private void UpdateBill()
 {
     if (ValidateTotal())
     {
         try
         {
             string sub1 = BillInfo1.BillSub1SelectedValue;
             string sub2 = BillInfo1.BillSub2SelectedValue;

             bool status = false;
             status = mars.TourAdvanceBrIns(Convert.ToInt64(BillInfo1.TokenNo), txtGpfNo.Text, cboGpfSuffix.SelectedItem.Text, txtSanctionOrder.Text, txtSanctionDate.Text, sub1, sub2, Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString());

             if (status == true)
             {
                 ErrorAlert("Bill Updated Successfully");
                 lblMessage1.Text = "Bill Updated Successfully";
                 AddTourSettlementToDB();
                 DisplayCheckList();
             }
             else
             {
                 ErrorAlert("Error in Saving Bill");
                 lblMessage.Text = "Error in Saving Bill";
             }
         }
         catch (Exception caught)
         {
             throw new System.ApplicationException(caught.Message);
         }
     }
 }
 private void PassBill()
 {
     int uTypeId = Convert.ToInt32(Session["userTypeid"]);
     // The user whose type id is one above the session audit level gets the extra checks. For
     // example, with gAuditLevel 2, only type id 3 is blocked by open objections and has cleared
     // objections moved after passing.
     int auditLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
     if ((uTypeId == auditLevel) && (common.CheckLastLevelAuditBillPass(this.BillInfo1.TokenNo, uTypeId) == true))
     {
         ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
         return;
     }
     bool status = false;
     // A fresh CommonBZ instance performs the pass; a false result shows the pass-order message.
     status = new bravoDor.BusinessRules.CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
     if (status == true)
     {
         ErrorAlert("Bill passed");
         //if auditor pass bill, move the cleared objections from new to old table
         if (uTypeId == auditLevel)
         {
             common.MovePassedBillObjections(BillInfo1.TokenNo);
         }
         // Clearing the token and setting update mode before redirecting makes the next page start
         // without a selected bill.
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

 private void ErrorAlert(string errMessage)
 {
     //Replace the single quote if it comes in err message as it may create error
     errMessage = errMessage.Replace("'", "\"");
     // Every call registers under the same type and key, and ASP.NET keeps only the first startup
     // script for a type and key, so only the first alert of a request is shown.
     System.Text.StringBuilder s = new System.Text.StringBuilder();
     s.Append("<script language='JavaScript'>\n");
     s.Append("alert('");
     s.Append(errMessage);
     s.Append("');");
     s.Append("\n </script>");
     ClientScript.RegisterStartupScript(this.GetType(), "change", s.ToString());
 }
 // Displays the check list in the right column of the screen once 
 // the Save / Update / Pass button has been clicked
 private void DisplayCheckList()
 {
     // ListCode must be set before BindDataGrid so the checklist binds for this bill type; after
     // that the checkboxes are hidden and the bill's objections filled.
     CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
     CheckList1.BindDataGrid();
     CheckList1.ToHideCheckBox();
     CheckList1.FillBillObjections();
 }
 #endregion


 // Loads the Drop down list for Yes, No 
 private void LoadChallanYesNo()
 {
     try
     {
         // Text and value are the same; drpchallan_SelectedIndexChanged and chValidation compare
         // the text in lower case.
         drpchallan.Items.Add("--Select--");
         drpchallan.Items.Add("Yes");
         drpchallan.Items.Add("No");
     }
     catch (Exception ex)
     {
         ErrorLabel1.Visible = true;
         ErrorLabel1.ErrorText = ex.Message;
     }
 }
 protected void cboGpfSuffix_SelectedIndexChanged(object sender, System.EventArgs e)
 {
     string strAmt = "";
     try
     {
         // Uses the earlier token typed in txtdTokenNo. A blank or non-numeric token throws
         // FormatException, which is reported below, and the advance box stays unchanged.
         strAmt = mars.GetTourAdvanceAmt(Convert.ToInt64(txtdTokenNo.Text), txtGpfNo.Text, cboGpfSuffix.SelectedItem.Value);
         this.txtAdvamount.Text = strAmt;
         // A positive advance locks the box, and zero or a negative value leaves it editable;
         // non-numeric text throws after the box has already been filled.
         this.txtAdvamount.Enabled = (Convert.ToInt64(txtAdvamount.Text) > 0) ? false : true;
     }
     catch (Exception ex)
     {
         ErrorLabel1.Visible = true;
         ErrorLabel1.ErrorText = ex.Message;
     }
 }

 #region Calculations
 //Calculate the Net Amount by minusing Gross amount and Advance amount
 private void CalculateTourNetAmount()
 {
     long nGamt = 0;
     long nAdvamt = 0;
     long nNamt = 0;

     try
     {
         // Net is gross minus advance: gross 4200 and advance 5000 give -800, the case for which
         // cmdAdd_Click requires a challan. A blank or non-numeric box throws and leaves txtAmount
         // unchanged.
         nAdvamt = Convert.ToInt64(this.txtAdvamount.Text);
         nGamt = Convert.ToInt64(this.txtGrossAmount.Text);
         nNamt = nGamt - nAdvamt;
         this.txtAmount.Text = nNamt.ToString();
     }
     catch (Exception ex)
     {
         ErrorLabel1.Visible = true;
         ErrorLabel1.ErrorText = ex.Message;
     }

 }
 #endregion
 protected void drpchallan_SelectedIndexChanged(object sender, System.EventArgs e)
 {
     try
     {
         // Only "yes" and "no" change the challan fields; "--Select--" leaves them as they are.
         if (drpchallan.SelectedItem.Text.ToLower() == "yes")
         {
             txtchAmount.Enabled = true;
             txtchDate.Enabled = true;
             txtchNumber.Enabled = true;

         }
         if (drpchallan.SelectedItem.Text.ToLower() == "no")
         {
             txtchAmount.Enabled = false;
             txtchDate.Enabled = false;
             txtchNumber.Enabled = false;


         }
     }
     catch (Exception ex)
     {
         ErrorLabel1.Visible = true;
         ErrorLabel1.ErrorText = ex.Message;
     }

 }
 #region "Get Full Token No"
 private long GetFullTokenNo()
 {

     SqlDataReader dr = null;
     string n = null;
     try
     {
         string alfToken = null;
         n = txtdTokenNo.Text;
         // The first two columns of the first row for the session's TOCode form the prefix; if no
         // row comes back, the prefix stays null and the number is used without it.
         dr = common.GetChallanFirstPart(Session["TOCode"].ToString());
         if (dr.Read())
         {
             alfToken = dr.GetValue(0).ToString() + dr.GetValue(1).ToString();
         }
         // The entered number is padded to seven digits and prefixed with the token year and the
         // treasury code, e.g. "123" becomes year, code and "0000123"; a full 15-digit token is kept.
         n = n.PadLeft(7, '0');
         // Input of eight to fourteen digits is not padded further but still gets the prefix.
         if (n.Length != 15)
             n = alfToken + n;
         // A value with non-digits or too long for Int64 throws, and the catch returns 0.
         return Convert.ToInt64(n);
     }
     catch (Exception ex)
     {
         ErrorLabel1.Visible = true;
         ErrorLabel1.ErrorText = ex.Message;
         return 0;
     }
     finally
     {
         if (dr != null)
         {
             dr.Dispose();
         }
     }

 }
 protected void txtdTokenNo_TextChanged(object sender, System.EventArgs e)
 {
     // Replaces what the user typed with the expanded token, or with "0" when expansion fails.
     txtdTokenNo.Text = GetFullTokenNo().ToString();
 }
 #endregion

 #region chValidation
 private bool chValidation()
 {
     //Validation needed if Challan entry is required
     try
     {

         // True only when Challan is Yes and both amount and date are filled; the challan number
         // is not checked.
         if (drpchallan.SelectedItem.Text.ToLower() != "yes")
             return false;
         if (txtchAmount.Text.Trim().Length == 0)
             return false;
         if (txtchDate.Text.Trim().Length == 0)
             return false;
         return true;
     }
     catch (Exception ex)
     {

         ErrorLabel1.Visible = true;
         ErrorLabel1.ErrorText = ex.Message;
         return false;
     }
 }
 #endregion

 #region "Tour  Trans Add Event"
 /// Added button to Add the tour advance transaction to the Grid
 protected void cmdAdd_Click(object sender, System.EventArgs e)
 {
     // Validate the fields before adding the record 
     try
     {
         // Checks run in this order and stop at the first missing field with a single alert.
         if (txtdTokenNo.Text.Trim().Length <= 0)
         {
             ErrorAlert("Previous Token Number is Required");
             return;
         }
         if (txtGpfNo.Text.Trim().Length <= 0)
         {
             ErrorAlert("GPF Number is Required");
             return;
         }
         // Index 0 is the "--Select--" item inserted by BindGpfSuffix.
         if (cboGpfSuffix.SelectedIndex == 0)
         {
             ErrorAlert("GPF Suffix is Required");
             return;
         }
         if (txtdtcompletion.Text.Trim().Length <= 0)
         {
             ErrorAlert("Completion Date is Required");
             return;
         }
         if (txtdtsubmission.Text.Trim().Length <= 0)
         {
             ErrorAlert("Submission Date is Required");
             return;
         }
         if (drpchallan.SelectedItem.Text.Trim().ToLower() == "yes")
         {
             if (txtchDate.Text.Trim().Length <= 0)
             {
                 ErrorAlert("Challan Date is Required");
                 return;
             }
         }

         DataTable tblMeal;
         DataRow newRow;
         int rowIndex = 0;
         long gAmt = 0;
         long nAmt = 0;
         long advAmt = 0;
         // Uses the row count before this add; BindDataGrid sets it again after the row is stored.
         btnSave.CausesValidation = ((DataGrid1.Items.Count > 0) ? false : true);
         try
         {
             // Blank amounts count as zero; non-numeric text throws and is reported by the inner
             // catch.
             gAmt = txtGrossAmount.Text.Trim().Length == 0 ? Convert.ToInt64("0") : Convert.ToInt64(txtGrossAmount.Text);
             nAmt = txtAmount.Text.Trim().Length == 0 ? Convert.ToInt64("0") : Convert.ToInt64(txtAmount.Text);
             advAmt = txtAdvamount.Text.Trim().Length == 0 ? Convert.ToInt64("0") : Convert.ToInt64(txtAdvamount.Text);
             // When the advance exceeds the gross claim, the excess must come back by challan. For
             // example, advance 5000 and gross 4200 need a challan amount of exactly 800, since
             // 4200 + 800 must equal 5000. The typed net amount is not checked here.
             if ((gAmt - advAmt) < 0)
             {
                 if (!chValidation())
                 {
                     ErrorAlert("Chanllan is Required");
                     return;
                 }
                 if ((gAmt + Convert.ToInt64(txtchAmount.Text)) != advAmt)
                 {
                     ErrorAlert("Amount not Tallied with Net Amount");
                     return;
                 }
             }

             // Reloads from the database only when ViewState holds no table.
             if (this.ViewState["dtTourSettlement"] == null)
             {
                 GetTourAdvanceSettlement(Convert.ToInt64(BillInfo1.TokenNo));
             }

             tblMeal = (DataTable)this.ViewState["dtTourSettlement"];
             // Set by the grid's Edit command; a missing value converts to 0. It is read only in
             // Update mode.
             rowIndex = Convert.ToInt16(this.ViewState["rowIndex"]);
             // fr-FR dates are day first, so the challan date is read as dd/MM/yyyy;
             // NoCurrentDateDefault puts a time-only input on the date of DateTime.MinValue
             // instead of today.
             IFormatProvider provider = new System.Globalization.CultureInfo("fr-FR", true);


             // The caption decides the mode: "Add" appends a row, and "Update", set by the Edit
             // command, overwrites the row at rowIndex. Columns go in the order token, GPF number,
             // suffix, advance, net, gross, challan number, challan amount, challan date,
             // completion date, submission date, which AddTourSettlementToDB and FormValidation
             // read by index.
             if (cmdAdd.Text.ToLower() == "add")
             {
                 newRow = tblMeal.NewRow();
                 newRow[0] = Convert.ToInt64(this.txtdTokenNo.Text);
                 newRow[1] = this.txtGpfNo.Text;
                 newRow[2] = this.cboGpfSuffix.SelectedItem.Value;
                 newRow[3] = advAmt;
                 newRow[4] = nAmt;
                 newRow[5] = gAmt;
                 newRow[6] = txtchNumber.Text;
                 newRow[7] = txtchAmount.Text;
                 // A blank challan date leaves column 8 at its default in a new row.
                 if (txtchDate.Text.Trim().Length > 0)
                     newRow[8] = DateTime.Parse(txtchDate.Text, provider, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
                 newRow[9] = Convert.ToDateTime(getFormatDate(txtdtcompletion.Text));
                 newRow[10] = Convert.ToDateTime(getFormatDate(txtdtsubmission.Text));


                 tblMeal.Rows.Add(newRow);
                 // AcceptChanges only marks the in-memory rows as unchanged; the database write
                 // happens later in AddTourSettlementToDB.
                 tblMeal.AcceptChanges();
             }
             else
             {
                 tblMeal.Rows[rowIndex][0] = Convert.ToInt64(this.txtdTokenNo.Text);
                 tblMeal.Rows[rowIndex][1] = this.txtGpfNo.Text;
                 tblMeal.Rows[rowIndex][2] = this.cboGpfSuffix.SelectedItem.Value;
                 tblMeal.Rows[rowIndex][3] = advAmt;
                 tblMeal.Rows[rowIndex][4] = nAmt;
                 tblMeal.Rows[rowIndex][5] = gAmt;
                 tblMeal.Rows[rowIndex][6] = txtchNumber.Text;
                 tblMeal.Rows[rowIndex][7] = txtchAmount.Text;
                 // In Update mode, a blank challan date keeps the row's earlier challan date.
                 if (txtchDate.Text.Trim().Length > 0)
                     tblMeal.Rows[rowIndex][8] = DateTime.Parse(txtchDate.Text, provider, System.Globalization.DateTimeStyles.NoCurrentDateDefault);

                 tblMeal.Rows[rowIndex][9] = Convert.ToDateTime(getFormatDate(txtdtcompletion.Text));
                 tblMeal.Rows[rowIndex][10] = Convert.ToDateTime(getFormatDate(txtdtsubmission.Text));

                 tblMeal.AcceptChanges();
             }
             // The table is stored back and rebound, which recomputes the footer total; then the
             // form is cleared and the caption returns to "Add" so the next click appends.
             this.ViewState["dtTourSettlement"] = tblMeal;
             this.BindDataGrid();
             ClearValues();
             cmdAdd.Text = "Add";
         }

         catch (Exception ex)
         {
             ErrorLabel1.Visible = true;
             ErrorLabel1.ErrorText = ex.Message;
         }
     }
     catch (Exception ex)
     {
         ErrorLabel1.Visible = true;
         ErrorLabel1.ErrorText = ex.Message;
     }
 }
 private void ClearValues()
 {
     txtdTokenNo.Text = "";
     txtGpfNo.Text = "";
     // With the current item unselected, the dropdown shows its first item, "--Select--".
     cboGpfSuffix.SelectedItem.Selected = false;
     txtdtcompletion.Text = "";
     txtdtsubmission.Text = "";
     txtGrossAmount.Text = "";
     txtAdvamount.Text = "";
     txtAmount.Text = "";
     txtchNumber.Text = "";
     txtchDate.Text = "";
     // The challan amount resets to "0", not blank, because AddTourSettlementToDB converts that
     // column with Convert.ToInt64, which throws on an empty string.
     txtchAmount.Text = "0";



 }
 #endregion

 #region TourSettlement Delete
 private void OnDelete(long TokenNo, string gpfno, string gpfsuffix, int rowIndex)
 {
     try
     {
         // The database row is deleted first, keyed by the current bill token, GPF number and
         // suffix; if that throws, the in-memory row stays. The row removed is at the grid item's
         // index, which assumes grid items and table rows line up one to one.
         mars.TourAdvanceSettlementDelNew(TokenNo, gpfno, gpfsuffix);
         DataTable dt = (DataTable)this.ViewState["dtTourSettlement"];
         dt.Rows.RemoveAt(rowIndex);
         dt.AcceptChanges();
         this.ViewState["dtTourSettlement"] = dt;
         this.BindDataGrid();
     }
     catch (Exception ex)
     {
         ErrorLabel1.Visible = true;
         ErrorLabel1.ErrorText = ex.Message;
     }
 }
 #endregion

 #region DataGrid1_ItemCommand (Used for Edit and Delete)
 private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
 {
     try
     {
         // Only Edit and Delete are handled; other command names do nothing.
         switch (e.CommandName)
         {
             case "Edit":

                 string sdate1, sdate2, sdate3;
                 // Edit copies the row's labels back into the entry form, finding them by their
                 // control ids in the grid template.
                 txtdTokenNo.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("lblAdvTokenNo")).Text;
                 this.txtGpfNo.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("lblGpfNo")).Text;
                 this.txtAdvamount.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("lblAdvAmount")).Text;
                 this.txtAmount.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("lblNetAmount")).Text;
                 this.txtGrossAmount.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("lblGrossAmount")).Text;
                 this.txtchAmount.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("lblchAmount")).Text;
                 sdate1 = ((System.Web.UI.WebControls.Label)e.Item.FindControl("lblchDate")).Text;
                 sdate2 = ((System.Web.UI.WebControls.Label)e.Item.FindControl("lblchdtCompletion")).Text;
                 sdate3 = ((System.Web.UI.WebControls.Label)e.Item.FindControl("lblchdtSubmission")).Text;
                 System.Globalization.DateTimeFormatInfo info = new System.Globalization.DateTimeFormatInfo();
                 info.ShortDatePattern = "dd/MM/yyyy";
                 // Values longer than ten characters are full date-time strings and are
                 // reformatted to dd/MM/yyyy; shorter ones are used as they are.
                 if (sdate1.Length > 10)
                     txtchDate.Text = Convert.ToDateTime(sdate1).ToString("dd/MM/yyyy");
                 else
                     txtchDate.Text = sdate1;


                 if (sdate2.Length > 10)
                     txtdtcompletion.Text = Convert.ToDateTime(sdate2).ToString("dd/MM/yyyy");
                 else
                     txtdtcompletion.Text = sdate2;

                 if (sdate3.Length > 10)
                     txtdtsubmission.Text = Convert.ToDateTime(sdate3).ToString("dd/MM/yyyy");
                 else
                     txtdtsubmission.Text = sdate3;


                 Label lblGpfSuffix = (System.Web.UI.WebControls.Label)e.Item.FindControl("lblGpfSuffix");
                 Label lblChallanNo = (System.Web.UI.WebControls.Label)e.Item.FindControl("lblChallanNo");
                 txtchNumber.Text = lblChallanNo.Text;
                 this.cboGpfSuffix.SelectedItem.Selected = false;
                 // A suffix missing from the dropdown makes FindByValue return null, and the
                 // resulting exception is reported by the catch below.
                 this.cboGpfSuffix.Items.FindByValue(lblGpfSuffix.Text).Selected = true;
                 this.txtAdvamount.Text = this.txtAdvamount.Text.Trim().Length == 0 ? "0" : this.txtAdvamount.Text;
                 this.txtAmount.Text = this.txtAmount.Text.Trim().Length == 0 ? "0" : this.txtAmount.Text;
                 this.txtGrossAmount.Text = this.txtGrossAmount.Text.Trim().Length == 0 ? "0" : this.txtGrossAmount.Text;
                 // A row with a challan number selects "Yes", which is index 1 from
                 // LoadChallanYesNo. Setting the index here does not run
                 // drpchallan_SelectedIndexChanged, so the challan fields keep their current
                 // enabled state.
                 if (lblChallanNo.Text.Trim().Length > 0)
                 {
                     this.drpchallan.SelectedItem.Selected = false;
                     drpchallan.SelectedIndex = 1;
                 }
                 // The caption change puts cmdAdd_Click in Update mode for this row index.
                 cmdAdd.Text = "Update";
                 this.ViewState["rowIndex"] = e.Item.ItemIndex;
                 break;
             case "Delete":
                 // The delete key uses the current bill's token, not the row's earlier token.
                 string tokenno1 = this.BillInfo1.TokenNo.ToString();
                 string gpfno1 = ((System.Web.UI.WebControls.Label)e.Item.FindControl("lblGpfNo")).Text;
                 string gpfsuffix1 = ((System.Web.UI.WebControls.Label)e.Item.FindControl("lblGpfSuffix")).Text;
                 OnDelete(Convert.ToInt64(tokenno1), gpfno1, gpfsuffix1, e.Item.ItemIndex);
                 break;
         }
     }
     catch (Exception ex)
     {
         ErrorLabel1.Visible = true;
         ErrorLabel1.ErrorText = ex.Message;
     }
 }
 #endregion

 #region Misc Methods
 private string getFormatDate(string sDate)
 {
     // Reorders dd/MM/yyyy into MM/dd/yyyy by character position and returns the parsed date as
     // text in the current culture; callers parse it again with Convert.ToDateTime under the same
     // culture.
     string dt1 = sDate.Substring(3, 2) + "/" + sDate.Substring(0, 2) + "/" + sDate.Substring(6, 4);
     return Convert.ToDateTime(dt1).ToString();
 }
 #endregion

 #region  Save TourAdvance to datbase

 private void AddTourSettlementToDB()
 {
     try
     {
         // Inserts one record per table row under the current bill token. Challan amount in column
         // 7 must be numeric text, and dates are passed as the row's string form. An exception
         // stops the loop at that row and is shown in ErrorLabel1.
         if (this.ViewState["dtTourSettlement"] != null)
         {
             DataTable dtTourSettlement = (DataTable)this.ViewState["dtTourSettlement"];
             if (dtTourSettlement.Rows.Count > 0)
             {
                 foreach (DataRow row in dtTourSettlement.Rows)
                 {
                     mars.TourAdvanceSettlementInsert(Convert.ToInt64(this.BillInfo1.TokenNo), row[1].ToString(), row[2].ToString(), Convert.ToInt64(row[0]), Convert.ToInt64(row[5]), Convert.ToInt64(row[3]), Convert.ToInt64(row[4]), row[6].ToString(), Convert.ToInt64(row[7]), row[8].ToString(), row[9].ToString(), row[10].ToString());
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
 #endregion

 #region  Form Validation
 private void FormValidation()
 {
     // Code "200" is raised when the grid total differs from the bill amount; unlike
     // ValidateTotal, this does not block the save.
     if (this.BillInfo1.billAmount != Convert.ToInt32(this.ViewState["TotalVal"]))
         FormSystemQuery("200");
     try
     {
         if (this.ViewState["dtTourSettlement"] != null)
         {
             DataTable dtTourSettlement = (DataTable)this.ViewState["dtTourSettlement"];
             if (dtTourSettlement.Rows.Count > 0)
             {
                 DateTime compdt;
                 DateTime submitdt;
                 foreach (DataRow row in dtTourSettlement.Rows)
                 {
                     compdt = Convert.ToDateTime(row[9].ToString());
                     submitdt = Convert.ToDateTime(row[10].ToString());
                     // Code "201" is raised once, for the first row whose submission comes more
                     // than three months after completion; AddMonths clamps to month end, so a
                     // completion on the 31st moves to the last day of the target month.
                     if (DateTime.Compare(compdt.AddMonths(3), submitdt) < 0)
                     {
                         FormSystemQuery("201");
                         return;
                     }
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
 #endregion

 #region  System Objection List
 private void FillSystemObjectionList()
 {
     try
     {
         check = new CheckListBZ();
         // Loads the system ("S") checklist for this bill type; FormSystemQuery reads column 0 as
         // the code and column 1 as the text.
         dtsyschecklist = check.GetSystemCheckList(this.BillInfo1.BillTypeCode.ToString(), "S");
     }
     catch (Exception ex)
     {
         ErrorLabel1.Visible = true;
         ErrorLabel1.ErrorText = ex.Message;
     }
 }
 #endregion

 #region  System Forms Quesry 
 private void FormSystemQuery(string orders)
 {

     try
     {

         // If FillSystemObjectionList failed, dtsyschecklist is null and the resulting exception
         // is reported below.
         if (dtsyschecklist.Rows.Count > 0)
         {
             foreach (DataRow row in dtsyschecklist.Rows)
             {
                 if (row[0].ToString() == orders)
                 {
                     // Each match appends to the session lists, with ids ending in a comma and
                     // texts in "<br>"; raising 200 then 201 gives "200,201,".
                     Session["Queryids"] = Session["Queryids"] + row[0].ToString() + ",";
                     Session["Querytxt"] = Session["Querytxt"] + row[1].ToString() + "<br>";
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
 #endregion

 #region Cancel
 protected void cmdCancel_Click(object sender, System.EventArgs e)
 {
     // Leaves edit mode; the rowIndex left in ViewState is read only when the caption is "Update".
     ClearValues();
     this.cmdAdd.Text = "Add";
 }
 #endregion
 #region  TextBox Changed
 protected void txtGrossAmount_TextChanged(object sender, System.EventArgs e)
 {
     // Recomputes the net amount whenever the gross or advance box changes.
     CalculateTourNetAmount();
 }

 protected void txtAdvamount_TextChanged(object sender, System.EventArgs e)
 {
     CalculateTourNetAmount();
 }
 #endregion
}
}
