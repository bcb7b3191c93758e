/*
 * Manages a grid of BAS code and unit code pairings scoped to the session's TOCode. On first load
 * it fills the BAS list, the grid and the unit list, and the grid's Edit and Delete commands and
 * the Save, Cancel and Search buttons use the business object bz for all data reads and writes.
 * The Save button's text also serves as the mode flag: Edit switches it to "Update" and stores the
 * row key in ViewState through ID, and btnSave_Click then chooses insert or update by that text.
 * The unit list is always loaded for the current BAS selection, so the BAS list must be filled or
 * selected first.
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
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.Masters
{
    public class TNTC70AMaster : System.Web.UI.Page
    {
        MasterBZ bz = new MasterBZ();
        /// <summary>
        /// Hides Page.ID with new so the edit key can live in ViewState. dgItems_EditCommand sets
        /// it and UpdateRecord reads it on a later postback, and a plain field would lose it
        /// between requests.
        /// </summary>
        private new string ID
        {
            get { return (string)ViewState["EditID"]; }
            set { ViewState["EditID"] = value; }
        }
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblBasCode;
        protected System.Web.UI.WebControls.DropDownList ddlBasCode;
        protected System.Web.UI.WebControls.Label lblUnitCode;
        protected System.Web.UI.WebControls.DropDownList ddlUnitCode;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnDel;
        protected System.Web.UI.WebControls.DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        #region Web Form Designer generated code

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Lists and grid are filled only on the first request; postbacks rely on ViewState to
            // keep them and their selections.
            if (!IsPostBack)
            {
                try
                {
                    // BAS codes are loaded before unit codes because PopulateUnitCode queries with
                    // ddlBasCode.SelectedValue, which is "-1" right after PopulateBASCode.
                    PopulateBASCode(ddlBasCode, "--Select--");
                    Bind2DataGrid();
                    PopulateUnitCode(ddlUnitCode, "--Select--");
                }
                catch (Exception ex)
                {
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                    ShowAlert(ex.Message.ToString());
                    // Returning here skips the lines below, so ErrorLabel1 is not hidden on a
                    // failed first load.
                    return;
                }
            }
            // Runs on every request before any button or grid handler, so messages from a previous
            // postback are cleared and the handlers can then set fresh ones.
            ErrorLabel1.Visible = false;
            lblMessage.Text = null;
            lblMessage1.Text = null;
            btnSearch.Visible = true;
        }

        //this function is used to bind the grid
        private void Bind2DataGrid()
        {
            // Session["TOCode"] must be set; a missing entry throws at ToString here and in every
            // other bz call in this class.
            dgItems.DataSource = bz.TNTC70AMasGet(Session["TOCode"].ToString());
            dgItems.DataBind();
        }

        public void PopulateBASCode(DropDownList ddlList, String StartingText)
        {
            ListItem item = new ListItem("--Select--", "");
            DataSet ds;
            ds = bz.TNTC70AMasBASGet(Session["TOCode"].ToString());
            // Data always goes to ddlBasCode whatever list is passed; only the starting entry goes
            // to ddlList, and every shown call passes ddlBasCode itself.
            ddlBasCode.DataSource = ds;
            ddlBasCode.DataValueField = "BASCode";
            ddlBasCode.DataTextField = "BASDESC";
            ddlBasCode.DataBind();
            // Inserted after DataBind because binding replaces the list's items. The new entry
            // first carries StartingText as both text and value, and the next two lines select it
            // and change its value to "-1".
            ddlList.Items.Insert(0, StartingText);
            ddlList.SelectedIndex = 0;
            ddlList.SelectedItem.Value = "-1";

        }

        public void PopulateUnitCode(DropDownList ddlList, String StartingText)
        {
            ListItem item = new ListItem("--Select--", "");
            DataSet ds;
            // Filters units by the current BAS selection; after a reset that is the "-1"
            // placeholder value.
            ds = bz.TNTC70AMasUNITGet(ddlBasCode.SelectedValue,Session["TOCode"].ToString());
            ddlUnitCode.DataSource = ds;
            ddlUnitCode.DataValueField = "UnitCode";
            ddlUnitCode.DataTextField = "UnitDESC";
            ddlUnitCode.DataBind();
            // Same placeholder pattern as PopulateBASCode: the first item becomes selected with
            // value "-1".
            ddlList.Items.Insert(0, StartingText);
            ddlList.SelectedIndex = 0;
            ddlList.SelectedItem.Value = "-1";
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
        #endregion

        private void dgItems_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // Header, footer and pager rows have no lnkDelete, so only data rows are touched.
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    LinkButton btnDelete = (LinkButton)e.Item.Cells[2].FindControl("lnkDelete");
                    // A false return from the onclick script cancels the click, so no Delete
                    // command posts back.
                    btnDelete.Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                // The row key is read from the dglblID label in the first cell; Edit reads the
                // same label.
                string id = ((Label)e.Item.Cells[0].FindControl("dglblID")).Text;
                if (bz.TNTC70AMasDEL(id, Session["TOCode"].ToString()))
                {
                    ShowAlert("Deleted Successfully...");
                }
                else
                {
                    lblMessage.Text = "Deletion failed...";
                }
                //this function is used to bind the grid
                Bind2DataGrid();
                btnSave.Text = "Save";
            }
        }

        private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                // Stored in ViewState so UpdateRecord can use it when Save is clicked later.
                ID = ((Label)e.Item.FindControl("dglblID")).Text;
                ddlBasCode.SelectedValue = ((Label)e.Item.FindControl("dglblBASCode")).Text;
                // Units are reloaded for the row's BAS code directly rather than through
                // PopulateUnitCode, so the list has no "--Select--" entry while editing.
                DataSet dsBasCode = bz.TNTC70AMasUNITGet(ddlBasCode.SelectedValue, Session["TOCode"].ToString());
                ddlUnitCode.DataSource = dsBasCode;
                ddlUnitCode.DataValueField = "UnitCode";
                ddlUnitCode.DataTextField = "UnitDESC";
                ddlUnitCode.DataBind();
                // Setting a SelectedValue that is not in the list throws. The catch below takes
                // that and any other exception without showing it, and the button text then stays
                // unchanged.
                ddlUnitCode.SelectedValue = ((Label)e.Item.FindControl("dglblUnitCode")).Text;
                // btnSave_Click reads this text to run UpdateRecord instead of SaveRecord.
                btnSave.Text = "Update";
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            // DataGrid paging needs the data source bound again after the page index changes.
            Bind2DataGrid();
        }

        private void ShowAlert(string errMessage)
        {
            // Single quotes are swapped for double quotes so the message cannot end the JavaScript
            // string literal built below; for example, "can't" becomes "can"t".
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder strScript = new StringBuilder();
            strScript.Append("<script language='JavaScript'>\n");
            strScript.Append("alert('");
            strScript.Append(errMessage);
            strScript.Append("');");
            strScript.Append("\n </script>");
            // Because the key "change" is fixed, only the first alert registered in a request is
            // emitted, and later calls with this key are ignored.
            ClientScript.RegisterStartupScript(this.GetType(), "change", strScript.ToString());
        }
        //function to clear form
        public void ClearForm()
        {
            // Rebinding BAS first resets its selection to the placeholder, so the unit list that
            // follows is loaded for "-1".
            PopulateBASCode(ddlBasCode, "--Select--");
            PopulateUnitCode(ddlUnitCode, "--Select--");
            Bind2DataGrid();
        }
        //function to save record
        public void SaveRecord()
        {
            try
            {
                // The selected values go to the insert as they are; with a placeholder selected,
                // that value is "-1".
                if (bz.TNTC70AMasINS(ddlBasCode.SelectedValue, ddlUnitCode.SelectedValue, Session["TOCode"].ToString()))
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

        //function to update record
        public void UpdateRecord()
        {
            try
            {
                // ID comes from ViewState and is null if no row was put into edit mode.
                if (bz.TNTC70AMasUPT(ID, ddlBasCode.SelectedValue, ddlUnitCode.SelectedValue, Session["TOCode"].ToString()))
                {
                    lblMessage1.Text = "Updated successfully.";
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

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = null;
            lblMessage1.Text = null;
            try
            {
                // The mode comes from the button text, which ViewState keeps across postbacks; any
                // other text runs neither save nor update.
                if (btnSave.Text.ToUpper() == "SAVE")
                {
                    SaveRecord();
                }
                else if (btnSave.Text.ToUpper() == "UPDATE")
                {
                    UpdateRecord();
                }
                //clear form
                ClearForm();
                btnSave.Text = "Save";
                //Bind Data Grid
                Bind2DataGrid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
            lblMessage.Text = string.Empty;
            lblMessage1.Text = string.Empty;
            btnSave.Text = "Save";
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Search matches on the display texts rather than the values; a placeholder selection
            // is sent as an empty string.
            string bastitle = ddlBasCode.SelectedItem.Text;
            
            string unit = ddlUnitCode.SelectedItem.Text;

            if (ddlBasCode.SelectedItem.Text == "--Select--")
            {
                bastitle = "";
            }
            if (ddlUnitCode.SelectedItem.Text == "--Select--")
            {
                unit = "";
            }
            // Results are bound straight to the grid; a later page change or save rebinds it
            // through Bind2DataGrid with the full list.
            dgItems.DataSource = bz.TNTC70ABindSearchBy(bastitle, unit,Session["TOCode"].ToString());
            dgItems.DataBind();

        }
        protected void btnDel_Click(object sender, EventArgs e)
        {

        }
    }
}
