/*
 * Maintains subsidiary budget heads, each keyed by an 11-character MH code and carrying an ADHD
 * value and three descriptions. The grid is bound through BudSubGet with a code argument: an empty
 * string on the first load, on Cancel, on paging and after a delete, and the first four characters
 * of the MH code after a search or save. Edit and Delete both arrive through the grid's
 * ItemCommand. Save runs only when the input passes screening and Validateform, and the insert or
 * update is chosen from btnSave's caption.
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
using System.Text;
using bravoDor.SystemFrameworks;
namespace bravoDor.WebUI.Masters
{
    /// <summary>
    /// PageName    : BudSub
    /// Description :Subsidary Budjet Expenditure Heads
    /// </summary>
    public class BudSub : System.Web.UI.Page
    {
        #region PageEvents
        /// <summary>
        /// Fields bound by ID to the page's server controls.
        /// </summary>
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected Label lblFormTitle;
        protected Label lblMHCODE;
        protected TextBox txtMHCODE;
        protected Label lblADHD;
        protected TextBox txtADHD;
        protected Label lblDESC;
        protected TextBox txtDESC;
        protected Label lblDESC1;
        protected TextBox txtDESC1;
        protected Label lblDESC2;
        protected TextBox txtDESC2;
        protected Label lblMessage;
        protected Button btnSave;
        protected Button btnCancel;
        protected Button btnSearch;
        protected DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        Security sec = new Security();
        MasterBZ bz = new MasterBZ();
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
            // Clears any earlier result on every request so that only this request's message
            // shows.
            lblMessage.Text = null;
            if (!this.Page.IsPostBack)
            {
                try
                {

                    // The first view is bound with an empty code.
                    Bind2DataGrid("");
                }
                catch (Exception ex)
                {

                    // ErrorLabel1 stays hidden here because it was hidden above, so the user sees
                    // the failure through the alert.
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                    ShowAlert(ex.Message.ToString());
                }
            }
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
            this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.dgItems.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgItems_ItemDataBound);

        }
        #endregion

        #region DataAccessMethods

        /// <summary>
        /// Adding the Details
        /// </summary>
        public void SaveRecord()
        {
            if (bz.BudSubIns(txtMHCODE.Text, txtDESC.Text, txtDESC1.Text, txtDESC2.Text, txtADHD.Text))
                lblMessage.Text = "Saved successfully.";
            else
                lblMessage.Text = "Saving failed...";

        }

        /// <summary>
        /// Updating the Details
        /// </summary>
        public void UpdateRecord()
        {
            if (bz.BudSubUpt(txtMHCODE.Text, txtDESC.Text, txtDESC1.Text, txtDESC2.Text, txtADHD.Text))
                lblMessage.Text = "Updated successfully.";
            else
                lblMessage.Text = "Updation failed...";

        }


        #endregion

        #region WebControlEvents
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
           if (!sec.PreventSqlInjection(txtADHD.Text + txtDESC.Text + txtDESC1.Text + txtDESC2.Text +
               txtMHCODE.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage.Text = null;
            try
            {
                // When validation fails, Validateform has already shown an alert and nothing is
                // saved or rebound.
                if (Validateform())
                {
                    if (btnSave.Text.ToUpper() == "SAVE")
                        SaveRecord();
                    else if (btnSave.Text.ToUpper() == "UPDATE")
                        UpdateRecord();
                    // Validateform has ensured exactly 11 characters, so the Substring cannot
                    // fail; for example, "12345678901" rebinds the grid with "1234".
                    Bind2DataGrid(txtMHCODE.Text.Substring(0, 4));
                }
            }
            catch (Exception Ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtADHD.Text + txtDESC.Text + txtDESC1.Text + txtDESC2.Text +
               txtMHCODE.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Search needs at least four characters: "12" only shows the message, while "123456"
            // searches with "1234".
            if (txtMHCODE.Text.Length >=4)
            {
                // Resets to page 0 so the filtered list does not open at a page index left over
                // from a longer list.
                dgItems.CurrentPageIndex = 0;
                Bind2DataGrid(txtMHCODE.Text.Substring(0,4));
            }
            else
                lblMessage.Text="Please enter 4 digit MHCODE";
        }

        /// <summary>
        /// Binding the datagrid with all Masters
        /// </summary>
        private void Bind2DataGrid(string mhcode)
        {
            dgItems.DataSource = bz.BudSubGet(mhcode);
            dgItems.DataBind();
        }


        /// <summary>
        /// Cancel unlocks the code, restores insert mode and rebinds from page 0 with an empty
        /// code.
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
            txtMHCODE.Enabled = true;
            btnSave.Text = "Save";
            dgItems.CurrentPageIndex = 0;
            dgItems.DataSource = bz.BudSubGet("");
            dgItems.DataBind();
        }
        /// <summary>
        /// Clearing the Form
        /// </summary>
        private void ClearForm()
        {
            txtMHCODE.Text = null;
            txtDESC.Text = null;
            txtDESC1.Text = null;
            txtDESC2.Text = null;
            txtADHD.Text = null;

        }


        #endregion

        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            // Paging rebinds with an empty code, so after a four-character search a page change
            // shows the list fetched with the empty code, not the filtered one.
            Bind2DataGrid("");
        }

        private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                // Only ItemCommand is wired, so Edit is handled here; it copies the row's template
                // labels, whose IDs must match the markup, into the form.
                if (e.CommandName == "Edit")
                {
                    this.txtMHCODE.Text = ((Label)e.Item.FindControl("dMHCode")).Text;
                    this.txtDESC.Text = ((Label)e.Item.FindControl("dlblDesc")).Text;
                    this.txtDESC1.Text = ((Label)e.Item.FindControl("dlblDesc1")).Text;
                    this.txtDESC2.Text = ((Label)e.Item.FindControl("dlblDesc2")).Text;
                    this.txtADHD.Text = ((Label)e.Item.FindControl("dlblADHD")).Text;
                    // Locks the MH code because it is the key that BudSubUpt updates.
                    txtMHCODE.Enabled = false;
                    btnSave.Text = "Update";
                }
                if (e.CommandName == "Delete")
                {
                    string budSubHead = ((Label)e.Item.Cells[0].FindControl("dMHCode")).Text;
                    // Any exception from the delete goes to the catch block, so the alert shows
                    // only when the call returns.
                    bz.DeleteBudSub(budSubHead);
                    ShowAlert("Deleted Successfully...");
                    // When the last row on a later page is deleted, that page would be empty, so
                    // the grid steps back one page; for example, one row on page index 2 leads to
                    // a rebind at page index 1.
                    if (dgItems.CurrentPageIndex > 0 && dgItems.Items.Count == 1)
                        dgItems.CurrentPageIndex--;
                    Bind2DataGrid("");
                    ClearForm();
                    btnSave.Text = "Save";
                }
            }
            catch (Exception Ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }

        }
        private void dgItems_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    // Cells[3] must be the column holding "lnkDelete"; the confirmation cancels
                    // the click when it returns false.
                    LinkButton lbDel = (LinkButton)e.Item.Cells[3].FindControl("lnkDelete");

                    lbDel.Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");
                }
            }
            catch (Exception Ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }

        }

        /// <summary>
        /// Used to show Alert Message 
        /// on Client Side
        /// </summary>
        /// <param name="errMessage">Error Message</param>
        private void ShowAlert(string errMessage)
        {
            // Escape single quotes
            errMessage = errMessage.Replace("'", "\"");
            // Build the startup script to show message
            StringBuilder msg = new StringBuilder();
            // Wraps the message in an alert() call; the earlier replace of single quotes keeps the
            // text inside the JavaScript string.
            msg.Append("<script language='JavaScript'>\n");
            msg.Append("alert('");
            msg.Append(errMessage);
            msg.Append("');");
            msg.Append("\n </script>");

            // Register the startup script
            ClientScript.RegisterStartupScript(this.GetType(),
                "change", msg.ToString());
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, so the user sees one alert at a time;
        /// DESC1 and DESC2 may be left blank.
        /// </summary>
        private bool Validateform()
        {
            // The length must be exactly 11, so both a 10-character and a 12-character code are
            // rejected.
            if (txtMHCODE.Text.Length != 11)
            {
                ShowAlert("Please Enter 11 digit Mhcode");
                return false;
            }


            if (txtADHD.Text.Length == 0)
            {
                ShowAlert("ADHD field cannot be blank");
                return false;
            }
            if (txtDESC.Text.Length == 0)
            {
                ShowAlert("Description  cannot be blank");
                return false;
            }


            return true;
        }
    }
}
