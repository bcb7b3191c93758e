/*
 * Handles entering, updating and passing a bill record and the grid of employee family members
 * attached to it, with all data access going through VenusBZ and CommonBZ. Every request first
 * reads the application mode from session. On the first load that mode picks the save button's
 * caption and the read-only state of the fields. On later postbacks btnSave_Click dispatches on
 * that caption to save, update, pass or show the checklist. The family grid keeps its
 * add-versus-edit state in ViewState["IsAdding"] and, after each command, rebinds from the
 * database using the token number read from BillInfo1 in Page_Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Data.SqlClient;
using System.Text;


namespace bravoDor.WebUI.audit 
{
    public class LtcBill : System.Web.UI.Page
    {
        /// <summary>
        /// Business-rule objects, one pair per page instance; venus serves the bill and
        /// family-member reads and writes, common the pass checks.
        /// </summary>
        private VenusBZ venus = new VenusBZ();
        private CommonBZ common = new CommonBZ();
        /// <summary>
        /// Token number of the bill for the current request; set from BillInfo1 only on postback,
        /// so it is zero during the first load, and the grid handlers rebind with it.
        /// </summary>
        private long BillTokenNo;
        /// <summary>
        /// Not kept across requests: each postback starts with false, and only CheckIsEditing sets
        /// it, which makes the edit, delete and add handlers do nothing.
        /// </summary>
        private bool isEditing;
        /// <summary>
        /// Filled by DoFormInit from Session["appmode"] at the start of every load.
        /// </summary>
        private AppGlobal.APP_MODE appMode ;
        /// <summary>
        /// Relationship list, rebuilt on every postback by BindRelationShip.
        /// </summary>
        protected System.Data.DataView DropDownDataView;

        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtBasic;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfdBasic;
        protected System.Web.UI.WebControls.Label lblBlockYear;
        protected System.Web.UI.WebControls.TextBox txtBlockYear;
        protected System.Web.UI.WebControls.RegularExpressionValidator revBlockYear;
        protected System.Web.UI.WebControls.Label lblSanctionOrder;
        protected System.Web.UI.WebControls.TextBox txtSanctionOrder;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfdSanctionOrder;
        protected System.Web.UI.WebControls.Label lblSanctionDate;
        protected System.Web.UI.WebControls.TextBox txtSanctionDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionDt;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox txtAdvDrawn;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfdOneTwoWay;
        protected System.Web.UI.WebControls.RangeValidator rngtxtAdvance;
        protected System.Web.UI.WebControls.DataGrid dgrdFamMembers;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.TextBox todaydate;
        protected System.Web.UI.WebControls.LinkButton lbtnEmpFamAdd;
        protected System.Web.UI.WebControls.LinkButton lbtnEmpDetails;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs first because it sets appMode, which the checks below use, and it sends the
            // user to login when the session holds no mode.
            DoFormInit();
            ErrorLabel1.Visible = false;
            if (!(Page.IsPostBack))
            {
                
                // The grid starts out in edit rather than add mode, so an Update on the grid calls
                // the update routine unless the add link has set this flag to true.
                ViewState["IsAdding"] = false ;
            }
            else
            {
                // Page_Load runs before control events, so the token and relationship list set
                // here are ready for the grid commands and button clicks of the same postback.
                BillTokenNo = BillInfo1.TokenNo;
                BindRelationShip();
            }
            // On the first load in update or passing mode the caption is set and the form is
            // populated; on postback the caption kept in ViewState stays.
            if (!(Page.IsPostBack) && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                SetSaveButtonCaption();
            }
            // For a PAO user of type Auditor4, the panel's inputs are hidden and the button
            // becomes Show Checklist, which btnSave_Click maps to DisplayCheckList; both session
            // values must be present or these lines throw.
            if (!(Page.IsPostBack) && (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO"))
            {
                AppGlobal.USER_TYPE userTypeId = (AppGlobal.USER_TYPE)Session["userTypeid"];

                if (AppGlobal.USER_TYPE.Auditor4 == userTypeId)
                {
                    AppGlobal af = new AppGlobal();
                    af.HideControls4Auditor4(pnlControls);
                    btnSave.Text = "Show Checklist";
                }
            }

            
            
        }
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }
		
        
        /// <summary>
        /// Hooks only the grid's item and command events; the link button and btnSave handlers are
        /// protected and not attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgrdFamMembers.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdFamMembers_ItemCreated);
            this.dgrdFamMembers.CancelCommand += new DataGridCommandEventHandler(dgrdFamMembers_CancelCommand);
            this.dgrdFamMembers.EditCommand += new DataGridCommandEventHandler(dgrdFamMembers_EditCommand);
            this.dgrdFamMembers.UpdateCommand += new DataGridCommandEventHandler(dgrdFamMembers_UpdateCommand);
            this.dgrdFamMembers.DeleteCommand += new DataGridCommandEventHandler(dgrdFamMembers_DeleteCommand);
        }
        #endregion

        #region "Functions"
        private void DoFormInit()
        {
            // Today's date in day-first form.
            todaydate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            //to prevent unauthorized entry
            object o =  Session["appmode"];
            if (o == null)
            {                
                // Response.Redirect with one argument ends the response, so the cast below is not
                // reached when the session has no mode.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again"); return;
            }
            appMode = (AppGlobal.APP_MODE)o;
        }

        private void SetSaveButtonCaption()
        {
            try
            {
                // Each branch pairs a caption with a read-only state. btnSave_Click later
                // dispatches on the caption text, so renaming a caption here means changing the
                // matching test there. Update and Pass also load the stored bill and its family
                // members.
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS )
                {
                    btnSave.Text = "Save";
                    MakeControlsReadOnly(false);
                }
                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    PopulateForm4Ltc();
                    MakeControlsReadOnly(false);
                }
                else if (System.Convert.ToInt32(Session["appmode"]) == System.Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4Ltc();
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
        /// Returns true when the given date is not later than today; otherwise it raises an alert,
        /// sets lblMessage and returns false.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
 
            string  dt ;

            // Formatting today and parsing it back drops the time of day, and the parse uses the
            // current culture. With today as 25/03/2010, a sanction date of 25/03/2010 passes and
            // 26/03/2010 fails.
            dt = System.DateTime.Now.ToString("MM/dd/yyyy");
            if (System.DateTime.Compare(date1,System.Convert.ToDateTime(dt) ) > 0) 
            { 
 
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text="Sanction Date can not be greater than todays date";
                return false;
            } 
       else
       {
           lblMessage.Text="";
                   return true;

       }

        } 
        /// <summary>
        /// Loads the bill for Session["tokenno"] into the header fields: reader columns 0 and 1
        /// fill the GPF number, 2 and 3 the sanction order and date, 4 basic, 5 block year and 6
        /// advance drawn. Null columns become empty text.
        /// </summary>
        private void PopulateForm4Ltc()
        {
            SqlDataReader dr = null;

            try
            {
                dr = venus.LtcGet(System.Convert.ToInt64(Session["tokenno"]));
                // Only the first row is read; when there is none, the fields keep their values and
                // the grid is not bound.
                if(dr.Read())
                {
                    GPFNumber1.GpfNo = (dr.IsDBNull(0)) ?  "" : dr.GetString(0) ;
                    GPFNumber1.GpfSuffix =(dr.IsDBNull(1)) ? "" : dr.GetString(1);
                    txtBasic.Text = (dr.IsDBNull(4)) ? "" : dr.GetValue(4).ToString();
                    txtBlockYear.Text = (dr.IsDBNull(5)) ? "" : dr.GetValue(5).ToString();
                    txtSanctionOrder.Text = (dr.IsDBNull(2)) ? "" : dr.GetValue(2).ToString();
                    txtSanctionDate.Text = (dr.IsDBNull(3)) ? "" : dr.GetValue(3).ToString();
                    txtAdvDrawn.Text = (dr.IsDBNull(6)) ? "" : dr.GetValue(6).ToString();

                    BindDataGrid(System.Convert.ToInt64(Session["tokenno"]));
                }

            }
            catch (Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // The reader is disposed even after an exception.
                if (dr != null)
                    dr.Dispose();
            }
            
        }

        /// <summary>
        /// Only the header fields, the GPF combo and the add link change here; the grid's edit and
        /// delete commands are not affected.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly==true)
            {
                txtSanctionOrder.ReadOnly = true;
                txtSanctionDate.ReadOnly = true;
                txtAdvDrawn.ReadOnly = true;
                txtBasic.ReadOnly = true;
                txtBlockYear.ReadOnly = true;
                GPFNumber1.EnableCombo = false;
                lbtnEmpFamAdd.Enabled = false;
                
            }
            else
            {
                txtSanctionOrder.ReadOnly = false;
                txtSanctionDate.ReadOnly = false;
                txtAdvDrawn.ReadOnly = false;
                txtBasic.ReadOnly = false;
                txtBlockYear.ReadOnly = false;
                GPFNumber1.EnableCombo = true;
                lbtnEmpFamAdd.Enabled = true;
            }

        }

     


        #endregion

        #region "Employee Family Details"
        /// <summary>
        /// Fetches the relationship list and keeps the first table's default view in
        /// DropDownDataView.
        /// </summary>
        private void BindRelationShip()
        {
            DataSet ds = venus.GetRelationShip();

            DropDownDataView = ds.Tables[0].DefaultView;
        }
        /// <summary>
        /// Rebinding from the database discards any unsaved row added by lbtnEmpFamAdd_Click.
        /// </summary>
        private void BindDataGrid(long TokenNo)
        {
            this.dgrdFamMembers.DataSource = venus.GetLtcAdvBillEmpFamDet(TokenNo);
            this.dgrdFamMembers.DataBind();
        }

        
        /// <summary>
        /// Loads the family members for the token in BillInfo1 once page validation passes.
        /// </summary>
        protected void lbtnEmpDetails_Click(object sender, EventArgs e)
        {
            if (Page.IsValid )
            {
                BillTokenNo = BillInfo1.TokenNo;
                this.BindDataGrid(BillTokenNo);
            }
        }

        /// <summary>
        /// When a grid row is already in edit mode, any command other than Cancel or Update is
        /// refused with a prompt, and isEditing blocks the edit, delete and add handlers for the
        /// rest of the request.
        /// </summary>
        private void CheckIsEditing(string CommandName)
        {
            if (dgrdFamMembers.EditItemIndex != (-1) && CommandName != "Cancel" && CommandName != "Update")
            {
                ErrorAlert("Click  Update  or  Cancel!");
                lblMessage.Text = "Click  Update  or  Cancel!";
                isEditing = true;
            } 
        }

        /// <summary>
        /// Clearing IsAdding here makes the next Update save the row through the update routine,
        /// even after an add was cancelled.
        /// </summary>
        private void dgrdFamMembers_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (!(isEditing))
            {
                this.ViewState["IsAdding"] = false ;
                dgrdFamMembers.EditItemIndex = e.Item.ItemIndex;
                BindDataGrid(BillTokenNo);
            }
        }
        private void dgrdFamMembers_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            dgrdFamMembers.EditItemIndex = -1 ;
            BindDataGrid(BillTokenNo);
        }
        private void dgrdFamMembers_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (!(isEditing))
            {
                long lBillTokenNo = BillInfo1.TokenNo ;
                // The member number comes from the displayed text of cell 3; text that is not a
                // number throws here, before the try.
                int iFamMemberNo = System.Convert.ToInt32 (dgrdFamMembers.Items[e.Item.ItemIndex].Cells[3].Text.ToString());
                try
                {
                    if (venus.LtcBillEmpFamDel(lBillTokenNo, iFamMemberNo))
                    {
                        ErrorAlert("Emp.Fam.Member :" + iFamMemberNo.ToString() + " deleted successfully.");
                        lblMessage.Text = "Emp.Fam.Member :" + iFamMemberNo.ToString() + " deleted successfully.";
                    }
                }
                catch (Exception ex)
                {

                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
                // After the delete, the clicked row position is set as the edit index, so after
                // rebinding the row now at that position opens for editing.
                dgrdFamMembers.EditItemIndex = e.Item.ItemIndex;
                BindDataGrid(BillTokenNo);
            }
        }

        /// <summary>
        /// Reads the edited row's cells, checks the age, then inserts or updates the member
        /// depending on ViewState["IsAdding"].
        /// </summary>
        private void dgrdFamMembers_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
        long lBillTokenNo = BillInfo1.TokenNo;
        // Convert.ToInt16 throws for text that is not a number or lies outside -32768 to 32767,
        // before the checks below.
        int iFamMemberNo = System.Convert.ToInt16(((TextBox)e.Item.Cells[3].Controls[0]).Text.ToString());
        string sName = ((TextBox)e.Item.Cells[4].Controls[0]).Text;
        TextBox txtAge = new TextBox();
        txtAge = (TextBox)(e.Item.Cells[5].Controls[0]);
        short shortAge;
        // An age that does not parse as a short becomes 0, which the range test rejects. For
        // example, "45" is saved, while "abc" and "40000" both become 0, and "101" fails the
        // range.
        int iAge = short.TryParse(txtAge.Text, out shortAge) ? shortAge : 0;

        string sSex = ((TextBox)e.Item.Cells[6].Controls[0]).Text.ToString();
        DropDownList ddlRelationship = new DropDownList();
        // The relationship column holds its list at Controls[1], not Controls[0] like the text
        // cells; this is why ItemCreated skips cell 7.
        ddlRelationship = (DropDownList)(e.Item.Cells[7].Controls[1]);
        int iRelationship = System.Convert.ToInt16(ddlRelationship.SelectedItem.Value);
        
        string sLtcShow = ((TextBox)e.Item.Cells[8].Controls[0]).Text.ToString();
        TextBox txtDayOfMarriage = new TextBox();
        txtDayOfMarriage = (TextBox)(e.Item.Cells[9].Controls[0]);
        string sDayOfMarriage = txtDayOfMarriage.Text ;

        // Place and day of birth are not edited in this grid, so an empty string and zero are
        // always sent.
        string sPlaceofBirth = "";
        int iDayOfBirth = 0 ;

       if (iAge > 0 && iAge < 101)        //This is to prevent random numbers entry!!!
        {

       
        try
        {       

            // ViewState carries the add flag across the round trip between clicking Add and
            // clicking Update.
            if ((bool)this.ViewState["IsAdding"]) 
            {
                if (venus.LtcBillEmpFamIns(lBillTokenNo, iFamMemberNo, sName, iAge, sSex, iRelationship, sLtcShow, sDayOfMarriage,sPlaceofBirth, iDayOfBirth ))
                {
                    ErrorAlert("Emp.Fam.Member :" + iFamMemberNo.ToString() + " added successfully.");
                    lblMessage.Text = "Emp.Fam.Member :" + iFamMemberNo.ToString() + " added successfully.";
                }
            }
            else
            {
                if (venus.LtcBillEmpFamUpd(lBillTokenNo, iFamMemberNo, sName, iAge, sSex, iRelationship, sLtcShow, sDayOfMarriage, sPlaceofBirth, iDayOfBirth))
                {
                    ErrorAlert("Emp.Fam.Member :" + iFamMemberNo.ToString() + " updated successfully.");
                    lblMessage.Text = "Emp.Fam.Member :" + iFamMemberNo.ToString() + " updated successfully.";
                }
           }

          // The row leaves edit mode and the grid rebinds whenever no exception is thrown, even
          // when the routine returned false and no success message was shown.
          dgrdFamMembers.EditItemIndex = -1; 
          BindDataGrid(BillTokenNo);
        }
        catch (Exception ex)
        {
            ErrorAlert(ex.Message);
        }            
        }
        else
        {
            // An age outside 1 to 100 saves nothing and leaves the row in edit mode.
            ErrorAlert("Check Age");
            lblMessage.Text = "Check Age";
        }
        }
        
        /// <summary>
        /// Needs a nonzero token in BillInfo1. Appends a placeholder row to the current members and
        /// opens it for editing, so that the following Update inserts it.
        /// </summary>
        protected void lbtnEmpFamAdd_Click(object sender, EventArgs e)
        {
            if (!(isEditing))
            {
                if (BillInfo1.TokenNo != 0) 
                {
                    this.ViewState["IsAdding"] = true ;
                    DataSet ds = venus.GetLtcAdvBillEmpFamDet( System.Convert.ToInt64 ( BillInfo1.TokenNo));
                    DataTable dtFamMembers = new DataTable ();
                    // The placeholder must have no more values than the first table has columns;
                    // these values are only what the new edit row starts with.
                    Object[] obj = { System.Convert.ToInt64(BillInfo1.TokenNo), "0", "", "0", "M", "2" ,"1", ""};

                    ds.Tables[0].Rows.Add(obj);
                    // The appended row is the last one, so its index opens it in edit mode. The
                    // grid is bound to this in-memory set directly, because BindDataGrid would
                    // reload from the database without it.
                    dgrdFamMembers.EditItemIndex = ds.Tables[0].Rows.Count -1 ;
                    dgrdFamMembers.DataSource = ds;
                    dgrdFamMembers.DataBind();
                }
                else
                { 
                    ErrorAlert("Type  TokenNumber Pl..");
                    lblMessage.Text = "Type  TokenNumber Pl..";
                }
            }
        }
        #endregion

        /// <summary>
        /// Dispatches on the caption set by SetSaveButtonCaption or the Auditor4 branch of
        /// Page_Load; a caption matching none of the four does nothing.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            string sButtonText = null;
            // Comparing uppercase text makes the match independent of the caption's casing.
            sButtonText = btnSave.Text.ToUpper() ;

            if (sButtonText == "Save".ToUpper())
            {
                SaveBill();
            }
            else if (sButtonText == "Update".ToUpper())
            {
                UpdateBill();

            }
            else if (sButtonText == "Pass".ToUpper())
            {
                PassBill();
            }
            else if (sButtonText == "Show Checklist".ToUpper())
            {
                DisplayCheckList();
            }

        }

        /// <summary>
        /// Checks the sanction date and the advance amount, then inserts the bill record when none
        /// exists yet for the token, and shows the checklist on success.
        /// </summary>
        private void SaveBill()
        {
            String dt = "";

            // Turns a dd/MM/yyyy sanction date into MM/dd/yyyy before parsing, e.g. "25/03/2010"
            // becomes "03/25/2010". This assumes at least ten characters with the day at 0-1, the
            // month at 3-4 and the year at 6-9. A shorter text is reported and nothing is saved.
            if (txtSanctionDate.Text.Length < 10)
            {
                ErrorAlert("Sanction Date should be in dd/MM/yyyy format");
                lblMessage.Text = "Sanction Date should be in dd/MM/yyyy format";
                return;
            }
            dt = txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4);
            // The swapped text is parsed with Convert.ToDateTime before the try block below.
            if (datecompare(System.Convert.ToDateTime(dt)))
            {
                int iPreviousTknNo = 0;

                try
                {
                    bool bAdvBrExists;
                    // The reader only tells whether a record already exists for the token, and it
                    // is disposed before the insert runs.
                    using (IDataReader drAdvBr = venus.GetLtcAdvBr(BillInfo1.TokenNo))
                    {
                        bAdvBrExists = drAdvBr.Read();
                    }
                    // The advance drawn must equal BillInfo1's bill amount: 5000 against 5000 goes
                    // on, while 5000 against 4800 stops here. A non-number in txtAdvDrawn throws
                    // and ends up in ErrorLabel1.
                    if (System.Convert.ToInt32(txtAdvDrawn.Text) != BillInfo1.billAmount)
                    {
                        ErrorAlert("Adv.Drawn  is NOT  the Bill Amount!");
                        lblMessage.Text = "Adv.Drawn  is NOT  the Bill Amount!";
                    }
                    else if (!bAdvBrExists)
                    {
                        // Runs only when no record exists yet for the token; when one does, the
                        // click shows no message. The sanction date goes as typed in dd/MM/yyyy,
                        // not as the swapped text, and the previous token number is always 0.
                        if (venus.LtcBillBrIns(System.Convert.ToInt64(BillInfo1.TokenNo), BillInfo1.BillTypeCode, GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text, txtSanctionDate.Text, System.Convert.ToInt32(txtBasic.Text), txtBlockYear.Text, System.Convert.ToInt32(txtAdvDrawn.Text), BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, System.Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), iPreviousTknNo))
                        {
                            ErrorAlert("Bill Saved Successfully");
                            lblMessage1.Text = "Bill Saved Successfully";
                            // On success the checklist for the bill type is shown on the same
                            // page.
                            DisplayCheckList();
                        }
                        else
                        {
                            ErrorAlert("Error in Saving Bill");
                            lblMessage.Text = "Error in Saving Bill";
                        }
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
        /// Same checks as SaveBill, but it calls the update routine with no existence check on the
        /// record.
        /// </summary>
        private void UpdateBill()
        {
            String dt = "";

            // Same dd/MM/yyyy to MM/dd/yyyy swap as in SaveBill, with the same length check.
            if (txtSanctionDate.Text.Length < 10)
            {
                ErrorAlert("Sanction Date should be in dd/MM/yyyy format");
                lblMessage.Text = "Sanction Date should be in dd/MM/yyyy format";
                return;
            }
            dt = txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4);
            if (datecompare(System.Convert.ToDateTime(dt)))
            {
                int iPreviousTknNo = 0;

                try
                {
                    if (System.Convert.ToInt32(txtAdvDrawn.Text) != BillInfo1.billAmount)
                    {
                        ErrorAlert("Adv.Drawn  is NOT  the Bill Amount!");
                        lblMessage.Text = "Adv.Drawn  is NOT  the Bill Amount!";
                    }
                    else if (venus.LtcBillBrUpd(System.Convert.ToInt64(BillInfo1.TokenNo), BillInfo1.BillTypeCode, GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, txtSanctionOrder.Text, txtSanctionDate.Text, System.Convert.ToInt32(txtBasic.Text), txtBlockYear.Text, System.Convert.ToInt32(txtAdvDrawn.Text), BillInfo1.BillSub1SelectedValue, BillInfo1.BillSub2SelectedValue, System.Convert.ToInt16(Session["userTypeid"]), Session["userid"].ToString(), iPreviousTknNo))
                    {
                        ErrorAlert("Bill Updated Successfully");
                        lblMessage1.Text = "Bill Updated Successfully";
                        DisplayCheckList();

                    }
                    else
                    {
                        ErrorAlert("Error in Updating Bill");
                        lblMessage.Text = "Error in Updating Bill";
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
        /// Passes the bill at the current user's level; at the last audit level it first refuses
        /// when objections exist, and afterwards it moves them.
        /// </summary>
        private void PassBill()
        {
            int userTypeId = System.Convert.ToInt32(Session["userTypeid"]);
            // The last level is one above the session's audit level: with gAuditLevel 2, only a
            // user of type 3 gets the objection check and the move.
            int iauditlevel = System.Convert.ToInt32(Session["gAuditLevel"]) + 1;

                    

                    if (userTypeId == iauditlevel)
                    {
                        if (common.CheckLastLevelAuditBillPass(System.Convert.ToInt64(BillInfo1.TokenNo), userTypeId))
                        {
                            ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                            return;
                        }
                    }

                    bool blnresult = false;
                    // A false result from DoBillPass leaves the page in place with the pass-order
                    // message.
                    blnresult = new CommonBZ().DoBillPass(System.Convert.ToInt64(BillInfo1.TokenNo), System.Convert.ToInt16(Session["userTypeid"]));
                    if (blnresult == true)
                    {
                        ErrorAlert("Bill passed");

                           if (userTypeId == iauditlevel)
                           { 
                               common.MovePassedBillObjections(System.Convert.ToInt64(BillInfo1.TokenNo));
                           }

                        // The token is cleared and the mode reset to BILL_UPDATE before
                        // redirecting, so the next page starts with no bill selected.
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
        /// Shows the message as a browser alert once the page loads, alongside the label text the
        /// callers set.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot close the single-quoted
            // JavaScript string.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder csText = new StringBuilder();
            csText.Append("<script language='JavaScript'>\n");
            csText.Append("alert('");
            csText.Append(errMessage);
            csText.Append("');");
            csText.Append("\n </script>");
            // Startup scripts with the same type and key are registered only once per request, so
            // when several messages are raised in one request only the first becomes an alert; the
            // labels still carry the later text.
            ClientScript.RegisterStartupScript(this.GetType(), "change", csText.ToString());



        }

        /// <summary>
        /// The list code must be set before binding, because it selects which checklist
        /// BindDataGrid loads; objections are filled last.
        /// </summary>
        private void DisplayCheckList()
        {

            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }

        /// <summary>
        /// Sets widths for the text boxes of the row in edit mode; each listed cell must hold a
        /// TextBox at Controls[0], so cell 7, with its list at Controls[1], is left out.
        /// </summary>
        private void dgrdFamMembers_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.EditItem)
            {
                ((System.Web.UI.WebControls.TextBox)(e.Item.Cells[3].Controls[0])).Width = System.Web.UI.WebControls.Unit.Pixel(40);
                ((System.Web.UI.WebControls.TextBox)(e.Item.Cells[4].Controls[0])).Width = System.Web.UI.WebControls.Unit.Pixel(200);
                ((System.Web.UI.WebControls.TextBox)(e.Item.Cells[5].Controls[0])).Width = System.Web.UI.WebControls.Unit.Pixel(30);
                ((System.Web.UI.WebControls.TextBox)(e.Item.Cells[6].Controls[0])).Width = System.Web.UI.WebControls.Unit.Pixel(20);
                ((System.Web.UI.WebControls.TextBox)(e.Item.Cells[8].Controls[0])).Width = System.Web.UI.WebControls.Unit.Pixel(50);
                ((System.Web.UI.WebControls.TextBox)(e.Item.Cells[9].Controls[0])).Width = System.Web.UI.WebControls.Unit.Pixel(80);
            }
        }

    }
}
