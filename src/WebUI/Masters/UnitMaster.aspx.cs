/*
 * Maintains a list of units for the session's TOCode. A DataGrid shows the rows from MasterBZ, and
 * two text boxes hold the unit code and description being added, edited, searched or deleted. The
 * Save button's own text is the mode flag: editing a grid row sets it to "Update", btnSave_Click
 * reads it to choose between inserting and updating, and clears, cancels and deletes put it back
 * to "Save". The Save, Search and Delete buttons first pass the joined text boxes through
 * Security.PreventSqlInjection and stop with "Enter valid Input" when it does not return true.
 * Every write ends by rebinding the full grid and clearing the form.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;


namespace bravoDor.WebUI.Masters
{
    public partial class UnitMaster : System.Web.UI.Page
    {
        Security sec = new Security();
        MasterBZ bz = new MasterBZ();

        #region Method PageLoad

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The grid is loaded only on the first request; postback handlers that change data
            // rebind it themselves.
            if (!IsPostBack)
            {

                try
                {
                    Bind2DataGrid();
                }
                catch (Exception ex)
                {
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                    ShowAlert(ex.Message.ToString());
                    // The return skips the resets below, so the load error text is left in place
                    // instead of being hidden.
                    return;
                }
            }
            // Load runs before postback event handlers, so these resets hide the previous
            // request's error and messages, and a handler that fails later in the request can show
            // them again.
            ErrorLabel1.Visible = false;
            lblMessage.Text = null;
            lblMessage1.Text = null;
        }

        #endregion

        #region Method Bind2Datagrid

        /************************************************************************
                METHOD NAME		    :   Bind2DataGrid()
                DESCRIPTION		    :   This Method binds data into datagrid
       **************************************************************************/
        private void Bind2DataGrid()
        {

            // Session["TOCode"] scopes the list; when that session value is missing, ToString
            // throws, and on the first request Page_Load catches it.
            dgItems.DataSource = bz.UnitMasterGet(Session["TOCode"].ToString());
            dgItems.DataBind();
        }

        #endregion 


        #region Inisilize Grid Events
        /// <summary>
        /// InitializeComponent attaches the four grid handlers before base.OnInit, so they are in
        /// place when the grid raises its postback events later in the page cycle.
        /// </summary>
        override protected void OnInit(EventArgs e)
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
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);
            this.dgItems.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgItems_ItemDataBound);
        }

        #region Method dgItems_ItemDataBoud

        private void dgItems_ItemDataBound(object sender, DataGridItemEventArgs e)
        {

            try
            {
                // Only data rows hold the lnkDelete button; header, footer and pager rows are
                // skipped because the lookup would find nothing there. The onclick returns the
                // client function's result, so a false answer from fnconfirmation cancels the
                // delete postback.
                if (e.Item.ItemType == ListItemType.Item ||
                    e.Item.ItemType == ListItemType.AlternatingItem)
                    ((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        #endregion

        #region Method dgItems_iteamCommand

        private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // ItemCommand fires for every grid command; only "Delete" is handled here, while edits
            // go through dgItems_EditCommand.
            if (e.CommandName == "Delete")
            {
                // The unit code comes from the dglblUnitcode label in the row's first cell and,
                // with TOCode, picks the row to remove.
                string strdglblUnitcode = ((Label)e.Item.Cells[0].FindControl("dglblUnitcode")).Text;

                if (bz.UnitMasterDEL(strdglblUnitcode, Session["TOCode"].ToString()) == true)
                {
                    ShowAlert("Deleted Successfully...");
                }
                else
                {
                    lblMessage.Text = "Deletion failed...";
                }
                // Rebinding drops the deleted row from view, and clearing the form and mode means
                // the next Save inserts instead of updating the removed unit.
                Bind2DataGrid();
                ClearForm();
                btnSave.Text = "Save";
            }
        }

        #endregion

        #region Method dgItems_EditCommand

        private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                // The row's labels are copied into the inputs; the unit code text box then carries
                // the key that UpdateRecord sends.
                txtUnitcode.Text = ((Label)e.Item.FindControl("dglblUnitcode")).Text;
                txtDescription.Text = ((Label)e.Item.FindControl("dglblDESC")).Text;

                // This text is the state btnSave_Click tests, and it persists across postbacks
                // with the button, so the next Save click updates.
                btnSave.Text = "Update";

            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Method dgItems_PageIndexChanged

        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Rebinding loads the full TOCode list, so a search result shown earlier is replaced
            // when the user changes page.
            dgItems.CurrentPageIndex = e.NewPageIndex;
            Bind2DataGrid();
        }

        #endregion

        #endregion

        #region Method for show confirmation alert

        private void ShowAlert(string errMessage)
        {
            // Single quotes become double quotes because the message sits inside a single-quoted
            // JavaScript string; for example "can't" becomes can"t.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sbMsg = new StringBuilder();
            sbMsg.Append("<script language='JavaScript'>\n");
            sbMsg.Append("alert('");
            sbMsg.Append(errMessage);
            sbMsg.Append("');");
            sbMsg.Append("\n </script>");
            // A startup script is identified by its type and key, so only the first alert
            // registered under "change" in a request is emitted.
            ClientScript.RegisterStartupScript(this.GetType(), "change", sbMsg.ToString());
        }

        #endregion

        #region ClearForm

        /// <summary>
        /// ClearForm - Method to clear the Form
        /// </summary>
        public void ClearForm()
        {
         
            // Only the description and the button text are reset; the unit code text box keeps its
            // value.
            txtDescription.Text = string.Empty;
            btnSave.Text = "Save";

           
        }
        #endregion

        #region Method btnSave_Click

        /// <summary>
        /// This Method will validate the data & save it using the Business Rules
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // Both inputs are joined into one string and checked together.
            if (sec.PreventSqlInjection(txtDescription.Text + txtUnitcode.Text) != true)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage.Text = null;
            lblMessage1.Text = null;
            try
            {
                // Comparing upper-cased text accepts "Save" or "SAVE"; any other text does
                // neither, but the form is still cleared and the grid rebound.
                if (btnSave.Text.ToUpper() == "SAVE")
                {
                    SaveRecord();

                }
                else if (btnSave.Text.ToUpper() == "UPDATE")
                {
                    UpdateRecord();
                }
                // SaveRecord and UpdateRecord catch their own errors, so the catch below mostly
                // covers ClearForm and Bind2DataGrid.
                ClearForm();
                Bind2DataGrid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        #endregion

        #region Method SaveRecord

        /// <summary>
        /// This Method will save the data using the Business Rules
        /// </summary>
        public void SaveRecord()
        {

            try
            {
                // An insert sends only the description and TOCode; the unit code text box is not
                // used.
                if (bz.UnitMasterINS(txtDescription.Text, Session["TOCode"].ToString()) == true)
                {
                    // Success is written to lblMessage1 and failure to lblMessage, the two labels
                    // Page_Load empties on each request.
                    lblMessage1.Text = "Saved successfully.";
                }
                else
                {
                    lblMessage.Text = "Saving failed...";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion

        #region Method UpdateRecord

        /// <summary>
        /// This Method will update the data using the Business Rules
        /// </summary>
        public void UpdateRecord()
        {

            try
            {
                // The unit code copied by dgItems_EditCommand picks the row whose description is
                // written.
                if (bz.UnitMasterUPT(txtUnitcode.Text, txtDescription.Text, Session["TOCode"].ToString()) == true)
                {
                    lblMessage1.Text = "Updated successfully.";
                }
                else
                {
                    lblMessage.Text = "Updation failed...";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion

        #region Method btnCancel_Click

        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
            Bind2DataGrid();
            // Both message labels and the mode return to their initial state, and the grid is
            // reloaded in full, dropping any search result.
            lblMessage.Text = string.Empty;
            lblMessage1.Text = string.Empty;
            btnSave.Text = "Save";
        }
        #endregion

        #region btnSearch_Click

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (sec.PreventSqlInjection(txtDescription.Text + txtUnitcode.Text) != true)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // At least one criterion is required. An empty unit code is sent as 0, and non-numeric
            // text is rejected with a message.
            if (txtDescription.Text == "" && txtUnitcode.Text == "")
            {
                lblMessage.Text = "Search By Unit code and Description...";
                return;
            }
            else
            {
                if (txtDescription.Text == "")
                {
                    txtDescription.Text = "";

                }

                if (txtUnitcode.Text == "")
                {
                    // The "0" is written back into the text box, so the box shows 0 after the
                    // search.
                    txtUnitcode.Text = "0";
                }
                int unitCode;
                // TryParse also fails for values outside the int range, such as "99999999999"; for
                // "12" with description "kg" the call is BindSearchByUNITCode(12, "kg", TOCode).
                if (!int.TryParse(txtUnitcode.Text, out unitCode))
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                }
                // The search result is bound directly and not stored, so paging or any later
                // rebind returns to the full list.
                dgItems.DataSource = bz.BindSearchByUNITCode(unitCode, txtDescription.Text, Session["TOCode"].ToString());
                dgItems.DataBind();
               
                
            }
        }
        #endregion

        #region btnDel_Click
        protected void btnDel_Click(object sender, EventArgs e)
        {
            if (sec.PreventSqlInjection(txtDescription.Text + txtUnitcode.Text) != true)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Deletes by the typed unit code without checking it against the grid; unlike the
            // grid's Delete command, success goes to lblMessage1 instead of an alert.
            if (bz.UnitMasterDEL(txtUnitcode.Text, Session["TOCode"].ToString()) == true)
            {
                lblMessage1.Text = "Deleted successfully."; 
            }
            else
            {
                lblMessage.Text = "Deletion failed...";
                
            }
            Bind2DataGrid();
            ClearForm();
        }
        #endregion
    }
}
