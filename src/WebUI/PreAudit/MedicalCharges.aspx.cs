/*
 * Records medical charges against a token number held in session state. On first load, or on a
 * postback where the date box is empty, it reads that token's bill through clsMedicalChargesBZ and
 * fills the identifier, suffix, date and amount boxes. It then binds the grid of charges for that
 * identifier and suffix. The Add button saves a charge, and its caption, which a grid Edit sets to
 * Update, picks the message shown. A grid Delete removes a row and blanks the form; every data
 * call builds a fresh business object and shows any error in ErrorLabel1.
 */
#region NameSpaces

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;

using bravoDor.BusinessRules.PreAuditBZ;

#endregion

//Namespace is Collection Of Classes, so we can organize our classes in Logical Manners   
namespace bravoDor.WebUI.PreAudit
{
    public class MedicalCharges : System.Web.UI.Page
    {
        /// <summary>
        /// A page instance serves one request, so each handler assigns a new object here before
        /// using it.
        /// </summary>
        private clsMedicalChargesBZ _objMedicalCharges;

        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.PersonalDetails PersonalDetails1;
        protected Label lblGPFNo;
        protected TextBox txtGPFNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblGPFSuffix;
        protected TextBox txtGPFSuffix;
        protected RequiredFieldValidator RfdSuffix2;
        protected Label lblTokenNo;
        protected TextBox txtTokenNo;
        protected Label lblDate;
        protected TextBox txtDate;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected Label lblToWhom;
        protected DropDownList ddltowhom;
        protected Label lblPeriodFrom;
        protected TextBox txtPeriodFrom;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblPeriodTo;
        protected TextBox txtPeriodTo;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Label lblAmount;
        protected TextBox txtAmount;
        protected Button btnAddNew;
        protected Button btnClear;
        protected DataGrid dgrdMedicalCharges;
        protected ValidationSummary valid;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        #region PageLoad
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //Put user code to initialize the page here
            // Clear and a row's Delete blank the bill's date; the bill's details are then read again.
            if (!IsPostBack || txtDate.Text.Length == 0)
            {
                AutoFill_IdSuffix();
            }
        }
        #endregion

