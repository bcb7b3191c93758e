/*
 * Maintains education course types, each with a type code, a description and an integer amount,
 * shown in a paged grid. Editing a grid row copies it into the text boxes, locks the type code and
 * changes the Save button caption to "Update". btnSave_Click uses that caption to choose an insert
 * or an update, then clears the form and rebinds the grid. The caption survives postbacks through
 * view state, so it is the page's only record of which mode it is in, and Cancel sets it back to
 * "Save".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Data.SqlTypes;

namespace bravoDor.WebUI.Masters
{
	public class EducationCourseType : System.Web.UI.Page
	{
        Security sec = new Security();
        MasterBZ bz = new MasterBZ();

        protected StripHeader StripHeader1;
        protected Label lblCourseType;
        protected TextBox txtCourseType;
        protected Label lblCourseDesc;
        protected TextBox txtCourseDesc;
        protected Label lblAmount;
        protected TextBox txtAmount;
        protected Label lblMessage;
        protected Button btnSave;
        protected Button btnCancel;
        protected Button btnSearch;
        protected DataGrid dgItems;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        
		protected void Page_Load(object sender, EventArgs e)
		{
            // Hidden at the start of every request, so an error appears only on the postback that
            // set it.
            ErrorLabel1.Visible = false;
		}
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgItems.PageIndexChanged += new DataGridPageChangedEventHandler(dgItems_PageIndexChanged);
            this.dgItems.EditCommand += new DataGridCommandEventHandler(this.dgItems_EditCommand);

        }
        #endregion

        #region Bind Data Grid
        /// <summary>
        /// Each bind fetches the full list again. The grid is bound only after a save, a search or
        /// a page change, not on first load.
        /// </summary>
        private void Bind2DataGrid()
        {
            dgItems.DataSource = bz.EducationCourseTypeGet();
			dgItems.DataBind();
		}

		#endregion


		#region Save 
		public void SaveRecord()
		{
			// Convert.ToInt32 throws on a blank or non-integer amount such as "12.5", and
			// btnSave_Click catches it.
			if(bz.EducationCourseTypeIns(txtCourseType.Text,txtCourseDesc.Text,Convert.ToInt32 (txtAmount.Text)) == true)
				lblMessage.Text = "Saved successfully.";
			else
				lblMessage.Text = "Saving failed...";
		}
		#endregion

		#region Update Record
		public void UpdateRecord()
		{
			// In edit mode the type box is disabled, so the type passed here is the one copied
			// from the grid row.
			if (bz.EducationCourseTypeUpt(txtCourseType.Text,txtCourseDesc.Text,Convert.ToInt32(txtAmount.Text)) == true)
				lblMessage.Text = "Updated successfully.";
			
			else
				lblMessage.Text = "Updation failed...";
		}
		#endregion

		protected void btnSave_Click(object sender, EventArgs e)
		{

            if (sec.PreventSqlInjection(txtAmount.Text + txtCourseDesc.Text + txtCourseType.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
			lblMessage.Text = null;
			try 
			{
				// The comparison ignores case. A caption other than SAVE or UPDATE writes nothing
				// but still clears the form.
				if (btnSave.Text.ToUpper() == "SAVE")
				{	
					SaveRecord();
				}
				else if(btnSave.Text.ToUpper()== "UPDATE")
				{
					UpdateRecord();
					txtCourseType.Enabled = true;
					btnSave.Text = "Save";
				}
				// Runs even when the save reports failure. When an exception is thrown it is
				// skipped, so the input stays in place for correction.
				ClearForm();
				Bind2DataGrid();
			}
			catch(Exception exc)
			{
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText=exc.Message;
			}
		}

		protected void btnSearch_Click(object sender, EventArgs e)
		{

            if (sec.PreventSqlInjection(txtAmount.Text + txtCourseDesc.Text + txtCourseType.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
			Bind2DataGrid();
		}


		private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
		{

			// Empty grid cells render as "&nbsp;", which is mapped back to an empty string.
			txtCourseType.Text = (e.Item.Cells[1].Text=="&nbsp;" ? "" : e.Item.Cells[1].Text);
			// Cells 1 to 3 hold type, description and amount, and cell 0 is not read. Empty cells
			// render as "&nbsp;".
			txtCourseDesc.Text = (e.Item.Cells[2].Text=="&nbsp;" ? "" : e.Item.Cells[2].Text);
			txtAmount.Text = (e.Item.Cells[3].Text=="&nbsp;" ? "" : e.Item.Cells[3].Text) ;
            txtCourseType.Enabled = false;


			btnSave.Text = "Update";
		}

		protected void btnCancel_Click(object sender, EventArgs e)
		{
			ClearForm();
			txtCourseType.Enabled = true;
			btnSave.Text = "Save";
		}

		private void ClearForm()
		{
			txtCourseType.Text = null;
            txtCourseDesc.Text = null;
			txtAmount.Text = null; 
		}

		/// <summary>
		/// The new page index has to be set before rebinding, or the grid shows the old page again.
		/// </summary>
		private void dgItems_PageIndexChanged(Object source, DataGridPageChangedEventArgs e)
		{
            dgItems.CurrentPageIndex = e.NewPageIndex;
			Bind2DataGrid();
		}

	}
}
