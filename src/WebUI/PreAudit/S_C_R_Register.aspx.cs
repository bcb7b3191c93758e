using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.PreAuditBZ;
namespace bravoDor.WebUI.PreAudit
{
    /// <summary>
    /// Page name : S_C_R_Register.aspx
    /// Namespace : bravoDor.WebUI.PreAudit
    /// Purpose : Save the S C R data details 
    /// </summary>
    public partial class S_C_R_Register : System.Web.UI.Page
    {

        #region Variable Declaration

        /// <summary>
        /// Description : Object to access businessrules layer
        /// </summary>
        clsSCRRegister _objSCRRegister = new clsSCRRegister();
        /// <summary>
        /// Reads the bill record that prefills the bill date for the session's token number.
        /// </summary>
        clsAdvanceBZ _objAdvance = new clsAdvanceBZ();
        bravoDor.SystemFrameworks.Security sec = new bravoDor.SystemFrameworks.Security();
        #endregion

        #region Events

        /// <summary>
        /// Description :  This event is raised when the page is loaded.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs only on the first request. AutoFill_tokenno comes first, so a missing session
            // entry throws before any grid data is loaded.
            if (!this.IsPostBack)
            {
                AutoFill_tokenno();
                BindDataGrid();
            }
        }

        #endregion

        #region Web Form Designer generated code

