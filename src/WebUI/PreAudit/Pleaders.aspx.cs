/*
 * Keeps entries keyed by case number, token and subject, prefilling the token from session and the
 * date and amount from GetOSRegister. dgrdPleaders lists entries for the case number and subject
 * as typed. Adds, edits, deletes, page changes and subject changes all rebind it through
 * BindDataGrid with those two text boxes. The grid's Edit command copies a row into the form and
 * switches btnAddNew to "Update", and both modes then save through AddPleaders. Errors in the
 * guarded handlers go to ErrorLabel1, and confirmations go to a browser alert.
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
	/// Summary description for Pleaders.
	/// </summary>
	public class Pleaders : System.Web.UI.Page
	{

        /// <summary>
        /// A false result from PreventSqlInjection stops btnAddNew_Click before anything is saved.
        /// </summary>
        private bravoDor.SystemFrameworks.Security sec = new bravoDor.SystemFrameworks.Security();
        private clsAdvanceBZ _objAdvance;
        private PleadersBZ _objPleaders;

        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.volume Volume1;
        protected Label lblCaseNo;
        protected TextBox txtCaseNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblTokenNo;
        protected TextBox txtTokenNo;
        protected RequiredFieldValidator RfdSuffix2;
        protected Label lblAmount;
        protected TextBox txtAmount;
        protected RegularExpressionValidator amtvalidator;
        protected Label lblDate;
        protected TextBox txtDate;
        protected RegularExpressionValidator datevalidator;
        protected Label lblSubject;
        protected TextBox txtSubject;
        protected Button btnAddNew;
        protected Button btnClear;
        protected DataGrid dgrdPleaders;
        protected ValidationSummary valid;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Prefills only on the first request, so postbacks keep whatever the user typed.
            if (!IsPostBack)
            {
                AutoFill_tokenno();

            }
            
        }

        #region Web Form Designer generated code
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
            this.dgrdPleaders.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdPleaders_ItemCommand);
            this.dgrdPleaders.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdPleaders_PageIndexChanged);
            this.dgrdPleaders.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdPleaders_ItemDataBound);

        }
        #endregion

        /// <summary>
        /// Needs Session tokenno, or ToString throws and the catch shows the message. Only the
        /// first GetOSRegister row is read, and the date keeps its first 10 characters.
        /// </summary>
        private void AutoFill_tokenno()
        {
            _objAdvance = new clsAdvanceBZ();
            try
            {
                txtTokenNo.Text = Session["tokenno"].ToString();
              
                using (System.Data.SqlClient.SqlDataReader _dReader = _objAdvance.GetOSRegister(txtTokenNo.Text))
                {
                    if (_dReader.Read())
                    {
                        string m_date = _dReader["BillPresentedDate"].ToString();
                        txtDate.Text = m_date.Substring(0, 10);
                        txtAmount.Text = _dReader["BillAmount"].ToString();
                    
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        private void MessageAlert(string msg)
        {
            // msg goes into a single-quoted script string, and the fixed key lets only one alert
            // register per request.
            string strScript = "<script>alert('" + msg + "');</script>";
            ClientScript.RegisterStartupScript(this.GetType(), "Message", strScript);
        }

        /// <summary>
        /// Filters on both case number and subject exactly as typed. The footer shows only when the
        /// current page has no items.
        /// </summary>
        private void BindDataGrid(string caseno,string subject)
        {
            try
            {
                _objPleaders = new PleadersBZ();
                dgrdPleaders.Visible = true;
                dgrdPleaders.DataSource = _objPleaders.SelectPleaders(caseno,subject);
                dgrdPleaders.DataBind();

                if (dgrdPleaders.Items.Count > 0)
                    dgrdPleaders.ShowFooter = false;
                else
                    dgrdPleaders.ShowFooter = true;
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        /// <summary>
        /// Edit sets btnAddNew to "Update" and copies token, amount and date from the row. Case
        /// number and subject stay as typed, so the reload keeps the same filter. Delete combines
        /// the typed case number and subject with the clicked row's token.
        /// </summary>
        private void dgrdPleaders_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    case "Edit":
                        btnAddNew.Text = "Update";
                        txtTokenNo.Text = ((Label)e.Item.FindControl("lbldTokenNo")).Text;
                        txtAmount.Text = ((Label)e.Item.FindControl("lbldAmount")).Text;
                        txtDate.Text = ((Label)e.Item.FindControl("lbldDate")).Text;
                        BindDataGrid(txtCaseNo.Text, txtSubject.Text);
                        break;
                    case "Delete":
                        _objPleaders = new PleadersBZ();
                        _objPleaders.DeletePleaders(txtCaseNo.Text, ((Label)e.Item.FindControl("lbldTokenNo")).Text, txtSubject.Text);
                        MessageAlert("Record Deleted");
                        BindDataGrid(txtCaseNo.Text, txtSubject.Text);
                        break;
                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }
        private void dgrdPleaders_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            try
            {
                // Only data rows are handled. The onclick attribute returns the confirmation
                // result, so a false answer cancels the delete postback.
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
        private void dgrdPleaders_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The page index is set before rebinding because the grid keeps no data source across
            // postbacks.
            dgrdPleaders.CurrentPageIndex = e.NewPageIndex;
            BindDataGrid(txtCaseNo.Text, txtSubject.Text);
        }
        /// <summary>
        /// Has no try/catch, so an exception from AddPleaders or the rebind is not shown in
        /// ErrorLabel1. Both modes pass the same arguments, and the grid is rebound before the
        /// alert is registered.
        /// </summary>
        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            if (sec.PreventSqlInjection(txtAmount.Text + txtCaseNo.Text + txtSubject.Text + txtTokenNo.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            _objPleaders = new PleadersBZ();
            if (btnAddNew.Text == "Add New")
            {
                _objPleaders.AddPleaders(txtCaseNo.Text, txtTokenNo.Text, FormatGivenDate(txtDate.Text), txtAmount.Text, txtSubject.Text);
                BindDataGrid(txtCaseNo.Text, txtSubject.Text);
                MessageAlert("Record saved");
            }
            else if (btnAddNew.Text == "Update")
            {
                _objPleaders.AddPleaders(txtCaseNo.Text, txtTokenNo.Text, FormatGivenDate(txtDate.Text), txtAmount.Text, txtSubject.Text);
                BindDataGrid(txtCaseNo.Text, txtSubject.Text);
                MessageAlert("Record saved");
            }
        }
        /// <summary>
        /// Clears case number, amount and subject, and leaves the token, the date and btnAddNew's
        /// mode unchanged.
        /// </summary>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            txtCaseNo.Text = "";
            txtAmount.Text = "";
            txtSubject.Text = "";
        }
        protected void txtSubject_TextChanged(object sender, EventArgs e)
        {
            // A changed subject refilters the grid with the current case number.
            BindDataGrid(txtCaseNo.Text, txtSubject.Text);
        }
        /// <summary>
        /// Splits on "/", "-" or "." and swaps the first two parts, so "DD-MM-YYYY" becomes
        /// "MM/DD/YYYY", and short parts such as "D.M.YYYY" work too. Any count other than three
        /// parts, blank input included, gives an empty string.
        /// </summary>
        private string FormatGivenDate(string _strDate)
        {
            string[] _parts = _strDate.Trim().Split('/', '-', '.');
            if (_parts.Length == 3)
                return _parts[1] + "/" + _parts[0] + "/" + _parts[2];
            return "";
        }
	}
}
