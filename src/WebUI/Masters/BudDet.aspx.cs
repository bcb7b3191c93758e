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
    /// PageName    : BudDet
    /// Description : Budget Delegation master
    /// </summary>
    public class BudDet : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected Label lblDH_SDH;
        protected TextBox txtDH_SDH;
        protected Label lblDesc1;
        protected TextBox txtDesc1;
        protected TextBox txtDesc2;
        protected TextBox txtDesc3;
        protected Label lblMessage;
        protected Button btnSave;
        protected Button Button1;
        protected Button btnCancel;
        protected DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        Security sec = new Security();
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        MasterBZ bz = new MasterBZ();
        #region PageEvents
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
            if (!IsPostBack)
                Bind2DataGrid();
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
            this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.Button1.Click += new System.EventHandler(this.btnSearch_Click);

        }
        #endregion

        #region DataAccessMethods

        /// <summary>
        /// Adding the Details
        /// </summary>
        public void SaveRecord()
        {
            if (bz.BudDetIns(txtDH_SDH.Text, txtDesc1.Text, txtDesc2.Text, txtDesc3.Text))
                lblMessage.Text = "Saved successfully.";
            else
                lblMessage.Text = "Saving failed...";

        }

        /// <summary>
        /// Updating the Details
        /// </summary>
        public void UpdateRecord()
        {
            if (bz.BudDetUpt(txtDH_SDH.Text, txtDesc1.Text, txtDesc2.Text, txtDesc3.Text))
                lblMessage.Text = "Updated successfully.";
            else
                lblMessage.Text = "Updation failed...";

        }


        #endregion

        #region WebControlEvents
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtDesc1.Text + txtDesc2.Text + txtDesc3.Text + txtDH_SDH.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage.Text = null;
            try
            {

                // The caption sets the mode the same way as on the other master pages. Any caption
                // other than Save or Update skips the database call but still clears and rebinds.
                if (btnSave.Text.ToUpper() == "SAVE")
                    SaveRecord();
                else if (btnSave.Text.ToUpper() == "UPDATE")
                    UpdateRecord();
                ClearForm();
                txtDH_SDH.Enabled = true;
                btnSave.Text = "Save";
                Bind2DataGrid();
            }
            catch (Exception Ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        /// <summary>
        /// Its screening matches btnSave_Click, but it then always loads the full list regardless
        /// of the fields.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtDesc1.Text + txtDesc2.Text + txtDesc3.Text + txtDH_SDH.Text))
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
            dgItems.DataSource = bz.BudDetGet();
            dgItems.DataBind();
        }


        /// <summary>
        /// Edit the selected record
        /// </summary>

        private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {

            // A BoundColumn renders an empty value as "&nbsp;". It is mapped back to empty so the
            // entity does not get saved as literal text. Cells 1 to 4 must follow the grid's
            // column order.
            txtDH_SDH.Text = (e.Item.Cells[1].Text == "&nbsp;") ? "" : e.Item.Cells[1].Text;
            txtDesc1.Text = (e.Item.Cells[2].Text == "&nbsp;") ? "" : e.Item.Cells[2].Text;
            txtDesc2.Text = (e.Item.Cells[3].Text == "&nbsp;") ? "" : e.Item.Cells[3].Text;
            txtDesc3.Text = (e.Item.Cells[4].Text == "&nbsp;") ? "" : e.Item.Cells[4].Text;
            // The DH_SDH code is the key. It stays locked until the save or Cancel.
            txtDH_SDH.Enabled = false;
            btnSave.Text = "Update";
        }

        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
            txtDH_SDH.Enabled = true;
            btnSave.Text = "Save";
        }
        /// <summary>
        /// Clearing the Form
        /// </summary>
        private void ClearForm()
        {
            txtDH_SDH.Text = null;
            txtDesc1.Text = null;
            txtDesc2.Text = null;
            txtDesc3.Text = null;

        }


        #endregion


        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {

            // The page index is set before rebinding, because DataBind uses CurrentPageIndex
            // against freshly fetched data.
            dgItems.CurrentPageIndex = e.NewPageIndex;
            Bind2DataGrid();
        }
    }
}
