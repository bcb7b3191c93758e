/*
 * Maintains suffix records, each a SANO with its SUFFIX and DPCODE, through MasterBZ and lists
 * them in a paged grid filled from SuffixGet. A grid Edit copies the row's labels into the form,
 * locks the SANO box and renames the Save button to Update. Save then inserts or updates according
 * to that caption, clears the form and rebinds the grid. Search loads the rows for the typed SANO
 * into both the form and the grid. Deletion comes from a link in each grid row, which gets a
 * client-side confirmation when the row is bound.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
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
	public class Suffix : System.Web.UI.Page
	{
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblSANO;
        protected System.Web.UI.WebControls.TextBox txtSANO;
        protected System.Web.UI.WebControls.Label lblSUFFIX;
        protected System.Web.UI.WebControls.TextBox txtSUFFIX;
        protected System.Web.UI.WebControls.Label lblDPCODE;
        protected System.Web.UI.WebControls.TextBox txtDPCODE;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        private Security sec = new Security();
        private MasterBZ bz = new MasterBZ();
        protected void Page_Load(object sender, System.EventArgs e)
		{            
            ErrorLabel1.Visible = false;
            // The message is cleared on every request before any click handler runs, so a status
            // message lasts only for the postback that set it.
            this.lblMessage.Text = null;

            if (!Page.IsPostBack)
			{
                Bind2DataGrid();
			}
		}
        override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}		
		/// <summary>
		/// DataGrid raises ItemCommand for every row command and also raises EditCommand for Edit,
		/// so editing and deleting go to separate handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
			this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
			this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);
			this.dgItems.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgItems_ItemDataBound);
						
		}

        #region "Helper Functions"
        public void SaveRecord()
        {
            // There is no try block here; exceptions from the insert reach the catch in
            // btnSave_Click.
            if (bz.SuffixIns(txtSANO.Text, this.txtSUFFIX.Text, this.txtDPCODE.Text))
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
            if (bz.SuffixUpt(txtSANO.Text,txtSUFFIX.Text,txtDPCODE.Text))            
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
            if (!sec.PreventSqlInjection(this.txtDPCODE.Text + this.txtSANO.Text + this.txtSUFFIX.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            this.lblMessage.Text = null;
            try
            {
                if (this.btnSave.Text.ToUpper() == "SAVE")
                {
                    SaveRecord();
                }
                else if (this.btnSave.Text.ToUpper() == "UPDATE")
                {
                    UpdateRecord();
                    // After an update the page returns to Save mode and the SANO box is unlocked
                    // again.
                    this.btnSave.Text = "Save";
                    this.txtSANO.Enabled = true;
                }
                // These lines are reached only when the save or update did not throw; after an
                // exception the form keeps the typed values next to the error.
                ClearForm();
                Bind2DataGrid();
            }
            catch(Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(this.txtDPCODE.Text + this.txtSANO.Text + this.txtSUFFIX.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // The page index is reset because the search result can have fewer pages than the page
            // currently shown, and DataGrid rejects an out-of-range page index when it binds.
            dgItems.CurrentPageIndex = 0;
            // Only SANO is sent to the lookup; the other two fields take part only in the input
            // check. Loading the rows into a DataTable lets the same rows fill the form and feed
            // the grid.
            SqlDataReader dr = bz.SuffixGetDetail(txtSANO.Text);
            DataTable dt = new DataTable();
            dt.Load(dr);
            // The first row fills the form; when nothing matches, the fields keep what was typed
            // and the grid is empty.
            if (dt.Rows.Count > 0)
            {
                this.txtSANO.Text = dt.Rows[0]["SANO"].ToString();
                this.txtSUFFIX.Text = dt.Rows[0]["SUFFIX"].ToString();
                this.txtDPCODE.Text = dt.Rows[0]["DPCODE"].ToString();
            }
            this.dgItems.DataSource = dt;
            this.dgItems.DataBind();

        }

        /// <summary>
        /// To Bind Values in to the Data Grid
        /// </summary>
        private void Bind2DataGrid()
        {
            // Exceptions from the query or the bind propagate to the caller.
            this.dgItems.DataSource = bz.SuffixGet();
            this.dgItems.DataBind();
        }

        private void dgItems_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {            
            // Columns 0 to 2 hold template labels; FindControl looks inside the given cell.
            this.txtSANO.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblSANo")).Text;
            this.txtSUFFIX.Text = ((Label)e.Item.Cells[1].FindControl("dgrdlblSuffix")).Text;
            this.txtDPCODE.Text = ((Label)e.Item.Cells[2].FindControl("dgrdlblDPCode")).Text;
            // Locking the SANO box keeps the key of the record being updated from changing.
            this.txtSANO.Enabled = false;                                           
            this.btnSave.Text="Update";

        }
        
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
            this.txtSANO.Enabled = true;
            this.btnSave.Text="Save";            
            Bind2DataGrid();
        }

        private void ClearForm()
        {            
            this.txtSANO.Text = null;
            this.txtSUFFIX.Text = null;
            this.txtDPCODE.Text = null;
        }

        private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            Bind2DataGrid();
        }        
        
    #endregion

        private void dgItems_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                // The delete key is read from the row's SANO label.
                String SANO = ((Label)e.Item.Cells[0].FindControl("dgrdlblSANo")).Text;
                bz.DeleteSuffix(SANO);

                // The alert is registered under the key "change". The form is then cleared and
                // returned to Save mode in case the deleted row was being edited.
                ShowAlert("Deleted Successfully...");
                Bind2DataGrid();
                ClearForm();
                btnSave.Text = "Save";
                this.txtSANO.Enabled = true;
            }
                        
        }
        private void dgItems_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            try
            {

                // Only data rows carry the lnkDelete link; header, footer and pager rows are
                // skipped, because FindControl would return null there. Returning the confirmation
                // function's result from onclick means a false result stops the link's postback.
                if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
                { ((LinkButton)e.Item.Cells[3].FindControl("lnkDelete")).Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');"); }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// To Show the alert
        /// </summary>
        /// <param name="errMessage">string</param>
        private void ShowAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot close the single-quoted
            // alert argument.
            errMessage = errMessage.Replace("'", "\"");

            StringBuilder sb = new StringBuilder();
            sb.Append("<" + "script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </" + "script>");
            ClientScript.RegisterStartupScript(GetType(), "change", sb.ToString());
        }
	}
}
