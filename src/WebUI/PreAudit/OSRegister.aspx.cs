/*
 * Lets a user keep a header record for the employee and token held in session, plus a grid of
 * detail rows for each detail token. On first load AutoFill_IdSuffix fills the header from session
 * and from GetOSRegister. btnAddNew_Click saves the header through AddAdvance, and AutoGenerate
 * supplies a serial number for new records. The detail form and dgrdDetailed share txtTokenNoDet:
 * btnadd_Click saves a row, the grid's Edit command copies a row back into the form and switches
 * btnadd to Update, and saves, edits, deletes and page changes all rebind the grid through
 * BindDataGrid. Errors caught in the handlers go to ErrorLabel1, and confirmations go to a browser
 * alert through MessageAlert.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.PreAuditBZ;

namespace bravoDor.WebUI.PreAudit
{
	/// <summary>
	/// Summary description for OSRegister.
	/// </summary>
	public class OSRegister : System.Web.UI.Page
	{
        /// <summary>
        /// Business objects are created inside the handlers that use them. AutoGenerate calls
        /// _objAdvance without creating it, so _objAdvance must be set before AutoGenerate runs.
        /// </summary>
        private clsAdvanceBZ _objAdvance;
        private clsDetailedBZ _objDetailed;
        /// <summary>
        /// PreventSqlInjection screens concatenated input. Each save and delete handler stops with
        /// "Enter valid Input" when it returns false.
        /// </summary>
        private bravoDor.SystemFrameworks.Security sec=new bravoDor.SystemFrameworks.Security();
        private clsAutoGenerationBZ _objAuto;
        /// <summary>
        /// Running serial counter written by AutoGenerate. Each request gets a new page instance
        /// that starts it at 1, and AutoGenerate returns that 1 when its reader yields no rows.
        /// </summary>
        public int i = 1;

        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.volume Volume1;
        protected bravoDor.WebUI.UserControls.PersonalDetails PersonalDetails1;
        protected Label lblBasNo;
        protected DropDownList drpBasNo;
        protected Label lblUnitNo;
        protected DropDownList drpUnitNo;
        protected Label lblBillDate;
        protected TextBox txtBillDate;
        protected Label lblSerialNo;
        protected TextBox txtSerialNo;
        protected RegularExpressionValidator msvalidator;
        protected Label lblEmpGPFNo;
        protected TextBox txtEmpGPFNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblSuffix;
        protected TextBox txtEMPSuffix;
        protected RequiredFieldValidator RfdSuffix2;
        protected Label lblEmpName;
        protected TextBox txtEmpName;
        protected RegularExpressionValidator namevalidator;
        protected Label lblTokenNo;
        protected TextBox txtTokenNo;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected Label lblOrderNo;
        protected TextBox txtOrderNo;
        protected Label lblOrderDate;
        protected TextBox txtOrderDate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblAmount;
        protected TextBox txtAmount;
        protected RegularExpressionValidator amtvalidator;
        protected Label lblDOCode;
        protected TextBox txtDOCode;
        protected Label lblReason;
        protected TextBox txtReason;
        protected Button btnAddNew;
        protected Button btnClear;
        protected Button btnDelete;
        protected Label lblTokenNoDet;
        protected TextBox txtTokenNoDet;
        protected Label lblAmountDet;
        protected TextBox txtAmountDet;
        protected RegularExpressionValidator amtdetvalidator;
        protected Label lblChallenNO;
        protected TextBox txtChallenNO;
        protected Label lblDate;
        protected TextBox txtDate;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected Label lblChallenAmt;
        protected TextBox txtChallenAmt;
        protected RegularExpressionValidator chlnamtvalidator;
        protected Label lblAdjustmentDate;
        protected TextBox txtAdjustmentDate;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Label lblExcessPayment;
        protected TextBox txtExcessPayment;
        protected RegularExpressionValidator examtvalidator;
        protected Button btnadd;
        protected Button btncancel;
        protected DataGrid dgrdDetailed;
        protected ValidationSummary valid;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Fields are filled from session only on the first request. On postbacks the text
            // boxes keep the user's edits from view state instead of being overwritten.
            if (!IsPostBack)
            {
                AutoFill_IdSuffix();
                
            }
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent wires the grid's ItemCommand, PageIndexChanged and ItemDataBound
		/// handlers before base.OnInit raises the Init event.
		/// </summary>
		override protected void OnInit(EventArgs e)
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
            this.dgrdDetailed.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdDetailed_ItemCommand);
            this.dgrdDetailed.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdDetailed_PageIndexChanged);
            this.dgrdDetailed.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdDetailed_ItemDataBound);

		}
		#endregion

        /// <summary>
        /// Needs Session tokenno, GpfNo and GpfSuffix. If any of them is missing, ToString on null
        /// throws, the catch shows the message, and the fields after it stay unfilled.
        /// </summary>
        private void AutoFill_IdSuffix()
        {
            _objAdvance = new clsAdvanceBZ();
            try
            {
                txtTokenNo.Text = Session["tokenno"].ToString();
                txtEmpGPFNo.Text = Session["GpfNo"].ToString();

                // Only the text before the first space becomes the suffix, so "A XYZ" gives "A". A
                // value with no space is used whole.
                string[] m_GPFSuffix = Session["GpfSuffix"].ToString().Split(' ');
                txtEMPSuffix.Text = m_GPFSuffix[0].ToString();
                txtEmpName.Text = _objAdvance.SelectEmpName(txtEmpGPFNo.Text, txtEMPSuffix.Text);

                // The using covers only the following if, so the reader is disposed after the
                // first row and any later rows are ignored.
                using (System.Data.SqlClient.SqlDataReader _dReader = _objAdvance.GetOSRegister(txtTokenNo.Text))
                if (_dReader.Read())
                {
                    string m_date = _dReader["BillPresentedDate"].ToString();
                    // Keeps the first 10 characters of the date's string form. A shorter value
                    // throws ArgumentOutOfRangeException, which the catch below handles.
                    txtBillDate.Text = m_date.Substring(0, 10);
                    txtAmount.Text = _dReader["BillAmount"].ToString();
                    txtDOCode.Text = _dReader["DOCode"].ToString();
                    
                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }
        /// <summary>
        /// Reloads dgrdDetailed for one detail token. The footer shows only when the current page
        /// has no items: 0 items gives ShowFooter true, and 3 items gives false.
        /// </summary>
        private void BindDataGrid(string m_token)
        {
            try
            {
                _objDetailed = new clsDetailedBZ();
                dgrdDetailed.Visible = true;
                dgrdDetailed.DataSource = _objDetailed.SelectDetailed(m_token);
                dgrdDetailed.DataBind();
                
                if (dgrdDetailed.Items.Count > 0)
                    dgrdDetailed.ShowFooter = false;
                else
                    dgrdDetailed.ShowFooter = true;
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }
        /// <summary>
        /// Clears the editable header fields and leaves the token, GPF number, suffix, name and
        /// bill date filled on first load.
        /// </summary>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            txtOrderNo.Text = "";
            txtOrderDate.Text = "";
            txtReason.Text = "";
            txtAmount.Text = "";
        }
        /// <summary>
        /// Resetting btnadd to "Add New" puts the detail form back in insert mode after a grid Edit
        /// set it to "Update".
        /// </summary>
        protected void btncancel_Click(object sender, EventArgs e)
        {
            txtAmountDet.Text = "";
            txtChallenNO.Text = "";
            txtDate.Text = "";
            txtChallenAmt.Text = "";
            txtExcessPayment.Text = "";
            txtAdjustmentDate.Text = "";
            btnadd.Text = "Add New";
        }
        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            // All header fields are joined into one string and screened together, so one rejected
            // field blocks the whole save.
            if (sec.PreventSqlInjection(txtTokenNo.Text + txtEmpGPFNo.Text + txtEMPSuffix.Text + txtEmpName.Text + txtOrderNo.Text + txtSerialNo.Text + txtDOCode.Text + txtReason.Text + txtAmount.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                _objAdvance = new clsAdvanceBZ();
                // The button text selects the mode. Any text other than "Add New" or "Update"
                // saves nothing.
                if (btnAddNew.Text == "Add New")
                {
                    // Only new records get a generated serial. AutoGenerate depends on _objAdvance
                    // created just above and on txtBillDate being in dd/MM/yyyy form.
                    int _serial = AutoGenerate();
                    txtSerialNo.Text =_serial.ToString();
                    _objAdvance.AddAdvance(drpBasNo.SelectedItem.Text, drpUnitNo.SelectedItem.Text, txtTokenNo.Text, txtEmpGPFNo.Text, txtEMPSuffix.Text, txtEmpName.Text, FormatGivenDate(txtBillDate.Text), txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), txtSerialNo.Text, txtDOCode.Text, txtReason.Text, txtAmount.Text);
                    MessageAlert("Record Saved");
                }
                else if (btnAddNew.Text == "Update")
                {
                    // Update passes the same arguments as Add New but keeps the serial already in
                    // txtSerialNo instead of generating one.
                    _objAdvance.AddAdvance(drpBasNo.SelectedItem.Text, drpUnitNo.SelectedItem.Text, txtTokenNo.Text, txtEmpGPFNo.Text, txtEMPSuffix.Text, txtEmpName.Text, FormatGivenDate(txtBillDate.Text), txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), txtSerialNo.Text, txtDOCode.Text, txtReason.Text, txtAmount.Text);
                    MessageAlert("Record Saved");
                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }
        /// <summary>
        /// Derives the next serial from the rows GenerateSerialNo returns for this GPF number and
        /// suffix. Each row overwrites i, so the last row decides the result. For "PAO" the count
        /// restarts at 1 unless the row's year and month both match the bill date; otherwise only
        /// the year must match. Example: CountOfRecord 4 with a matching year and month under PAO
        /// gives 5, and a different month gives 1.
        /// </summary>
        public int AutoGenerate()
        {
            _objAuto = new clsAutoGenerationBZ();

            // Session TOCode must be set or ToString throws. That exception is not caught here and
            // reaches the catch in btnAddNew_Click.
            String _TO=_objAdvance.SelectPAoSto(Session["TOCode"].ToString());
            using (System.Data.SqlClient.SqlDataReader _dReader = _objAuto.GenerateSerialNo(txtEmpGPFNo.Text, txtEMPSuffix.Text))
            while (_dReader.Read())
            {
                i = Convert.ToInt32(_dReader["CountOfRecord"]);
                

                if (_TO.Equals("PAO"))
                {
                    // txtBillDate is read by position: characters 6-9 are the year and 3-4 are the
                    // month. A bill date that is not in dd/MM/yyyy form throws or compares the
                    // wrong parts.
                    if (Convert.ToInt64(_dReader["YearOfDate"]) == Convert.ToInt64(txtBillDate.Text.Substring(6, 4)))
                    {
                        if (Convert.ToInt32(_dReader["MonthOfDate"]) == Convert.ToInt32(txtBillDate.Text.Substring(3, 2)))
                        {

                            i += 1;
                        }
                        else
                        {
                            i = 1;

                        }
                    }
                    else
                    {
                        i = 1;
                    }
                }
                else
                {

                    if (Convert.ToInt64(_dReader["YearOfDate"]) == Convert.ToInt64(txtBillDate.Text.Substring(6, 4)))
                    {

                        i += 1;
                    }
                    else
                    {
                        i = 1;
                    }
                }
              
                
            }
            return i;
        }

        /// <summary>
        /// Swaps day and month by position: characters 0-1 and 3-4 trade places and 6-9 stay, so
        /// "DD/MM/YYYY" becomes "MM/DD/YYYY". Blank or whitespace input gives an empty string.
        /// Non-blank input shorter than 10 characters throws ArgumentOutOfRangeException.
        /// </summary>
        private string FormatGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            return "";
        }
        protected void btnadd_Click(object sender, EventArgs e)
        {
            // The header token is screened along with the detail fields, so both sets of input
            // pass the check before either save.
            if (sec.PreventSqlInjection(txtTokenNo.Text + txtTokenNoDet.Text + txtChallenNO.Text + txtAmountDet.Text + txtChallenAmt.Text + txtExcessPayment.Text) == false)
            {
                
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Both cases call AddDetailed with the same arguments and differ only in the alert
            // text. Any other button text does nothing.
            switch (btnadd.Text)
            {
                case "Add New" :
                    try
                    {
                        _objDetailed = new clsDetailedBZ();
                        _objDetailed.AddDetailed(txtTokenNo.Text, txtTokenNoDet.Text, txtChallenNO.Text, txtAmountDet.Text, FormatGivenDate(txtDate.Text), txtChallenAmt.Text, txtExcessPayment.Text, FormatGivenDate(txtAdjustmentDate.Text));
                        MessageAlert("Record Saved");
                        // Rebinding by txtTokenNoDet shows the saved row in the grid straight
                        // away.
                        BindDataGrid(txtTokenNoDet.Text);
                    }
                    catch (Exception exp)
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = exp.Message;
                    }
                    break;
                case "Update":
                    try
                    {
                        _objDetailed = new clsDetailedBZ();
                        _objDetailed.AddDetailed(txtTokenNo.Text,txtTokenNoDet.Text, txtChallenNO.Text, txtAmountDet.Text, FormatGivenDate(txtDate.Text), txtChallenAmt.Text, txtExcessPayment.Text, FormatGivenDate(txtAdjustmentDate.Text));
                        MessageAlert("Record Updated");
                        BindDataGrid(txtTokenNoDet.Text);
                    }
                    catch (Exception exp)
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = exp.Message;
                    }
                    break;
            }
        }
        /// <summary>
        /// Edit copies the clicked row's labels into the detail form and sets btnadd to "Update"
        /// for the next save. Delete removes by the token currently in txtTokenNoDet rather than
        /// one read from the clicked row. It then clears the other detail fields but keeps the
        /// token, so the rebind still lists that token's rows.
        /// </summary>
        private void dgrdDetailed_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    case "Edit":
                        btnadd.Text = "Update";
                        // Each cast assumes the grid template holds a Label with that ID. A
                        // missing control gives a NullReferenceException, which the catch below
                        // handles.
                        txtTokenNoDet.Text = ((Label)e.Item.FindControl("lbldTokenDET")).Text;
                        txtAmountDet.Text = ((Label)e.Item.FindControl("lbldAmountDet")).Text;
                        txtChallenNO.Text = ((Label)e.Item.FindControl("lbldChallenNo")).Text;
                        txtDate.Text = ((Label)e.Item.FindControl("lbldDate")).Text;
                        txtChallenAmt.Text = ((Label)e.Item.FindControl("lbldChallenAmt")).Text;
                        txtExcessPayment.Text = ((Label)e.Item.FindControl("lbldExcessPayment")).Text;
                        txtAdjustmentDate.Text = ((Label)e.Item.FindControl("lbldAdjustmentDate")).Text;
                        BindDataGrid(txtTokenNoDet.Text);
                        break;
                    case "Delete":
                        _objDetailed = new clsDetailedBZ();
                        _objDetailed.DeleteDetailed(txtTokenNoDet.Text);
                        MessageAlert("Record Deleted");
                        BindDataGrid(txtTokenNoDet.Text);
                        txtAmountDet.Text = "";
                        txtChallenNO.Text = "";
                        txtDate.Text = "";
                        txtChallenAmt.Text = "";
                        txtExcessPayment.Text = "";
                        txtAdjustmentDate.Text = "";
                        break;
                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }
        private void dgrdDetailed_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            try
            {
                // Only data rows are handled, since header, footer and pager items carry no
                // lnkDelete. The onclick attribute returns the client function's result, so a
                // false answer cancels the delete postback.
                if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                {
                    if (((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Text == "Delete")
                    {
                        string s = "return fnconfirmation('Are you sure to Delete the Vendor')";
                        ((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", s);
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }
        private void dgrdDetailed_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The DataGrid keeps no data source across postbacks, so the page index is set first
            // and the grid is then rebound for the same token.
            dgrdDetailed.CurrentPageIndex = e.NewPageIndex;
            BindDataGrid(txtTokenNoDet.Text);
        }

        private void MessageAlert(string msg)
        {
            // msg is placed inside a single-quoted JavaScript string, and callers pass fixed
            // texts. Because the key "Message" is fixed, only the first alert registered in a
            // request is emitted.
            string strScript = "<script>alert('" + msg + "');</script>";
            ClientScript.RegisterStartupScript(this.GetType(), "Message", strScript);
        }
        /// <summary>
        /// Deletes the header identified by GPF number, suffix and token, then clears the editable
        /// header fields. There is no try/catch here, so a failure in DeleteAdvance does not appear
        /// in ErrorLabel1.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            if (sec.PreventSqlInjection(txtEmpGPFNo.Text + txtEMPSuffix.Text + txtTokenNo.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            _objAdvance = new clsAdvanceBZ();
            _objAdvance.DeleteAdvance(txtEmpGPFNo.Text, txtEMPSuffix.Text,txtTokenNo.Text);
            MessageAlert("Record Deleted");
            txtOrderNo.Text = "";
            txtOrderDate.Text = "";
            txtReason.Text = "";
            txtAmount.Text = "";
        }
        protected void txtTokenNoDet_TextChanged(object sender, EventArgs e)
        {
            // Runs when a postback carries a detail token that differs from its earlier value, and
            // lists that token's rows.
            BindDataGrid(txtTokenNoDet.Text);
        }
        protected void txtExcessPayment_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
