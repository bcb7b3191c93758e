/*
 * Manages bank rows for the office code in Session["TOCode"]: a paged DataGrid lists them, and a
 * form of RBI code, bank name and service charge adds or edits one. Deletion runs from a form
 * button or from a grid row link. Each list load is kept as a DataTable in Session["BankGrid"],
 * and paging rebinds from that table, so the grid pages through whichever list was loaded last:
 * the full office list or a search result. The save button's caption chooses insert or update.
 * Save, cancel and both delete paths clear the form and set the caption back to "Save".
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace bravoDor.WebUI.Masters
{
    public class Bank : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblRBICODE;
        protected System.Web.UI.WebControls.TextBox txtRBICODE;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqRBICODE;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected System.Web.UI.WebControls.Label lblBAN_NAME;
        protected System.Web.UI.WebControls.TextBox txtBAN_NAME;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvBAN_NAME;
        protected System.Web.UI.WebControls.Label lblSER_CH;
        protected System.Web.UI.WebControls.TextBox txtSER_CH;
        protected System.Web.UI.WebControls.Label lblTOCode;
        protected System.Web.UI.WebControls.TextBox txtTOCode;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        /// <summary>
        /// Per-request helpers: sec provides the input check and bz provides every bank data call
        /// on this page.
        /// </summary>
        SystemFrameworks.Security sec = new SystemFrameworks.Security();
        BusinessRules.MasterBZ bz = new BusinessRules.MasterBZ();
    


        protected void Page_Load(object sender, EventArgs e)
        {

            // ErrorLabel1 and both message labels are reset on every request, so results show only
            // for the click that produced them.
            ErrorLabel1.Visible = false;


            lblMessage.Text = null;
            lblMessage1.Text = null;

            if (!IsPostBack)
            {

                // Cleared first so a table left in the session by an earlier visit cannot be paged
                // through. Bind2DataGrid then stores the fresh list.
                Session["BankGrid"] = null;
                try
                {
                        // Bind2DataGrid runs before the office box is filled, so if
                        // Session["TOCode"] is missing it throws here and txtTOCode stays empty.
                        Bind2DataGrid();
                        // txtTOCode keeps this value across postbacks, and Save and Update send it
                        // as the office code.
                        txtTOCode.Text = Session["TOCode"].ToString();
                }
                catch (Exception ex)
                {
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                    // ErrorLabel1 stays hidden on this path, so the browser alert is where the
                    // user sees the message.
                    ShowAlert(ex.Message.ToString());
                }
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


        #region Save Stage
        /// <summary>
        /// Sends the four box values as text to BankIns. A false return shows the failure on
        /// lblMessage, while an exception propagates to btnSave_Click's catch.
        /// </summary>
        public void SaveRecord()
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            if (bz.BankIns(txtRBICODE.Text, txtBAN_NAME.Text, txtSER_CH.Text, txtTOCode.Text))
            {
                lblMessage1.Text = "Saved successfully.";
            }
            else
            {
                lblMessage.Text = "Saving failed...";
            }
        }

        #endregion

        #region Update Stage
        /// <summary>
        /// Same inputs as SaveRecord but sent to BankUpt. After a grid edit the RBI code box is
        /// disabled, so the code sent is the one loaded from the row.
        /// </summary>
        public void UpdateRecord()
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            if (bz.BankUpt(txtRBICODE.Text, txtBAN_NAME.Text, txtSER_CH.Text, txtTOCode.Text))
            {
                lblMessage1.Text = "Updated successfully.";
            }
            else
            {
                lblMessage.Text = "Updation failed...";
            }

        }

        #endregion

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // All four boxes are joined for a single check; a false result leaves the form and
            // grid untouched.
            if (sec.PreventSqlInjection(txtBAN_NAME.Text + txtRBICODE.Text + txtSER_CH.Text + txtTOCode.Text))
            {
                lblMessage.Text = null;
                try
                {
                    if (btnSave.Text.ToUpper() == "SAVE")
                    {
                        SaveRecord();
                    }
                    else
                        if (btnSave.Text.ToUpper() == "UPDATE")
                        {
                            UpdateRecord();
                        }
                    // After either branch the form returns to a blank Save form and the grid
                    // reloads the full office list, which replaces any search result stored in
                    // Session["BankGrid"].
                    ClearForm();
                    txtRBICODE.Enabled = true;
                    btnSave.Text = "Save";
                    Bind2DataGrid();

                }
                catch (Exception err)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = err.Message;
                }
            }

            else
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (sec.PreventSqlInjection(txtBAN_NAME.Text + txtRBICODE.Text + txtSER_CH.Text + txtTOCode.Text))
            {
                lblMessage.Text = "";
                lblMessage1.Text = "";
                System.Data.SqlClient.SqlDataReader dr = null;
                try
                {
                    // The search uses only the trimmed RBI code and bank name; the office code is
                    // not passed.
                    dr = bz.BankMasGet(txtRBICODE.Text.Trim(), txtBAN_NAME.Text.Trim());
                    System.Data.DataTable dt = new DataTable();
                    // DataTable.Load reads the reader to the end, so the rows remain after the
                    // reader is disposed in finally and can be kept in session.
                    dt.Load(dr);
                    if (dt.Rows.Count >= 1)
                    {
                        // The search result replaces the stored list so later page changes page
                        // through it. The index returns to 0 because the result may have fewer
                        // pages than the page being shown.
                        Session["BankGrid"] = dt;
                        dgItems.CurrentPageIndex = 0;
                        dgItems.DataSource = dt;
                        dgItems.DataBind();
                        btnSave.Text = "Update";
                    }
                    else
                    {
                        // With no rows, the grid and Session["BankGrid"] keep the previous list.
                        lblMessage.Text = "Data not found";
                    }
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
                finally
                {
                    // dr is still null when BankMasGet throws, so the null check guards the
                    // Dispose call.
                    if (dr != null)
                        dr.Dispose();
                }
            }
            else
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
            }

        }

        /// <summary>
        /// Builds the same alert script as ShowAlert under the same "change" key, so only one of
        /// the two can be emitted per request.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            //'to Replace single Quotes with double quotes.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }

        /// <summary>
        /// Loads every bank row for the session's office code, stores the DataTable in
        /// Session["BankGrid"] for paging, and binds it. It throws when Session["TOCode"] is
        /// missing.
        /// </summary>
        private void Bind2DataGrid()
        {
            System.Data.SqlClient.SqlDataReader dr = bz.BankGet(Session["TOCode"].ToString());
            System.Data.DataTable dt = new DataTable();
            dt.Load(dr);
            Session["BankGrid"] = dt;
            dgItems.DataSource = dt;
            dgItems.DataBind();
        }

        /// <summary>
        /// Fills the form from the clicked row's template labels dglblrbicode, dglblbname and
        /// dgServicechrg. If a label is absent, FindControl returns null and reading Text throws.
        /// It then switches to Update with the RBI code box locked, so the record keeps the code it
        /// was loaded with.
        /// </summary>
        private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";

            txtRBICODE.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblrbicode")).Text;
            txtBAN_NAME.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dglblbname")).Text;
            txtSER_CH.Text = ((System.Web.UI.WebControls.Label)e.Item.FindControl("dgServicechrg")).Text;
            txtRBICODE.Enabled = false;
            btnSave.Text = "Update";
        }

        /// <summary>
        /// Returns to a blank Save form on page 0 of the full office list, which drops any search
        /// result.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {

            try
            {
                ErrorLabel1.ErrorText = "";
                ClearForm();
            dgItems.CurrentPageIndex = 0;
                Bind2DataGrid();
                txtRBICODE.Enabled = true;
                btnSave.Text = "Save";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        private void ClearForm()
        {
            txtRBICODE.Text = null;
            txtBAN_NAME.Text = null;
            txtSER_CH.Text = null;
        }

        /// <summary>
        /// Rebinds from the table saved in session instead of querying again. The page index is set
        /// before DataBind so the grid renders the requested page.
        /// </summary>
        private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            DataTable dt = (DataTable)Session["BankGrid"];
            dgItems.DataSource = dt;
            dgItems.DataBind();

        }
        /// <summary>
        /// Deletes using only the RBI code in the form box; the other boxes serve only in the input
        /// check. Afterwards the grid shows page 0 of the reloaded full list, a page that exists
        /// whatever the list's size.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (sec.PreventSqlInjection(txtBAN_NAME.Text + txtRBICODE.Text + txtSER_CH.Text + txtTOCode.Text))
                {
                    lblMessage.Text = "";
                    lblMessage1.Text = "";

                    if (bz.BankDel(txtRBICODE.Text))
                    {
                        lblMessage1.Text = "Deleted successfully.";
                    }
                    else
                    {
                        lblMessage.Text = "Deletion failed...";
                    }
                    dgItems.CurrentPageIndex = 0;
                    Bind2DataGrid();
                    ClearForm();
                    btnSave.Text = "Save";

                }

                else
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Only the "Delete" command is handled. The code comes from the clicked row's own
            // label rather than the form, so that row is deleted even while another row is loaded
            // for editing. Success is shown as an alert, failure on lblMessage.
            if (e.CommandName == "Delete")
            {
                lblMessage.Text = "";
                lblMessage1.Text = "";
                string value = ((System.Web.UI.WebControls.Label)e.Item.Cells[0].FindControl("dglblrbicode")).Text;
                if (bz.BankDel(value))
                {
                    ShowAlert("Deleted Successfully...");
                }
                else
                {
                    lblMessage.Text = "Deletion failed...";
                }
                // As with the form delete, paging restarts at 0 and the full list reloads after
                // the row is removed.
                dgItems.CurrentPageIndex = 0;
                Bind2DataGrid();
                ClearForm();
                btnSave.Text = "Save";


            }

        }

        private void dgItems_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // Header, footer and pager rows are skipped because only data rows are given the
                // delete link. Returning the confirmation function's result from onclick means a
                // false answer cancels the link's postback.
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    ((System.Web.UI.WebControls.LinkButton)e.Item.Cells[3].FindControl("lnkDelete")).Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }


        }
        /// <summary>
        /// Queues a browser alert. Single quotes are swapped for double quotes so the message
        /// cannot end the JavaScript string early; for example, Can't delete becomes Can"t delete.
        /// The fixed "change" key lets only one such script through per request.
        /// </summary>
        private void ShowAlert(string errMessage)
        {
            //'to Replace single Quotes with double quotes.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());

        }
        protected void btnSave_Click1(object sender, EventArgs e)
        {

        }





    }
}
