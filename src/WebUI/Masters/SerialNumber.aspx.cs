/*
 * Records serial-number ranges for a drawing-officer code and, when the insert succeeds, calls
 * InsertSerialNumber once for every value in the range. On the first request the officer drop-down
 * is filled from the session's TOCode, the code box and drop-down are synchronised, and the grid
 * is bound to that code. The Save button also switches modes: its caption "Save" inserts a new
 * range, while a grid Edit sets it to "Update" and locks the code box. The save, search and delete
 * handlers first pass the typed text to Security.PreventSqlInjection and stop with an error
 * message when it returns false.
 */
using System;
using System.Text;
using System.Data.SqlClient;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.Masters
{
    public class SerialNumber : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblDoCode;
        protected System.Web.UI.WebControls.TextBox txtDoCode;
        protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtPrefix;
        protected System.Web.UI.WebControls.Label lblFromNumber;
        protected System.Web.UI.WebControls.TextBox txtFromNumber;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqFromNumber;
        protected System.Web.UI.WebControls.Label lblToNumber;
        protected System.Web.UI.WebControls.TextBox txtToNumber;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqToNumber;
        protected System.Web.UI.WebControls.CompareValidator compFromToNumber;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnDel;
        protected System.Web.UI.WebControls.ValidationSummary errSummary;
        protected System.Web.UI.WebControls.DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        #region "Page events"        

        /// <summary>
        /// Business objects held per page instance: bz reads and writes ranges and serial numbers,
        /// counter supplies the officer codes, and sec screens typed input.
        /// </summary>
        private MasterBZ bz = new MasterBZ();
        private Security sec = new Security();
        private CounterBZ counter = new CounterBZ();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
            try
            {
                // Binding only on the first request lets postbacks keep the user's drop-down
                // selection, typed code and grid page instead of resetting them.
                if (!Page.IsPostBack)
                {
                    BindDDOCodes();
                    SyncDOCodeAndDOCombo();
                    Bind2DataGrid(txtDoCode.Text);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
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
            this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);

        }
        #endregion
        
        #region "Helper Functions"
        
        private void BindDDOCodes()
        {
            try
            {
                // Session["TOCode"] must be set before this page is used; if it is missing,
                // ToString throws, and the exception is rewrapped below and shown by Page_Load.
                // DataBind copies the reader's rows into list items, so the reader can be disposed
                // when the using block ends.
                using (SqlDataReader dr = counter.GetAllDOCodes(Session["TOCode"].ToString()))
                {
                this.cboDrawingOfficer.DataSource = dr;
                this.cboDrawingOfficer.DataValueField = "DOCode";
                this.cboDrawingOfficer.DataTextField = "DODesc";
                this.cboDrawingOfficer.DataBind();
                }
                // After binding, the drop-down reports its first item as selected, so the code box
                // starts with the first officer code; an empty list makes SelectedItem null and
                // this line throws.
                this.txtDoCode.Text = this.cboDrawingOfficer.SelectedItem.Value;
            }
            catch (Exception e)
            {
                throw (new ApplicationException(e.Message));
            }
        }

        /// <summary>
        /// To save the records in the database
        /// </summary>
        public void SaveRecord()
        {
            try
            {
                // The range is inserted first, and per-number inserts happen only when that insert
                // reports success. Non-numeric From or To text makes Convert.ToInt64 throw a
                // FormatException, which the catch below shows in ErrorLabel1.
                if (bz.SerialNumber1Ins(this.txtDoCode.Text, Convert.ToInt64(this.txtFromNumber.Text),
                    Convert.ToInt64(this.txtToNumber.Text),this.txtPrefix.Text.Trim()))
                {
                    this.lblMessage1.Text = "Saved successfully.";
                    GenerateSerialNumber();                    
                }
                else
                {
                    ErrorAlert("Saved Failed...");
                    this.lblMessage.Text = "Saving failed...";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// To Generate the serial number
        /// </summary>
        private void GenerateSerialNumber()
        {
            long FromNo = 0, ToNo = 0;
            try
            {
                FromNo = Convert.ToInt64(this.txtFromNumber.Text);
                ToNo = Convert.ToInt64(this.txtToNumber.Text);

                // The range is inclusive: From 100 and To 103 give four calls, for 100, 101, 102
                // and 103. When To is below From the loop body never runs.
                for (long i = FromNo; i <= ToNo; i++)
                {
                    bz.InsertSerialNumber(this.txtDoCode.Text, i,this.txtPrefix.Text.Trim());         
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// To display selected DO Desc by selecting DO Code in TextBox
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            try
            {

                this.lblMessage.Text = "";
                // An empty code box adopts the drop-down's current value; this branch is the only
                // place Session["gDOCode"] is written.
                if (this.txtDoCode.Text == "" || this.txtDoCode.Text == null)
                {
                    this.txtDoCode.Text = cboDrawingOfficer.SelectedItem.Value;                    
                    Session["gDOCode"] = this.txtDoCode.Text;
                }
                else
                {
                    //Sync texbox and combo
                    ListItem listItem = this.cboDrawingOfficer.Items.FindByValue(this.txtDoCode.Text.ToUpper());
                    // The lookup uses the upper-cased value, so typing "ab12" finds an item whose
                    // value is "AB12". FindByValue returns null when nothing matches, and
                    // IndexOf(null) gives -1, which leads to the error branch.
                    int itemIndex = this.cboDrawingOfficer.Items.IndexOf(listItem);
                    //If DO Code is Valid, Then need to synch the combo box
                    if (itemIndex >= 0)
                        this.cboDrawingOfficer.SelectedIndex = itemIndex;
                    //Else display error message
                    else
                    {
                        // The typed text is HTML-encoded so it appears in the label as text rather
                        // than being rendered as markup. Clearing the selection and the box leaves
                        // no invalid code for a later save or search.
                        this.lblMessage.Text = HttpUtility.HtmlEncode(this.txtDoCode.Text) + " is not valid.";
                        this.cboDrawingOfficer.SelectedIndex = -1;
                        this.txtDoCode.Text = "";
                    }
                }
                this.txtDoCode.Text = this.txtDoCode.Text.ToUpper();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// To Update Records
        /// </summary>
        public void UpdateRecord()
        {
            try
            {
                // Unlike SaveRecord, this makes no InsertSerialNumber calls, and the prefix is
                // passed without trimming.
                if (bz.SerialNumber1Upt(this.txtDoCode.Text, Convert.ToInt64(this.txtFromNumber.Text),
                    Convert.ToInt64(this.txtToNumber.Text),this.txtPrefix.Text))
                {
                    this.lblMessage1.Text = "Updated successfully.";
                }
                else
                {
                    this.lblMessage.Text = "Updation failed...";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
                              
        #endregion
        
        #region "Event Handlers"

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The four fields are joined and checked in one call; a false result rejects the
            // request before anything is saved.
            if (!sec.PreventSqlInjection(this.txtDoCode.Text + this.txtFromNumber.Text + this.txtPrefix.Text + this.txtToNumber.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            this.lblMessage.Text = null;
            this.lblMessage1.Text = null;
            txtPrefix.Text = txtPrefix.Text.ToUpper();
            try
            {
                // The caption is compared in upper case, so the "Save" and "Update" captions set
                // by Cancel and Edit both match. It is not reset after an update, so the page
                // stays in Update mode until Cancel is pressed.
                if (this.btnSave.Text.ToUpper() == "SAVE")
                {
                    SaveRecord();
                }
                else if (this.btnSave.Text.ToUpper() == "UPDATE")
                {
                    UpdateRecord();
                }
                Bind2DataGrid(txtDoCode.Text);
            }
            catch(Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (!sec.PreventSqlInjection(this.txtDoCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            Bind2DataGrid(this.txtDoCode.Text);
        }

        /// <summary>
        /// To Bind Values in to the Data Grid
        /// </summary>
        private void Bind2DataGrid(string docode)
        {
            try
            {
            this.dgItems.DataSource = bz.SerialNumber1Get(docode);
            this.dgItems.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        
        /// <summary>
        /// Cancel leaves Update mode: it re-enables the code box that a grid Edit locked and
        /// restores the Save caption.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
            this.txtDoCode.Enabled = true;
            this.btnSave.Text = "Save";
        }

        /// <summary>
        /// The prefix box is not cleared, so the next range keeps the prefix last used. The grid is
        /// rebound with an empty code.
        /// </summary>
        private void ClearForm()
        {
            this.txtDoCode.Text = null;
            Bind2DataGrid("");
            this.txtFromNumber.Text = null;
            this.txtToNumber.Text = null;            
        }
              
        private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The new index must be set before rebinding, because DataGrid picks the page's rows
            // from the data source when it binds.
            dgItems.CurrentPageIndex = e.NewPageIndex;
            Bind2DataGrid(txtDoCode.Text);
        }
        private void txtDoCode_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                SyncDOCodeAndDOCombo();
                Bind2DataGrid(txtDoCode.Text);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // Emptying the box first forces the sync's empty-box branch, which copies the
                // newly selected officer code into the box and into Session["gDOCode"]. The grid
                // is not rebound here.
                this.txtDoCode.Text = "";
                SyncDOCodeAndDOCombo();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion


        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes because the message is placed inside a
            // single-quoted JavaScript string: "Don't" becomes alert('Don"t').
            errMessage = errMessage.Replace("'", "\"");

            StringBuilder sb = new StringBuilder();
            sb.Append("<" + "script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </" + "script>");
            // The script runs when the page loads in the browser. Under the fixed key "click",
            // only the first registration in a request is emitted.
            ClientScript.RegisterStartupScript(GetType(), "click", sb.ToString());
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            if (!sec.PreventSqlInjection(this.txtDoCode.Text + this.txtFromNumber.Text + this.txtPrefix.Text + this.txtToNumber.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Deletion is keyed by code, From number and prefix; the To number is used only in the
            // input check.
            if (bz.SerialNoDel(this.txtDoCode.Text, Convert.ToInt64(this.txtFromNumber.Text),this.txtPrefix.Text))
            {
                this.lblMessage1.Text = "Deleted successfully.";
            }
            else
            {
                this.lblMessage.Text = "Deletion failed...";
            }
            Bind2DataGrid(this.txtDoCode.Text);
            ClearForm();
        }

        private void dgItems_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {

                // Only the Edit command is handled. If one of the row's template labels is not
                // found, FindControl returns null and reading Text throws, which the catch below
                // shows.
                if (e.CommandName == "Edit")
                {
                    
                    this.txtDoCode.Text = ((Label)e.Item.FindControl("dglbldocode")).Text;
                    this.txtPrefix.Text = ((Label)e.Item.FindControl("dglblprefix")).Text;
                    this.txtFromNumber.Text = ((Label)e.Item.FindControl("dgllblfromno")).Text;
                    this.txtToNumber.Text = ((Label)e.Item.FindControl("dglbltono")).Text;
                    this.txtDoCode.Enabled = false;
                    // Locking the code box and changing the caption send the next btnSave_Click
                    // down its Update path; the sync then selects the row's officer in the
                    // drop-down.
                    this.btnSave.Text = "Update";
                    SyncDOCodeAndDOCombo();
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
