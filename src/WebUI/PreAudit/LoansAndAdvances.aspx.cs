/*
 * Lets the signed-in user record loans and advances against an ID number and suffix. On first
 * load, the nature-of-loan and loan-code lists are filled. AutoFill_IdSuffix then reads the user's
 * details through Session["tokenno"] and binds the grid of existing loans. btnAddNew_Click saves
 * the form in add or update mode depending on its caption. The grid's Edit command switches to
 * update mode and copies a row into the form, while Delete removes a row by nature of loan and
 * serial number. btnClear_Click returns the page to add mode.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules.PreAuditBZ;

namespace bravoDor.WebUI.PreAudit
{
	public class LoansAndAdvances : System.Web.UI.Page
    {
        SystemFrameworks.Security objsec=new SystemFrameworks.Security();
        #region"pageload"
        /// <summary>
        /// Created by FillDeductionCode and FillLoanCode and then reused by AutoFill_IdSuffix,
        /// which does not create its own instance.
        /// </summary>
        private PreCommonBZ _objFill;
        /// <summary>
        /// Each method that uses it assigns a new instance first.
        /// </summary>
        clsLoansBZ _objLoans;

        protected UserControls.TopHeader TopHeader1;
        protected UserControls.volume Volume1;
        protected UserControls.PersonalDetails PersonalDetails1;
        protected Label lblEmpIdNo;
        protected TextBox txtEmpIdNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblSuffix;
        protected TextBox txtEMPSuffix;
        protected RequiredFieldValidator RfdSuffix2;
        protected Label lblNatureOfLoan;
        protected DropDownList drpNatureOfLoan;
        protected Label lblSerialNo;
        protected TextBox txtSanctionOrderNo;
        protected Label lblAmountSanctioned;
        protected TextBox txtAmountSanctioned;
        protected RegularExpressionValidator totamtvalidator;
        protected Label lblAmountOfRecovery;
        protected TextBox txtAmountOfRecovery;
        protected RegularExpressionValidator amtvalidator;
        protected Label lblNoOfInstallments;
        protected TextBox txtNoOfInstallments;
        protected RegularExpressionValidator novalidator;
        protected Label lblLoanCode;
        protected DropDownList ddlLoanCode;
        protected Label lblCommencementOfRecovery;
        protected TextBox txtCommencementOfRecovery;
        protected Label lblorderdate;
        protected TextBox txtorderdate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Button btnAddNew;
        protected Button btnClear;
        protected DataGrid dgrdLoansAndAdvances;
        protected ValidationSummary valid;
        protected UserControls.ErrorLabel ErrorLabel1;
        protected UserControls.Footer Footer1;

		protected void Page_Load(object sender, EventArgs e)
		{
			try
			{
				if(!Page.IsPostBack)
				{
                    // This order is required: the two fill calls assign _objFill, which
                    // AutoFill_IdSuffix uses without creating it.
                    FillDeductionCode();
                    FillLoanCode();
                    AutoFill_IdSuffix();
                }
            }
			catch(Exception Ex)
			{
				// A missing Session["tokenno"] or a failed lookup ends up here, leaving the page
				// with whatever was filled before the error.
				ErrorLabel1.Visible=true;
				this.ErrorLabel1.ErrorText =Ex.Message;
			}
		}

		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dgrdLoansAndAdvances.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdLoansAndAdvances_ItemCommand);
			this.dgrdLoansAndAdvances.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdLoansAndAdvances_PageIndexChanged);
			this.dgrdLoansAndAdvances.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdLoansAndAdvances_ItemDataBound);
		}
		#endregion

		#region"functions"

        private void MessageAlert(string msg)
        {
            // msg is placed inside a single-quoted JavaScript string as it is, so it must contain
            // no single quote or line break.
            string strScript = "<script>alert('" + msg + "');</script>";
            // Only the first alert registered under the key "Message" is emitted in a request.
            ClientScript.RegisterStartupScript(this.GetType(), "Message", strScript);
        }

        private void FillDeductionCode()
        {
            // The prompt item has an empty value and is inserted after DataBind, because DataBind
            // replaces all items and would drop it if it were added first.
            ListItem listItem = new ListItem("--Select--", "");

            try
            {
                _objFill = new PreCommonBZ();

                drpNatureOfLoan.DataSource = _objFill.FillDeductionCode();
                // The list shows SUBJECT and stores DPCODE as the value, yet btnAddNew_Click sends
                // SelectedItem.Text, so the SUBJECT is what gets saved.
                drpNatureOfLoan.DataTextField = "SUBJECT";
                drpNatureOfLoan.DataValueField = "DPCODE";
                drpNatureOfLoan.DataBind();
                drpNatureOfLoan.Items.Insert(0, listItem);
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        private void FillLoanCode()
        {
            ListItem listItem = new ListItem("--Select--", "");

            try
            {
                _objFill = new PreCommonBZ();

                ddlLoanCode.DataSource = _objFill.FillLoancode();
                // Text and value are both DPCODE, which lets the Edit command find the item with
                // FindByText.
                ddlLoanCode.DataTextField = "DPCODE";
                ddlLoanCode.DataValueField = "DPCODE";
                ddlLoanCode.DataBind();
                ddlLoanCode.Items.Insert(0, listItem);
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }
        /// <summary>
        /// The using covers only the if statement, so the reader is closed before BindDataGrid
        /// runs. If no row is found, the grid is bound with an empty ID and suffix.
        /// </summary>
        private void AutoFill_IdSuffix()
        {
            // GPF Details
            using (SqlDataReader dr = _objFill.GetGPFDetails(Session["tokenno"].ToString()))
            if (dr.Read())
            {
                txtEmpIdNo.Text = dr["GPFNo"].ToString();

                txtEMPSuffix.Text = dr["GpfSuffix"].ToString();

                txtSanctionOrderNo.Text = dr["SanctionOrder"].ToString();
                txtorderdate.Text = dr["SanctionDate"].ToString();
                // Besides the key fields, the sanction order, its date and the number of
                // installments are prefilled from the same row.
                txtNoOfInstallments.Text = dr["NoofInstallments"].ToString();

            }


            BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
        }
        private void BindDataGrid(string m_idno, string m_idsuffix)
        {
            try
            {
                // btnClear_Click hides the grid, and every rebind makes it visible again.
                dgrdLoansAndAdvances.Visible = true;
                _objLoans = new clsLoansBZ();
                dgrdLoansAndAdvances.DataSource = _objLoans.SelectLoans(m_idno, m_idsuffix);
                dgrdLoansAndAdvances.DataBind();
                // The footer is shown only when no rows came back.
                if (dgrdLoansAndAdvances.Items.Count > 0)
                    dgrdLoansAndAdvances.ShowFooter = false;
                else
                    dgrdLoansAndAdvances.ShowFooter = true;
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        private void drpEMPSuffix_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                // Swaps the first two fields: "01/02/2022" becomes "02/01/2022". A non-blank input
                // shorter than 10 characters throws ArgumentOutOfRangeException. Only the order
                // date goes through this; the commencement of recovery is saved as typed.
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else
            {
                return "";
            }
        }

        protected void btnAddNew_Click(object sender, EventArgs e)
        {

            // The text boxes are checked as one joined string; the drop-down choices and the order
            // date are not included in the check.
            if (!objsec.PreventSqlInjection(txtEmpIdNo.Text + txtEMPSuffix.Text + txtAmountSanctioned.Text + txtCommencementOfRecovery.Text
              + txtAmountOfRecovery.Text + txtNoOfInstallments.Text + txtSanctionOrderNo.Text))
            {
              ErrorLabel1.Visible = true;
              ErrorLabel1.ErrorText = "Enter valid Input";
              return;
            }
             
            try
            {
                // The mode comes from the caption alone; any other caption saves nothing.
                if (btnAddNew.Text == "Add New")
                {
                    _objLoans = new clsLoansBZ();
                    // SelectedItem.Text sends the shown SUBJECT for the nature of loan and the
                    // DPCODE for the loan code; if a list's prompt is still chosen, "--Select--"
                    // is sent.
                    _objLoans.AddLoans(txtEmpIdNo.Text, txtEMPSuffix.Text, drpNatureOfLoan.SelectedItem.Text, txtSanctionOrderNo.Text,
                        txtAmountSanctioned.Text, txtAmountOfRecovery.Text, txtNoOfInstallments.Text, ddlLoanCode.SelectedItem.Text,
                        txtCommencementOfRecovery.Text, FormateGivenDate(txtorderdate.Text));
                    this.MessageAlert("Record Saved");
                    BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                }
                else if (btnAddNew.Text == "Update")
                {

                    _objLoans = new clsLoansBZ();
                    // Update path: the same AddLoans call is made with the values the Edit command
                    // copied into the form, and no serial number is passed.
                    _objLoans.AddLoans(txtEmpIdNo.Text, txtEMPSuffix.Text, drpNatureOfLoan.SelectedItem.Text, txtSanctionOrderNo.Text,
                        txtAmountSanctioned.Text, txtAmountOfRecovery.Text, txtNoOfInstallments.Text, ddlLoanCode.SelectedItem.Text,
                        txtCommencementOfRecovery.Text,  FormateGivenDate(txtorderdate.Text));
                    this.MessageAlert("Record Updated");
                    BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);

                }
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        private void dgrdLoansAndAdvances_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    case "Edit":
                        btnAddNew.Text = "Update";
                        // Both the ID and the suffix are locked while editing, and btnClear_Click
                        // unlocks them.
                        txtEmpIdNo.Enabled = false;
                        txtEMPSuffix.Enabled = false;
                        drpNatureOfLoan.SelectedIndex = drpNatureOfLoan.Items.IndexOf(AppGlobal.FindByStoredText(drpNatureOfLoan.Items, ((Label)e.Item.FindControl("lbldNatureOfLoan")).Text));
                        txtSanctionOrderNo.Text = ((Label)e.Item.FindControl("lbldSanctionOrderNo")).Text;
                        txtAmountSanctioned.Text = ((Label)e.Item.FindControl("lbldAmountSanctioned")).Text;
                        txtAmountOfRecovery.Text = ((Label)e.Item.FindControl("lbldAmountOfRecovery")).Text;
                        txtNoOfInstallments.Text = ((Label)e.Item.FindControl("lbldNoOfInstallments")).Text;
                        // An item is found by its text here; when there is no match, IndexOf
                        // yields -1 and setting SelectedIndex to -1 clears the selection.
                        ddlLoanCode.SelectedIndex = ddlLoanCode.Items.IndexOf(ddlLoanCode.Items.FindByText(((Label)e.Item.FindControl("lbldLoanCode")).Text));
                        // The order date is not restored from the row, so the box keeps its
                        // current value.
                        txtCommencementOfRecovery.Text = ((Label)e.Item.FindControl("lbldCommencementOfRecovery")).Text;
              
            
               
                    BindDataGrid(txtEmpIdNo.Text,txtEMPSuffix.Text);
                    break;
                    case "Delete":
                        _objLoans = new clsLoansBZ(); 
                        // The row is identified by the ID and suffix in the text boxes plus the
                        // row's nature-of-loan text and serial number.
                        _objLoans.DeleteLoans(txtEmpIdNo.Text,txtEMPSuffix.Text,((Label)e.Item.FindControl("lbldNatureOfLoan")).Text,((Label)e.Item.FindControl("lbldLoanSerialNo")).Text);
                        BindDataGrid(txtEmpIdNo.Text,txtEMPSuffix.Text);
                        break;
                }
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }
        private void dgrdLoansAndAdvances_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                {
                    string message = "";
                    // The delete link is taken from the cell at index 4; a different column layout
                    // makes FindControl return null, and the catch shows the resulting error.
                    if (((LinkButton)(e.Item.Cells[4].FindControl("lnkDelete"))).Text == "Delete")
                    {
                        // If fnconfirmation returns false, the onclick returns false and the
                        // Delete postback is not sent.
                        message = "return fnconfirmation('Are you sure to Delete the Vendor')";
                        ((LinkButton)(e.Item.Cells[4].FindControl("lnkDelete"))).Attributes.Add("onclick", message);
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }
        private void dgrdLoansAndAdvances_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The new index must be set before rebinding, or the old page is redrawn.
            dgrdLoansAndAdvances.CurrentPageIndex = e.NewPageIndex;
            BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            // The grid is hidden here until the next BindDataGrid call shows it again.
            dgrdLoansAndAdvances.Visible = false;
            txtEmpIdNo.Enabled = true;
            txtEMPSuffix.Enabled = true;
            btnAddNew.Text = "Add New";
            // Refilling each list through another PreCommonBZ call puts it back on its prompt
            // item.
            FillDeductionCode();
            txtSanctionOrderNo.Text = "";
            txtAmountSanctioned.Text = "";
            txtAmountOfRecovery.Text = "";
            txtNoOfInstallments.Text = "";
            FillLoanCode();
            // The order date box is not cleared, so it keeps its last value.
            txtCommencementOfRecovery.Text = "";
        }
        #endregion

    }
}
