/*
 * Maintains vendor records through a form and a paged grid. Search checks the text boxes and then
 * binds the full vendor list without passing any filter. The grid's Edit command copies a row into
 * the boxes, locks the code box and sets the Save caption to "Update". btnSave_Click then chooses
 * between insert and update from that caption, clears the form and rebinds the grid.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Data.SqlTypes;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Masters
{
	public class VendorMaster : System.Web.UI.Page
    {
        MasterBZ bz = new MasterBZ();
        Security sec = new Security();

        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected Label lblcode;
        protected TextBox txtcode;
        protected Label lblname;
        protected TextBox txtname;
        protected Label lbladdress1;
        protected TextBox txtaddress1;
        protected Label lbladdress2;
        protected TextBox txtaddress2;
        protected Label lbladdress3;
        protected TextBox txtaddress3;
        protected Label lblcity;
        protected TextBox txtcity;
        protected Label lblpincode;
        protected TextBox txtpincode;
        protected Label lblMessage;
        protected Button btnSave;
        protected Button btnCancel;
        protected Button btnSearch;
        protected DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        /// <summary>
        /// No data is bound here, so the grid stays empty until Search or Save binds it.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
        }

        #region Web Form Designer generated code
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
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.dgItems.EditCommand += new DataGridCommandEventHandler(this.dgItems_EditCommand);
            this.dgItems.PageIndexChanged += new DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
        }
        #endregion

        public void SaveRecord()
        {
            if (bz.VendorMasterIns(Convert.ToDouble(txtcode.Text),txtname.Text,txtaddress1.Text,txtaddress2.Text,txtaddress3.Text,txtcity.Text,txtpincode.Text ))
            {
                lblMessage.Text = "Saved successfully...";
            }
            else lblMessage.Text = "Saving failed...";
        }
        public void UpdateRecord()
        {
            if (bz.VendorMasterUpt(Convert.ToDouble(txtcode.Text), txtname.Text, txtaddress1.Text, txtaddress2.Text, txtaddress3.Text, txtcity.Text, txtpincode.Text))
            {
                lblMessage.Text = "Updated successfully.";
            }
            else lblMessage.Text = "Updation failed...";
        }
     /// <summary>
     /// Runs only after every text box passes the joined input check.
     /// </summary>
     private void btnSave_Click(object sender, System.EventArgs e)
    {
           if (!sec.PreventSqlInjection(txtaddress1.Text + txtaddress2.Text + txtaddress3.Text + txtcity.Text + txtcode.Text + txtname.Text + txtpincode.Text))
           {
               ErrorLabel1.Visible = true;
               ErrorLabel1.ErrorText = "Enter valid Input";
               return;
           }
            lblMessage.Text = null;
        try
        {
            // The caption, set to "Update" by dgItems_EditCommand and to "Save" otherwise, picks
            // which call runs. Any other caption runs neither and only clears the form.
            if (btnSave.Text.ToUpper()  == "SAVE" ) SaveRecord();
            else if (btnSave.Text.ToUpper()  == "UPDATE" ) UpdateRecord();
            ClearForm();
            txtcode.Enabled = true;
            btnSave.Text ="Save";
            Bind2DataGrid();
        }
        catch(Exception exp)
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = exp.Message;
        }
        
    }
     /// <summary>
     /// The text boxes are only checked here. VendorMasterGet takes no arguments, so the grid
     /// always shows every vendor.
     /// </summary>
     private void btnSearch_Click(object sender, System.EventArgs e)
     {
         if (!sec.PreventSqlInjection(txtaddress1.Text + txtaddress2.Text + txtaddress3.Text + txtcity.Text + txtcode.Text + txtname.Text + txtpincode.Text))
         {
             ErrorLabel1.Visible = true;
             ErrorLabel1.ErrorText = "Enter valid Input";
             return;
         }
        Bind2DataGrid();
    }

    private void Bind2DataGrid()
    {
        dgItems.DataSource =bz.VendorMasterGet ();
        dgItems.DataBind(); 
    }
    /// <summary>
    /// Cells 1 to 7 must match the grid's column order: code, name, three address lines, city and
    /// pincode.
    /// </summary>
    private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
    {
        // The grid renders an empty cell as "&nbsp;", so that text is mapped back to an empty box.
        txtcode.Text = (e.Item.Cells[1].Text == "&nbsp;") ? "" : e.Item.Cells[1].Text;
        txtname.Text = (e.Item.Cells[2].Text == "&nbsp;") ? "" : e.Item.Cells[2].Text;
        txtaddress1.Text = (e.Item.Cells[3].Text == "&nbsp;") ? "" : e.Item.Cells[3].Text;
        txtaddress2.Text = (e.Item.Cells[4].Text == "&nbsp;") ? "" : e.Item.Cells[4].Text;
        txtaddress3.Text = (e.Item.Cells[5].Text == "&nbsp;") ? "" : e.Item.Cells[5].Text;
        txtcity.Text = (e.Item.Cells[6].Text == "&nbsp;") ? "" : e.Item.Cells[6].Text;
        txtpincode.Text = (e.Item.Cells[7].Text == "&nbsp;") ? "" : e.Item.Cells[7].Text;
        // The code box is locked so the update keeps the key that was read from the row.
        txtcode.Enabled = false;
        btnSave.Text ="Update";
    }
    /// <summary>
    /// Returns the form to insert mode without rebinding the grid.
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        ClearForm();
        txtcode.Enabled = true;
        btnSave.Text ="Save";
    }
    private void ClearForm()
    {
        txtcode.Text = null;
        txtname.Text = null;
        txtaddress1.Text = null;
        txtaddress2.Text = null;
        txtaddress3.Text = null;
        txtcity.Text = null;
        txtpincode.Text = null;
    }
    /// <summary>
    /// Sets the new page index and then rebinds the full list so that page is shown.
    /// </summary>
    private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
         dgItems.CurrentPageIndex = e.NewPageIndex;
         Bind2DataGrid();
    }



}
}
