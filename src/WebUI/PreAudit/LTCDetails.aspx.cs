/*
 * Lets the signed-in user view, add, edit and delete LTC records for one ID number and suffix. On
 * first load, AutoFill_IdSuffix looks up the user's details through Session["tokenno"] and fills
 * the ID, suffix, order and block-year boxes. BindDataGrid then lists the records that match that
 * ID and suffix. btnAdd_Click saves either a new record with a generated LTC number or an edited
 * one. It picks the mode from the button's caption, which the grid's Edit command sets to "Update"
 * and btnCance_Click sets back to "Add New". Dates are rearranged by FormatGivenDate before
 * saving, and the handlers show caught failures through ErrorLabel1.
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
    public class LTCDetails : System.Web.UI.Page
    {
        /// <summary>
        /// Security helper whose PreventSqlInjection check must pass before btnAdd_Click calls any
        /// business object.
        /// </summary>
        SystemFrameworks.Security objsec = new SystemFrameworks.Security();
        #region"pageload"
        /// <summary>
        /// Every method that uses one of these business objects assigns a new instance first, so
        /// none of them carries state from one call to the next.
        /// </summary>
        clsAutoGenerationBZ _objAuto;
        PreCommonBZ _objFill;
        clsLTCDetailsBZ _objLtc;

        protected UserControls.TopHeader TopHeader1;
        protected UserControls.volume Volume1;
        protected UserControls.PersonalDetails PersonalDetails1;
        protected Label lblEmpId;
        protected TextBox txtEmpIdNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblSuffix;
        protected TextBox txtEMPSuffix;
        protected RequiredFieldValidator RfdSuffix2;
        protected Label lblltcno;
        protected TextBox txtLTCNo;
        protected Label lblBlockyear;
        protected TextBox txtBlockyear;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblNature;
        protected RadioButtonList radNature;
        protected Label lblOrderNodate;
        protected TextBox txtOrderNo;
        protected Label lblOrderDate;
        protected TextBox txtOrderDate;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected Label lblPlace;
        protected TextBox txtPlace;
        protected RegularExpressionValidator placevalidator;
        protected Label lblFromDate;
        protected TextBox txtFromDate;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Label lblToDate;
        protected TextBox txtToDate;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected Label lblLtcAvailed;
        protected RadioButtonList radLtcAvailed;
        protected Label lblDescription;
        protected TextBox txtDescription;
        protected Button btnAdd;
        protected Button btnCance;
        protected DataGrid dgrdLTC;
        protected ValidationSummary valid;
        protected UserControls.ErrorLabel ErrorLabel1;
        protected UserControls.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The form is filled only on the first request; on postbacks the text boxes keep their
            // posted values, and the handlers read those values.
            if (!Page.IsPostBack)
            {
                AutoFill_IdSuffix();
            }
        }

        /// <summary>
        /// InitializeComponent attaches the grid's command, paging and item-bound handlers; without
        /// it the Edit, Delete and paging links would post back but nothing here would handle them.
        /// </summary>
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
            this.dgrdLTC.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdLTC_ItemCommand);
            this.dgrdLTC.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdLTC_PageIndexChanged);
            this.dgrdLTC.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdLTC_ItemDataBound);


        }
        #endregion

        #region"functions"

        private void MessageAlert(string msg)
        {
            // msg is placed inside a single-quoted JavaScript string as it is, so it must contain
            // no single quote or line break; the callers here pass fixed text.
            string strScript = "<script>alert('" + msg + "');</script>";
            // The script is registered under the fixed key "Message", so if two alerts are raised
            // in the same request only the first one is emitted.
            ClientScript.RegisterStartupScript(this.GetType(), "Message", strScript);
        }

        private void AutoFill_IdSuffix()
        {
            //GPF Details
            _objFill = new PreCommonBZ();
            // Session["tokenno"] must be set before this page is opened; if it is missing,
            // ToString throws, and Page_Load has no catch around this call.
            using (SqlDataReader dr = _objFill.GetGPFDetails(Session["tokenno"].ToString()))
            {
            // Only the first row is used; if there is no row, the boxes stay empty and the grid is
            // bound with an empty ID and suffix.
            if (dr.Read())
            {
                txtEmpIdNo.Text = dr["GPFNo"].ToString();

                txtEMPSuffix.Text = dr["GpfSuffix"].ToString();

                txtOrderNo.Text = dr["SanctionOrder"].ToString();
                txtOrderDate.Text = dr["SanctionDate"].ToString();
                txtBlockyear.Text = dr["LtcBlockYear"].ToString();


            }
            }
            BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
        }
        private void BindDataGrid(string m_idno, string m_idsuffix)
        {
            try
            {
                _objLtc = new clsLTCDetailsBZ();
                dgrdLTC.DataSource = _objLtc.SelectLTCDetails(m_idno, m_idsuffix);
                dgrdLTC.DataBind();
                // The footer is shown only when the bind returned no rows, and it is hidden as
                // soon as there is at least one row.
                if (dgrdLTC.Items.Count > 0)
                    dgrdLTC.ShowFooter = false;
                else
                    dgrdLTC.ShowFooter = true;

            }
            catch (Exception Ex)
            {
                // On failure the message goes to ErrorLabel1, and the grid keeps whatever it
                // showed before.
                ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        /// <summary>
        /// Returns the page to add mode. ClearDatas also empties the auto-filled block year and
        /// order fields, while the ID and suffix remain, and the two radio lists keep their current
        /// choice.
        /// </summary>
        protected void btnCance_Click(object sender, EventArgs e)
        {
            try
            {
                txtEmpIdNo.Enabled = true;
                btnAdd.Text = "Add New";
                ClearDatas();
            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        public void ClearDatas()
        {
            try
            {

                txtLTCNo.Text = "";
                txtBlockyear.Text = "";
                txtOrderNo.Text = "";
                txtOrderDate.Text = "";
                txtDescription.Text = "";
                txtFromDate.Text = "";
                txtToDate.Text = "";
                txtPlace.Text = "";


            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = Ex.Message;
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // The free-text fields are joined and checked as one string; the dates and radio
            // choices are not part of the check. If the check fails, nothing is saved.
            if (!objsec.PreventSqlInjection(txtEmpIdNo.Text + txtEMPSuffix.Text + txtOrderNo.Text + txtLTCNo.Text + txtBlockyear.Text
                          + txtPlace.Text + txtDescription.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }

            try
            {
                // Each code stays empty when no option is selected, and it is then passed on
                // empty.
                string Nature = "";
                string LTCAvailed = "";
                _objLtc = new clsLTCDetailsBZ();
                _objAuto = new clsAutoGenerationBZ();
                // Position matters: item 0 maps to H and item 1 to A, the same mapping the Edit
                // command uses in reverse to restore the choice.
                if (radNature.Items[0].Selected == true)
                {
                    Nature = "H";
                }
                else if (radNature.Items[1].Selected == true)
                {
                    Nature = "A";
                }
                // Item 0 maps to SF, 1 to SA and 2 to FA; the Edit command relies on this order
                // when it restores a row.
                if (radLtcAvailed.Items[0].Selected == true)
                {
                    LTCAvailed = "SF";
                }
                else if (radLtcAvailed.Items[1].Selected == true)
                {
                    LTCAvailed = "SA";
                }
                else if (radLtcAvailed.Items[2].Selected == true)
                {
                    LTCAvailed = "FA";
                }
                // The mode comes from the button caption alone; any caption other than these two
                // saves nothing.
                if (btnAdd.Text == "Add New")
                {
                    // A new number is generated for this ID and suffix and written into txtLTCNo
                    // before the save, so the saved record and the text box hold the same number.
                    txtLTCNo.Text = _objAuto.GenerateLtcNo(txtEmpIdNo.Text, txtEMPSuffix.Text).ToString();
                    // Each date passes through FormatGivenDate, so an order date typed as
                    // "25/12/2020" is sent as "12/25/2020", and a blank date is sent as "".
                    _objLtc.AddLtcDetails(txtEmpIdNo.Text, txtEMPSuffix.Text, txtLTCNo.Text, txtBlockyear.Text, txtOrderNo.Text,
                       FormatGivenDate(txtOrderDate.Text), txtPlace.Text, Nature, FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), LTCAvailed, txtDescription.Text);
                    this.MessageAlert("Record Saved");
                    BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                }
                else if (btnAdd.Text == "Update")
                {
                    // Update path: the same AddLtcDetails call is made, keyed by the LTC number
                    // that the Edit command copied from the grid row, and no new number is
                    // generated.
                    _objLtc.AddLtcDetails(txtEmpIdNo.Text, txtEMPSuffix.Text, txtLTCNo.Text, txtBlockyear.Text, txtOrderNo.Text,
                       FormatGivenDate(txtOrderDate.Text), txtPlace.Text, Nature, FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), LTCAvailed, txtDescription.Text);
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

        private void dgrdLTC_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // Header, footer and pager rows carry no delete link, so only data rows are
                // handled.
                if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                {
                    string message = "";
                    // The link is looked up in the cell at index 4; if the column layout changes,
                    // FindControl returns null, reading Text throws, and the catch shows the
                    // error.
                    if (((LinkButton)(e.Item.Cells[4].FindControl("lnkDelete"))).Text == "Delete")
                    {
                        // If the page script fnconfirmation returns false, the onclick returns
                        // false and the Delete postback is not sent.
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
        private void dgrdLTC_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    case "Edit":
                        // The Update caption makes the next btnAdd_Click take the update branch.
                        // The ID box is locked while editing, but the suffix box is not.
                        btnAdd.Text = "Update";
                        txtEmpIdNo.Enabled = false;

                        // These values are copied from the row's template labels as displayed. The
                        // dates are later passed through FormatGivenDate, which expects a 2-2-4
                        // character layout.
                        txtLTCNo.Text = ((Label)e.Item.FindControl("lbldLtcno")).Text;
                        txtBlockyear.Text = ((Label)e.Item.FindControl("lbldBlockYear")).Text;
                        txtOrderNo.Text = ((Label)e.Item.FindControl("lbldOrderno")).Text;
                        txtOrderDate.Text =((Label)e.Item.FindControl("lbldOrderDate")).Text;
                        txtPlace.Text = ((Label)e.Item.FindControl("lbldPlace")).Text;

                        string Nature = ((Label)e.Item.FindControl("lbldNature")).Text;
                        // A code that matches neither branch leaves the radio list's current
                        // selection as it is.
                        if (Nature == "A")
                        {
                            radNature.Items[1].Selected=true;
                        }
                        if (Nature == "H")
                        {
                            radNature.Items[0].Selected=true;
                        }
                        string LtcAvailed = ((Label)e.Item.FindControl("lbldLtcAvailed")).Text;
                        if (LtcAvailed == "SF")
                        {
                            radLtcAvailed.Items[0].Selected=true;
                        }
                        else if(LtcAvailed=="SA")
                        {
                            radLtcAvailed.Items[1].Selected=true;
                        }
                        else if(LtcAvailed=="FA")
                        {
                            radLtcAvailed.Items[2].Selected=true;
                        }
                       txtFromDate.Text = ((Label)e.Item.FindControl("lbldFromDate")).Text;

                        txtToDate.Text = ((Label)e.Item.FindControl("lbldToDate")).Text;
                        txtDescription.Text = ((Label)e.Item.FindControl("lbldDescription")).Text;
                        // Rebinding redraws the grid, and the form keeps the values just copied
                        // from the row.
                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                        break;
                    case "Delete":
                        _objLtc = new clsLTCDetailsBZ();
                        // The key is built from the ID and suffix in the text boxes plus the row's
                        // LTC number, so the boxes must still hold the values the grid was bound
                        // with.
                        _objLtc.DeleteLtc(txtEmpIdNo.Text, txtEMPSuffix.Text, ((Label)e.Item.FindControl("lbldLtcno")).Text);
                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                        break;
                }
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

        private string FormatGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                // Swaps the first two fields: "25/12/2020" becomes "12/25/2020". The characters at
                // positions 2 and 5 are dropped, so any separator is accepted. A non-blank input
                // shorter than 10 characters throws ArgumentOutOfRangeException, which the
                // caller's catch shows.
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else
            {
                // A blank or whitespace-only input gives an empty string.
                return "";
            }
        }
        private void dgrdLTC_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The new index must be set before rebinding, or the grid redraws the old page.
            dgrdLTC.CurrentPageIndex = e.NewPageIndex;
            BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);

        }
        #endregion

    }
}
