/*
 * Maintains water-meter master records for the session's TOCode. The page loads drawing officer
 * codes and departments into dropdowns, lists records in a paged DataGrid, and adds, edits,
 * searches or deletes records through MasterBZ. The grid loader depends on Session["Usertype"]:
 * for "25", WaterMasGetonDDO limits the grid to the session DOCode and the officer dropdown is
 * locked; otherwise Bind2DataGrid loads every record for the TOCode and caches the table in
 * Session["WaterMasRecord"] for paging. btnSave's caption acts as the mode flag: a grid edit sets
 * it to "Update", and a successful update, cancel or delete set it back to "Save". After each
 * change the form is cleared, the grid rebound and GetTelSrNo refills the office serial number for
 * the selected officer.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using bravoDor.WebUI.UserControls;
using bravoDor.DataAccess;
using bravoDor.BusinessRules;
using bravoDor.WebUI;
using bravoDor.SystemFrameworks;
using System.Web.Services;
using System.Web.Script.Services;
using System.ComponentModel;

namespace bravoDor.WebUI.Masters
{
    public class WaterMas : System.Web.UI.Page
    {
        #region Global Defined Variables

        protected StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblDoCode;
        protected System.Web.UI.WebControls.Label Label4;
        /// <summary>
        /// Holds the drawing officer code that insert, update, delete, search and the serial-number
        /// lookup all read; SyncDOCodeAndDOCombo and the dropdown's change handler keep it in step
        /// with cboDrawingOfficer.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtDOCode0;
        protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;

        Security sec = new Security();
        /// <summary>
        /// A second code box, filled from a grid row in edit mode and by ClearForm; apart from
        /// ClearForm's officer lookup, only the input checks in save and search read it.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtDoCode;
        protected System.Web.UI.WebControls.Label lblOfficeCode;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.TextBox txtOfficeCode;
        protected System.Web.UI.WebControls.DropDownList CboDept;
        protected System.Web.UI.WebControls.Label lblMeterNo;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtMeterNo;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtMeterNo;
        protected System.Web.UI.WebControls.Label lblOfficeName;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox txtOfficeName;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtMeterNo0;
        protected System.Web.UI.WebControls.Label lblOfficeAdd1;
        protected System.Web.UI.WebControls.TextBox txtOfficeAdd1;
        protected System.Web.UI.WebControls.TextBox txtOfficeAdd2;
        protected System.Web.UI.WebControls.TextBox txtOfficeAdd3;
        protected System.Web.UI.WebControls.Label lblTOCode;
        protected System.Web.UI.WebControls.TextBox txtTOCode;

        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnDel;
        protected System.Web.UI.WebControls.DataGrid dgItems;
        protected ErrorLabel ErrorLabel1;

        protected Footer Footer1;
        /// <summary>
        /// Source of every water master read and write on this page, and of the department list and
        /// the serial number.
        /// </summary>
        MasterBZ bz = new MasterBZ();
        /// <summary>
        /// Used only to load the drawing officer list.
        /// </summary>
        CounterBZ counter = new CounterBZ();


        #endregion

        #region Form Events

        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {

                // Setup runs on the first request only; on postbacks this block is skipped and the
                // handlers rebind whatever they change.
                if (!IsPostBack)
                {
                    // Dropped before binding; in the non-"25" branch Bind2DataGrid stores a fresh
                    // table here, and dgItems_PageIndexChanged later pages through it.
                    Session["WaterMasRecord"] = null;
                    // A missing Usertype session entry makes ToString throw
                    // NullReferenceException, which the catch below shows through
                    // ShowErrorMessage.
                    if (Session["Usertype"].ToString() == "25")
                    {
                        WaterMasGetonDDO();
                    }
                    else
                    {
                        Bind2DataGrid();
                    }

                    // Must run before SelectedItem is read: once the list has items, a
                    // DropDownList with no explicit selection reports its first item, so
                    // txtDOCode0 starts with the first officer's code; an empty list makes
                    // SelectedItem null and throws.
                    BindDDOCodes();

                    txtDOCode0.Text = cboDrawingOfficer.SelectedItem.Value;
                    if (Session["Usertype"].ToString() == "25")
                    {
                        // If the session DOCode is not in the list, FindByValue returns null,
                        // IndexOf gives -1, and the dropdown falls back to its first item, which
                        // then goes into txtDOCode0.
                        ListItem lst = cboDrawingOfficer.Items.FindByValue(Session["DOCode"].ToString());
                        cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(lst);
                        cboDrawingOfficer.Enabled = false;
                        // With the officer fixed, these controls no longer post back when changed.
                        txtDoCode.CausesValidation = false;
                        txtDoCode.AutoPostBack = false;
                        cboDrawingOfficer.AutoPostBack = false;
                        txtDOCode0.Text = cboDrawingOfficer.SelectedValue.ToString();
                        txtDOCode0.Enabled = false;

                    }
                    BindDepartment();
                    txtDOCode0.Text = cboDrawingOfficer.SelectedItem.Value;
                    // txtTOCode carries the session TOCode into SaveRecord and UpdateRecord.
                    txtTOCode.Text = Session["TOCode"].ToString();

                    // Called last because it reads txtDOCode0, which is only final after the lines
                    // above.
                    GetTelSrNo();
                }


                // Runs on every request before any button or grid handler, so messages from the
                // previous request are cleared and only those set by the current handler show.
                lblMessage.Text = "";
                lblMessage1.Text = "";
                ErrorLabel1.Visible = false;

            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Fills txtOfficeCode with the number fnGetMaxSNoWater returns for the current txtDOCode0
        /// and the session TOCode, left-padded to two digits: 7 becomes "07", while 123 stays "123"
        /// because PadLeft never shortens. Each path that changes the officer or clears the form
        /// calls this again.
        /// </summary>
        void GetTelSrNo()
        {
            txtOfficeCode.Text = bz.fnGetMaxSNoWater(txtDOCode0.Text, Session["TOCode"].ToString(), "WaterMas").ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// DataBind consumes the reader inside the using block and copies each row into a ListItem
        /// with DOCode as value and DODesc as text, so disposing the reader afterwards leaves the
        /// items in place.
        /// </summary>
        private void BindDDOCodes()
        {

            using (SqlDataReader dr = counter.GetAllDOCodes(Session["TOCode"].ToString()))
            {
                cboDrawingOfficer.DataSource = dr;
                cboDrawingOfficer.DataValueField = "DOCode";
                cboDrawingOfficer.DataTextField = "DODesc";
                cboDrawingOfficer.DataBind();
            }
        }

        #region Web Form Designer generated code

        /// <summary>
        /// Attaches the four dgItems handlers before base.OnInit, so they are in place before the
        /// grid raises events later in the request.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);
            this.dgItems.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgItems_ItemDataBound);


        }
        #endregion

        /// <summary>
        /// Inserts the form as a new record. It has no catch, so exceptions from WaterMasIns reach
        /// btnSave_Click's catch.
        /// </summary>
        public void SaveRecord()
        {

            lblMessage.Text = "";
            lblMessage1.Text = "";
            {
                // The office code is padded again, so a hand-typed "5" is stored as "05".
                if (bz.WaterMasIns(txtDOCode0.Text, txtOfficeCode.Text.PadLeft(2, '0'), txtOfficeName.Text, txtOfficeAdd1.Text, txtOfficeAdd2.Text, txtOfficeAdd3.Text, txtMeterNo.Text, CboDept.SelectedItem.Value, txtTOCode.Text))
                {
                    lblMessage1.Text = "Saved successfully.";
                }
                else
                {
                    lblMessage.Text = "Saving failed...";
                }


            }

        }
        /// <summary>
        /// Shows a message in the shared error label; Page_Load's catch uses it.
        /// </summary>
        void ShowErrorMessage(string errMessage)
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = errMessage;
        }

        /// <summary>
        /// Writes the form over the record loaded by dgItems_EditCommand, sending the office code
        /// unpadded as it came from the grid row. Unlike SaveRecord it catches its own exceptions,
        /// so btnSave_Click still clears the form and rebinds after a failure.
        /// </summary>
        public void UpdateRecord()
        {
            try
            {
                lblMessage.Text = "";
                lblMessage1.Text = "";

                if (bz.WaterMasUpt(txtDOCode0.Text, txtOfficeCode.Text, txtOfficeName.Text, txtOfficeAdd1.Text, txtOfficeAdd2.Text, txtOfficeAdd3.Text, txtMeterNo.Text, CboDept.SelectedItem.Value, txtTOCode.Text))
                {
                    lblMessage1.Text = "Updated successfully.";
                    // Only a successful update returns the page to insert mode; on failure the
                    // caption still reads Update.
                    btnSave.Text = "Save";
                }
                else
                {
                    lblMessage.Text = "Updation failed...";
                }


            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        #region Form Button Events
        /// <summary>
        /// Dispatches on the button's caption, then clears the form, rebinds the grid and
        /// recomputes the serial number whether or not the write succeeded.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // All fields are joined and checked in one call; a rejection stops the handler before
            // messages are cleared or anything is written.
            if (!sec.PreventSqlInjection(txtDoCode.Text + txtMeterNo.Text + txtOfficeAdd1.Text + txtOfficeAdd2.Text + txtOfficeAdd3.Text + txtOfficeCode.Text + txtOfficeName.Text + txtTOCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage.Text = null;
            lblMessage1.Text = null;
            try
            {
                // ToUpper makes the caption match in any case; a caption other than Save or Update
                // skips the write, but the form is still cleared and rebound.
                if (btnSave.Text.ToUpper() == "SAVE")
                {
                    SaveRecord();
                }
                else if (btnSave.Text.ToUpper() == "UPDATE")
                {
                    UpdateRecord();
                }

                ClearForm();

                if (Session["Usertype"].ToString() == "25")
                {
                    WaterMasGetonDDO();
                }
                else
                {
                    Bind2DataGrid();
                }
                GetTelSrNo();
                // No row is loaded after clearing, so the delete button is hidden until
                // dgItems_EditCommand shows it again.
                btnDel.Visible = false;
            }
            catch (Exception ex)
            {
                // Exceptions from SaveRecord, ClearForm or the grid loaders land here and appear
                // in both the error label and lblMessage.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                lblMessage.Text = ex.Message;

            }
        }

        /// <summary>
        /// Lists the records for the officer in txtDOCode0 within the session TOCode; the other
        /// form fields take part only in the input check.
        /// </summary>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtDoCode.Text + txtMeterNo.Text + txtOfficeAdd1.Text + txtOfficeAdd2.Text + txtOfficeAdd3.Text + txtOfficeCode.Text + txtOfficeName.Text + txtTOCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Returns to the first page before binding, because a page index left over from a
            // longer list could lie past the last page of the search result, which DataGrid
            // rejects with an exception.
            dgItems.CurrentPageIndex = 0;

            lblMessage.Text = "";
            lblMessage1.Text = "";
            btnDel.Visible = false;
            SqlDataReader dr = null;
            try
            {
                dr = bz.WaterDetGet(txtDOCode0.Text, Session["TOCode"].ToString());

                DataTable dt = new DataTable();
                // DataTable.Load reads the whole reader, so the rows outlive it and can be cached
                // for paging.
                dt.Load(dr);
                if (dt.Rows.Count != 0)
                {
                    // Caching the search result means later page changes in the non-"25" branch
                    // page through these rows rather than the full list.
                    Session["WaterMasRecord"] = dt;
                    dgItems.DataSource = dt;
                    dgItems.DataBind();
                }
                else
                {
                    // With no rows the grid keeps what it showed before and GetTelSrNo is skipped;
                    // the finally block still disposes the reader.
                    lblMessage.Text = "Data not found";
                    return;
                }

                GetTelSrNo();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
        }



        #endregion

        #region Grid Events
        /// <summary>
        /// Loads every record for the session TOCode, caches the first table in
        /// Session["WaterMasRecord"] for dgItems_PageIndexChanged, and binds it.
        /// </summary>
        private void Bind2DataGrid()
        {
            try
            {
                DataSet dsPay = bz.WaterMasGet(Session["TOCode"].ToString());
                Session["WaterMasRecord"] = dsPay.Tables[0];
                dgItems.DataSource = dsPay.Tables[0];
                dgItems.DataBind();

            }
            catch (Exception errExcep)
            {
                // Rewraps with the same message and the original as inner exception; each caller's
                // catch reports it.
                throw new Exception(errExcep.Message, errExcep);
            }
        }

        /// <summary>
        /// Binds only the records for the session's TOCode and DOCode. The result is not cached, so
        /// dgItems_PageIndexChanged calls this again on each page change in this mode.
        /// </summary>
        private void WaterMasGetonDDO()
        {
            try
            {
                dgItems.DataSource = bz.WaterMasGetonDDO(Session["TOCode"].ToString(), Session["DOCode"].ToString());
                dgItems.DataBind();


            }
            catch (Exception errExcep)
            {
                throw new Exception(errExcep.Message, errExcep);
            }
        }


        /// <summary>
        /// Copies the clicked row's template labels into the form and switches to update mode. The
        /// labels are found by ID, so a renamed template control makes FindControl return null and
        /// the .Text access throw.
        /// </summary>
        private void dgItems_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";

            Label lblOfficeCode = (Label)e.Item.FindControl("dgofficecode");
            int k = lblOfficeCode.Text.Length;

            txtDoCode.Text = ((Label)e.Item.FindControl("dgdocode")).Text;
            txtOfficeCode.Text = ((Label)e.Item.FindControl("dgofficecode")).Text;
            txtOfficeName.Text = ((Label)e.Item.FindControl("dgofficename")).Text;
            txtOfficeAdd1.Text = ((Label)e.Item.FindControl("dgofficeadd1")).Text;
            txtOfficeAdd2.Text = ((Label)e.Item.FindControl("dgofficeadd2")).Text;
            txtOfficeAdd3.Text = ((Label)e.Item.FindControl("dgofficeadd3")).Text;
            txtMeterNo.Text = ((Label)e.Item.FindControl("dgmeterno")).Text;


            // Locking the office code, and the meter number below, keeps the values that
            // UpdateRecord and btnDel_Click send equal to the loaded row's.
            txtDoCode.Enabled = false;
            txtOfficeCode.Enabled = false;

            btnSave.Text = "Update";
            btnDel.Visible = true;

            // UpdateRecord and btnDel_Click read txtDOCode0, not txtDoCode, so the row's DO code
            // is copied there and the dropdown is moved to match; a code missing from the list
            // leaves the dropdown on its first item.
            ListItem lst = cboDrawingOfficer.Items.FindByValue(txtDoCode.Text);
            cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(lst);
            txtDOCode0.Text = txtDoCode.Text;
            txtMeterNo.Enabled = false;
        }

        #endregion

        #region Other Methods
        /// <summary>
        /// Leaves edit mode, empties the form and restores the first officer.
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                ClearForm();
                txtDoCode.Enabled = true;
                btnSave.Text = "Save";
                // Selecting index 0 throws ArgumentOutOfRangeException when the officer list is
                // empty; the catch shows it in lblMessage.
                cboDrawingOfficer.SelectedIndex = 0;
                txtDOCode0.Text = cboDrawingOfficer.SelectedItem.Value;
                txtOfficeCode.Text = null;
                txtOfficeName.Text = null;
                txtOfficeAdd1.Text = null;
                txtOfficeAdd2.Text = null;
                txtOfficeAdd3.Text = null;
                txtMeterNo.Text = null;
                txtMeterNo.Enabled = true;
                // Called again because ClearForm computed the serial number before txtDOCode0 was
                // reset to the first officer.
                GetTelSrNo();
                lblMessage.Text = "";
                btnDel.Visible = false;
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }
        /// <summary>
        /// Rebinds the grid for the current mode, reselects the officer, empties the meter number
        /// and recomputes the serial number. The name and address boxes are left as they are;
        /// btnCancel_Click empties those itself.
        /// </summary>
        private void ClearForm()
        {
            // In "25" mode the dropdown and txtDoCode are pinned to the session DOCode and stay
            // disabled.
            if (Session["Usertype"].ToString() == "25")
            {
                WaterMasGetonDDO();
                ListItem lst = cboDrawingOfficer.Items.FindByValue(Session["DOCode"].ToString());
                cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(lst);
                txtDoCode.Text = cboDrawingOfficer.SelectedItem.Value;
                txtDoCode.Enabled = false;
                cboDrawingOfficer.Enabled = false;
                txtMeterNo.Enabled = true;
                txtMeterNo.Text = null;
            }

            else
            {
                Bind2DataGrid();
                // Otherwise the dropdown follows txtDoCode; an unknown or empty code leaves it on
                // its first item, whose value is then written back into txtDoCode.
                ListItem lst = cboDrawingOfficer.Items.FindByValue(txtDoCode.Text);
                cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(lst);
                txtDoCode.Text = cboDrawingOfficer.SelectedItem.Value;
                txtMeterNo.Enabled = true;
                txtMeterNo.Text = null;

            }
            // Uses txtDOCode0, which this method does not change.
            GetTelSrNo();
        }

        #endregion



        /// <summary>
        /// Sets the new page, then rebinds: "25" mode reloads from MasterBZ, while the other mode
        /// reuses the table last cached by Bind2DataGrid or btnSearch_Click.
        /// </summary>
        private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;

            if (Session["Usertype"].ToString() == "25")
            {
                WaterMasGetonDDO();
            }

            else
            {
                dgItems.DataSource = (DataTable)Session["WaterMasRecord"];
                dgItems.DataBind();
            }
        }


        /// <summary>
        /// Deletes the record loaded by dgItems_EditCommand, identified by txtDOCode0, the office
        /// code, the meter number and the session TOCode, then rebinds, clears the form and returns
        /// to insert mode.
        /// </summary>
        protected void btnDel_Click(object sender, System.EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                lblMessage1.Text = "";
                if (bz.WaterMasDel(txtDOCode0.Text, txtOfficeCode.Text, txtMeterNo.Text, Session["TOCode"].ToString()))
                {
                    lblMessage1.Text = "Deleted successfully.";

                }
                else
                {
                    lblMessage.Text = "Deletion failed...";
                }

                if (Session["Usertype"].ToString() == "25")
                {
                    WaterMasGetonDDO();
                }

                else
                {
                    Bind2DataGrid();
                }
                ClearForm();

                btnSave.Text = "Save";
                GetTelSrNo();
                btnDel.Visible = false;
            }

            catch (Exception ex)
            {
                // Any exception, including one thrown while rebinding, is shown only in
                // lblMessage.
                lblMessage.Text = ex.Message;
            }

        }
        /// <summary>
        /// Attaches a browser confirmation to each data row's delete link.
        /// </summary>
        private void dgItems_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // Only data rows are handled; header, footer and pager rows are skipped.
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {

                    //   delete record
                    LinkButton lnkDelete;
                    // A table cell is not a naming container, so FindControl on it searches the
                    // whole row and the cell index only has to exist; a row with fewer than seven
                    // cells throws, and the catch shows that in the error label.
                    lnkDelete = (LinkButton)e.Item.Cells[6].FindControl("lnkDelete");
                    // The onclick handler returns the confirmation result, so when fnconfirmation
                    // returns false the browser cancels the link's postback.
                    lnkDelete.Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");


                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        /// <summary>
        /// Deletes straight from a grid row when the command name is Delete, taking the keys from
        /// the row's labels rather than the form, then rebinds, clears the form and returns to
        /// insert mode.
        /// </summary>
        private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                // As with the delete link, lookups through a cell search the whole row, so the
                // labels are found by ID; the row needs at least seven cells.
                string doCode = ((Label)(e.Item.Cells[0].FindControl("dgdocode"))).Text;
                string officecode = ((Label)(e.Item.Cells[1].FindControl("dgofficecode"))).Text;
                string meterno = ((Label)(e.Item.Cells[6].FindControl("dgmeterno"))).Text;

                if (bz.WaterMasDel(doCode, officecode, meterno, Session["TOCode"].ToString()))
                {
                    // Success is reported with a browser alert through ShowAlert; failure goes to
                    // lblMessage.
                    ShowAlert("Deleted Successfully...");
                }
                else
                {
                    lblMessage.Text = "Deletion failed...";
                }
                if (Session["Usertype"].ToString() == "25")
                {
                    WaterMasGetonDDO();
                }
                else
                {
                    Bind2DataGrid();
                }
                ClearForm();
                btnSave.Text = "Save";
                GetTelSrNo();
            }
        }
        /// <summary>
        /// Emits a startup script that shows the message in a browser alert. Single quotes become
        /// double quotes so the text cannot end the JavaScript string early: "it's done" is written
        /// as alert('it"s done'). Because the key "change" is fixed, only the first alert
        /// registered in a request is emitted.
        /// </summary>
        private void ShowAlert(String errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder strAletBuilder = new StringBuilder();
            strAletBuilder.Append("<script language='JavaScript'>\n");
            strAletBuilder.Append("alert('");

            strAletBuilder.Append(errMessage);
            strAletBuilder.Append("');");
            strAletBuilder.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", strAletBuilder.ToString());

        }

        /// <summary>
        /// Loads the department dropdown with officecode as value and officename as text; the
        /// selected value is sent as the department on insert and update.
        /// </summary>
        private void BindDepartment()
        {
            using (SqlDataReader dr = bz.GetAllDept())
            {
                CboDept.DataSource = dr;
                CboDept.DataValueField = "officecode";
                CboDept.DataTextField = "officename";
                CboDept.DataBind();
            }
        }

        /// <summary>
        /// Moves txtDOCode0 to the chosen officer, recomputes the serial number for it, rebinds the
        /// grid for the current mode and empties the name, address and meter number boxes.
        /// </summary>
        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtDOCode0.Text = cboDrawingOfficer.SelectedItem.Value;
            GetTelSrNo();

            // In "25" mode the dropdown and txtDoCode are put back on the session DOCode and kept
            // disabled.
            if (Session["Usertype"].ToString() == "25")
            {
                WaterMasGetonDDO();
                ListItem lst = cboDrawingOfficer.Items.FindByValue(Session["DOCode"].ToString());
                cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(lst);
                txtDoCode.Text = cboDrawingOfficer.SelectedItem.Value;
                txtDoCode.Enabled = false;
                cboDrawingOfficer.Enabled = false;
                txtOfficeName.Text = null;
                txtOfficeAdd1.Text = null;
                txtOfficeAdd2.Text = null;
                txtOfficeAdd3.Text = null;
                txtMeterNo.Text = null;
            }

            else
            {
                Bind2DataGrid();

                txtDoCode.Text = cboDrawingOfficer.SelectedItem.Value;
                txtOfficeName.Text = null;
                txtOfficeAdd1.Text = null;
                txtOfficeAdd2.Text = null;
                txtOfficeAdd3.Text = null;
                txtMeterNo.Text = null;

            }


        }

        /// <summary>
        /// Stores the typed code in Session["gDOCode"], checks it against the officer list, then
        /// recomputes the serial number. The order matters because GetTelSrNo reads the normalised
        /// txtDOCode0, which is empty when the code was rejected.
        /// </summary>
        protected void txtDOCode0_TextChanged(object sender, EventArgs e)
        {
            Session["gDOCode"] = txtDOCode0.Text;
            SyncDOCodeAndDOCombo();
            GetTelSrNo();
        }
        /// <summary>
        /// Keeps txtDOCode0 and cboDrawingOfficer in agreement and leaves the text upper-case on
        /// every path.
        /// </summary>
        void SyncDOCodeAndDOCombo()
        {
            lblMessage.Text = "";
            // An empty box is filled from the dropdown's current item, and the session copy is
            // updated to match.
            if (txtDOCode0.Text == "" || txtDOCode0.Text == null)
            {
                txtDOCode0.Text = cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = txtDOCode0.Text;
            }
            else
            {
                // The lookup upper-cases the text, so typing "ab1" selects an item whose value is
                // "AB1".
                ListItem lst = cboDrawingOfficer.Items.FindByValue(txtDOCode0.Text.ToUpper());
                int i = cboDrawingOfficer.Items.IndexOf(lst);
                if (i >= 0)
                {
                    cboDrawingOfficer.SelectedIndex = i;


                }
                else
                {
                    // An unknown code is reported, the selection is cleared (a DropDownList then
                    // reports its first item again) and the box is emptied.
                    lblMessage.Text = txtDOCode0.Text + " is not valid.";
                    cboDrawingOfficer.SelectedIndex = -1;
                    txtDOCode0.Text = "";

                }
            }
            txtDOCode0.Text = txtDOCode0.Text.ToUpper();
        }
    }
}
