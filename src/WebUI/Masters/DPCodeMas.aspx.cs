/*
 * Maintains the DP code rows that link a drawing-officer (DO) code and a bill type to a
 * 15-character DP code for the session TOCode. The first request binds the bill-nature list, the
 * DO list and the grid. User type "25" is locked to its session DOCode and sees only its own rows;
 * other users see every row for the TOCode, filtered in memory by the text boxes. btnSave's
 * caption picks insert or update: the grid's Edit command sets "Update" and Cancel resets it.
 * Every change rebinds the grid through the same user-type branch.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using bravoDor.BusinessRules;
using System.Data.SqlClient;
namespace bravoDor.WebUI.Masters
{
    public partial class DPCodeMas : System.Web.UI.Page
    {
        /// <summary>
        /// bz supplies the bill natures and the list, insert, update and delete calls for DP code
        /// rows. counter supplies the DO list and the DP code lookup used by CheckDPCode.
        /// </summary>
        private MasterBZ bz = new MasterBZ();
        private CounterBZ counter = new CounterBZ();
        private SystemFrameworks.Security sec = new SystemFrameworks.Security();
        String DO, DP;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Hidden at the start of each request so an error from an earlier postback does not
            // carry over; each handler makes it visible again when it reports a problem.
            ErrorLabel1.Visible = false;
            // The lists and grid are bound only on the first request; postbacks rely on view state
            // to keep their items.
            if (!this.Page.IsPostBack)
            {
                try
                {
                    // Bill types must be bound before txtBillType copies the selected bill nature
                    // below; with an empty list SelectedItem is null and the catch shows the
                    // error.
                    BindBillType();
                    // User type "25" only sees rows for its own session DOCode; every other user
                    // type sees all rows for the TOCode.
                    if (Session["Usertype"].ToString() == "25")
                    {
                        DPCodeMasGetOnDDO(Session["TOCode"].ToString(), Session["DOCode"].ToString());
                    }
                    else
                    {
                        Bind2DataGrid(Session["TOCode"].ToString());
                    }

                    txtBillType.Text = cboBillNature.SelectedItem.Value;
                    // The DO list is bound before the type-25 block selects the session DOCode in
                    // it. If that code is absent, FindByValue returns null, IndexOf gives -1 and
                    // the selection is cleared.
                    BindDDOCodes();
                    if (Session["Usertype"].ToString() == "25")
                    {
                        btnSearch.Visible = false;
                        ListItem lstItm = cboDrawingOfficer.Items.FindByValue(Session["DOCode"].ToString());
                        cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(lstItm);
                        txtdocode.Text = cboDrawingOfficer.SelectedValue;
                        // Disabling the list and text box keeps a type-25 user on one DO code, and
                        // IsDOCodeOfOffice checks the code again on save and delete.
                        cboDrawingOfficer.AutoPostBack = false;
                        cboDrawingOfficer.Enabled = false;
                        txtdocode.Enabled = false;
                    }
                    txtTOCode.Text = Session["TOCode"].ToString() ;
                }
                catch (Exception ex)
                {
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                }
            }
        }



        #region Bind Account Heads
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
            this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
            this.dgItems.PageIndexChanged += new DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);

        }
        #endregion

        ///<summary>
        ///This function fillup dropdown list
        ///with available DDO codes
        ///</summary>
        private void BindDDOCodes()
        {
            // The reader is closed in finally, so it is released whether or not DataBind throws.
            SqlDataReader dr = counter.GetAllDOCodes(Session["TOCode"].ToString());				
            try
            {
            cboDrawingOfficer.DataSource = dr;
            cboDrawingOfficer.DataValueField = "DOCode";
            cboDrawingOfficer.DataTextField = "DODesc";
            cboDrawingOfficer.DataBind();
            }
            finally
            {
                if (dr != null) dr.Close();
            }

        }
        /// <summary>
        /// This function synchronize Drawing officer code and Drawing officer
        /// selected in the drop down list
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            // With an empty text box, the code is taken from the list's current item and stored in
            // Session gDOCode. Otherwise the upper-cased text is looked up: "ab12" finds and
            // selects item "AB12", while an unknown code clears both the selection and the box and
            // shows "<code> is not valid.".
            lblMessage.Text = "";
            if (txtdocode.Text == "" || txtdocode.Text == null)
            {
                txtdocode.Text = cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = txtdocode.Text;
            }
            else
            {
                ListItem lstItm = cboDrawingOfficer.Items.FindByValue(txtdocode.Text.ToUpper());
                int index = cboDrawingOfficer.Items.IndexOf(lstItm);

                if (index >= 0)
                {
                    cboDrawingOfficer.SelectedIndex = index;
                }
                else
                {
                    lblMessage.Text = txtdocode.Text + " is not valid.";
                    cboDrawingOfficer.SelectedIndex = -1;
                    txtdocode.Text = "";
                }


            }
            // Upper-casing at the end keeps the box in the same case that the lookup used.
            txtdocode.Text = txtdocode.Text.ToUpper();


        }
        /// <summary>
        /// It fill up all available bill nature
        /// in the dropdown list area
        /// </summary>
        private void BindBillType()
        {
            SqlDataReader dr = bz.GetBillNature();
            try
            {
            cboBillNature.DataSource = dr;
            cboBillNature.DataValueField = "BillType";
            cboBillNature.DataTextField = "NatureDesc";
            cboBillNature.DataBind();
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }
        // Saves record into underlined database           
        public void SaveRecord()
        {


            try
            {
                lblMessage.Text = "";
                lblMessage1.Text = "";
                // Inserts from the text-box values, not from the lists; btnSave_Click copies the
                // selected bill nature into txtBillType first. A false result shows a failure
                // message, and exceptions are shown in ErrorLabel1 instead of propagating.
                if (bz.DPCodeMasIns(txtdocode.Text, txtdpcode.Text, txtBillType.Text, Session["TOCode"].ToString()) == true)
                {
                    lblMessage1.Text = "Saved successfully.";
                }
                else
                {
                    lblMessage.Text = "Saving failed...";

                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }
        /// <summary>
        /// Updates record in the underlined database
        /// </summary>
        public void UpdateRecord()
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            // Unlike SaveRecord this has no try block, so an exception from DPCodeMasUpt reaches
            // the catch in btnSave_Click.
            if (bz.DPCodeMasUpt(txtdocode.Text, txtdpcode.Text, txtBillType.Text, Session["TOCode"].ToString()) == true)
            {
                lblMessage1.Text = "Updated successfully.";
            }
            else
            {
                lblMessage.Text = "Updation failed...";

            }
        }
        #endregion Bind Account Heads

        #region EventsHandler


        /// <summary>
        /// Save button - Save reord into underlined database
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // The four fields are joined so that one check covers them all. After that,
            // IsDOCodeOfOffice limits the DO code to the ones this page offers the user. Either
            // failure returns before any database call.
            if (!sec.PreventSqlInjection(txtBillType.Text + txtdocode.Text + txtdpcode.Text + txtTOCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            if (!IsDOCodeOfOffice(txtdocode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage1.Text = null;
            // Upper-cased before CheckDPCode and before the insert or update, so the length check
            // and the stored value see the same text.
            txtdpcode.Text = txtdpcode.Text.ToUpper();
            // The bill type is re-read from the list so the saved value matches the visible
            // selection.
            txtBillType.Text = cboBillNature.SelectedItem.Value;
            // An empty DP code does nothing: no message is shown and the grid is not refreshed.
            if (txtdpcode.Text.Length != 0)
            {  
                try
                {
                    bool DPCheck;
                    // The caption, compared in upper case, chooses the operation: "SAVE" inserts
                    // and "UPDATE" updates. Both run only when CheckDPCode accepts the DP code.
                    if (btnSave.Text.ToUpper() == "SAVE")
                    { 
                        DPCheck = CheckDPCode();
                        if (DPCheck == true)
                    {
                            SaveRecord();
                    }
                       else
                        {
                            lblMessage.Text = "Please Check the Dpcode...  ";
                }
                    }
                    else if (btnSave.Text.ToUpper() == "UPDATE")
                    {
                        DPCheck = CheckDPCode();
                        if (DPCheck == true)
                        {
                            UpdateRecord();
                        }
                        else
                        {
                            lblMessage.Text = "Please Check the Dpcode...  ";
                        }
                    }

                    // Rebinding through the same user-type branch as page load makes the saved or
                    // updated row show at once.
                    if (Session["Usertype"].ToString() == "25")
                    {
                        DPCodeMasGetOnDDO(Session["TOCode"].ToString(), Session["DOCode"].ToString());
                    }
                    else
                    {
                        Bind2DataGrid(Session["TOCode"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }
        /// <summary>
        /// Search button - Search and display selected
        /// record set in the list area
        /// </summary>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!sec.PreventSqlInjection(txtBillType.Text + txtdocode.Text + txtdpcode.Text + txtTOCode.Text))
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                }
                DO = "DO";
                // Bind2DataGrid filters by whatever is currently in the DO and DP code boxes.
                Bind2DataGrid(Session["TOCode"].ToString());
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void Bind2DataGrid(string tocode)
        {
            // Rows always come from the session TOCode. With both boxes blank, all rows are bound.
            // Otherwise the full set is fetched and narrowed in memory with a DataView RowFilter.
            if (txtdocode.Text.Trim() == "" && txtdpcode.Text.Trim() == "")
            {
                dgItems.DataSource = bz.DPCodeMasGet(Session["TOCode"].ToString());
                dgItems.DataBind();

            }
            else
            {
                DataSet ds = new DataSet();
                ds = bz.DPCodeMasGet(Session["TOCode"].ToString());
                DataView foundDOClosingBl = new DataView(ds.Tables[0]);
                // With DO code "D01" and a blank DP code, the filter is docode='D01'. With both
                // boxes filled, both columns must match.
                if (txtdocode.Text.Trim() != "" && txtdpcode.Text.Trim() != "")
                {
                    foundDOClosingBl.RowFilter = "(docode= '" + txtdocode.Text + "') AND (dpcode = '" + txtdpcode.Text + "')";
                }
                else if (txtdocode.Text.Trim() == "")
                {
                    foundDOClosingBl.RowFilter = "dpcode='" + txtdpcode.Text + "'";
                }
                    else
                {
                    foundDOClosingBl.RowFilter = "docode='" + txtdocode.Text + "'";
                }
                // When nothing matches, the grid is not rebound, so it keeps its previous rows and
                // only the message changes.
                if (foundDOClosingBl.Count > 0)
                {
                    dgItems.DataSource = foundDOClosingBl;
                    dgItems.DataBind();
                }
                else
                {
                    lblMessage.Text = "Details not found";
                }
            }
        }

        /// <summary>
        /// Type-25 counterpart of Bind2DataGrid. It fetches rows for the given TOCode and DOCode
        /// and filters only by the DO code box. Unlike Bind2DataGrid, it shows no message when the
        /// filter finds nothing.
        /// </summary>
        private void DPCodeMasGetOnDDO(string TOCode, string DOCode)
        {
            try
            {
                if (txtdocode.Text.Trim() == "")
                {
                    dgItems.DataSource = bz.DPCodeMasGetOnDDO(Session["TOCode"].ToString(), Session["DOCode"].ToString());
                    dgItems.DataBind();
                }
                else
                {
                    DataSet ds = new DataSet();
                    ds = bz.DPCodeMasGetOnDDO(TOCode, DOCode);
                    DataView foundDOClosingBl = new DataView(ds.Tables[0]);
                    foundDOClosingBl.RowFilter = "docode='" + txtdocode.Text + "'";
                    if (foundDOClosingBl.Count > 0)
                    {
                        dgItems.DataSource = foundDOClosingBl;
                        dgItems.DataBind();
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
        /// Cancel button - Cancel operationand clear all fields
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // ClearForm also rebinds the grid. Resetting the caption returns btnSave to insert
            // mode.
            ClearForm();
            lblMessage.Text = "";
            lblMessage1.Text = "";
            txtdocode.Enabled = true;
            btnSave.Text = "Save";

        }
        /// <summary>
        /// This function empty
        /// all information state in the form
        /// </summary>
        private void ClearForm()
        {
            DO = null;
            DP = null;
            txtdocode.Text = null;
            txtdpcode.Text = null;
            txtBillType.Text = null;

            // Index 0 assumes that both lists have at least one item.
            cboBillNature.SelectedIndex = 0;
            cboDrawingOfficer.SelectedIndex = 0;
            // For type 25, the grid is rebound while the DO box is still empty, so it is
            // unfiltered. The session DOCode is then put back into the list and the box, in place
            // of the reset to index 0.
            if (Session["Usertype"].ToString() == "25")
            {
                DPCodeMasGetOnDDO(Session["TOCode"].ToString(), Session["DOCode"].ToString()); ;
                cboDrawingOfficer.SelectedValue = Session["DOCode"].ToString();
                txtdocode.Text = cboDrawingOfficer.SelectedValue;
                cboDrawingOfficer.Enabled = false;
                txtdocode.Enabled = false;
            }
            else
            {
                // The text boxes were cleared above, so this rebind shows the unfiltered list.
                Bind2DataGrid(Session["TOCode"].ToString());
            }

        }
        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            try
            {
                // The new page index is set before the rebind, and the rebind reapplies the
                // current text-box filters, so paging stays within the filtered rows.
                dgItems.CurrentPageIndex = e.NewPageIndex;
                if (Session["Usertype"].ToString() == "25")
                {
                    DPCodeMasGetOnDDO(Session["TOCode"].ToString(), Session["DOCode"].ToString());
                }
                else
                {
                    Bind2DataGrid(Session["TOCode"].ToString());
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        protected void cboBillNature_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtBillType.Text = cboBillNature.SelectedItem.Value;
        }

        private void dgItems_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            // Edit-mode cells are addressed by fixed position, and each cast expects that cell's
            // first control to be a TextBox. Any change to the grid's columns must be matched
            // here.
            if (e.Item.ItemType == ListItemType.EditItem)
            {
                 ((TextBox)e.Item.Cells[3].Controls[0]).Width = Unit.Pixel(30);
                 ((TextBox)e.Item.Cells[4].Controls[0]).Width = Unit.Pixel(50);
                 ((TextBox)e.Item.Cells[5].Controls[0]).Width = Unit.Pixel(30);
                 ((TextBox)e.Item.Cells[6].Controls[0]).Width = Unit.Pixel(20);
                 ((TextBox)e.Item.Cells[8].Controls[0]).Width = Unit.Pixel(50);
                 ((TextBox)e.Item.Cells[9].Controls[0]).Width = Unit.Pixel(80);
                 ((TextBox)e.Item.Cells[10].Controls[0]).Width = Unit.Pixel(80);
                 ((TextBox)e.Item.Cells[11].Controls[0]).Width = Unit.Pixel(50);
            }
        }

        protected void txtdocode_TextChanged(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            // The typed code is stored in the session before SyncDOCodeAndDOCombo validates it.
            Session["gDOCode"] = txtdocode.Text;
            txtdpcode.Text = txtdpcode.Text.ToUpper();
            SyncDOCodeAndDOCombo();
        }
        /// <summary>
        /// Delete button - Delete record from underlined database
        /// </summary>
        protected void btnDel_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!sec.PreventSqlInjection(txtBillType.Text + txtdocode.Text + txtdpcode.Text + txtTOCode.Text))
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                }
                if (!IsDOCodeOfOffice(txtdocode.Text))
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                }

                // The delete is keyed by DO code and DP code only; the bill type and TOCode take
                // part only in the input check.
                if (bz.DpcodeMasDel(txtdocode.Text, txtdpcode.Text) == true)
                {
                    lblMessage1.Text = "Deleted successfully.";
                }
                else
                {
                    lblMessage.Text = "Deletion failed...";

                }
                if (Session["Usertype"].ToString() == "25")
                {
                    DPCodeMasGetOnDDO(Session["TOCode"].ToString(), Session["DOCode"].ToString());
                }
                else
                {
                    Bind2DataGrid(Session["TOCode"].ToString());
                }
                // ClearForm runs after the rebind above and rebinds again with empty filters, so
                // the grid ends up showing the unfiltered list.
                ClearForm();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }


        }
        private bool IsDOCodeOfOffice(string doCode)
        {
            // A null or empty code always fails. Type 25 must match its session DOCode, ignoring
            // case. Other users must match a DO list value either as typed or upper-cased: "d01"
            // passes when the list holds "D01".
            if (string.IsNullOrEmpty(doCode))
                return false;
            if (Session["Usertype"].ToString() == "25")
                return string.Equals(doCode, Session["DOCode"].ToString(), StringComparison.OrdinalIgnoreCase);
            return cboDrawingOfficer.Items.FindByValue(doCode) != null
                || cboDrawingOfficer.Items.FindByValue(doCode.ToUpper()) != null;
        }
        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes, so a quote inside the message does not end the
            // alert('...') literal early. The fixed key "change" lets only one such script be
            // registered per response.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }

        #endregion

        #region User Menthods
        /// <summary>
        /// This function executed whenever
        /// New drawing officer is slected
        /// </summary>
        /// <param name="sender">Request generator</param>
        /// <param name="e">Parameter</param>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the box first makes SyncDOCodeAndDOCombo take the code from the newly
            // selected item and store it in Session gDOCode.
            txtdocode.Text = "";
            SyncDOCodeAndDOCombo();
        }



        protected void txtdpcode_TextChanged(object sender, EventArgs e)
        {
        }
        private bool CheckDPCode()
        {


            try
            {
                string BudSubCode , value;

                // Returns true only when the DP code is exactly 15 characters and
                // counter.GetDPCode returns a non-empty value for it. A 14-character code fails at
                // once with a browser alert. A 15-character code with no lookup result fails with
                // an alert and moves focus to the DP code box. Exceptions are shown in ErrorLabel1
                // and end in false.
                if (txtdpcode.Text.ToString().Length != 15)
                {

                    ErrorAlert("Please Enter 15 digit Dpcode");


                    return false;


                }

                else
                {

                    value = txtdpcode.Text;
                    BudSubCode = counter.GetDPCode(value);

                    if (BudSubCode == null || BudSubCode  == "" )
                    {

                        ErrorAlert("[DP Code :" + txtdpcode.Text + "] - Check your checkdigit / entry available in BudSub Table");
                        SetFocus(txtdpcode.ClientID);
                        return false;

                    }

                    else
                    {
                        if (BudSubCode != null)
                        {
                            lblMessage.Text = "";
                            return true;

                        }


                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;

            }

            return false;
        }

        private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                // Only the Edit command is handled. It loads the row's DO code, DP code and bill
                // type from the row's template labels into the form. It then selects the matching
                // bill nature and DO and switches btnSave to update mode.
                if (e.CommandName == "Edit")
                {
                    lblMessage.Text = "";
                    lblMessage1.Text = "";
                    txtdocode.Text = ((Label)e.Item.FindControl("dlblDocode")).Text;
                    txtdpcode.Text = ((Label)e.Item.FindControl("dlblDPCode")).Text;
                    txtBillType.Text = ((Label)e.Item.FindControl("dlblBillType")).Text;

                    string BTYPE = ((Label)e.Item.FindControl("dlblBillType")).Text;

                    ListItem lstItm = cboBillNature.Items.FindByValue(BTYPE);
                    // A bill type missing from the list gives index -1, which clears the list's
                    // selection.
                    cboBillNature.SelectedIndex = cboBillNature.Items.IndexOf(lstItm);


                    SyncDOCodeAndDOCombo();
                    btnSave.Text = "Update";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;

            }
        }
        protected void btnDODP_Click(object sender, EventArgs e)
        {
            DP = "DP";
            // Rebinds the grid through the user-type branch, reapplying the current text-box
            // filters.
            if (Session["Usertype"].ToString() == "25")
            {
                DPCodeMasGetOnDDO(Session["TOCode"].ToString(), Session["DOCode"].ToString());
            }
            else
            {
                Bind2DataGrid(Session["TOCode"].ToString());
            }
        }
        #endregion  User Methods
    }
}
