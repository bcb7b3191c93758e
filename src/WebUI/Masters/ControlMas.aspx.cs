/*
 * Shows and edits the control-master settings of the office whose code is held in
 * Session["TOCode"]. On the first request the drop-downs get fixed items, PopulateControlMas
 * copies the first row from ControlMasGet into the form, and Bind2DataGrid shows the same query in
 * a grid. The save button's caption picks between inserting through ControlMasIns and updating
 * through ControlMasUpt, and both PopulateControlMas and a grid edit switch it to Update. Text
 * fields are screened by Security before saving or searching, and form values are converted to
 * numbers just before the business call.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
namespace bravoDor.WebUI.Masters
{
    public partial class ControlMas : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer object used for the lookup, insert and update calls; a new one is created
        /// for each request.
        /// </summary>
        MasterBZ bz = new MasterBZ();
        Security sec = new Security();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The error label starts hidden on every request and appears only when a handler sets
            // it visible.
            ErrorLabel1.Visible = false;
            if (!this.Page.IsPostBack)
            {
                try
                {
                    // Compares the two characters at positions 2 and 3 of the session's TOCode
                    // with "01"; a missing or shorter code throws and lands in the catch below.
                    // Only the else branch disables the account box, while the label is made
                    // visible in both.
                    if (Session["TOCode"].ToString().Substring(2, 2) == "01")
                    {
                        lblAccount.Visible = true;
                        txtAcct.Visible = true;
                    }
                    else
                    {
                        lblAccount.Visible = true;
                        txtAcct.Enabled = false;
                    }

                    BindOfficeType();
                    BindBankType();
                    PopulateControlMas();
                    Bind2DataGrid();
                    // This runs after PopulateControlMas, so the flag loaded from column 9 is
                    // replaced by Y and the control is locked.
                    YesNo1.Enable = false;
                    YesNo1.SelectedItemValue = "Y";

                }
                catch (Exception ex)
                {
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {

            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            
            this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);

        }


        /// <summary>
        /// Each item's text doubles as its value; PopulateControlMas relies on this order, mapping
        /// PAO, DTO and anything else to indexes 0, 1 and 2.
        /// </summary>
        private void BindOfficeType()
        {
            cboOfficeType.Items.Add("PAO");
            cboOfficeType.Items.Add("DTO");
            cboOfficeType.Items.Add("STO");

        }
        /// <summary>
        /// Saves store only the first letter, B or N, and PopulateControlMas maps B back to index 0
        /// and any other value to index 1.
        /// </summary>
        private void BindBankType()
        {
            cboBankType.Items.Add("Banking");
            cboBankType.Items.Add("Non Banking");

        }

        /// <summary>
        /// Fills the form from the first row returned for the session's office and ignores any
        /// further rows. Columns are read by position, so the query's column order must match; text
        /// columns use GetString, which throws if a column holds another type, and the finally
        /// block closes the reader whether or not reading succeeds.
        /// </summary>
        private void PopulateControlMas()
        {
            SqlDataReader sdr = null;
            try
            {
               
                sdr = bz.ControlMasGet(Session["TOCode"].ToString());
                if (sdr.Read())
                {
                    txtOffice.Text = (sdr.IsDBNull(0) ? "" : sdr.GetString(0));
                    txtFin_year.Text = (sdr.IsDBNull(1) ? "" : sdr.GetString(1));
                    txtOfficer1.Text = (sdr.IsDBNull(2) ? "" : sdr.GetString(2));
                    txtOfficer2.Text = (sdr.IsDBNull(3) ? "" : sdr.GetString(3));
                    string ot_pao = (sdr.IsDBNull(4) ? "" : sdr.GetString(4));
                    // Any office type other than PAO or DTO, including a null read as "", selects
                    // index 2.
                    if (ot_pao == "PAO")                                       
                    { cboOfficeType.SelectedIndex = 0; }
                     else if (ot_pao == "DTO") 
                        { cboOfficeType.SelectedIndex = 1; }
                     else
                         { cboOfficeType.SelectedIndex = 2; }

                    // Numeric columns are turned into text through GetValue, so a null gives an
                    // empty box here, while the audit-level and instalment columns below default
                    // to "0".
                    txtSPF_Amt.Text = (sdr.IsDBNull(5) ? "" : sdr.GetValue(5).ToString());
                    txtSPF_Refund.Text = (sdr.IsDBNull(6) ? "" : sdr.GetValue(6).ToString());
                    txtCycle_Advance.Text = (sdr.IsDBNull(7) ? "" : sdr.GetValue(7).ToString());
                    txtFA.Text = (sdr.IsDBNull(8) ? "" : sdr.GetValue(8).ToString());
                    string gt = (sdr.IsDBNull(9) ? "" : sdr.GetString(9));
                    if (gt == "Y")
                    { YesNo1.SelectedItemValue = "Y"; }
                    else
                    { YesNo1.SelectedItemValue = "N"; }
                    txtRetirementAge.Text = (sdr.IsDBNull(10) ? "" : sdr.GetValue(10).ToString());
                    txtTokenYear.Text = (sdr.IsDBNull(11) ? "" : sdr.GetValue(11).ToString());
                    txtSTOCode.Text = (sdr.IsDBNull(12) ? "" : sdr.GetValue(12).ToString());
                    string bt = (sdr.IsDBNull(13) ? "" : sdr.GetString(13));

                    if (bt == "B")
                    { cboBankType.SelectedIndex = 0; }
                    else
                    { cboBankType.SelectedIndex = 1; }
                    
                    txtAuditLevel.Text = (sdr.IsDBNull(14) ? "0" : sdr.GetValue(14).ToString());
                    txtHBAIns.Text = (sdr.IsDBNull(15) ? "0" : sdr.GetValue(15).ToString());
                    txtKhadiIns.Text = (sdr.IsDBNull(16) ? "0" : sdr.GetValue(16).ToString());
                    // A null value, or one that matches no radio item, leaves the list unselected.
                    ListItem hills = (sdr.IsDBNull(17) ? null : radhills.Items.FindByValue(sdr.GetString(17)));
                    if (hills != null) { hills.Selected = true; }
                    // Column 18 is read without a null check; a DBNull becomes an empty string
                    // through ToString.
                    txtofficeid.Text = sdr.GetValue(18).ToString();
                    // This value is read by column name rather than position, and columns 19 to 21
                    // are not read at all.
                    txtNonSalEcsDate.Text = sdr["NonSalEcssetdate"].ToString();
                    txtAcct.Text = (sdr.IsDBNull(22) ? "" : sdr.GetValue(22).ToString());
                    txtTokenNo.Text = (sdr.IsDBNull(23) ? "" : sdr.GetValue(23).ToString());
                    // Switching the caption to Update makes the next save call UpdateRecord, keyed
                    // by the office id loaded above.
                    btnSave.Text = "Update";
                    

                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (sdr != null) { sdr.Close(); }
            }
        }



        /// <summary>
        /// Inserts the form values as a new record. Convert.ToInt32 and Convert.ToInt64 throw on
        /// empty or non-numeric text, for example an empty txtSPF_Amt, and btnSave_Click catches
        /// that and shows the message. The bank type is stored as its first letter, so "Non
        /// Banking" becomes "N".
        /// </summary>
        public void SaveRecord()
        {
            if (bz.ControlMasIns(txtOffice.Text, txtFin_year.Text, txtOfficer1.Text, txtOfficer2.Text,
                 cboOfficeType.SelectedItem.Text, Convert.ToInt32(txtSPF_Amt.Text), Convert.ToInt32(txtSPF_Refund.Text),
                 Convert.ToDouble(txtCycle_Advance.Text), Convert.ToInt32(txtFA.Text), YesNo1.SelectedItemValue, Convert.ToInt32(txtRetirementAge.Text),
                 Convert.ToInt32(txtTokenYear.Text), txtSTOCode.Text, cboBankType.SelectedItem.Text.Substring(0, 1), Convert.ToInt32(txtAuditLevel.Text),
                 Convert.ToInt32(txtHBAIns.Text), Convert.ToInt32(txtKhadiIns.Text), radhills.SelectedItem.Value, 
                 txtAcct.Text,Convert.ToInt64(txtTokenNo.Text)))
            {
                lblMessage.Text = "Saved successfully.";
            }
            else
            {
                lblMessage.Text = "Saving failed...";
            }
        }

        public void UpdateRecord()
        {
            // The item's value equals its text because BindBankType adds plain strings, so
            // "Banking" gives "B" here just as in SaveRecord.
            string bnkType = cboBankType.SelectedItem.Value.Substring(0, 1);
            // The record to change is picked by txtofficeid, which PopulateControlMas fills;
            // success is reported in lblMessage1 and failure in lblMessage.
            if (bz.ControlMasUpt(txtofficeid.Text, txtOffice.Text, txtFin_year.Text, txtOfficer1.Text, txtOfficer2.Text,
                    cboOfficeType.SelectedItem.Text, Convert.ToInt32(txtSPF_Amt.Text), Convert.ToInt32(txtSPF_Refund.Text),
                    Convert.ToDouble(txtCycle_Advance.Text), Convert.ToInt32(txtFA.Text), YesNo1.SelectedItemValue, Convert.ToInt32(txtRetirementAge.Text),
                    Convert.ToInt32(txtTokenYear.Text), txtSTOCode.Text, bnkType, Convert.ToInt32(txtAuditLevel.Text),
                    Convert.ToInt32(txtHBAIns.Text), Convert.ToInt32(txtKhadiIns.Text), radhills.SelectedItem.Value,
                    txtAcct.Text, Convert.ToInt64(txtTokenNo.Text)))
            {
                     lblMessage1.Text = "Updated successfully.";
            }
            else
            {
                lblMessage.Text = "Updation failed...";
            }
        
        }

        protected void btnSave_Click(object sender, EventArgs e)
            {

            // The listed text boxes are joined and checked as one string, so one rejected value
            // blocks the whole save.
            if (!sec.PreventSqlInjection(txtAuditLevel.Text + txtbatch.Text + txtCycle_Advance.Text + txtFA.Text + txtFin_year.Text + txtHBAIns.Text + txtKhadiIns.Text + txtNonSalEcsDate.Text + txtOffice.Text + txtofficeid.Text + txtOfficer1.Text + txtOfficer2.Text + txtRetirementAge.Text + txtSalEcsDate.Text + txtSPF_Amt.Text + txtSPF_Refund.Text + txtSTOCode.Text + txtTokenYear.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }


            // Both message labels are cleared first so only this save's result is shown.
            lblMessage.Text = null;
            lblMessage1.Text = "";
            try
            {
                // The caption decides the action: Save inserts, Update updates, and any other
                // caption only rebinds the grid.
                if (btnSave.Text.ToUpper() == "SAVE")
                {

                    SaveRecord();
                }
                else if (btnSave.Text.ToUpper() == "UPDATE")
                {
                    UpdateRecord();
                }
                // The grid is refreshed after either branch so it reflects the stored values.
                Bind2DataGrid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            
        }


        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtAuditLevel.Text + txtbatch.Text + txtCycle_Advance.Text + txtFA.Text + txtFin_year.Text + txtHBAIns.Text + txtKhadiIns.Text + txtNonSalEcsDate.Text + txtOffice.Text + txtofficeid.Text + txtOfficer1.Text + txtOfficer2.Text + txtRetirementAge.Text + txtSalEcsDate.Text + txtSPF_Amt.Text + txtSPF_Refund.Text + txtSTOCode.Text + txtTokenYear.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            Bind2DataGrid();
        }

        /// <summary>
        /// Runs the same ControlMasGet query as PopulateControlMas and loads every row into a
        /// DataTable, so the grid and the form read one source.
        /// </summary>
        private void Bind2DataGrid()
        {
            SqlDataReader sdr = bz.ControlMasGet(Session["TOCode"].ToString());
            DataTable dt = new DataTable();
            dt.Load(sdr);
            dgItems.DataSource = dt;
            dgItems.DataBind();
        }


/// <summary>
/// Copies the chosen row's cells 1 to 14 into the form and switches the caption to Update, so the
/// grid's bound columns must keep this order; column 14 only needs to start with B to select
/// Banking.
/// </summary>
private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
{

    // The DataGrid renders empty cells as "&nbsp;", which is mapped back to an empty string here.
    txtOffice.Text = ((e.Item.Cells[1].Text == "&nbsp;") ? "" : e.Item.Cells[1].Text);    
    txtFin_year.Text = ((e.Item.Cells[2].Text == "&nbsp;") ? "" : e.Item.Cells[2].Text);
    txtOfficer1.Text = ((e.Item.Cells[3].Text == "&nbsp;") ? "" : e.Item.Cells[3].Text);
    txtOfficer2.Text = ((e.Item.Cells[4].Text == "&nbsp;") ? "" : e.Item.Cells[4].Text);
    // FindByValue returns null when the office type matches no item, IndexOf then gives -1, and a
    // SelectedIndex of -1 clears the selection.
    cboOfficeType.SelectedIndex = cboOfficeType.Items.IndexOf(cboOfficeType.Items.FindByValue((e.Item.Cells[5].Text == "&nbsp;") ? "" : e.Item.Cells[5].Text));
    txtSPF_Amt.Text = ((e.Item.Cells[6].Text == "&nbsp;") ? "" : e.Item.Cells[6].Text);
    txtSPF_Refund.Text = ((e.Item.Cells[7].Text == "&nbsp;") ? "" : e.Item.Cells[7].Text);
    txtCycle_Advance.Text = ((e.Item.Cells[8].Text == "&nbsp;") ? "" : e.Item.Cells[8].Text);
    txtFA.Text = ((e.Item.Cells[9].Text == "&nbsp;") ? "" : e.Item.Cells[9].Text);
    YesNo1.SelectedItemValue= ((e.Item.Cells[10].Text == "&nbsp;") ? "" : e.Item.Cells[10].Text);
    txtRetirementAge.Text = ((e.Item.Cells[11].Text == "&nbsp;") ? "" : e.Item.Cells[11].Text);
    txtTokenYear.Text = ((e.Item.Cells[12].Text == "&nbsp;") ? "" : e.Item.Cells[12].Text);
    txtSTOCode.Text = ((e.Item.Cells[13].Text == "&nbsp;") ? "" : e.Item.Cells[13].Text);
    cboBankType.SelectedIndex = (e.Item.Cells[14].Text.StartsWith("B") ? 0 : 1);
   
   
    btnSave.Text = "Update";

}

/// <summary>
/// Empties the form, re-enables the office box and resets the caption so the next save inserts
/// instead of updating.
/// </summary>
private void btnCancel_Click(object sender, EventArgs e)
{
    ClearForm();
    txtOffice.Enabled = true;
    btnSave.Text = "Save";
}

private void ClearForm()
{
    txtOffice.Text = null;
    txtFin_year.Text = null;
    txtOfficer1.Text = null;
    txtOfficer2.Text = null;
    cboOfficeType.SelectedItem.Text = null;
    txtSPF_Amt.Text = null;
    txtSPF_Refund.Text = null;
    txtCycle_Advance.Text = null;
    txtFA.Text=null;
    txtRetirementAge.Text = null;
    txtTokenYear.Text = null;
    cboBankType.SelectedItem.Text = null;
   
}


private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
{
    // The grid shows the new page only after Bind2DataGrid reloads its rows.
    dgItems.CurrentPageIndex = e.NewPageIndex;
    Bind2DataGrid();
}
protected void dgItems_SelectedIndexChanged(object sender, EventArgs e)
{

}


    /// <summary>
    /// Sets the audit level from the office type: "DTO", in any letter case and with surrounding
    /// spaces, gives 3, while PAO or STO gives 2.
    /// </summary>
    protected void cboOfficeType_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {              
           if (cboOfficeType.SelectedItem.Text.Trim().ToLower() =="dto")
           {
               txtAuditLevel.Text = "3";
           }
           else
           {
               txtAuditLevel.Text = "2";
           }
        }
         catch (Exception ex)
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = ex.Message;

        }
    }
    /// <summary>
    /// Clears only the two result messages; the form values and the caption stay as they are.
    /// </summary>
    protected void btnCancel_Click1(object sender, EventArgs e)
    {
        lblMessage.Text = null;
        lblMessage1.Text = "";
    }


   }
}