        /// <summary>
        /// Description :  This event is raised when the page is initialized.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Description :  Required method for Designer support - do not modify
        ///        the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgrdSCRRegister.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdSCRRegister_ItemCommand);
            this.dgrdSCRRegister.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdSCRRegister_PageIndexChanged);
            this.dgrdSCRRegister.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdSCRRegister_ItemDataBound);

        }
        #endregion


        #region Methods

        /// <summary>
        /// Swaps the first two parts of a three-part date and joins them with '/'. For example,
        /// "31-12-2000" becomes "12/31/2000". Any other part count, including empty input, gives
        /// "".
        /// </summary>
        private string FormatGivenDate(string _strDate)
        {

            string[] _parts = _strDate.Trim().Split('/', '-', '.');
            if (_parts.Length == 3)
            {
                return _parts[1] + "/" + _parts[0] + "/" + _parts[2];

            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// The using statement covers only the following if, so the reader is disposed after one
        /// Read. With no row, txtBillDate keeps its value.
        /// </summary>
        private void AutoFill_tokenno()
        {
            // If the "tokenno" session entry is missing, ToString throws here, uncaught.
            txtTokenNo.Text = Session["tokenno"].ToString();
            using (SqlDataReader dr = _objAdvance.GetOSRegister(Session["tokenno"].ToString()))
            if (dr.Read())
            {
                string sd = dr["BillPresentedDate"].ToString();
                // Keeps the first 10 characters; a shorter stored value throws
                // ArgumentOutOfRangeException.
                txtBillDate.Text = sd.Substring(0, 10);
            }
        }

        /// <summary>
        /// Description : This method is used to alert a particular msg.
        /// </summary>
        /// <param name="msg"></param>
        private void MessageAlert(string msg)
        {
            string strScript = "<script>alert('" + msg + "');</script>";
            // With the fixed key "Message", only the first alert registered in a request is
            // emitted.
            ClientScript.RegisterStartupScript(this.GetType(), "Message", strScript);
        }
        /// <summary>
        /// BindDataGrid method
        /// </summary>
        private void BindDataGrid()
        {
            try
            {
                // Items counts only the current page after DataBind, so the footer shows only when
                // that page is empty.
                dgrdSCRRegister.Visible = true;
                dgrdSCRRegister.DataSource = _objSCRRegister.SelectSCRRegister();
                dgrdSCRRegister.DataBind();

                //Show footer if no records found
                dgrdSCRRegister.ShowFooter = (dgrdSCRRegister.Items.Count > 0 ? false : true);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        /// <summary>
        /// Description :  This method is used to to handle the Item Command.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void dgrdSCRRegister_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    case "Edit":
                        {
                            // The caption is the mode flag read by btnAddNew_Click. Token number
                            // and bill date are disabled so that an Update keeps the edited row's
                            // values for them.
                            btnAddNew.Text = "Update";
                            txtTokenNo.Text = ((Label)e.Item.FindControl("lbldTokenNo")).Text;
                            txtTokenNo.Enabled = false;
                            txtSanctionAmount.Text = ((Label)e.Item.FindControl("lbldSanctionAmount")).Text;
                            txtBillDate.Text = ((Label)e.Item.FindControl("lbldDate")).Text;
                            txtBillDate.Enabled = false;
                            txtGONO.Text = ((Label)e.Item.FindControl("lbldGONO")).Text;
                            txtGODate.Text = ((Label)e.Item.FindControl("lbldGODate")).Text;
                            txtPaidAmount.Text = ((Label)e.Item.FindControl("lbldPaidAmount")).Text;
                            txtSubject.Text = ((Label)e.Item.FindControl("lbldSubject")).Text;
                            BindDataGrid();
                            break;
                        }
                    case "Delete":
                        {
                            // The row is identified to DeleteSCRRegister only by its token number
                            // text.
                            _objSCRRegister.DeleteSCRRegister(((Label)e.Item.FindControl("lbldTokenNo")).Text);
                            MessageAlert("Record Deleted");
                            BindDataGrid();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Description :  This method is used to to handle the item data bind.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void dgrdSCRRegister_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // Only data rows carry lnkDelete, looked up in column index 2. If it is not found
                // there, the null result throws into the catch.
                if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    if (((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Text == "Delete")
                    {
                        // A false result from fnconfirmation cancels the click, so no Delete
                        // command posts back.
                        string strConformation = "return fnconfirmation('Are you sure to Delete the Vendor')";
                        ((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", strConformation);
                    }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Description :  This method is used to handle the page index changed event.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void dgrdSCRRegister_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            //Bind the procedure data
            dgrdSCRRegister.CurrentPageIndex = e.NewPageIndex;
            // CurrentPageIndex must be set before rebinding, because the page's rows are chosen at
            // bind time.
            BindDataGrid();
        }

        /// <summary>
        /// Description :  This method is used to save the data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            // The fields are checked as one joined string. A rejection returns before any business
            // call, so nothing is written.
            if (!(sec.PreventSqlInjection(txtGONO.Text + txtPaidAmount.Text + txtSanctionAmount.Text + txtSubject.Text + txtTokenNo.Text)))
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // The branch follows the caption set by Edit or Clear. Any other caption saves
            // nothing.
            if (btnAddNew.Text == "Add New")
            {
                _objSCRRegister.AddSCRRegister(txtTokenNo.Text, FormatGivenDate(txtBillDate.Text), txtGONO.Text, FormatGivenDate(txtGODate.Text), txtSanctionAmount.Text, txtPaidAmount.Text, txtSubject.Text);
                BindDataGrid();
                MessageAlert("Record saved");
            }
            else if (btnAddNew.Text == "Update")
            {
                _objSCRRegister.AddSCRRegister(txtTokenNo.Text, FormatGivenDate(txtBillDate.Text), txtGONO.Text, FormatGivenDate(txtGODate.Text), txtSanctionAmount.Text, txtPaidAmount.Text, txtSubject.Text);
                BindDataGrid();
                MessageAlert("Record saved");
            }
        }

        /// <summary>
        /// Description :  This method is used to Clear the data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            // Token number and bill date are kept because they come from the session's record.
            // Resetting the caption returns the page to insert mode.
            txtSanctionAmount.Text = "";
            txtPaidAmount.Text = "";
            txtGONO.Text = "";
            txtGODate.Text = "";
            txtSubject.Text = "";
            btnAddNew.Text = "Add New";
        }

        protected void dgrdSCRRegister_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
