/*
 * Maintains branch master records: a form holds the RBI code, branch name and city, and a grid
 * lists the branches for the TO code kept in Session["TOCode"]. Every button screens the combined
 * inputs through Security.PreventSqlInjection before it calls MasterBZ. Adding or updating depends
 * on btnSave's caption, which Edit sets to "Update" and which a save, Cancel or delete sets back
 * to "Save". The grid's current rows are cached in Session["BranchGrid"], so paging rebinds from
 * that table, and a search result stays in the grid while the user pages.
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
using System.Text;
using bravoDor.SystemFrameworks;
namespace bravoDor.WebUI.Masters
{
    /// <summary>
    /// PageName    : Branch
    /// Description : Banate Branch Masters in the System
    /// </summary>
    public class Branch : System.Web.UI.Page
    {
        /// <summary>
        /// These protected fields are bound by ID to the server controls declared in the page
        /// markup, so their names must match those IDs.
        /// </summary>
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected Label lblFormTitle;
        protected Label lblRBI_CODE;
        protected TextBox txtRBI_CODE;
        protected RequiredFieldValidator rfvRBI_CODE;
        protected Label lblBR_NAME;
        protected TextBox txtBR_NAME;
        protected RequiredFieldValidator rfvBR_NAME;
        protected Label lblTOCODE;
        protected TextBox txtTOCODE;
        protected Label lblBR_CITY;
        protected TextBox txtBR_CITY;
        protected Label lblMessage;
        protected Label lblMessage1;
        protected Button btnSave;
        protected Button btnSearch;
        protected Button btnCancel;
        protected Button Button1;
        protected DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        /// <summary>
        /// Screens the text of all four boxes at once before any save, search or delete goes ahead.
        /// </summary>
        Security sec = new Security();
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        /// <summary>
        /// Business-layer object that every insert, update, delete and query on this page goes
        /// through.
        /// </summary>
        MasterBZ bz = new MasterBZ();
        #region PageEvents
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The error label is hidden on every request and is shown only by a handler that
            // catches a failure.
            ErrorLabel1.Visible = false;
            // Both message labels are cleared on each request so that a result from an earlier
            // postback does not carry over through view state.
            ClrLabel();
            if (!IsPostBack)
            {
                try
                {
                    // Clears any grid table left from an earlier visit before Bind2DataGrid stores
                    // a fresh one.
                    Session["BranchGrid"] = null;
                    Bind2DataGrid();
                    // The TO code comes from the session rather than from user entry, and
                    // SaveRecord and UpdateRecord send it from this box.
                    txtTOCODE.Text = Session["TOCode"].ToString();
                }
                catch (Exception ex)
                {

                    // The message goes into the error label's text and into a client alert, but
                    // the label stays hidden because it was hidden earlier in this request.
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                    ShowAlert(ex.Message.ToString());
                }
            }
        }

        protected override void OnInit(EventArgs e)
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
            this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
            this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);
            this.dgItems.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgItems_ItemDataBound);
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);

        }
        #endregion
        #region DataAccessMethods

        /// <summary>
        /// Adding the Details
        /// </summary>
        public void SaveRecord()
        {
            ClrLabel();
            // MasterBZ reports success as a bool, so a failed insert shows in lblMessage while
            // success shows in lblMessage1.
            if (bz.BranchIns(txtRBI_CODE.Text, txtBR_NAME.Text, txtBR_CITY.Text, txtTOCODE.Text))
                lblMessage1.Text = "Saved successfully.";
            else
                lblMessage.Text = "Saving failed...";

        }

        /// <summary>
        /// Updating the Details
        /// </summary>
        public void UpdateRecord()
        {
            ClrLabel();
            // The RBI code is the key for the update, which is why the edit handler locks that
            // box.
            if (bz.BranchUpt(txtRBI_CODE.Text, txtBR_NAME.Text, txtBR_CITY.Text, txtTOCODE.Text))
                lblMessage1.Text = "Updated successfully.";
            else
                lblMessage.Text = "Updation failed...";

        }


        #endregion

        #region WebControlEvents
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // The four texts are joined into one string, so a single bad value in any box blocks
            // the whole save.
            if (!sec.PreventSqlInjection(txtBR_CITY.Text + txtBR_NAME.Text + txtRBI_CODE.Text + txtTOCODE.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage.Text = null;
            try
            {

                // The caption is upper-cased before the compare, so "Save" and "SAVE" both mean
                // insert; any other caption does neither, but the form is still cleared.
                if (btnSave.Text.ToUpper() == "SAVE")
                    SaveRecord();
                else if (btnSave.Text.ToUpper() == "UPDATE")
                    UpdateRecord();

                // The form is cleared after either path and goes back to add mode.
                ClearForm();
                // Edit disabled the key box; it is enabled again here so the next entry can be a
                // new branch.
                txtRBI_CODE.Enabled = true;
                btnSave.Text = "Save";
                Bind2DataGrid();
            }
            catch (Exception Ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtBR_CITY.Text + txtBR_NAME.Text + txtRBI_CODE.Text + txtTOCODE.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            ClrLabel();
            SqlDataReader objSQLDR = null;
            try
            {
                // The search matches on the trimmed RBI code and branch name only; the city and TO
                // code are not used.
                objSQLDR = bz.BranchMasGet(txtRBI_CODE.Text.Trim(), txtBR_NAME.Text.Trim());

                DataTable dtMaster = new DataTable();
                // DataTable.Load reads the whole reader into memory, so the reader can be disposed
                // in the finally block.
                dtMaster.Load(objSQLDR);
                // When nothing matches, the grid and the cached table keep their earlier rows and
                // only the message changes.
                if (dtMaster.Rows.Count >= 1)
                {

                    Session["BranchGrid"] = dtMaster;
                    // Goes back to the first page, because the old page index may lie beyond the
                    // pages of a smaller result.
                    dgItems.CurrentPageIndex = 0;
                    dgItems.DataSource = dtMaster;
                    dgItems.DataBind();

                  
                }
                else
                {
                    lblMessage.Text = "Data not found";
                }

            }
            catch (Exception Ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
            finally
            {
                // The reader stays null if BranchMasGet throws, hence the check before disposing
                // it.
                if (objSQLDR != null)
                {
                    objSQLDR.Dispose();
                }
            }

        }
        /// <summary>
        /// Binding the datagrid with all Masters
        /// </summary>
        private void Bind2DataGrid()
        {
            // Lists only the branches for the session's TO code, and replaces the cached table so
            // that paging shows this full list.
            SqlDataReader sqlDR = bz.BranchGet(Session["TOCode"].ToString());
            DataTable dtMaster = new DataTable();
            dtMaster.Load(sqlDR);
            Session["BranchGrid"] = dtMaster;
            dgItems.DataSource = dtMaster;
            dgItems.DataBind();
        }


        /// <summary>
        /// Edit the selected record
        /// </summary>

        private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {
            ClrLabel();
            // The row's values are read from template labels by ID, so these IDs must match the
            // grid markup; the TO code box keeps its session value.
            txtRBI_CODE.Text = ((Label)e.Item.FindControl("dglblrbicode")).Text;
            txtBR_NAME.Text = ((Label)e.Item.FindControl("dgllblbrname")).Text;
            txtBR_CITY.Text = ((Label)e.Item.FindControl("dgllblbrcity")).Text;
            // Locks the key so that the update goes to the row that was picked.
            txtRBI_CODE.Enabled = false;
            btnSave.Text = "Update";
        }

        /// <summary>
        /// Cancel also reloads the full list and returns to page 0, which discards any search
        /// result that was in the grid.
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
            dgItems.CurrentPageIndex = 0;
            Bind2DataGrid();
            txtRBI_CODE.Enabled = true;
            btnSave.Text = "Save";
        }
        /// <summary>
        /// Clearing the Form
        /// </summary>
        private void ClearForm()
        {
            txtRBI_CODE.Text = null;
            txtBR_NAME.Text = null;
            txtBR_CITY.Text = null;
        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtBR_CITY.Text + txtBR_NAME.Text + txtRBI_CODE.Text + txtTOCODE.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            ClrLabel();// To clear the msg in label box
            // Deletes by whatever is in the RBI code box, whether it was typed or filled by Edit.
            if (bz.BranchDel(txtRBI_CODE.Text))
                lblMessage1.Text = "Deleted successfully.";
            else
                lblMessage.Text = "Deletion failed...";

            // Page 0 is chosen after a delete because the rebound list may have fewer pages than
            // before.
            dgItems.CurrentPageIndex = 0;
            Bind2DataGrid();
            ClearForm();
            btnSave.Text = "Save";
        }
        private void ClrLabel()
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";

        }

        /// <summary>
        /// The grid raises ItemCommand for every command, so only "Delete" is handled here; Edit
        /// goes to dgItems_EditCommand.
        /// </summary>
        private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                // The key is read from the row's RBI code label and not from the form, so a row
                // can be deleted without editing it first.
                string BRCode = ((Label)e.Item.Cells[0].FindControl("dglblrbicode")).Text;
                ClrLabel();// To clear the msg in label box
                if (bz.BranchDel(BRCode))
                {
                    // Success is shown as a client alert, while a failure uses the label as the
                    // other handlers do.
                    ShowAlert("Deleted Successfully...");
                }
                else
                    lblMessage.Text = "Deletion failed...";
                dgItems.CurrentPageIndex = 0;
                Bind2DataGrid();
                ClearForm();
                btnSave.Text = "Save";
            }
        }
        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            // Paging rebinds the cached table instead of querying again, so a search result stays
            // filtered across pages.
            DataTable dt = (DataTable)Session["BranchGrid"];
            dgItems.DataSource = dt;
            dgItems.DataBind();

        }
        #endregion


        private void dgItems_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // Only data rows carry the delete link; header, footer and pager rows are skipped
                // because they have none.
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    // Cells[3] must be the column that holds the "lnkDelete" link.
                    LinkButton lbDel = (LinkButton)e.Item.Cells[3].FindControl("lnkDelete");

                    // When the client confirmation returns false, the click is cancelled and no
                    // postback or delete happens.
                    lbDel.Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");
                }
            }
            catch (Exception Ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }

        }

        /// <summary>
        /// Used to show Alert Message 
        /// on Client Side
        /// </summary>
        /// <param name="errMessage">Error Message</param>
        private void ShowAlert(string errMessage)
        {
            // Escape single quotes
            errMessage = errMessage.Replace("'", "\"");
            // Build the startup script to show message
            StringBuilder msg = new StringBuilder();
            // Builds a script block that runs alert() with the message; because single quotes were
            // turned into double quotes, "it's" shows as it"s and cannot end the JavaScript
            // string.
            msg.Append("<script language='JavaScript'>\n");
            msg.Append("alert('");
            msg.Append(errMessage);
            msg.Append("');");
            msg.Append("\n </script>");

            // Register the startup script
            ClientScript.RegisterStartupScript(this.GetType(),
                "change", msg.ToString());
        }
    }
}
