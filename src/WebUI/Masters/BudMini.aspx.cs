/*
 * Maintains budget minor head records, each made of an MH_SM_MI code and three description lines.
 * On the first load the grid is empty; it is filled by Search, after a save and on paging, and
 * each fill calls BudMiniGet again with no cached copy. A save inserts or updates depending on
 * btnSave's caption. Edit copies a grid row into the form, sets that caption to "Update" and locks
 * the code box.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Masters
{
    /// <summary>
    /// PageName    : BudMini
    /// Description : Budget Minor Master
    /// </summary>
    public class BudMini : System.Web.UI.Page
    {
        /// <summary>
        /// These protected fields map by ID to the controls declared in the page markup.
        /// </summary>
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected Label lblMH_SM_MI;
        protected TextBox txtMH_SM_MI;
        protected Label lblDescr1;
        protected TextBox txtDescr1;
        protected TextBox txtDescr2;
        protected TextBox txtDescr3;
        protected Label lblMessage;
        protected Button btnSave;
        protected Button btnCancel;
        protected Button btnSearch;
        protected DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        MasterBZ bz = new MasterBZ();
        Security sec = new Security();
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        #region PageEvents
        /// <summary>
        /// Only the error label is reset here; no grid binding happens on the first load.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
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
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);


        }
        #endregion

        #region DataAccessMethods

        /// <summary>
        /// Adding the Details
        /// </summary>
        public void SaveRecord()
        {
            // Both the success and the failure text go to the same lblMessage.
            if (bz.BudMiniIns(txtMH_SM_MI.Text, txtDescr1.Text, txtDescr2.Text, txtDescr3.Text))
                lblMessage.Text = "Saved successfully.";
            else
                lblMessage.Text = "Saving failed...";

        }

        /// <summary>
        /// Updating the Details
        /// </summary>
        public void UpdateRecord()
        {
            if (bz.BudMiniUpt(txtMH_SM_MI.Text, txtDescr1.Text, txtDescr2.Text, txtDescr3.Text))
                lblMessage.Text = "Updated successfully.";
            else
                lblMessage.Text = "Updation failed...";

        }


        #endregion

        #region WebControlEvents
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // The code and all three descriptions are screened together, and any rejected value
            // stops the save before the business layer is called.
            if (!sec.PreventSqlInjection(txtDescr1.Text + txtDescr2.Text + txtDescr3.Text + txtMH_SM_MI.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage.Text = null;
            try
            {

                // The caption is the only mode flag, so "Update" turns the click into BudMiniUpt
                // on the locked code.
                if (btnSave.Text.ToUpper() == "SAVE")
                    SaveRecord();
                else if (btnSave.Text.ToUpper() == "UPDATE")
                    UpdateRecord();
                // Clearing, unlocking and resetting the caption happen after either path, so the
                // form always goes back to insert mode.
                ClearForm();
                txtMH_SM_MI.Enabled = true;
                btnSave.Text = "Save";
                // Rebinding after the save makes the new or changed row appear in the grid.
                Bind2DataGrid();
            }
            catch (Exception Ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }
        /// <summary>
        /// After screening, the typed values play no further part: Search loads the same full list
        /// that Bind2DataGrid always fetches.
        /// </summary>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtDescr1.Text + txtDescr2.Text + txtDescr3.Text + txtMH_SM_MI.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            Bind2DataGrid();
        }

        /// <summary>
        /// Binding the datagrid with all Masters
        /// </summary>
        private void Bind2DataGrid()
        {
            // Calls BudMiniGet on every bind, so each page change queries the data again.
            dgItems.DataSource = bz.BudMiniGet();
            dgItems.DataBind();
        }


        /// <summary>
        /// Edit the selected record
        /// </summary>

        private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {

            // "&nbsp;" is how an empty bound cell is rendered. It is turned back to empty before
            // going into the edit boxes. The cell indexes 1 to 4 depend on the grid's column
            // order.
            txtMH_SM_MI.Text = (e.Item.Cells[1].Text == "&nbsp;") ? "" : e.Item.Cells[1].Text;
            txtDescr1.Text = (e.Item.Cells[2].Text == "&nbsp;") ? "" : e.Item.Cells[2].Text;
            txtDescr2.Text = (e.Item.Cells[3].Text == "&nbsp;") ? "" : e.Item.Cells[3].Text;
            txtDescr3.Text = (e.Item.Cells[4].Text == "&nbsp;") ? "" : e.Item.Cells[4].Text;
            // The code is the key used by BudMiniUpt, so it stays locked until a save or Cancel.
            txtMH_SM_MI.Enabled = false;
            btnSave.Text = "Update";
        }

        /// <summary>
        /// Cancel resets only the form and mode; the grid keeps what it last showed.
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
            txtMH_SM_MI.Enabled = true;
            btnSave.Text = "Save";
        }
        /// <summary>
        /// Clearing the Form
        /// </summary>
        private void ClearForm()
        {
            txtMH_SM_MI.Text = null;
            txtDescr1.Text = null;
            txtDescr2.Text = null;
            txtDescr3.Text = null;

        }


        #endregion


        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index must be set before the rebind so that DataBind shows that page of
            // the freshly fetched list.
            dgItems.CurrentPageIndex = e.NewPageIndex;
            Bind2DataGrid();
        }
    }
}
