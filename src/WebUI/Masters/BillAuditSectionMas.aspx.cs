/*
 * Maintains one list of records, each a code and a description tied to the TOCode value in
 * session, using a grid and a small entry form. The Save button's own text is the form's mode:
 * grid Edit loads a row and switches it to Update, while Save, Cancel and grid Delete switch it
 * back. Grid refreshes go through Bind2DataGrid, except search, which binds the rows returned by
 * BindSearchByBASCode. Grid events are wired in InitializeComponent from OnInit. Page_Load clears
 * the status labels on each request before any click handler runs.
 */
namespace bravoDor.WebUI.Masters
{
    using bravoDor.BusinessRules;
    using bravoDor.SystemFrameworks;
    using System;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using bravoDor.WebUI.UserControls;

    public class BillAuditSectionMas : Page
    {
        private MasterBZ bz = new MasterBZ();
        protected Button btnCancel;
        protected Button btnDel;
        protected Button btnSave;
        protected Button btnSearch;
        protected DataGrid dgItems;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        protected HtmlForm form1;
        protected Label lblBasCode;
        protected Label lblDescription;
        protected Label lblMessage;
        protected Label lblMessage1;
        private Security sec = new Security();
        protected StripHeader StripHeader1;
        protected TextBox txtBascode;
        protected TextBox txtDescription;

