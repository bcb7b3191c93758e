/*
 * Maintains loan types, each a type code, description and whole-number amount, through MasterBZ,
 * and lists them in a paged grid. The grid is not bound on first load; Search, Save and paging
 * bind it, each time from TansiLoanTypeGet, which takes no criteria. A grid Edit copies cells 1 to
 * 3 into the form, locks the type box and renames the Save button to Update. Save then dispatches
 * on that caption.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.Masters
{
    public class TansiLoanType : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblLoanType;
        protected System.Web.UI.WebControls.TextBox txtLoanType;
        protected System.Web.UI.WebControls.Label lblLoanDesc;
        protected System.Web.UI.WebControls.TextBox txtLoanDesc;
        protected System.Web.UI.WebControls.Label lblLoanAmount;
        protected System.Web.UI.WebControls.TextBox txtLoanAmount;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        private MasterBZ bz = new MasterBZ();
        /// <summary>
        /// sec screens typed input in Save and Search; bz does every read and write.
        /// </summary>
        private Security sec = new Security();
        protected void Page_Load(object sender, System.EventArgs e)
        {

            // Only the error label is reset here; the grid stays empty until a Search or Save
            // binds it.
            ErrorLabel1.Visible = false;
        }
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);

        }

        #region "Helper Functions"
        public void SaveRecord()
        {
            // Convert.ToInt32 accepts whole numbers only: "1500" gives 1500, while "1500.50" or an
            // empty box throws a FormatException, which btnSave_Click shows.
            if (bz.TansiLoanTypeIns(this.txtLoanType.Text, this.txtLoanDesc.Text,Convert.ToInt32(this.txtLoanAmount.Text)))
            {
                this.lblMessage.Text = "Saved successfully.";
            }
            else
            {
                this.lblMessage.Text = "Saving failed...";
            }
        }

        public void UpdateRecord()
        {
            if (bz.TansiLoanTypeUpt(this.txtLoanType.Text, this.txtLoanDesc.Text,Convert.ToInt32(this.txtLoanAmount.Text)))
            {
                this.lblMessage.Text = "Updated successfully.";
            }
            else
            {
                this.lblMessage.Text = "Updation failed...";
            }

        }
        #endregion

        #region "Event Handlers"

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(this.txtLoanAmount.Text + this.txtLoanDesc.Text + this.txtLoanType.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            this.lblMessage.Text = null;
            try
            {
                // An exception from either path skips ClearForm and the rebind, so the typed
                // values stay in the form.
                if (this.btnSave.Text.ToUpper() == "SAVE")
                {
                    SaveRecord();
                }
                else if (this.btnSave.Text.ToUpper() == "UPDATE")
                {
                    UpdateRecord();
                    // After an update the type box is unlocked and the page returns to Save mode.
                    this.txtLoanType.Enabled = true;
                    this.btnSave.Text = "Save";
                }
                ClearForm();
                Bind2DataGrid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            // The fields are only screened here; the query takes no criteria, so Search shows the
            // same list whatever is typed.
            if (!sec.PreventSqlInjection(this.txtLoanAmount.Text+this.txtLoanDesc.Text+this.txtLoanType.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            Bind2DataGrid();
        }

        /// <summary>
        /// To Bind Values in to the Data Grid
        /// </summary>
        private void Bind2DataGrid()
        {
            this.dgItems.DataSource = bz.TansiLoanTypeGet();
            this.dgItems.DataBind();
        }

        private void dgItems_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // The values come from bound-column cell text, where an empty value renders as
            // "&nbsp;"; mapping that back to "" keeps the entity out of the form.
            this.txtLoanType.Text = (e.Item.Cells[1].Text == "&nbsp;" ? "" : e.Item.Cells[1].Text);
            this.txtLoanDesc.Text = (e.Item.Cells[2].Text == "&nbsp;" ? "" : e.Item.Cells[2].Text);
            this.txtLoanAmount.Text = (e.Item.Cells[3].Text == "&nbsp;" ? "" : e.Item.Cells[3].Text);
            
            // Locking the type box keeps the key of the record being updated unchanged.
            this.txtLoanType.Enabled = false;
            this.btnSave.Text = "Update";

        }

        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Cancel clears and unlocks the form without rebinding the grid.
            ClearForm();
            this.txtLoanType.Enabled = true;
            this.btnSave.Text = "Save";
        }

        private void ClearForm()
        {
            this.txtLoanType.Text = null;
            this.txtLoanDesc.Text = null;
            this.txtLoanAmount.Text = null;
        }

        private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The new index is set before rebinding because the DataGrid picks the page's rows
            // when it binds.
            dgItems.CurrentPageIndex = e.NewPageIndex;
            Bind2DataGrid();
        }
        #endregion


    }
}
