/*
 * Maintains motor car types, each with a type code, a description and an integer loan amount,
 * through one form and a paged DataGrid backed by MasterBZ. The grid's Edit command copies a row's
 * cells into the form, locks the type box and sets the Save caption to Update. btnSave_Click then
 * inserts or updates depending on that caption, clears the form and rebinds. Page_Load binds
 * nothing, so the grid is first filled by Search or Save.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Masters
{
    public class MotorCarType : System.Web.UI.Page
    {
         MasterBZ bz = new MasterBZ();
         Security sec = new Security();
        #region variables
        protected StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblVechicleType;
        protected System.Web.UI.WebControls.TextBox txtVechicleType;
        protected System.Web.UI.WebControls.Label lblVechicleDesc;
        protected System.Web.UI.WebControls.TextBox txtVechicleDesc;
        protected System.Web.UI.WebControls.Label lblLoanAmount;
        protected System.Web.UI.WebControls.TextBox txtLoanAmount;
        protected Label lblMessage;
        protected Button btnSave;
        protected Button btnCancel;
        protected Button btnSearch;
        protected DataGrid dgItems;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        #endregion

        #region pageload
        /// <summary>
        /// On every request this only hides the error label. No data is bound here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorLabel1.Visible = false;

        }
        #endregion

        #region Designer Generated Code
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
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);
        }

        #endregion

        #region save & update records
        /// <summary>
        /// Convert.ToInt32 throws FormatException for empty or non-numeric text such as '12.5', and
        /// OverflowException above 2147483647. There is no catch here, so btnSave_Click's catch
        /// reports the error, and the clear and rebind are skipped.
        /// </summary>
        public void SaveRecord()
        {
            if (bz.MotorCarTypeIns(txtVechicleType.Text, txtVechicleDesc.Text, Convert.ToInt32(txtLoanAmount.Text)))
                lblMessage.Text = "Saved successfully.";
            else
                lblMessage.Text = "Saving failed...";

        }

        /// <summary>
        /// Follows the same conversion and flow as SaveRecord, through MotorCarTypeUpt. The type
        /// box is locked during an edit, so the type identifies the row.
        /// </summary>
        public void UpdateRecord()
        {
            if (bz.MotorCarTypeUpt(txtVechicleType.Text, txtVechicleDesc.Text, Convert.ToInt32(txtLoanAmount.Text)))
                lblMessage.Text = "Updated successfully.";
            else
                lblMessage.Text = "Updation failed...";

        }
        #endregion

        #region Save & Update

        /// <summary>
        /// Checks the loan amount, description and type joined into one string. It stops with
        /// 'Enter valid Input' when PreventSqlInjection returns false.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (sec.PreventSqlInjection(txtLoanAmount.Text + txtVechicleDesc.Text + txtVechicleType.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage.Text = null;
            try
            {
                // The caption is compared upper-cased. Any exception from SaveRecord or
                // UpdateRecord jumps to the catch, so the entered values stay in the form for
                // correction.
                if (btnSave.Text.ToUpper() == "SAVE")
                    SaveRecord();
                else if (btnSave.Text.ToUpper() == "UPDATE")
                    UpdateRecord();
                ClearForm();
                txtVechicleType.Enabled = true;
                btnSave.Text = "Save";
                Bind2DataGrid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        #endregion

        #region Search Operation

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (sec.PreventSqlInjection(txtLoanAmount.Text + txtVechicleDesc.Text + txtVechicleType.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            Bind2DataGrid();
        }


        #endregion

        #region Bind Datagrid

        /// <summary>
        /// Reloads every motor car type at the grid's current page index. There is no catch here,
        /// so errors go to whichever caller invoked it.
        /// </summary>
        private void Bind2DataGrid()
        {
            dgItems.DataSource = bz.MotorCarTypeGet();
            dgItems.DataBind();
        }


        #endregion

        #region Edit options
        /// <summary>
        /// Reads plain bound-column text from cells 1 to 3 instead of looking up template labels.
        /// </summary>
        private void dgItems_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Bound columns render an empty value as "&nbsp;", which would otherwise be copied
            // into the text box.
            txtVechicleType.Text = e.Item.Cells[1].Text == "&nbsp;" ? "" : e.Item.Cells[1].Text;
            txtVechicleDesc.Text = e.Item.Cells[2].Text == "&nbsp;" ? "" : e.Item.Cells[2].Text;
            txtLoanAmount.Text = e.Item.Cells[3].Text == "&nbsp;" ? "" : e.Item.Cells[3].Text;
            // Locks the type as the key of the row being updated.
            txtVechicleType.Enabled = false;
            btnSave.Text = "Update";

        }
        #endregion

        #region Cancel Operations

        /// <summary>
        /// Returns to insert mode. The grid and lblMessage are left as they are.
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {

            ClearForm();
            txtVechicleType.Enabled = true;
            btnSave.Text = "Save";
        }
        #endregion

        #region clear form 
        private void ClearForm()
        {
            txtVechicleType.Text = null;
            txtVechicleDesc.Text = null;
            txtLoanAmount.Text = null;

        }
        #endregion

        #region Page Index Change
        /// <summary>
        /// Sets the requested page and then rebinds, because the grid shows a new page only after
        /// DataBind.
        /// </summary>
        private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            Bind2DataGrid();
        }
        #endregion




    }
}
