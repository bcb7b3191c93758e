/*
 * Maintains festival records, each with a code, name and date, through one form and a paged
 * DataGrid, and calls MasterBZ for every read, insert, update and delete. The Save button's
 * caption works as the mode flag. A grid Edit copies a row into the text boxes, locks the code box
 * and sets the caption to Update. Save, Cancel and the grid's Delete command set it back to Save.
 * Each handler that writes data rebinds the grid from FestivalGet afterwards. Failure messages go
 * to lblMessage, most success messages to lblMessage1, and exception text to ErrorLabel1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Masters
{
    public class Festival : System.Web.UI.Page
    {
        protected StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblfestivalcode;
        protected System.Web.UI.WebControls.TextBox txtfestivalcode;
        protected System.Web.UI.WebControls.Label lblfestivalname;
        protected System.Web.UI.WebControls.TextBox txtfestivalname;
        protected System.Web.UI.WebControls.Label lblfestivaldate;
        protected System.Web.UI.WebControls.TextBox txtfestivaldate;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnDel;
        protected System.Web.UI.WebControls.DataGrid dgItems;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        /// <summary>
        /// Its PreventSqlInjection result gates the Save, Search and Delete buttons. Each of them
        /// passes the code and name text joined into one string.
        /// </summary>
        Security sec = new Security();

        /// <summary>
        /// Business-rules object behind every grid load and record change on this page, created
        /// anew with each page object.
        /// </summary>
        MasterBZ bz = new MasterBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binds only on the first request. On postbacks, the handlers below rebind whenever
            // they change data.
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
                    // The return skips the lines below, so the error label is not hidden on this
                    // request.
                    return;
                }
            }

            // Page_Load runs before postback event handlers, so this clears the previous request's
            // messages, and any message a handler sets on this request still reaches the page.
            ErrorLabel1.Visible = false;
            lblMessage.Text = null;
            lblMessage1.Text = null;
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);
            this.dgItems.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgItems_ItemDataBound);

        }

        /// <summary>
        /// Inserts the three text boxes as typed. If FestivalIns returns false, the failure text
        /// goes to lblMessage. An exception is shown in ErrorLabel1 here and does not reach
        /// btnSave_Click.
        /// </summary>
        public void SaveRecord()
        {
            try
            {
                if (bz.FestivalIns(txtfestivalcode.Text, txtfestivalname.Text, txtfestivaldate.Text))
                    lblMessage1.Text = "Saved successfully.";
                else
                    lblMessage.Text = "Saving failed...";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Follows the same flow as SaveRecord but through FestivalUpt. During an edit the code box
        /// is locked, so the code is the one copied from the grid row.
        /// </summary>
        public void UpdateRecord()
        {
            try
            {
                if (bz.FestivalUpt(txtfestivalcode.Text, txtfestivalname.Text, txtfestivaldate.Text))
                    lblMessage1.Text = "Updated successfully.";
                else
                    lblMessage.Text = "Updation failed...";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// When the security check fails, the whole click is refused with 'Enter valid Input'
        /// before any message is cleared or data is written.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            if (sec.PreventSqlInjection(txtfestivalcode.Text + txtfestivalname.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage.Text = null;
            lblMessage1.Text = null;
            try
            {
                // The caption is compared upper-cased, so the 'Save' and 'Update' set by this
                // class both match. Any other caption writes nothing, but the form is still
                // cleared and the grid rebound.
                if (btnSave.Text.ToUpper() == "SAVE")
                    SaveRecord();
                else if (btnSave.Text.ToUpper() == "UPDATE")
                    UpdateRecord();
                // The form is cleared and the grid rebound whether the save succeeded or not, and
                // the form returns to Save mode.
                ClearForm();
                // Re-enables the code box that an edit may have locked, so the next entry can set
                // a code.
                txtfestivalcode.Enabled = true;
                btnSave.Text = "Save";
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
            if (sec.PreventSqlInjection(txtfestivalcode.Text + txtfestivalname.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            Bind2DataGrid();
        }

        /// <summary>
        /// Loads the full list from FestivalGet into the grid at its current page index. There is
        /// no catch here, so a failure goes to the caller's handler, where the caller has one.
        /// </summary>
        private void Bind2DataGrid()
        {
            dgItems.DataSource = bz.FestivalGet();
            dgItems.DataBind();
        }

        /// <summary>
        /// Fills the form from the clicked row's template labels. If a label is missing,
        /// FindControl returns null, and the resulting exception is shown in ErrorLabel1.
        /// </summary>
        private void dgItems_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                txtfestivalcode.Text = ((Label)e.Item.FindControl("dglblfescode")).Text;
                txtfestivalname.Text = ((Label)e.Item.FindControl("dglblfesname")).Text;
                txtfestivaldate.Text = ((Label)e.Item.FindControl("dglblfesdate")).Text;
                // Locks the code as the key of the record being edited and switches the Save
                // button into Update mode.
                txtfestivalcode.Enabled = false;
                btnSave.Text = "Update";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Drops any edit in progress: blanks the messages and fields and restores insert mode,
        /// without rebinding the grid.
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            ClearForm();
            txtfestivalcode.Enabled = true;
            btnSave.Text = "Save";
        }

        private void ClearForm()
        {
            txtfestivalcode.Text = null;
            txtfestivalname.Text = null;
            txtfestivaldate.Text = null;
        }

        /// <summary>
        /// The DataGrid shows the new page only after DataBind, so the index is set first and the
        /// data reloaded.
        /// </summary>
        private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            Bind2DataGrid();
        }

        /// <summary>
        /// Deletes whatever code is in the text box rather than a grid row. FestivalDel's result
        /// decides which message is shown.
        /// </summary>
        protected void btnDel_Click(object sender, System.EventArgs e)
        {
            if (sec.PreventSqlInjection(txtfestivalcode.Text + txtfestivalname.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            if (bz.FestivalDel(txtfestivalcode.Text))
                lblMessage1.Text = "Deleted successfully.";
            else
                lblMessage.Text = "Deletion failed...";
            // Goes back to the first page before rebinding, because after a delete the current
            // page may hold no rows.
            dgItems.CurrentPageIndex = 0;
            Bind2DataGrid();
            ClearForm();
        }

        /// <summary>
        /// Adds a browser confirmation to the delete link of each data row. Only Item and
        /// AlternatingItem rows are handled, because those are the rows that hold data.
        /// </summary>
        private void dgItems_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // When fnconfirmation returns false, the onclick cancels the link's postback, so
                // dgItems_ItemCommand never receives the delete.
                if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
                {
                    ((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Acts only on the command name 'Delete', matched case-sensitively. The code is read from
        /// the label in the clicked row's first cell.
        /// </summary>
        private void dgItems_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                string strFestivalCode = ((Label)e.Item.Cells[0].FindControl("dglblfescode")).Text;
                if (bz.FestivalDel(strFestivalCode))
                    ShowAlert("Deleted Successfully...");
                else
                    lblMessage.Text = "Deletion failed...";
                // Resets to the first page for the same reason as the Delete button.
                dgItems.CurrentPageIndex = 0;
                Bind2DataGrid();
                ClearForm();
                // A delete ends any edit in progress by resetting the caption and the code box.
                btnSave.Text = "Save";
                txtfestivalcode.Enabled = true;

            }
        }

        /// <summary>
        /// Emits a JavaScript alert that runs when the page loads. Apostrophes become double quotes
        /// so they cannot close the single-quoted alert argument. Because the type and the key
        /// 'change' are fixed, only the first alert registered in a request is emitted.
        /// </summary>
        private void ShowAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");

            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }

    }
}
