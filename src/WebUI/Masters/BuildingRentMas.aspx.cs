/*
 * Maintains building rent records for the TOCode held in Session. The page has a form of
 * drawing-officer code, office code, address, area, rent, It and period fields, above a paged
 * DataGrid of saved rows. When Session Usertype is "25", the user is pinned to the Session DOCode:
 * the grid is filled through BuildingRentMasGetOnDDO and the code box is locked. Other users see
 * every row for the TOCode through Bind2DataGrid, which also caches the table in
 * Session["BuildingMasRecord"] for paging. The btnSave caption chooses between insert ("Save") and
 * update ("Update"); dgItems_EditCommand sets "Update" after copying a grid row into the form.
 * txtOfficeCode is refilled from fnGetMaxSNo, padded to two digits, on first load, after a save
 * and when the drawing officer changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
namespace bravoDor.WebUI.Masters
{
	/// <summary>
	/// Summary description for BuildingRentMas.
	/// </summary>
    public class BuildingRentMas : System.Web.UI.Page
    {
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblDOCode;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.TextBox txtDOCode;
        protected System.Web.UI.WebControls.DropDownList cboDrawingOfficer;
        protected System.Web.UI.WebControls.Label lblOfficeCode;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.TextBox txtOfficeCode;
        protected System.Web.UI.WebControls.Label lblOfficeName;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox txtOfficeName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Label lblSqft;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtSqft;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.Label lblOfficeAdd1;
        protected System.Web.UI.WebControls.TextBox txtOfficeAdd1;
        protected System.Web.UI.WebControls.TextBox txtOfficeAdd2;
        protected System.Web.UI.WebControls.TextBox txtOfficeAdd3;
        protected System.Web.UI.WebControls.Label lblRent;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtRent;
        protected System.Web.UI.WebControls.Label lblIt;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox txtIt;
        protected System.Web.UI.WebControls.Label lblPeriodFrom;
        protected System.Web.UI.WebControls.TextBox txtPeriodFrom;
        protected AjaxControlToolkit.CalendarExtender txtPeriodFrom_CalendarExtender;
        protected System.Web.UI.WebControls.Label lblPeriodTo;
        protected System.Web.UI.WebControls.TextBox txtPeriodTo;
        protected AjaxControlToolkit.CalendarExtender txtPeriodTo_CalendarExtender;
        protected System.Web.UI.WebControls.Label lblTOCode;
        protected System.Web.UI.WebControls.TextBox txtTOCode;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnDel;
        protected System.Web.UI.WebControls.DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        /// <summary>
        /// Business objects are created with each page instance, and ASP.NET builds a new page for
        /// every request, so these hold nothing between postbacks.
        /// </summary>
        CounterBZ counter = new CounterBZ();
        MasterBZ bz = new MasterBZ();
        Security sec = new Security();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Messages are reset on every request, so text from the previous postback does not
            // carry over.
            ErrorLabel1.Visible = false;
            lblMessage1.Text = "";
            lblMessage.Text = "";
            if (!IsPostBack)
            {
                try
                {
                    // Drops any cached table. Bind2DataGrid refills it just below, while the
                    // Usertype "25" path leaves it null because its paging re-queries instead.
                    Session["BuildingMasRecord"] = null;
                    if (Session["Usertype"].ToString() == "25")
                    {
                        BuildingRentMasGetOnDDO(); //from Session
                    }
                    else
                    {
                        Bind2DataGrid();
                    }
                        
                    // The list must be bound before the session DOCode is selected and
                    // SelectedItem is read below. An empty list leaves SelectedItem null, and the
                    // resulting exception goes to the catch.
                    BindDDOCodes();
                    if (Session["Usertype"].ToString() == "25")
                    {
                        // FindByValue returns null for a DOCode that is not in the list, and
                        // IndexOf(null) gives -1, so no explicit selection is made.
                        ListItem selval = cboDrawingOfficer.Items.FindByValue(Session["DOCode"].ToString());
                        cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(selval);
                        cboDrawingOfficer.Enabled = false;
                        txtDOCode.Enabled = false;
                    }

                    txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
                    txtTOCode.Text = Session["TOCode"].ToString();
                    // Proposes the office code. For example, a result of 7 becomes "07", while 123
                    // stays "123" because PadLeft never shortens a value.
                    txtOfficeCode.Text = bz.fnGetMaxSNo(txtDOCode.Text, Session["TOCode"].ToString(), "BuildingRentMas").ToString().PadLeft(2, '0');
                }
                catch (Exception ex)
                {
                    // Failures here, such as a missing session key or an empty list, are also
                    // raised as a browser alert through ShowAlert.
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                    ShowAlert(ex.Message.ToString());
                }
            }
        }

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

        /// <summary>
        /// Fills the drawing-officer list from a reader for the session TOCode, with DOCode as the
        /// value and DODesc as the text. The reader is closed only after DataBind has copied its
        /// rows into list items.
        /// </summary>
        private void BindDDOCodes()
        {
            SqlDataReader dr;
            dr = counter.GetAllDOCodes(Session["TOCode"].ToString());
            cboDrawingOfficer.DataSource = dr;
            cboDrawingOfficer.DataValueField = "DOCode";
            cboDrawingOfficer.DataTextField = "DODesc";
            cboDrawingOfficer.DataBind();
            dr.Close();
        }
        /// <summary>
        /// Inserts the form as a new row. Sqft is parsed as a double, but Rent and It must be whole
        /// numbers: "1500.50" or an empty box makes Convert throw, and btnSave_Click's catch shows
        /// the error. The office code is padded, so "7" is sent as "07". The bool result only
        /// chooses which message label is filled.
        /// </summary>
        public void SaveRecord()
        {
            bool res;
            res = bz.BuildingRentMasIns(txtDOCode.Text, txtOfficeCode.Text.PadLeft(2, '0'), txtOfficeName.Text, txtOfficeAdd1.Text, txtOfficeAdd2.Text, txtOfficeAdd3.Text, Convert.ToDouble(txtSqft.Text), Convert.ToInt32(txtRent.Text), Convert.ToInt32(txtIt.Text), txtPeriodFrom.Text, txtPeriodTo.Text, txtTOCode.Text);
            if (res)
            {
                lblMessage1.Text = "Saved successfully.";
            }
            else
            {
                lblMessage.Text = "Saving failed...";
            }
        }

        /// <summary>
        /// Takes the same arguments as SaveRecord, but txtOfficeCode is passed unpadded, exactly as
        /// dgItems_EditCommand copied it from the grid row. The same number parsing rules apply.
        /// </summary>
        public void UpdateRecord()
        {
            bool  updateResult = bz.BuildingRentMasUpt(txtDOCode.Text, txtOfficeCode.Text, txtOfficeName.Text, txtOfficeAdd1.Text, txtOfficeAdd2.Text, txtOfficeAdd3.Text, Convert.ToDouble(txtSqft.Text), Convert.ToInt32(txtRent.Text),Convert.ToInt32(txtIt.Text), txtPeriodFrom.Text, txtPeriodTo.Text, txtTOCode.Text);
            if (updateResult)
            {
                lblMessage1.Text = "Updated successfully.";
            }
            else
            {
                lblMessage.Text = "Updation failed...";
            }
        }
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // All inputs are joined and checked as one string. If the check fails, nothing is
            // saved and the form keeps its values.
            if (!sec.PreventSqlInjection(txtDOCode.Text+txtIt.Text+txtOfficeAdd1.Text+txtOfficeAdd2.Text+txtOfficeAdd3.Text+txtOfficeCode.Text+txtOfficeName.Text+txtPeriodFrom.Text+txtPeriodTo.Text+txtRent.Text+txtSqft.Text+txtTOCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage.Text = null;
            
            try
            {
                // The button caption is the mode flag. It is "Save" after ClearForm and "Update"
                // after dgItems_EditCommand; any other caption skips both branches, but the form
                // is still cleared below.
                if (btnSave.Text.ToUpper() == "SAVE")
                {
                    SaveRecord();
                    if (Session["Usertype"].ToString() == "25")
                    {
                        BuildingRentMasGetOnDDO(); //from Session
                    }
                    else
                    {
                        Bind2DataGrid();
                    }
                    
                }
                else if (btnSave.Text.ToUpper() == "UPDATE")
                {
                    UpdateRecord();
                    if (Session["Usertype"].ToString() == "25")
                    {
                        BuildingRentMasGetOnDDO(); //from Session
                    }
                    else
                    {
                        Bind2DataGrid();
                    }
                    
                }
                // ClearForm also returns the caption to "Save" and rebinds the grid for the
                // current user type.
                ClearForm();
                if (Session["Usertype"].ToString() == "25")
                {
                    BuildingRentMasGetOnDDO(); //from Session
                }
                else
                {
                    Bind2DataGrid();
                }

                // Recomputed from the drawing-officer code that ClearForm left in txtDOCode, so
                // the next entry starts with a fresh office code.
                txtOfficeCode.Text = bz.fnGetMaxSNo(txtDOCode.Text, Session["TOCode"].ToString(), "BuildingRentMas").ToString().PadLeft(2, '0');
                btnDel.Visible = false;
            }
            catch (Exception ex)
            {
                // Parse failures from SaveRecord or UpdateRecord, and business-layer exceptions,
                // land here with the form unchanged.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Loads every row for the session TOCode and binds the first table. It also stores that
        /// table in Session["BuildingMasRecord"], so dgItems_PageIndexChanged can rebind it without
        /// querying again. A DataSet with no tables makes Tables[0] throw.
        /// </summary>
        private void Bind2DataGrid()
        {
            DataSet ds = new DataSet();
            ds = bz.BuildingRentMasGet(Session["TOCode"].ToString());
            Session["BuildingMasRecord"] = ds.Tables[0];
            dgItems.DataSource = ds.Tables[0];
            dgItems.DataBind();
        }
        private void BuildingRentMasGetOnDDO()
        {
            // Limited to the session's TOCode and DOCode. The result is not cached, so paging for
            // these users runs this query again.
            dgItems.DataSource = bz.BuildingRentMasGetOnDDO(Session["TOCode"].ToString(), Session["DOCode"].ToString());
            dgItems.DataBind();
        }

        private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                // Clears the current item before selecting the row's drawing officer, because a
                // DropDownList with two selected items fails at render. A code missing from the
                // list makes FindByValue return null, and the exception is shown in lblMessage
                // before any field is copied.
                string tcode = ((Label)e.Item.FindControl("dglbldocode")).Text;
                cboDrawingOfficer.SelectedItem.Selected = false;
                cboDrawingOfficer.Items.FindByValue(tcode).Selected = true;
                

                // Each field comes from a Label in the row's template columns. A renamed or
                // missing control throws, and the catch reports it the same way.
                txtDOCode.Text = ((Label)e.Item.FindControl("dglbldocode")).Text;
                txtOfficeCode.Text = ((Label)e.Item.FindControl("dglbloffcode")).Text; ;
                txtOfficeName.Text = ((Label)e.Item.FindControl("dglbloffname")).Text;
                txtOfficeAdd1.Text = ((Label)e.Item.FindControl("dglbladd1")).Text;
                txtOfficeAdd2.Text = ((Label)e.Item.FindControl("dglbladd2")).Text;
                txtOfficeAdd3.Text = ((Label)e.Item.FindControl("dglbladd3")).Text;
                txtSqft.Text = ((Label)e.Item.FindControl("dglblsqft")).Text;
                txtRent.Text = ((Label)e.Item.FindControl("dglblrent")).Text;
                txtIt.Text = ((Label)e.Item.FindControl("dglblit")).Text;
                txtPeriodFrom.Text = ((Label)e.Item.FindControl("dglblpdfrom")).Text;
                txtPeriodTo.Text = ((Label)e.Item.FindControl("dglblpdto")).Text;
                // Locks the code box and switches btnSave to update mode. btnDel, now visible,
                // deletes by the txtDOCode and txtOfficeCode just copied.
                txtDOCode.Enabled = false;
                btnSave.Text = "Update";
                btnDel.Visible = true;
                
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        
        }

        /// <summary>
        /// Returns the form to insert mode. The office code is blanked rather than recomputed, and
        /// the drawing-officer list and code box are enabled for every user type.
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
            cboDrawingOfficer.SelectedIndex = 0;
            txtOfficeCode.Text = null; txtOfficeName.Text = null;
            txtOfficeAdd1.Text = null; txtOfficeAdd2.Text = null; txtOfficeAdd3.Text = null;
            txtSqft.Text = null; txtRent.Text = null; txtIt.Text = null; txtPeriodFrom.Text = null; txtPeriodTo.Text = null;
            cboDrawingOfficer.Enabled = true;
            txtDOCode.Enabled = true;
            btnDel.Visible = false;
        }
        /// <summary>
        /// Resets to insert mode and rebinds the grid. Only the area, rent, It and period fields
        /// are blanked; name, address and office code keep their values. For Usertype "25" the
        /// selection returns to the Session DOCode. Otherwise index 0 is selected first, then the
        /// code in txtDOCode is looked up again: with "D01" at index 3, index 3 is selected and
        /// txtDOCode stays "D01".
        /// </summary>
        private void ClearForm()
        {
            if (Session["Usertype"].ToString() == "25")
            {
                txtDOCode.Enabled = false;
                btnSave.Text = "Save";
                BuildingRentMasGetOnDDO(); //from Session
                txtSqft.Text = null; txtRent.Text = null; txtIt.Text = null; txtPeriodFrom.Text = null; txtPeriodTo.Text = null;

                ListItem selval1 = cboDrawingOfficer.Items.FindByValue(Session["DOCode"].ToString());
                cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(selval1);
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
            }
            else
            {
                txtDOCode.Enabled = true;
                btnSave.Text = "Save";
                cboDrawingOfficer.SelectedIndex = 0;
                txtSqft.Text = null; txtRent.Text = null; txtIt.Text = null; txtPeriodFrom.Text = null; txtPeriodTo.Text = null;
                Bind2DataGrid();
                ListItem selval1 = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text);
                cboDrawingOfficer.SelectedIndex = cboDrawingOfficer.Items.IndexOf(selval1);
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
            }
            


        }

        /// <summary>
        /// Usertype "25" re-queries. Other users rebind whatever table Bind2DataGrid or
        /// btnSearch_Click stored last, so paging a search result stays within that result.
        /// </summary>
        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            if (Session["Usertype"].ToString() == "25")
            {
                BuildingRentMasGetOnDDO(); //from Session
            }
            else
            {
                DataTable dt = (DataTable)Session["BuildingMasRecord"];
                dgItems.DataSource = dt;
                dgItems.DataBind();
            }
        }

        protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
        {
            // Stores the typed code before syncing. SyncDOCodeAndDOCombo overwrites this entry
            // only when the box is empty.
            Session["gDOCode"] = txtDOCode.Text;
            SyncDOCodeAndDOCombo();
        }

        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
            // Office code proposal for the newly chosen drawing officer, computed before the
            // user-type branches below.
            txtOfficeCode.Text = bz.fnGetMaxSNo(txtDOCode.Text, Session["TOCode"].ToString(), "BuildingRentMas").ToString().PadLeft(2, '0');
            if (Session["Usertype"].ToString() == "25")
            {
                // This changes the Value of the chosen list item to the Session DOCode; it does
                // not move the selection.
                cboDrawingOfficer.SelectedItem.Value = Session["DOCode"].ToString();
                txtDOCode.Enabled = false;
                btnSave.Text = "Save";
                BuildingRentMasGetOnDDO(); //from Session
                txtOfficeName.Text = null; 
                txtOfficeAdd1.Text = null;
                txtOfficeAdd2.Text = null; txtOfficeAdd3.Text = null;
                txtSqft.Text = null; txtRent.Text = null; txtIt.Text = null; txtPeriodFrom.Text = null; txtPeriodTo.Text = null;
            }
            else
            {
                txtDOCode.Enabled = true;
                btnSave.Text = "Save";
                // SelectedValue is the same as SelectedItem.Value, so txtDOCode keeps what was set
                // above.
                txtDOCode.Text = cboDrawingOfficer.SelectedValue;
                txtOfficeName.Text = null; txtOfficeAdd1.Text = null; txtOfficeAdd2.Text = null; 
                txtOfficeAdd3.Text = null;
                txtSqft.Text = null; txtRent.Text = null; txtIt.Text = null; txtPeriodFrom.Text = null; txtPeriodTo.Text = null;
                Bind2DataGrid();
            }
            
        }

        /// <summary>
        /// Keeps txtDOCode and the list in step. An empty box takes the selected item's value.
        /// Otherwise the uppercased code is looked up: "d01" selects an item valued "D01". An
        /// unknown code empties the box, shows "&lt;code&gt; is not valid." and sets SelectedIndex
        /// to -1.
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            lblMessage.Text = "";
        	if (txtDOCode.Text == "" || txtDOCode.Text == null)
			{
				txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
				Session["gDOCode"] = txtDOCode.Text;
			}
			else
			{
				ListItem selval = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
				int id = cboDrawingOfficer.Items.IndexOf(selval);
				if(id>= 0)
				{
					cboDrawingOfficer.SelectedIndex = id;
				}
				else
				{
					lblMessage.Text = txtDOCode.Text + " is not valid.";
					cboDrawingOfficer.SelectedIndex = -1;
					txtDOCode.Text = "";
				}
			}
            txtDOCode.Text = txtDOCode.Text.ToUpper();
            // Runs even when the box was just emptied, so fnGetMaxSNo can receive an empty code.
            txtOfficeCode.Text = bz.fnGetMaxSNo(txtDOCode.Text, Session["TOCode"].ToString(), "BuildingRentMas").ToString().PadLeft(2, '0');
        }

        private void dgItems_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
			{
                // Header, footer and pager rows have no delete link, so only data rows are
                // touched.
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    ((LinkButton)(e.Item.Cells[11]).FindControl("lnkDelete")).Attributes.Add("onClick", "return fnconfirmation('Are you sure to delete this record...');");
                }
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
        }

        /// <summary>
        /// Grid-row delete uses BuildingRentMasDel with the codes from cells 0 and 1. btnDel_Click
        /// instead calls BuildingRentMasDelt with the codes in the form.
        /// </summary>
        private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                string strDoCode = ((System.Web.UI.WebControls.Label)(e.Item.Cells[0]).FindControl("dglbldocode")).Text;
                string strOffCode = ((System.Web.UI.WebControls.Label)(e.Item.Cells[1]).FindControl("dglbloffcode")).Text;
                bool res = bz.BuildingRentMasDel(strDoCode, strOffCode, Session["TOCode"].ToString());
                if (res)
                {
                    ShowAlert("Deleted Successfully...");
                }
                else
                {
                    lblMessage.Text = "Deletion failed...";
                }
                if (Session["Usertype"].ToString() == "25")
                {
                    BuildingRentMasGetOnDDO(); //from Session
                }
                else
                {
                    Bind2DataGrid();
                }
                // ClearForm rebinds the grid again and returns the form to insert mode.
                ClearForm();
                btnSave.Text = "Save";
            }
        }
        private void ShowAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot end the JavaScript string
            // literal early; for example, can't becomes can"t.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder script = new System.Text.StringBuilder();
            script.Append("<script language='JavaScript'>" + "\n");
            script.Append("alert('");
            script.Append(errMessage);
            script.Append("');");
            script.Append("\n " + "</script>");
            // The script is registered under the fixed key "change", so when this is called more
            // than once in a request, only the first alert is emitted.
            ClientScript.RegisterStartupScript(this.GetType(), "change", script.ToString());
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Uses the same combined input check as btnSave_Click. On failure, the grid is left as
            // it was.
            if (!sec.PreventSqlInjection(txtDOCode.Text+txtIt.Text+txtOfficeAdd1.Text+txtOfficeAdd2.Text+txtOfficeAdd3.Text+txtOfficeCode.Text+txtOfficeName.Text+txtPeriodFrom.Text+txtPeriodTo.Text+txtRent.Text+txtSqft.Text+txtTOCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Rows for the typed drawing-officer code, which need not match the list selection.
            SqlDataReader dr = bz.GetBRMDetail(txtDOCode.Text, Session["TOCode"].ToString());
            DataTable dt = new DataTable();
            dt.Load(dr);
            // Cached like Bind2DataGrid's table, so paging by users other than "25" continues over
            // this search result.
            Session["BuildingMasRecord"] = dt;
            dgItems.DataSource = dt;
            dgItems.DataBind();
            btnDel.Visible = false;
        }

        /// <summary>
        /// Deletes the record whose codes are in the form. These are normally filled by
        /// dgItems_EditCommand, which is what makes this button visible.
        /// </summary>
        protected void btnDel_Click(object sender, EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtDOCode.Text + txtIt.Text + txtOfficeAdd1.Text + txtOfficeAdd2.Text + txtOfficeAdd3.Text + txtOfficeCode.Text + txtOfficeName.Text + txtPeriodFrom.Text + txtPeriodTo.Text + txtRent.Text + txtSqft.Text + txtTOCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            bool res = bz.BuildingRentMasDelt(txtDOCode.Text, txtOfficeCode.Text, Session["TOCode"].ToString());
            if (res)
            {
                lblMessage1.Text = "Delete successfully.";
                // On success the form returns to insert mode and the grid is rebound. On failure
                // the form keeps its values for another attempt.
                ClearForm();
                btnDel.Visible = false;
                if (Session["Usertype"].ToString() == "25")
                {

                    BuildingRentMasGetOnDDO(); //from Session

                }
                else
                {
                    Bind2DataGrid();
                }
            }
            else
            {
                lblMessage.Text = "Not Deleted.";
            }
        }
}
}
