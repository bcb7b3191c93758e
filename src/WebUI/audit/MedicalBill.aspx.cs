/*
 * Manages the per-employee amounts of a medical bill picked by a token number: a DataGrid lists
 * employee rows read through the venus business object, and rows are added, edited and deleted one
 * at a time before the bill totals are saved, updated or passed. Every grid bind runs
 * DataGrid1_ItemDataBound, which sums claimed and sanctioned amounts into the instance counters
 * and writes the totals to the footer, to ViewState and to lblAmount. Later postbacks read those
 * ViewState totals to validate and store the bill, so a bind has to happen in an earlier request.
 * The save button's caption, set from the session's application mode, chooses between SaveBill,
 * UpdateBill and PassBill, and ViewState["IsAdding"] chooses whether a grid update inserts or
 * updates an employee row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Text;
namespace bravoDor.WebUI.audit
{
    public partial class MedicalBill : System.Web.UI.Page
    {
        VenusBZ venus = new VenusBZ();
        CommonBZ common = new CommonBZ();

        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.LinkButton lbtnAddEmp;
        protected System.Web.UI.WebControls.LinkButton lbtnListEmp;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Button btnCancel;

        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected System.Data.DataView DropDownDataView;
        protected System.Web.UI.WebControls.Label lblAmount;

        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        protected PlaceHolder PlaceHolder1;

        /// <summary>
        /// Taken from BillInfo1 only on postbacks (Page_Load and lbtnListEmp_Click), so it stays 0
        /// during the first request.
        /// </summary>
        private long BillTokenNo;
        /// <summary>
        /// Each request starts with false; CheckIsEditing sets it during ItemCommand, which the
        /// DataGrid raises before EditCommand, so the flag blocks entering edit mode on that same
        /// postback.
        /// </summary>
        private bool isEditing;
        /// <summary>
        /// Running sums filled row by row in DataGrid1_ItemDataBound; they start at zero on every
        /// request and are complete only once the footer has been bound.
        /// </summary>
        private int TotAmtClaimed = 0;
        private int TotAmtSanctioned = 0;
        AppGlobal.APP_MODE appMode;

        protected void Page_Load(object sender, EventArgs e)
        {

      
                // Must run first, because the later mode checks read appMode, and a missing
                // session mode sends the user to the login page.
                DoFormInit();

                ErrorLabel1.Visible = false;

                if (!Page.IsPostBack)
                {
                    // Default so that a grid update inserts a row unless GetMedicalBillDetails
                    // finds that the employee already exists.
                    this.ViewState["IsAdding"] = true;

                    // Seeded with ints so that the (int) casts in the update and save paths have a
                    // value before any grid bind has stored real totals.
                    this.ViewState["TotalAmtClaimed"] = 0;
                    this.ViewState["TotalAmtSanctioned"] = 0;

                    lblMessage.Text = "";

                }
                else
                {
                    this.BillTokenNo = BillInfo1.TokenNo;
                    // On postbacks the label is refreshed from the stored sanctioned amount of the
                    // token currently shown in BillInfo1.
                    lblAmount.Text = venus.MedicalBillGetBrAmtSanctioned(BillInfo1.TokenNo).ToString();
                }

                // Falls back to the session token when the label is empty or not positive; on a
                // first load the label is empty, so the amount comes from Session["TokenNo"]. The
                // label text has to be numeric for the conversion to succeed.
                if ((lblAmount.Text.Length == 0) || (lblAmount.Text.Length > 0 && Convert.ToInt32(lblAmount.Text) <= 0))
                {
                    lblAmount.Text = venus.MedicalBillGetBrAmtSanctioned(Convert.ToInt64(Session["TokenNo"])).ToString();
                }

                // Runs on every request because the DropDownDataView field is not kept across
                // postbacks.
                BindGpfSuffix();

                // Only update and passing modes load the existing rows and set a caption here, and
                // only on the first request.
                if ((!Page.IsPostBack) && ((appMode == AppGlobal.APP_MODE.BILL_UPDATE) || (appMode == AppGlobal.APP_MODE.BILL_PASSING)))
                {
                    SetSaveButtonCaption();
                }

                // Session["gPaoSto"] must be set, since ToString is called on it; PAO users of
                // type Auditor4 get the panel's controls hidden and a different caption.
                if (!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    AppGlobal.USER_TYPE x = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == x)
                    {
                        AppGlobal ag = new AppGlobal();
                        ag.HideControls4Auditor4(pnlControls);
                        btnSave.Text = "Show Checklist";
                    }
                }
            
        }

        #region Private Procedures

        /// <summary>
        /// A missing session mode is treated as an expired session and redirects to login;
        /// otherwise the mode is cached in appMode for the rest of the request.
        /// </summary>
        private void DoFormInit()
        {
            object oAppMode = Session["appmode"];

            if (oAppMode == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }

            appMode = (AppGlobal.APP_MODE)oAppMode;
        }

        /// <summary>
        /// Picks the caption that btnSave_Click later dispatches on and loads the grid for the
        /// update and passing modes; any error is shown in ErrorLabel1 instead of being thrown.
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

                    PopulateForm4MedicalBill();
                    MakeControlsReadOnly(false);
                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulateForm4MedicalBill();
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
        /// The first reader only tests whether the session token has any row; when it does,
        /// BindDataGrid runs a second query to fill the grid. The first reader is disposed in
        /// finally whatever happens, and a missing Session["TokenNo"] ends up in ErrorLabel1.
        /// </summary>
        private void PopulateForm4MedicalBill()
        {
            SqlDataReader sqlDataReader = null;
            try
            {
                sqlDataReader = venus.MedicalBillGet(Convert.ToInt64(Session["TokenNo"].ToString()));
              
                if (sqlDataReader.Read())
                {
                    BindDataGrid(Convert.ToInt64(Session["TokenNo"].ToString()));
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (sqlDataReader != null)
                    sqlDataReader.Dispose();
            }
        }

         /// <summary>
         /// Only the add-employee link is affected: it is disabled when the form is read-only
         /// (passing mode) and made visible otherwise.
         /// </summary>
         private void MakeControlsReadOnly(Boolean readOnly)
        {
            if (readOnly)
            {
                lbtnAddEmp.Enabled = false;
            }
            else
            {
                lbtnAddEmp.Visible = true;
            }
        }
        #endregion

        #region Web Form event handlers

        override protected void OnInit(EventArgs e)
        {
                   
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // The grid handlers are wired up by InitializeComponent before the base initialization
            // runs, so they are attached before postback events are raised.
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
            this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
            this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
            this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);

        }

        #endregion
     
        

        #region Internal Procedures

        private void BindGpfSuffix()
        {
            DataSet ds = venus.GetGpfSuffix();
            // Only the first table's default view is used.
            DropDownDataView = ds.Tables[0].DefaultView;
        }

        /// <summary>
        /// Binding fires DataGrid1_ItemDataBound for each row and then the footer, which
        /// recalculates the totals in ViewState and lblAmount. The first row's GPF number and
        /// suffix are copied into the session; an empty result leaves those session values
        /// unchanged.
        /// </summary>
        private void BindDataGrid(Int64 TokenNo)
        {
                SqlDataReader sqlDataReader = venus.MedicalBillGet(TokenNo);
                DataTable dt = new DataTable();
                dt.Load(sqlDataReader);

                DataGrid1.DataSource = dt;
                DataGrid1.DataBind();

                if (dt.Rows.Count >= 1)
                {
                    Session["GpfSuffix"] = dt.Rows[0]["GpfSuffix"].ToString();
                    Session["GpfNo"] = dt.Rows[0]["GPFNo"].ToString();
                }
        }

             
        private void CalcTotalClaimed(String _price)
        {
            try
            {
                // Text that is not an integer (empty or decimal) is skipped, so that row adds 0 to
                // the claimed total.
                TotAmtClaimed += int.Parse(_price);
            }
            catch { }
        }

        private void CalcTotalSanctioned(String _price)
        {
                // No parse guard here: a non-integer sanctioned value raises FormatException from
                // within the data bind.
                TotAmtSanctioned += int.Parse(_price);
        }

        /// <summary>
        /// Reloads the grid for whatever token BillInfo1 holds now, but only when the page
        /// validators pass.
        /// </summary>
        protected void lbtnListEmp_Click(object sender, System.EventArgs e)
        {
            if (Page.IsValid == true)
            {
                lblMessage.Text = "";
                lblMessage1.Text = "";
                this.BillTokenNo = BillInfo1.TokenNo;
                BindDataGrid(BillTokenNo);
            }
        }
        private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // ItemCommand runs before the specific Edit, Update, Delete or Cancel event, so the
            // edit check is done before any of those handlers act.
            CheckIsEditing(e.CommandName);

            if (e.CommandName == "Edit")
            {
                Label lblSuffix = (Label)e.Item.FindControl("Label2GpfSuffix");
                // Keeps the edited row's suffix text in ViewState across the postbacks of the
                // edit.
                ViewState["lblGpfSuffix"] = lblSuffix.Text;
            }

            if (e.CommandName == "PrevBill")
            {
                LookUp(source, e);
            }
        }

        /// <summary>
        /// While a row is in edit mode, any command other than Cancel, Update or "Previous Bills"
        /// is refused with an alert. Setting isEditing blocks EditCommand only for the current
        /// request.
        /// </summary>
        private void CheckIsEditing(string CommandName)
        {
            if (DataGrid1.EditItemIndex != -1 &&
                CommandName != "Cancel" &&
                CommandName != "Update" &&
                CommandName != "Previous Bills")
            {
                ErrorAlert("Click  Update  or  Cancel!");
                lblMessage.Text = "Click  Update  or  Cancel!";
                isEditing = true;
            }
        }

        
        private void DataGrid1_EditCommand(object source, DataGridCommandEventArgs e)
        {
            if (isEditing == false)
            {
                // Switches the clicked row into edit mode and rebinds; BillTokenNo was filled from
                // BillInfo1 in Page_Load.
                DataGrid1.EditItemIndex = e.Item.ItemIndex;
                BindDataGrid(this.BillTokenNo);
            }
        }

        private void DataGrid1_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            // Leaves edit mode; the rebind also restores the footer totals computed from the
            // stored rows.
            DataGrid1.EditItemIndex = -1;
            BindDataGrid(this.BillTokenNo);
            lblMessage.Text = "";
            lblMessage1.Text = "";
        }

        private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            CheckIsEditing(e.CommandName);

            // Deletes are refused while ViewState["IsAdding"] is false. GetMedicalBillDetails sets
            // it to false, and UpdateCommand and lbtnAddEmp_Click set it back to true.
            if ((bool)ViewState["IsAdding"] == false)
            {
                ErrorAlert("Click Cancel button to exit from Add mode.");
                lblMessage.Text = "Click Cancel button to exit from Add mode.";
                return;
            }

            if (e.CommandName == "Delete")
            {
                Int64  cTokenNo = BillInfo1.TokenNo;

                // Reads the Label at position 1 of the GPF number and suffix cells of the row in
                // display mode.
                String cGpfNo = ((Label)e.Item.Cells[2].Controls[1]).Text;
                String cGpfSuffix = ((Label)e.Item.Cells[3].Controls[1]).Text;

                if (venus.MedicalBillEmpDel(cTokenNo, cGpfNo, cGpfSuffix))
                {
                    ErrorAlert("Emp :" + cGpfNo.Trim() + "/" + cGpfSuffix.Trim() + " deleted successfully.");
                    // Encoded because the label renders its text as HTML and the GPF values come
                    // from the grid.
                    lblMessage.Text = HttpUtility.HtmlEncode("Emp :" + cGpfNo.Trim() + "/" + cGpfSuffix.Trim() + " deleted successfully.");
                }

                // Rebinds whether or not the delete succeeded, so the totals are recalculated in
                // both cases.
                BindDataGrid(Convert.ToInt64(BillInfo1.TokenNo));
            }
        }

        private void DataGrid1_UpdateCommand(object source, DataGridCommandEventArgs e)
        {
            lblMessage.Text = "";
            Int64 TokenNo = BillInfo1.TokenNo;
            // Reads the edit controls of the row: cell 2 holds the GPF number, cell 3 the suffix
            // drop-down and cell 4 the name; cells 5 to 7 hold the three amounts.
            String GpfNo = ((TextBox)e.Item.Cells[2].Controls[1]).Text;
            string GpfSuffix = ((DropDownList)e.Item.Cells[3].Controls[1]).SelectedItem.Value;
            String Name = ((TextBox)e.Item.Cells[4].Controls[1]).Text;
            Int32 AmtRealable, AmtAdmissible, AmtSanctioned;
            // All three amounts must parse as Int32, or nothing is written; for example, "12.5" or
            // an empty box stops the update with a message.
            if (!Int32.TryParse(((TextBox)e.Item.Cells[5].Controls[1]).Text, out AmtRealable) ||
                !Int32.TryParse(((TextBox)e.Item.Cells[6].Controls[1]).Text, out AmtAdmissible) ||
                !Int32.TryParse(((TextBox)e.Item.Cells[7].Controls[1]).Text, out AmtSanctioned))
            {
                ErrorAlert("Enter valid numeric amounts.");
                lblMessage.Text = "Enter valid numeric amounts.";
                return;
            }
            
            int TotalAmtSanc = 0;

            Session["GpfSuffix"] = GpfSuffix;
            Session["GpfNo"] = GpfNo;

            // Sets ViewState["IsAdding"] according to whether this employee already exists under
            // the bill, which decides between insert and update below.
            GetMedicalBillDetails(TokenNo, GpfNo, GpfSuffix);
            TotalAmtSanc = (int)ViewState["TotalAmtSanctioned"];
            TotalAmtSanc = TotalAmtSanc + AmtSanctioned;

            try
            {
                if ((bool)ViewState["IsAdding"] == true)
                {
                    if (venus.MedicalBillEmpIns(TokenNo, GpfNo, GpfSuffix, Name, AmtRealable, AmtAdmissible, AmtSanctioned))
                    {
                        ErrorAlert("GPF No.:" + GpfNo + " Added successfully.");
                        lblMessage.Text = HttpUtility.HtmlEncode("GPF No. :" + GpfNo.Trim() + "/" + GpfSuffix.Trim() + " Added successfully.");
                        // Shows the total from the previous bind; the BindDataGrid call further
                        // down overwrites lblAmount from the footer with the total that includes
                        // this row.
                        lblAmount.Text = Convert.ToInt32(ViewState["TotalAmtSanctioned"]).ToString();
                    }
                    
                }
                else
                {
                        if (venus.MedicalBillEmpUpd(TokenNo, GpfNo, GpfSuffix, Name, AmtRealable, AmtAdmissible, AmtSanctioned))
                        {
                            ErrorAlert("GPF No." + GpfNo + " updated successfully.");
                            lblMessage.Text = HttpUtility.HtmlEncode("GPF No." + GpfNo.Trim() + "/" + GpfSuffix.Trim() + " updated successfully.");
                            lblAmount.Text = Convert.ToInt32(ViewState["TotalAmtSanctioned"]).ToString();

                        }

                }
               
                // Leaves edit mode and rebinds, so the footer recalculates the totals; for
                // example, stored sanctioned amounts of 300 and 200 plus a new row of 150 give a
                // footer and lblAmount of 650.
                DataGrid1.EditItemIndex = -1;
                BindDataGrid(BillTokenNo);

               
            }
            catch  (Exception er)
            {
                ErrorAlert(er.Message );
            }
            // Reset after success or failure, so the next grid update inserts unless the existence
            // check says otherwise.
            ViewState["IsAdding"] = true;
        }

        /// <summary>
        /// The query key is Session["TokenNo"] with the given GPF number and suffix; the TokenNo
        /// argument is not part of the lookup. If an exception occurs, IsAdding keeps its previous
        /// value.
        /// </summary>
        private void GetMedicalBillDetails(Int64 TokenNo, String GpfNo, String GpfSuffix)
        {
            SqlDataReader sqlDataReader = null;
            try
            {
                sqlDataReader = venus.GetMedicalBillDetails(Convert.ToInt64(Session["TokenNo"].ToString()), GpfNo, GpfSuffix);
                if (sqlDataReader.Read())
                {
                    ViewState["IsAdding"] = false;
                }
                else
                {
                    ViewState["IsAdding"] = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (sqlDataReader != null)
                    sqlDataReader.Dispose();
            }
        }

        /// <summary>
        /// Compares the ViewState sanctioned total from the last bind with the bill amount. With a
        /// bill amount of 1000, a total of 1000 returns true, 800 returns false with the "lesser"
        /// message, and 1200 returns false with the "must equal" message.
        /// </summary>
        private Boolean ValidateTotal()
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";

            if (Convert.ToInt64(ViewState["TotalAmtSanctioned"]) == BillInfo1.billAmount || Convert.ToInt64(ViewState["TotalAmtSanctioned"]) < BillInfo1.billAmount)
            {
                if (Convert.ToInt64(ViewState["TotalAmtSanctioned"]) < BillInfo1.billAmount)
                {
                    ErrorAlert("Total of Individual Sanctioned Amount is lesser than the Bill Amount");
                    lblMessage.Text = "Total of Individual Sancioned Amount is lesser than the Bill Amount";
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                ErrorAlert("Total Amount Sanctioned must equal to or lesser than the Net Amount");
                return false;
            }
        }

        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes before JavaScript encoding, so the text fits
            // inside the single-quoted alert argument.
            errMessage = errMessage.Replace("'", @"""");
            StringBuilder sb = new StringBuilder();

            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(HttpUtility.JavaScriptStringEncode(errMessage));
            sb.Append("');");
            sb.Append("\n </script>");
            // The script is registered under the fixed key "change", and ClientScript keeps only
            // the first registration per type and key, so only the first alert of a request is
            // emitted.
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }


        #endregion

        #region Event Handlers

        protected void lbtnAddEmp_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            // Adding is allowed only while the sanctioned total in lblAmount is below the bill
            // amount; with a bill amount of 1000, 800 allows it and 1000 refuses it. The label
            // must hold numeric text.
            if (Convert.ToInt64(lblAmount .Text) < BillInfo1.billAmount)
            {
                if (isEditing == false)
                {
                    if (BillInfo1.TokenNo != 0)
                    {
                        ViewState["IsAdding"] = true;
                        DataSet dataSet = venus.MedicalBillGetDet(BillInfo1.TokenNo);
                        DataTable dt = new DataTable();

                        // Appends a blank row of seven values to the first table. Nothing is
                        // stored until the row's Update command runs. The Substring call needs the
                        // token's decimal text to be at least 15 characters long.
                        dataSet.Tables[0].Rows.Add(new object[] { BillInfo1.TokenNo.ToString().Substring(8,7), "", "" ,"", "0","0","0" });
                        // Puts the new last row into edit mode so that its input controls render.
                        DataGrid1.EditItemIndex = dataSet.Tables[0].Rows.Count - 1;
                        DataGrid1.DataSource = dataSet;
                        DataGrid1.DataBind();
                        lblAmount.Text = ViewState["TotalAmtSanctioned"].ToString();
                    }
                    else
                    {
                        ErrorAlert("Type  TokenNumber Pl..");
                        lblMessage.Text = "Type  TokenNumber Pl..";
                    }
                }
            }
            else
            {
                ErrorAlert("More employees can not be added");
                lblMessage.Text = "More employees can not be added";
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
          int  xcnt = 0;

          xcnt = xcnt + 1;
       
        }

        /// <summary>
        /// Dispatches on the caption set by SetSaveButtonCaption, compared in upper case; a caption
        /// that matches none of the three branches does nothing.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string TitleValue = null;
            TitleValue = btnSave.Text.ToUpper();
            

            if (TitleValue == "Save".ToUpper())
            {
                SaveBill();
            }
            else
            {
                if (TitleValue == "Update".ToUpper())
                {
                    UpdateBill();
                }
                else
                {
                    if (TitleValue == "Pass".ToUpper())
                        PassBill();
                }
            }

            if (!Page.IsPostBack && Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
            {
                AppGlobal.USER_TYPE x = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor4 == x)
                {
                    AppGlobal ag = new AppGlobal();
                    ag.HideControls4Auditor4(pnlControls);
                    btnSave.Text = "Show Checklist";
                }
            }
 
        }

        private void UpdateBill()
        {
            try
            {
                bool UpdateSuccess = false;

                // Writes the bill totals only when the sanctioned total does not differ from the
                // bill amount. The totals, the two bill sub-selections, the user type and the user
                // id are all sent to MedicalBillBrUpd.
                if (ValidateTotal() == true)
                {
                    int xTotAmtSanc = Convert.ToInt32((int)ViewState["TotalAmtSanctioned"]);
                    int xTotAmtClaimed = Convert.ToInt32((int)ViewState["TotalAmtClaimed"]);

                    UpdateSuccess = venus.MedicalBillBrUpd(Convert.ToInt64(BillInfo1.TokenNo), xTotAmtClaimed, xTotAmtSanc,
                                                       BillInfo1.BillSub1SelectedValue,
                                                        BillInfo1.BillSub2SelectedValue,
                                                       Convert.ToInt16(Session["userTypeid"]),
                                                       Session["userid"].ToString());

                    if (!UpdateSuccess)
                    {
                        ErrorAlert("Updation failed.");
                        lblMessage.Text = "Updation failed.";
                    }
                    else
                    {
                        ErrorAlert("Bill Updated.");
                        lblMessage1.Text = "Bill Updated.";

                        // After a successful update the checklist for the bill type is shown.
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

        private void PassBill()
        {
            int LoggedInUserTypeId = Convert.ToInt32(Session["userTypeid"]);
            // A user whose type equals the session's audit level plus one must first pass the
            // objection check; for example, with an audit level of 2, a user of type 3 is checked.
            int nextLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;

            if (LoggedInUserTypeId == nextLevel)
            {
                if (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, LoggedInUserTypeId))
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }
            }

            bool BillPass = false;
            bravoDor.BusinessRules.CommonBZ objCommon = new bravoDor.BusinessRules.CommonBZ();
            
            BillPass = objCommon.DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            
            if (BillPass)
            {
                ErrorAlert("Bill passed");
                if (LoggedInUserTypeId == nextLevel)
                {
                    // Only at that same level are the bill's objections moved, after the pass has
                    // succeeded.
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }

                // Clears the token and returns the session to update mode before redirecting to
                // the audit start page.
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
        /// Inserts the bill totals after the same total check as UpdateBill; a false result from
        /// the insert is reported as already sanctioned, and success shows the checklist.
        /// </summary>
        private void SaveBill()
        {
            try
            {

                if (ValidateTotal() == true)
                {
                    bool SaveSuccess = false;

                    int xTotAmtSanc = Convert.ToInt32((int)ViewState["TotalAmtSanctioned"]);
                    int xTotAmtClaimed = Convert.ToInt32((int)ViewState["TotalAmtClaimed"]);

                    SaveSuccess = venus.MedicalBillBrIns(Convert.ToInt64(BillInfo1.TokenNo), xTotAmtClaimed, xTotAmtSanc,
                                                       BillInfo1.BillSub1SelectedValue,
                                                        BillInfo1.BillSub2SelectedValue,

                                                       Convert.ToInt16(Session["userTypeid"]),
                                                       Session["userid"].ToString());

                    if (!SaveSuccess)
                    {
                        ErrorAlert("Loan Already Sanctioned");
                        lblMessage.Text = "Loan Already Sanctioned";
                    }
                    else
                    {
                        ErrorAlert("Data saved");
                        lblMessage1.Text = "Data saved";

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

        #endregion
 
        private void DataGrid1_ItemDataBound(Object sender, DataGridItemEventArgs e)
        {
            // Only display rows are summed; a row bound as EditItem, such as a newly added row, is
            // not counted in the totals.
            if (e.Item.ItemType == ListItemType.Item ||
                e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Label lblAmtClaimed = (Label)e.Item.Cells[6].Controls[1];

                CalcTotalClaimed(lblAmtClaimed.Text);
                Label lblAmtSanc = (Label)e.Item.Cells[7].Controls[1];
                CalcTotalSanctioned(lblAmtSanc.Text);

            }
            else if (e.Item.ItemType == ListItemType.Footer)
            {
                // The footer is bound after all rows, so the counters hold complete sums; for
                // example, rows with claimed 100 and 200 and sanctioned 80 and 150 give a footer
                // of 300 and 230, and lblAmount shows 230.
                e.Item.Cells[5].Text = "Total :: ";
                e.Item.Cells[5].CssClass = "mandatory";
                e.Item.Cells[6].Text = Convert.ToString(TotAmtClaimed);
                e.Item.Cells[6].CssClass = "mandatory";

                e.Item.Cells[7].Text = Convert.ToString(TotAmtSanctioned);
                e.Item.Cells[7].CssClass = "mandatory";

                // These ViewState totals are what UpdateCommand, ValidateTotal, SaveBill and
                // UpdateBill read on later postbacks.
                ViewState["TotalAmtClaimed"] = TotAmtClaimed;
                ViewState["TotalAmtSanctioned"] = TotAmtSanctioned;
                lblAmount.Text = TotAmtSanctioned.ToString();
            }
        }

        private void LookUp(object source, DataGridCommandEventArgs e)
        {
            // A flag in ViewState turns the lookup on and off: when it is empty, null or "N", the
            // lookup control is loaded and the flag becomes "Y"; the next PrevBill command only
            // sets it back to "N".
            string lookup = (string)ViewState["lookup"];
            if (lookup == "" || lookup == "N" || lookup == null)
            {
                // The casts need cells 2 and 3 to hold a TextBox and a DropDownList, which the
                // code reads elsewhere only from a row in edit mode.
                string lookup1 = ((TextBox)e.Item.Cells[2].Controls[1]).Text;
                String GpfSuffix = ((DropDownList)e.Item.Cells[3].Controls[1]).SelectedItem.Value;

                string[] values = new string[] { lookup1, GpfSuffix };

                // The control is loaded at run time and added to the placeholder before its
                // procedure name and values are set and its grid is bound.
                UserControls.LookUp puc1 = (bravoDor.WebUI.UserControls.LookUp)Page.LoadControl("../UserControls/LookUp.ascx");
                PlaceHolder1.Controls.Add(puc1);
                puc1.procedureName = "LookUpMedicalBill";
                puc1.paramValues = values;

                puc1.Visible = true;
                puc1.BindDataGrid();

                ViewState["lookup"] = "Y";
                return;
            }
                ViewState["lookup"] = "N";
        }

        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void DisplayCheckList()
        {
            // The list code must be set before binding; the checkbox hiding and objection filling
            // then work on the bound checklist.
            CheckList1.ListCode = this.BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }
    }
}
