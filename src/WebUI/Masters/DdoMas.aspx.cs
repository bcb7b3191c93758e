/*
 * Maintains DDO master records for the code held in Session["TOCode"]. A form of text boxes and
 * drop-downs feeds insert and update calls on MasterBZ, and a paged DataGrid lists that code's
 * records. On the first load the page fills the DO-type and section drop-downs and binds the grid.
 * Clicking Edit in a grid row loads that record into the form, locks the code box and relabels the
 * save button "Update"; btnSave_Click reads that label to choose between SaveRecord and
 * UpdateRecord. Cancel restores insert mode, while search and paging reapply a prefix filter taken
 * from the code box.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using System.Text;
using bravoDor.SystemFrameworks;

using System.Runtime.Remoting.Contexts;




namespace bravoDor.WebUI.Masters
{
    /// <summary>
    /// Description : Page for getting DDO Details as Input.
    /// </summary>
    public partial class DdoMas : System.Web.UI.Page
    {
        // Global Variable Declared
        SqlDataReader drDdo;
        /// <summary>
        /// Business-layer object that every read, insert, update and delete on this page goes
        /// through.
        /// </summary>
        MasterBZ bz = new MasterBZ();

        /// <summary>
        /// Filled by the grid's Edit command from a data reader; a new page instance is created for
        /// each request, so it starts empty every time.
        /// </summary>
        DataTable dtDDO = new DataTable();
        /// <summary>
        /// Single-letter DO-type flag, "N" or "G", worked out from cboDoType's index just before
        /// each insert or update call.
        /// </summary>
        public string NG;

        /// <summary>
        /// Its PreventSqlInjection check gates search, delete and save before they call the
        /// business layer.
        /// </summary>
        Security sec = new Security();
        

        // Page Load Method Implementation
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
            
            // Wires the pin box's keypress to the client-side numeralsOnly function. Returning its
            // result lets the browser drop the key whenever the function returns false.
            txtPin.Attributes.Add("onkeypress", "return numeralsOnly(event)");


                // Hidden on every request so that an error shown on a previous postback does not
                // linger.
                ErrorLabel1.Visible = false;
                if (!IsPostBack)
                {
                    BindDOType();
                    Bind2DataGrid();
                    // Throws NullReferenceException when the session has no TOCode. The catch
                    // below turns that into the error label's text.
                    txtTOCode.Text = Session["TOCode"].ToString();
                    // Only called with drpSection, which the method binds directly, so the
                    // placeholder it inserts lands on the bound list.
                    PopulateSactionCode(drpSection, "--Select--");
                    drpSection.Visible = true;
                    lblPin0.Visible = true;
                }
            }

            catch (Exception exception)
            {
                // Any failure during first-load binding, including a missing session value, ends
                // up here as the label's text.
                ErrorLabel1.ErrorText = exception.Message.ToString();
            }
        }

        public void PopulateSactionCode(DropDownList ddlList, string StartingText)
        {
            // This item is never added to the list; the placeholder actually used is the one built
            // from StartingText below.
            ListItem StartItem = new System.Web.UI.WebControls.ListItem("--Select--", "");
            DataSet dsProject = bz.TNTC70AMasBASGetforDDO(Session["TOCode"].ToString());
            drpSection.DataSource = dsProject;
            drpSection.DataValueField = "ID";
            drpSection.DataTextField = "Descrpt";
            drpSection.DataBind();
            ddlList.Items.Insert(0, StartingText);
            ddlList.Items[0].Selected = true;
            ddlList.SelectedItem.Value = "-1";
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Hooks the grid's ItemCommand and PageIndexChanged handlers before base.OnInit, so they
        /// are in place before postback events are raised.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);

        }
        #endregion

        /// <summary>
        /// Description : Method for Binding DoType to its dropdownlist.
        /// </summary>
        public void BindDOType()
        {
            // Binds only while the list is empty. Index 0 means Non-Gazetted ("N") and index 1
            // means Gazetted ("G") throughout the page.
            if (cboDoType.Items.Count < 1)
            {
                ArrayList aList = new ArrayList(2);
                aList.Add("Non-Gazetted");
                aList.Add("Gazetted");
                cboDoType.DataSource = aList;
                cboDoType.DataBind();
                cboDoType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Description : Method for Saving Record.
        /// </summary>
        public void SaveRecord()
        {

            
                // Index 0 maps to "N"; any other index maps to "G".
                if (cboDoType.SelectedIndex == 0)
                {
                    NG = "N";
                }
                else
                {
                    NG = "G";
                }
                //If Main DOCode is blank then it is saved with the same DOCode
                if (txtMAIN_DOCODE.Text == "")
                {
                    txtMAIN_DOCODE.Text = txtDOCODE.Text;
                }

                String ss;

                // A hidden section list sends 0. A visible list with the placeholder selected
                // sends "-1", which Convert.ToInt32 turns into -1.
                if (drpSection.Visible == false)
                {
                    ss = "0";
                }
                else
                {
                    ss = drpSection.SelectedValue;
                }


                // btnSave_Click has already replaced a blank LOGID with "0". A non-numeric LOGID
                // or section value throws FormatException, which that handler's catch shows in
                // ErrorLabel1.
                bool bret = bz.DdoMasIns(txtDOCODE.Text.ToUpper(), txtDODESC.Text, txtADD1.Text, txtADD2.Text, txtADD3.Text, txtSUBCODE.Text,
                    txtMAIN_DOCODE.Text, Session["TOCode"].ToString(), txtCHEQUE1.Text, txtCHEQUE2.Text, Convert.ToInt32(ss),
                    NG, Convert.ToInt32(txtLOGID.Text), txtTan.Text, txtAddress4.Text, txtCity.Text,
                    txtState.Text, txtPin.Text, cboMultiple.SelectedValue);

                
                // Only the boolean result is shown: a success goes to lblMessage1, a failure to
                // lblMessage.
                if (bret == true)
                {
                    lblMessage1.Text = txtDOCODE.Text + "Saved successfully.";
                }
                else
                {
                    lblMessage.Text = "Saving failed...";
                }

            
        }

        /// <summary>
        /// Description : Method for Updation of Record.
        /// </summary>
        public void UpdateRecord()
        {

            
                // Same index-to-flag rule as SaveRecord.
                if (cboDoType.SelectedIndex == 0)
                {
                    NG = "N";
                }
                else
                {
                    NG = "G";
                }
                String s1;
                if (drpSection.Visible == false)
                {
                    s1 = "0";
                }
                else
                {
                    s1 = drpSection.SelectedValue;
                }

                // The code box is disabled in update mode, so txtDOCODE holds the code loaded from
                // the grid row. The section value goes through Convert.ToInt16, so anything
                // outside -32768..32767 throws OverflowException and is caught by btnSave_Click.
                bool bret = bz.DdoMasUpt(txtDOCODE.Text, txtDODESC.Text, txtADD1.Text, txtADD2.Text, txtADD3.Text, txtSUBCODE.Text,
                       txtMAIN_DOCODE.Text, Session["TOCode"].ToString(), txtCHEQUE1.Text, txtCHEQUE2.Text, Convert.ToInt16(s1),
                       NG, Convert.ToInt32(txtLOGID.Text), txtTan.Text, txtAddress4.Text, txtCity.Text, txtState.Text, txtPin.Text, cboMultiple.SelectedValue);

              
                if (bret == true)
                {
                    lblMessage1.Text = txtDOCODE.Text + "Updated successfully.";
                }
                else
                {
                    lblMessage.Text = "Updation failed...";
                }

            }
        


        /// <summary>
        /// Description : Method for Validating Form.
        /// </summary>
        private Boolean Validateform()
        {

            // Cleared first so that a message from an earlier attempt is not shown beside a new
            // result.
            lblMessage.Text = "";

            // Exact empty-string checks, so text made only of spaces passes. The method stops at
            // the first failure, so only one alert is registered.
            if (txtDODESC.Text == "")
            {
                ErrorAlert("DDO Description Cannot be blank");
                lblMessage.Text = "DDO Description Cannot be blank";
                return false;
            }

            if (txtCHEQUE1.Text == "")
            {
                ErrorAlert("Cheque1 Description cannot be blank");
                lblMessage.Text = "Cheque1 description be blank";
                return false;
            }
            
           

            return true;
        }

        /// <summary>
        /// Description : Method for Binding Grid with data.
        /// </summary>
        public void search()
        {
            // Resets to the first page because the filtered set may have fewer pages than the
            // current index.
            dgItems.CurrentPageIndex = 0;

            // The grid binds to the table's DefaultView, which is why setting RowFilter on it
            // narrows what is shown.
            DataSet ds = bz.DdoMasGet(Session["TOCode"].ToString());
            DataTable dt = new DataTable();
            dt = ds.Tables[0];
            // Prefix match on DOCODE: typing "ab" gives the filter DOCODE like'AB%'. Single quotes
            // are doubled so that they stay inside the filter's string literal.
            dt.DefaultView.RowFilter = "DOCODE like'" + txtDOCODE.Text.ToUpper().Replace("'", "''") + "%' ";
            dgItems.DataSource = dt;
            dgItems.DataBind();
        }

        /// <summary>
        /// Description : Button Cick Event for Search button.
        /// </summary>
      
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Runs before any data access; a false result shows a message and returns without
            // searching.
            if (sec.PreventSqlInjection(txtDOCODE.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                lblMessage.Text = "";
                lblMessage1.Text = "";
                search();
            }
            catch (Exception exception)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exception.Message;
            }
            finally
            {
                // drDdo is assigned only by the grid's Edit command, so this releases it only when
                // a reader was opened earlier in the same request.
                if (drDdo != null)
                {
                    drDdo.Dispose();
                }
            }
        }

        /// <summary>
        /// Description : Method for Binding Grid with data.
        /// </summary>
        private void Bind2DataGrid()
        {
            // Binds the whole unfiltered result for the session code; the grid takes its rows from
            // the first table.
            dgItems.DataSource = bz.DdoMasGet(Session["TOCode"].ToString());
            dgItems.DataBind();
        }

        /// <summary>
        /// Description : Cancel Button Click Event..
        /// </summary>
     
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Returns the form to insert mode. The "Save" label is what btnSave_Click checks to
            // call SaveRecord.
            ClearForm();
            txtDOCODE.Enabled = true;
            btnSave.Text = "Save";
            Bind2DataGrid();
            cboMultiple.SelectedValue = "N";
        }

        /// <summary>
        /// Description : Method for clearing Form.
        /// </summary>
        private void ClearForm()
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            txtDOCODE.Text = null;
            txtDODESC.Text = null;
            txtADD1.Text = null;
            txtADD2.Text = null;
            txtADD3.Text = null;
            txtSUBCODE.Text = null;
            txtMAIN_DOCODE.Text = null;
            txtCHEQUE1.Text = null;
            txtCHEQUE2.Text = null;
            txtNG.Text = null;
            txtLOGID.Text = null;
            cboDoType.SelectedIndex = 0;

            // Index 0 is the "--Select--" placeholder that PopulateSactionCode inserted.
            drpSection.SelectedIndex = 0;
            txtCity.Text = null;
            txtAddress4.Text = null;
            txtPin.Text = null;
            txtTan.Text = null;
            
        }

        /// <summary>
        /// Description : Method for handling Datagrid Events.
        /// </summary>
        private void dgItems_PageIndexChanged(Object source, DataGridPageChangedEventArgs e)
        {

            // A non-blank code box means the grid is showing search results, so the same prefix
            // filter is reapplied and paging stays within them.
            if (txtDOCODE.Text.Trim() != "")
            {
                // The new index must be set before DataBind so the grid renders that page.
                dgItems.CurrentPageIndex = e.NewPageIndex;
                DataSet ds = bz.DdoMasGet(Session["TOCode"].ToString());
                DataTable dt = new DataTable();
                dt = ds.Tables[0];
                dt.DefaultView.RowFilter = "DOCODE like'" + txtDOCODE.Text.ToUpper().Replace("'", "''") + "%' ";
                dgItems.DataSource = dt;

                dgItems.DataBind();
            }
            else
            {
                // No filter: move to the requested page of the full list.
                dgItems.CurrentPageIndex = e.NewPageIndex;
                Bind2DataGrid();
            }
        }

        /// <summary>
        /// Description : Sets NG from the selected DO type.
        /// </summary>
        protected void cboDoType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the flag on the current page instance only; SaveRecord and UpdateRecord
            // recompute it themselves.
            if (cboDoType.SelectedIndex == 0)
            {
                NG = "N";
            }
            else
            {
                NG = "G";
            }
        }

        /// <summary>
        /// Description : Button Click Event for Deleting Record.
        /// </summary>
      
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // The code and the displayed TO code are checked together, but the delete below uses
            // the session TO code.
            if (sec.PreventSqlInjection(txtDOCODE.Text + txtTOCode.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }

            // A false result is always reported with the same explanatory message, whatever the
            // cause was.
            if (bz.DdoMasDel(txtDOCODE.Text, Session["TOCode"].ToString()) == true)
            {
                lblMessage1.Text = txtDOCODE.Text + " Deleted successfully.";

            }
            else
            {
                lblMessage.Text = "Deletion failed. Because this DOCode is used in P1 Table";
            }
            // Back to the first page, since the list has just shrunk and the old page index may no
            // longer exist.
            dgItems.CurrentPageIndex = 0;
            Bind2DataGrid();
        }

        /// <summary>
        /// Description : Method for popping message when data entered is not proper.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            // Turns single quotes into double quotes so the message cannot end the alert('...')
            // string literal early.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            // Registered under the fixed key "change"; a second registration with the same type
            // and key in one request is ignored.
            ClientScript.RegisterStartupScript(GetType(), "change", sb.ToString());
        }

        /// <summary>
        /// Description : Method for handling Datagrid Events.
        /// </summary>
        private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {

                // Edit fills the form from the clicked row's record and switches the page to
                // update mode.
                if (e.CommandName == "Edit")
                {
                    lblMessage.Text = "";

                    // The code comes from the row's dlblDocode label, not from the form.
                    txtDOCODE.Text = ((Label)e.Item.FindControl("dlblDocode")).Text;

                    drDdo = bz.DdoGet(txtDOCODE.Text, Session["TOCode"].ToString());
                    // Load reads the whole reader into the table. With no rows, the field
                    // assignments below are skipped, but the page still switches to update mode.
                    dtDDO.Load(drDdo);
                    if (dtDDO.Rows.Count != 0)
                    {
                        String sColPS = dtDDO.Rows[0]["DOCODE"].ToString();
                        if (sColPS == "N")
                        {
                            cboDoType.SelectedIndex = 0;
                        }
                        else
                        {
                            cboDoType.SelectedIndex = 1;
                        }
                        // Every value goes through ToString, so a DBNull column shows as an empty
                        // box.
                        txtDODESC.Text = dtDDO.Rows[0]["DODESC"].ToString();
                        txtMAIN_DOCODE.Text = dtDDO.Rows[0]["MAIN_DOCODE"].ToString();
                        txtADD1.Text = dtDDO.Rows[0]["ADD1"].ToString();
                        txtADD2.Text = dtDDO.Rows[0]["ADD2"].ToString();
                        txtADD3.Text = dtDDO.Rows[0]["ADD3"].ToString();
                        txtCHEQUE1.Text = dtDDO.Rows[0]["CHEQUE1"].ToString();
                        txtCHEQUE2.Text = dtDDO.Rows[0]["CHEQUE2"].ToString();
                        txtNG.Text = dtDDO.Rows[0]["NG"].ToString();
                        txtLOGID.Text = dtDDO.Rows[0]["LOGID"].ToString();
                        txtTOCode.Text = dtDDO.Rows[0]["TOCode"].ToString();
                        
                        // An empty Multiple value falls back to the first entry; any other value
                        // must match an item in cboMultiple.
                        if (dtDDO.Rows[0]["Multiple"].ToString() == null || dtDDO.Rows[0]["Multiple"].ToString() == "")
                        {
                            cboMultiple.SelectedIndex = 0;
                        }
                        else
                        {
                            cboMultiple.SelectedValue = dtDDO.Rows[0]["Multiple"].ToString();
                        }

                        txtCity.Text = dtDDO.Rows[0]["City"].ToString();
                        txtAddress4.Text = dtDDO.Rows[0]["Address4"].ToString();
                        txtPin.Text = dtDDO.Rows[0]["PinCode"].ToString();
                        txtTan.Text = dtDDO.Rows[0]["TANNo"].ToString();


                        drpSection.Visible = true;
                        lblPin0.Visible = true;
                        // If no item has this value, FindByValue returns null, IndexOf returns -1,
                        // and setting SelectedIndex to -1 clears the selection.
                        String s1 = dtDDO.Rows[0]["SactionID"].ToString();
                        ListItem item1 = drpSection.Items.FindByValue(s1);
                        drpSection.SelectedIndex = drpSection.Items.IndexOf(item1);
                    }
                    // Locking the code box and relabelling the button make btnSave_Click route the
                    // next save to UpdateRecord.
                    txtDOCODE.Enabled = false;
                    btnSave.Text = "Update";

                    // A blank LOGID becomes "0" so that Convert.ToInt32 in UpdateRecord does not
                    // throw.
                    if (txtLOGID.Text.Length > 0)
                    {
                        txtLOGID.Text = txtLOGID.Text;
                    }
                    else
                    {
                        txtLOGID.Text = "0";
                    }

                    // This assignment runs after the one above, so the NG column decides the final
                    // DO type: "N" gives index 0, and any other value, including blank, gives
                    // Gazetted.
                    if (txtNG.Text == "N")
                    {
                        cboDoType.SelectedIndex = 0;
                    }
                    else
                    {
                        cboDoType.SelectedIndex = 1;
                    }

                }
                if (e.CommandName == "Delete")
                {

                    // Deletes the clicked row's code within the session TO code, then rebinds from
                    // the first page as btnDelete_Click does.
                    String sDocode = ((Label)e.Item.FindControl("dlblDocode")).Text;
                    if (bz.DdoMasDel(sDocode, Session["TOCode"].ToString()) == true)
                    {
                        lblMessage1.Text = sDocode + " Deleted successfully.";
                    }
                    else
                    {
                        lblMessage.Text = "Deletion failed. Because this DOCode is used in P1 Table";
                    }
                    dgItems.CurrentPageIndex = 0;
                    Bind2DataGrid();

                }
            }
            catch (Exception exception)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exception.Message;
            }

        }

        /// <summary>
        /// Description : Submitting the form.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Defaulted before the injection check and validation, so both see "0" rather than an
            // empty box.
            if (txtLOGID.Text == null || txtLOGID.Text == "")
            {
                txtLOGID.Text = "0";
            }

            // All form fields, including the otherwise unused cboBAS, txtreg and cboUnits values,
            // are joined into one string and checked in a single call.
            if (sec.PreventSqlInjection(txtADD1.Text + txtADD2.Text + txtADD3.Text + txtAddress4.Text + cboBAS.SelectedValue + txtCHEQUE1.Text + txtCHEQUE2.Text
                + txtCity.Text + txtDOCODE.Text + txtDODESC.Text + txtLOGID.Text + txtMAIN_DOCODE.Text + txtNG.Text + txtPin.Text + txtreg.Text
                + txtState.Text + txtSUBCODE.Text + txtTan.Text + txtTOCode.Text + cboUnits.SelectedValue) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                if (Validateform() == true)
                {
                    lblMessage.Text = null;
                    // The button label chosen by Edit or Cancel decides whether this inserts or
                    // updates.
                    if (btnSave.Text.ToUpper() == "SAVE")
                    {
                        SaveRecord();
                    }
                    else if (btnSave.Text.ToUpper() == "UPDATE")
                    {
                        UpdateRecord();
                        // Keeps the code box locked so that further edits still update the same
                        // record.
                        txtDOCODE.Enabled = false;
                    }
                    // Rebinds the full list so the inserted or changed record shows up.
                    Bind2DataGrid();
                }
            }
            catch (Exception exception)
            {
                // Catches conversion errors from SaveRecord and UpdateRecord as well as failures
                // in the business layer.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exception.Message;
            }
        }
    }
}