        #region WebForm Designer generated code
        /// <summary>
        /// The grid handlers are attached before base.OnInit runs, so they are in place before the
        /// grid raises its command, paging and binding events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            //Tell visual studio to call the function when the event occur
            this.dgrdMedicalCharges.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdMedicalCharges_ItemCommand);
            this.dgrdMedicalCharges.PageIndexChanged += new DataGridPageChangedEventHandler(this.dgrdMedicalCharges_PageIndexChanged);
            this.dgrdMedicalCharges.ItemDataBound += new DataGridItemEventHandler(this.dgrdMedicalCharges_ItemDataBound);
        }
        #endregion

        //Methods
        private void AutoFill_IdSuffix()
        {
            _objMedicalCharges = new clsMedicalChargesBZ();
            SqlDataReader objSR = null;

            try
            {
                // Session["tokenno"] must be set before this page is reached; if it is missing,
                // ToString throws, the catch shows the message, and the grid still binds with
                // whatever the identifier boxes hold.
                txtTokenNo.Text = Session["tokenno"].ToString();

                objSR = _objMedicalCharges.GetMedicalBill(txtTokenNo.Text);
                // Only the first row of the reader is used.
                if (objSR.Read())
                {
                    txtGPFNo.Text = objSR["GPFNo"].ToString();
                    txtGPFSuffix.Text = objSR["GpfSuffix"].ToString();
                    // Keeps only the first ten characters of the stored date text; text shorter
                    // than ten characters throws ArgumentOutOfRangeException, which the catch
                    // below reports.
                    txtDate.Text = objSR["BillPresentedDate"].ToString().Substring(0, 10);
                    txtAmount.Text = objSR["AmtSanctioned"].ToString();
                }
                objSR.Close();

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

            // This runs after the try/catch, so the grid is bound even when the bill lookup
            // failed.
            BindDataGrid(txtGPFNo.Text, txtGPFSuffix.Text);
        }
       
        private void MessageAlert(string msg)
        {
            // The script is registered under the key "Message"; a second registration with the
            // same type and key in one request is ignored, so one alert appears per request.
            string strScript = "<script>alert('" + msg + "');</script>";
            ClientScript.RegisterStartupScript(this.GetType(), "Message", strScript);
        }
       
        private bravoDor.SystemFrameworks.Security objsec = new bravoDor.SystemFrameworks.Security();
        protected void btnAddNew_Click(object sender, System.EventArgs e)
        {
            // The four boxes are joined into one string before the check; when it returns false,
            // nothing is saved and a message is shown instead.
            if (!objsec.PreventSqlInjection(txtGPFNo.Text + txtGPFSuffix.Text + txtTokenNo.Text + txtAmount.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                _objMedicalCharges = new clsMedicalChargesBZ();

                // The caption reads "Add New" unless an Edit command has set it to "Update"; any
                // other caption saves nothing.
                if (btnAddNew.Text == "Add New")
                {
                    // The period dates go through FormatGivenDate, while the bill date is passed
                    // as typed.
                    _objMedicalCharges.AddMedicalCharges(txtTokenNo.Text, txtGPFNo.Text, txtGPFSuffix.Text, txtDate.Text, ddltowhom.SelectedItem.Text, FormatGivenDate(txtPeriodFrom.Text), FormatGivenDate(txtPeriodTo.Text), txtAmount.Text);
                    BindDataGrid(txtGPFNo.Text, txtGPFSuffix.Text);
                    MessageAlert("Record Saved");
                }
                else if (btnAddNew.Text == "Update")
                {
                    _objMedicalCharges.AddMedicalCharges(txtTokenNo.Text, txtGPFNo.Text, txtGPFSuffix.Text, txtDate.Text, ddltowhom.SelectedItem.Text, FormatGivenDate(txtPeriodFrom.Text), FormatGivenDate(txtPeriodTo.Text), txtAmount.Text);
                    BindDataGrid(txtGPFNo.Text, txtGPFSuffix.Text);
                    MessageAlert("Record Updated");
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void btnClear_Click(object sender, System.EventArgs e)
        {
            // The identifier, suffix, token and To Whom choice are left as they are.
            txtPeriodFrom.Text = "";
            txtPeriodTo.Text = "";
            txtAmount.Text = "";
            txtDate.Text = "";
        }

        private String FormatGivenDate(string _strDate)
        {
            // Blank or whitespace-only text gives an empty string; null would throw on Trim.
            if (_strDate.Trim().Length > 0)
            {
                // Swaps the first two fields of a ten-character text, e.g. "ab/cd/efgh" becomes
                // "cd/ab/efgh". The characters at positions 2 and 5 are dropped and replaced by
                // slashes, and non-blank text shorter than ten characters throws.
                return (_strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4));
            }
            return "";
        }

        private void dgrdMedicalCharges_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    case "Edit":
                        // The next Add click takes the Update branch and shows "Record Updated".
                        btnAddNew.Text = "Update";
                        txtAmount.Text = ((Label)e.Item.FindControl("lbldAmount")).Text;
                        // FindByText returns null when no item has that text, so IndexOf gives -1,
                        // and setting SelectedIndex to -1 clears the selection.
                        ddltowhom.SelectedIndex = ddltowhom.Items.IndexOf(ddltowhom.Items.FindByText(((Label)e.Item.FindControl("lbldToWhom")).Text));
                        txtDate.Text = ((Label)e.Item.FindControl("lbldDate")).Text;
                        txtPeriodFrom.Text = ((Label)e.Item.FindControl("lbldPeriodFrom")).Text;
                        txtPeriodTo.Text = ((Label)e.Item.FindControl("lbldPeriodTo")).Text;
                        BindDataGrid(txtGPFNo.Text, txtGPFSuffix.Text);
                        break;
                    case "Delete":
                        _objMedicalCharges = new clsMedicalChargesBZ();
                        // The row key is the text of the second cell, while the identifier and
                        // suffix come from the form boxes.
                        _objMedicalCharges.DeleteMedicalCharges(txtGPFNo.Text, txtGPFSuffix.Text, e.Item.Cells[1].Text);
                        MessageAlert("Record Deleted");
                        BindDataGrid(txtGPFNo.Text, txtGPFSuffix.Text);
                        MessageAlert("Record Deleted");
                        txtAmount.Text = "";
                        txtPeriodFrom.Text = "";
                        txtDate.Text = "";
                        txtPeriodTo.Text = "";
                        txtTokenNo.Text = "";
                        txtGPFNo.Text = "";
                        txtGPFSuffix.Text = "";
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void dgrdMedicalCharges_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // Only data rows get the prompt; header, footer and pager rows are skipped.
                if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item))
                {
                    // The third cell must hold a LinkButton named lnkDelete; otherwise the cast
                    // gives null and reading Text throws, and the error is shown in ErrorLabel1.
                    if (((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Text == "Delete")
                    {
                        // The onclick returns whatever fnconfirmation returns, so a false result
                        // stops the postback for that click.
                        string js = "return fnconfirmation('Are you sure to Delete the Vendor')";
                        ((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", js);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void dgrdMedicalCharges_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new index is set before binding so that DataBind renders the requested page.
            dgrdMedicalCharges.CurrentPageIndex = e.NewPageIndex;
            BindDataGrid(txtGPFNo.Text, txtGPFSuffix.Text);
        }

        private void BindDataGrid(string m_idno, string m_idsuffix)
        {
            try
            {
                _objMedicalCharges = new clsMedicalChargesBZ();
                dgrdMedicalCharges.Visible = true;
                dgrdMedicalCharges.DataSource = _objMedicalCharges.SelectMedicalCharges(m_idno, m_idsuffix);
                dgrdMedicalCharges.DataBind();
                // The footer shows only when nothing was bound, e.g. zero items sets ShowFooter to
                // true and one item or more sets it to false.
                dgrdMedicalCharges.ShowFooter = (dgrdMedicalCharges.Items.Count > 0) ? false : true;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// The current suffix box is used as well, so changing only the identifier lists charges
        /// for the new identifier with the old suffix.
        /// </summary>
        protected void txtGPFNo_TextChanged(object sender, EventArgs e)
        {
            BindDataGrid(txtGPFNo.Text, txtGPFSuffix.Text);

        }
        protected void dgrdMedicalCharges_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
