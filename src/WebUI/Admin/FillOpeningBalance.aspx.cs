/*
 * Maintains opening balance records for the session's TOCode through a form of DP code, DO code,
 * month, year and amount, and a DataGrid of existing records from MasterBZ. The grid's Edit
 * command copies a row into the form and sets the save button's caption to "Update".
 * btnSave_Click1 reads that caption to insert or update, then resets the form. Delete in the grid
 * removes a record by DO code, month and year. Month list values run one below the stored month,
 * so loading subtracts 1 and saving adds 1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Text;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Admin
{
    public partial class FillOpeningBalance : System.Web.UI.Page
    {
        Security sec = new Security();
        MasterBZ bz = new MasterBZ();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    PopulateDOCode(DrpDOCode, "--Select--");
                    PopulateDPCode(DrpDPCode, "--Select--");
                    Bind2DataGrid();
                }
                catch (Exception ex)
                {
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                }
            }
            // Cleared on every request before the event handlers run, so a message survives only
            // for the request that set it.
            lblMessage.Text = null;
            lblMessage1.Text = null;
        }
       
        #region Functions

        private void Bind2DataGrid()
        {
                // Rebound after every save, update, delete, clear or page change so the grid shows
                // current data.
                dgItems.DataSource = bz.GetDetailsOB(Session["TOCode"].ToString());
                dgItems.DataBind();
        }
        //Populates DOCode dropdown list
        public void PopulateDOCode(DropDownList ddlList, string StartingText)
        {
            ListItem lst = new ListItem("--Select--", "");
            DataSet ds;

                // The data is bound to DrpDOCode and the placeholder to ddlList; the callers pass
                // DrpDOCode, so both end up in one list. DataBind replaces the existing items, so
                // repeated calls do not pile up entries.
                ds = bz.DOCodeGet(Session["TOCode"].ToString());
                DrpDOCode.DataSource = ds;
                DrpDOCode.DataValueField = "DOCode";
                DrpDOCode.DataTextField = "DOCode";
                DrpDOCode.DataBind();

                ddlList.Items.Insert(0, StartingText);
                // A DropDownList with more than one selected item fails to render, so the old
                // selection is cleared before the placeholder is chosen.
                ddlList.ClearSelection();
                ddlList.Items[0].Selected = true;
                // Insert(0, text) gives the placeholder its text as its value too; this changes
                // the value to "-1".
                ddlList.SelectedItem.Value = "-1";
            }
            

        public void PopulateDPCode(DropDownList ddlList, string StartingText)
        {
            ListItem lst = new ListItem("--Select--", "");

                DataSet ds = bz.GetDPCodeDesc();
                DrpDPCode.DataSource = ds;
                // Values come from dpcode14 while DPCode is shown; dgItems_EditCommand selects by
                // the grid's dpcode14 label, so both must use the same column.
                DrpDPCode.DataValueField = "dpcode14";
                DrpDPCode.DataTextField = "DPCode";
                DrpDPCode.DataBind();

                ddlList.Items.Insert(0, StartingText);
                ddlList.ClearSelection();
                ddlList.Items[0].Selected = true;
                ddlList.SelectedItem.Value = "-1";
            }
        #endregion

       

        #region ItemCommand Event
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

        protected void dgItems_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            try
            {
                // Only data rows carry the delete link; header, footer and pager rows are skipped.
                // If the confirmation returns false, the click does not post back and no Delete
                // command reaches dgItems_ItemCommand.
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    ((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
       

        #region ItemCommand Events-----Moveing to Edit of Form and Deleting Single Row
        void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {

                // The key is read from the row's labels, not from the form, so a delete works
                // whatever is currently being edited.
                string strDOCode = ((Label)e.Item.Cells[0].FindControl("dglblDOCode")).Text;
                string strMonth = ((Label)e.Item.FindControl("dglblMonth")).Text;
                string strYear = ((Label)e.Item.Cells[0].FindControl("dglblYear")).Text;

                if (bz.DELETEDetailsOB(strDOCode,strMonth , strYear, Session["TOCode"].ToString()))
                {
                    ShowAlert("Deleted Successfully...");
                }
                else
                {
                    lblMessage.Text = "Deletion failed...";
                }
                // After a delete the form is reset and the caption returns to Save, dropping any
                // edit in progress.
                Bind2DataGrid();
                ClearForm();
                btnSave.Text = "Save";
            }

        }
        #endregion





        void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {
            try

            {
                this.DrpDPCode.SelectedValue = ((Label)e.Item.FindControl("dglbldpcode14")).Text;
                this.DrpDOCode.SelectedValue = ((Label)e.Item.FindControl("dglblDOCode")).Text;
                string DBMonth = ((Label)e.Item.FindControl("dglblMonth")).Text;
                // The grid holds the stored month and the list uses one less, e.g. stored 4
                // selects value "3". Any failure here, such as a value missing from a list, is
                // caught with no message; the caption stays as it was, and any lists already set
                // remain changed.
                int monthno = Convert.ToInt32(DBMonth)-1;
                this.DrpMonth.SelectedValue = monthno.ToString();
                this.YearCombo1.SelectedValue = ((Label)e.Item.FindControl("dglblYear")).Text;
                this.TextBox1.Text = ((Label)e.Item.FindControl("dglblOpenBalance")).Text;

                btnSave.Text = "Update";
            }
            catch (Exception)
            {

            }

        }

        void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index must be set before rebinding or the grid redraws the old page.
            dgItems.CurrentPageIndex = e.NewPageIndex;
            Bind2DataGrid();
        }

        #region Alert
        private void ShowAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot end the alert's
            // single-quoted string.
            errMessage  = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();

            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(GetType(), "change", sb.ToString());
        }
        #endregion




        #region Clear Function
        public void ClearForm()
        {
            // Repopulating both code lists resets them to the placeholder, and the caption goes
            // back to Save so the next click inserts.
            DrpMonth.SelectedIndex = 0;
            YearCombo1.SelectedIndex = 0;
            TextBox1.Text = string.Empty;
            PopulateDOCode(DrpDOCode, "--Select--");
           PopulateDPCode(DrpDPCode, "--Select--");
            Bind2DataGrid();
            btnSave.Text = "Save";
        }
        #endregion

        #region Save,Update,Clear Events
        /// <summary>
        /// Function to save record
        /// </summary>
        public void SaveRecord()
        {
            try
            {
                int month = Convert.ToInt32(DrpMonth.SelectedValue.ToString());
                // List value 0 is stored as month 1. An empty or non-numeric amount makes
                // Convert.ToDecimal throw; the error is shown in ErrorLabel1 and nothing is saved.
                int payM = month + 1;
                if (bz.InsertDetailsOB(DrpDPCode.SelectedValue, DrpDOCode.SelectedValue, payM.ToString(), YearCombo1.SelectedValue,Convert.ToDecimal(TextBox1.Text), Session["TOCode"].ToString()))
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
        /// Function to update record
        /// </summary>
        public void UpdateRecord()
        {
            try
            {
                int month = Convert.ToInt32(DrpMonth.SelectedValue.ToString());
                // Same month shift and amount parsing as SaveRecord.
                int payM = month + 1;
                if (bz.UpdateDetailsOB(DrpDPCode.SelectedValue, DrpDOCode.SelectedValue, payM.ToString(), YearCombo1.SelectedValue, Convert.ToDecimal(TextBox1.Text), Session["TOCode"].ToString()))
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

        /// <summary>
        /// Function to clear the form
        /// </summary>
        protected void btnView_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        protected void btnSave_Click1(object sender, EventArgs e)
        {
           
            lblMessage.Text = null;
            lblMessage1.Text = null;
            try
            {
                // The caption is the only state that tells save from update, and view state keeps
                // it between the Edit click and this one. Any other caption does neither.
                if (btnSave.Text.ToUpper() == "SAVE")
                {
                    SaveRecord();
                }
              
                else if (btnSave.Text.ToUpper() == "UPDATE")
                {
                    UpdateRecord();
                }
                // The form is reset whether the call succeeded or not, so a failed entry must be
                // typed again.
                ClearForm();
                Bind2DataGrid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        #endregion
    }
}