        /// <summary>
        /// Leaves Update mode without saving. It clears and re-enables the form, reloads the full
        /// list (dropping any search result) and empties both status labels.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            this.ClearForm();
            this.Bind2DataGrid();
            this.lblMessage.Text = string.Empty;
            this.lblMessage1.Text = string.Empty;
            this.btnSave.Text = "Save";
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            // Receives the delete result inside the else-if condition below. Success and failure
            // differ only in which label gets the message, because both rebind the grid and clear
            // the form.
            bool blnSaved;
            if (!this.sec.PreventSqlInjection(this.txtBascode.Text + this.txtDescription.Text))
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = "Enter valid Input";
            }
            else if (blnSaved = this.bz.BillAuditSectionDEL(this.txtBascode.Text, Session["TOCode"].ToString()))
            {
                this.lblMessage1.Text = "Deleted successfully.";
                this.Bind2DataGrid();
                this.ClearForm();
            }
            else
            {
                this.lblMessage.Text = "Deletion failed...";
                this.Bind2DataGrid();
                this.ClearForm();
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (!this.sec.PreventSqlInjection(this.txtBascode.Text + this.txtDescription.Text))
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = "Enter valid Input";
            }
            else
            {
                this.lblMessage.Text = null;
                this.lblMessage1.Text = null;
                try
                {
                    // Upper-casing makes the mode test ignore letter case, so "Save" and "SAVE"
                    // both insert. Any other button text skips both writes and only clears and
                    // rebinds.
                    if (this.btnSave.Text.ToUpper() == "SAVE")
                    {
                        this.SaveRecord();
                    }
                    else if (this.btnSave.Text.ToUpper() == "UPDATE")
                    {
                        this.UpdateRecord();
                    }
                    // SaveRecord and UpdateRecord catch their own exceptions, so this cleanup runs
                    // even when the write failed, and the typed values are lost.
                    this.ClearForm();
                    this.Bind2DataGrid();
                    this.btnSave.Text = "Save";
                }
                catch (Exception exception)
                {
                    this.ErrorLabel1.Visible = true;
                    this.ErrorLabel1.ErrorText = exception.Message;
                }
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (!this.sec.PreventSqlInjection(this.txtBascode.Text + this.txtDescription.Text))
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = "Enter valid Input";
            }
            else if ((this.txtBascode.Text == "") && (this.txtDescription.Text == ""))
            {
                this.lblMessage.Text = "Enter Search Keyword...";
            }
            else
            {
                try
                {
                    this.BindSearchByBASCode();
                }
                catch (FormatException)
                {
                    this.ErrorLabel1.Visible = true;
                    this.ErrorLabel1.ErrorText = "Enter valid Input";
                }
            }
        }

        private void Bind2DataGrid()
        {
            // Requires Session["TOCode"]. Without it, ToString is called on null and throws
            // NullReferenceException, which Page_Load reports as an alert on first load.
            this.dgItems.DataSource = this.bz.BillAuditMasGet(Session["TOCode"].ToString());
            this.dgItems.DataBind();
        }

        private void BindSearchByBASCode()
        {
            // An empty code is replaced by "0" in the text box itself. A description-only search
            // therefore sends code 0, and the box shows 0 afterwards.
            if (this.txtBascode.Text == "")
            {
                this.txtBascode.Text = "0";
            }
            if (this.txtDescription.Text == "")
            {
                this.txtDescription.Text = "";
            }
            this.dgItems.DataSource = this.bz.BindSearchByBASCode(Convert.ToInt32(this.txtBascode.Text), this.txtDescription.Text, Session["TOCode"].ToString());
            this.dgItems.DataBind();
        }

        /// <summary>
        /// Re-enables the code box that grid Edit disables. The Save button text is left for
        /// callers to reset.
        /// </summary>
        public void ClearForm()
        {
            this.txtBascode.Text = string.Empty;
            this.txtDescription.Text = string.Empty;
            this.txtBascode.Enabled = true;
        }

        /// <summary>
        /// Copies the clicked row's code and description from its template labels into the form and
        /// switches the button to Update. It also disables the code box so the code cannot be
        /// edited; Page_Load enables it again on the next postback.
        /// </summary>
        private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                this.txtBascode.Text = ((Label) e.Item.FindControl("dglblBascode")).Text;
                this.txtDescription.Text = ((Label) e.Item.FindControl("dglblDesc")).Text;
                this.btnSave.Text = "Update";
                this.txtBascode.Enabled = false;
            }
            catch (Exception)
            {
            }
        }

        private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                string errMessage = ((Label) e.Item.Cells[0].FindControl("dglblBascode")).Text;
                if (this.bz.BillAuditSectionDEL(errMessage, Session["TOCode"].ToString()))
                {
                    // If the deleted row was the only one on a page after the first, the grid
                    // steps back a page before rebinding. For example, with ten rows per page and
                    // eleven rows, deleting the single row on page index 1 would otherwise leave
                    // the index past the last page.
                    if ((this.dgItems.Items.Count == 1) && (this.dgItems.CurrentPageIndex > 0))
                    {
                        this.dgItems.CurrentPageIndex--;
                    }
                    // Success is shown as a browser alert and failure in lblMessage. Either way
                    // the list is reloaded and the form returns to Save mode.
                    this.ShowAlert("Deleted Successfully...");
                }
                else
                {
                    this.lblMessage.Text = "Deletion failed...";
                }
                this.Bind2DataGrid();
                this.ClearForm();
                this.btnSave.Text = "Save";
            }
        }

        private void dgItems_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // Only data rows carry the lnkDelete link, so header, footer and pager rows are
                // skipped. The onclick returns the confirmation result, and a false result stops
                // the link's postback.
                if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
                {
                    ((LinkButton) e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");
                }
            }
            catch (Exception exception)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = exception.Message;
            }
        }

        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            this.dgItems.CurrentPageIndex = e.NewPageIndex;
            this.Bind2DataGrid();
        }

        private void InitializeComponent()
        {
            this.dgItems.ItemCommand += new DataGridCommandEventHandler(this.dgItems_ItemCommand);
            this.dgItems.PageIndexChanged += new DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.dgItems.EditCommand += new DataGridCommandEventHandler(this.dgItems_EditCommand);
            this.dgItems.ItemDataBound += new DataGridItemEventHandler(this.dgItems_ItemDataBound);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                try
                {
                    this.Bind2DataGrid();
                }
                catch (Exception exception)
                {
                    this.ErrorLabel1.ErrorText = exception.Message.ToString();
                    this.ShowAlert(exception.Message.ToString());
                    return;
                }
            }
            // Runs on every request before click and grid handlers, so each response starts with
            // hidden errors and empty messages. It also means the code box disabled by Edit is
            // enabled again on the next postback.
            this.txtBascode.Enabled = true;
            this.ErrorLabel1.Visible = false;
            this.lblMessage.Text = null;
            this.lblMessage1.Text = null;
        }

        public void SaveRecord()
        {
            try
            {
                // Only the description and the session TOCode are sent for insert; the code box is
                // not passed. A false result shows a hint to check the input, and an exception
                // shows its message.
                if (this.bz.BillAuditSectionINS(this.txtDescription.Text, Session["TOCode"].ToString()))
                {
                    this.lblMessage1.Text = "Saved successfully.";
                }
                else
                {
                    this.lblMessage.Text = "Saving failed..., Check Your Input (BAS Desc)";
                }
            }
            catch (Exception exception)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = exception.Message;
            }
        }

        private void ShowAlert(string errMessage)
        {
            // A single quote would end the JavaScript string literal, so each one becomes a double
            // quote. For example, "can't" is displayed as can"t.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder builder = new StringBuilder();
            builder.Append("<script language='JavaScript'>\n");
            builder.Append("alert('");
            builder.Append(errMessage);
            builder.Append("');");
            builder.Append("\n </script>");
            // The script is registered under the fixed key "change", so only the first alert per
            // request is emitted.
            base.ClientScript.RegisterStartupScript(base.GetType(), "change", builder.ToString());
        }

        public void UpdateRecord()
        {
            try
            {
                if (this.bz.BillAuditSectionUPT(this.txtBascode.Text, this.txtDescription.Text, Session["TOCode"].ToString()))
                {
                    this.lblMessage1.Text = "Updated successfully.";
                }
                else
                {
                    this.lblMessage.Text = "Updation failed..., Check Your Input (BAS Desc)";
                }
            }
            catch (Exception exception)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = exception.Message;
            }
        }
    }
}
