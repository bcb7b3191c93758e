/*
 * Maintains pairs of a sub-account and an MH code through a grid that supports add, edit, search
 * by sub-account and delete. The first request binds all pairs from MasterBZ, and postbacks rely
 * on view state. The text of btnSave is the mode flag: a grid edit sets it to "Update" and locks
 * the sub-account box, and btnSave_Click then calls UpdateRecord instead of SaveRecord. A
 * successful save or update clears the form and rebinds the full list, and cancel and delete also
 * return the page to add mode.
 */
namespace bravoDor.WebUI.Masters
{
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using bravoDor.BusinessRules;
    using bravoDor.SystemFrameworks;

    public class SAMHCode : Page
    {
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblSUBACCOUNT;
        protected System.Web.UI.WebControls.TextBox txtSUBACCOUNT;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvSUBACCOUNT;
        protected System.Web.UI.WebControls.Label lblMHCODE;
        protected System.Web.UI.WebControls.TextBox txtMHCODE;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvMHCODE;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        /// <summary>
        /// Per-request helpers: sec screens the two text boxes before a save or a search, and bz
        /// carries out every data call.
        /// </summary>
        Security sec = new Security();
        bravoDor.BusinessRules.MasterBZ bz = new bravoDor.BusinessRules.MasterBZ();

      
            
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            // Cleared on each request so a message kept in view state from an earlier postback is
            // not shown again.
            ErrorLabel1.Visible = false;
            lblMessage.Text = null;

            if (!this.Page.IsPostBack)
            {

                // If loading fails, the message goes to a browser alert through ShowAlert;
                // ErrorLabel1 keeps the Visible value of false set above.
                try
                {
                    Bind2DataGrid();
                }
                catch (System.Exception exp)
                {
                    ErrorLabel1.ErrorText = exp.Message.ToString();
                    ShowAlert(exp.Message.ToString());
                }

            }
        }
        #region Web Form Designer generated code
        override protected void OnInit(System.EventArgs e)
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
        #endregion

        //Save
        public void SaveRecord()
        {
               // Inserts the pair; a false result from SAMHCodeIns only sets a message, while
               // exceptions pass up to btnSave_Click.
               string strSUBACCOUNT = txtSUBACCOUNT.Text;
                string strMHCODE = txtMHCODE.Text;
           
            if (bz.SAMHCodeIns(strSUBACCOUNT, strMHCODE))
            {
                lblMessage.Text = "Saved successfully.";
            }
            else
            {
                lblMessage.Text = "Saving failed...";
            }
        }
        
        public void UpdateRecord()
        {
			// Sends the sub-account from the locked box, filled from the grid row, together with
			// the edited MH code to SAMHCodeUpt.
			string strSUBACCOUNT = txtSUBACCOUNT.Text;
                string strMHCODE = txtMHCODE.Text;

                if (bz.SAMHCodeUpt(strSUBACCOUNT, strMHCODE))
                {
                    lblMessage.Text = "Updated successfully.";
                }
                else
                {
                    lblMessage.Text = "Updation failed...";
                }
            

        }
        //save
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // Both boxes are screened as one string; any result other than true stops before
            // saving.
            if (sec.PreventSqlInjection(txtMHCODE.Text + txtSUBACCOUNT.Text) != true)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }	
            lblMessage.Text = null;
            try
            {
                if (this.btnSave.Text.ToUpper() == "SAVE")
                {
                    SaveRecord();
                }
                else if (this.btnSave.Text.ToUpper() == "UPDATE")
                {
                    // The mode reset and unlock happen only when UpdateRecord did not throw; on an
                    // exception the form keeps its values and stays in update mode.
                    UpdateRecord();
                    this.btnSave.Text = "Save";
                    txtSUBACCOUNT.Enabled = true;
                }


                ClearForm();
                Bind2DataGrid();


            }
            catch (System.Exception ex)
            {

                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText =  ex.Message;
                
                    

                

            }


        }

        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (sec.PreventSqlInjection(txtMHCODE.Text + txtSUBACCOUNT.Text) != true)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }	
            // Resets to the first page so a smaller result is not looked up at a page index left
            // over from the full list.
            dgItems.CurrentPageIndex = 0;

            DataSet dsTable = new System.Data.DataSet();
            // SAMHCodeGetbyCode matches on the sub-account text alone; the MH code box is screened
            // but not used here. The DataSet is bound directly, and the DataGrid shows its first
            // table.
            dsTable = bz.SAMHCodeGetbyCode(txtSUBACCOUNT.Text);

            dgItems.DataSource = dsTable;
            dgItems.DataBind();

        }

        private void Bind2DataGrid()
        {
            dgItems.DataSource = bz.SAMHCodeGet();
            dgItems.DataBind();


        }
        /// <summary>
        /// Fills the form from the clicked row and locks the sub-account so only the MH code can
        /// change during the update.
        /// </summary>
        private void dgItems_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

            txtSUBACCOUNT.Text = ((System.Web.UI.WebControls.Label)e.Item.Cells[0].FindControl("dgrdlblSubAccount")).Text;
            txtMHCODE.Text = ((System.Web.UI.WebControls.Label)e.Item.Cells[1].FindControl("dgrdlblMHCode")).Text;
           
            txtSUBACCOUNT.Enabled = false;
            btnSave.Text = "Update";


        }

        /// <summary>
        /// Besides resetting the form, this also rebinds, so the full list comes back after a
        /// search.
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
            txtSUBACCOUNT.Enabled = true;
            btnSave.Text = "Save";
            Bind2DataGrid();
        }

        private void ClearForm()
        {
            txtSUBACCOUNT.Text = "";
            txtMHCODE.Text = "";
        }

        /// <summary>
        /// Rebinds the full list at the new page, so paging drops a search result.
        /// </summary>
        private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            this.Bind2DataGrid();
        }
        private void dgItems_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // The row is identified by both labels, sub-account and MH code; afterwards the page
            // returns to add mode with the sub-account unlocked.
            if (e.CommandName == "Delete")
            {
                string strSubAccount = ((Label)e.Item.Cells[0].FindControl("dgrdlblSubAccount")).Text;
                string strMHCode = ((Label)e.Item.Cells[1].FindControl("dgrdlblMHCode")).Text; 

                bz.DeleteSAMHCode(strSubAccount,strMHCode);
                this.ShowAlert("Deleted Successfully...");
                this.Bind2DataGrid();
                ClearForm();

                this.btnSave.Text = "Save";
                txtSUBACCOUNT.Enabled = true;

            }

        }

        private void dgItems_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            try
            {
                // Only data rows carry the delete link, in the third cell; a false return from the
                // client-side confirmation cancels the postback, so no Delete command arrives.
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    LinkButton lbRDelete = (LinkButton)e.Item.Cells[2].FindControl("lnkDelete");
                    lbRDelete.Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");
                }
            }
            catch (System.Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void ShowAlert(string errMessage)
        {
            // Single quotes become double quotes so the message does not close the alert's
            // single-quoted string; because the key "change" is fixed, only the first alert of a
            // request is emitted.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder JavaScriptMessage = new StringBuilder();
            JavaScriptMessage.Append("<script language='JavaScript'>\n");
            JavaScriptMessage.Append("alert('");
            JavaScriptMessage.Append(errMessage);
            JavaScriptMessage.Append("');");
            JavaScriptMessage.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", JavaScriptMessage.ToString());

        }
    }
}
