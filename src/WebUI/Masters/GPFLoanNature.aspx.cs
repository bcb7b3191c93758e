/*
 * Maintains GPF loan nature records, each with a code, a description and a percentage field,
 * through one form and a paged DataGrid backed by MasterBZ. The grid's Edit command copies a row
 * into the form, locks the code and description, and sets the Save caption to Update.
 * btnSave_Click then calls either the save rule or the update rule depending on that caption, and
 * ClearFields returns the form to Save mode. Grid Delete removes the row, steps back a page when
 * the last row of a later page is removed, and rebinds. Exceptions reach ErrorLabel1 through
 * ShowErrorMessage, and successful saves and deletes show a browser alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Masters
{
    /// <summary>
    /// Summary description for GPFLoanNature.
    /// </summary>
    public class GPFLoanNature : System.Web.UI.Page
    {
        /// <summary>
        /// Gates btnSave_Click through PreventSqlInjection.
        /// </summary>
        Security sec = new Security();
        /// <summary>
        /// Supplies the loan nature list and performs the save, update and delete calls.
        /// </summary>
        protected bravoDor.BusinessRules.MasterBZ bz = new bravoDor.BusinessRules.MasterBZ();

        protected System.Web.UI.HtmlControls.HtmlForm frmMasterGPFLoanNature;
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblNatureCode;
        protected System.Web.UI.WebControls.TextBox txtNatureCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqDPcode;
        protected System.Web.UI.WebControls.Label lblNatureDesc;
        protected System.Web.UI.WebControls.TextBox txtNatureDesc;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqDescription;

        protected System.Web.UI.WebControls.Label lblAdmPercent;
        protected System.Web.UI.WebControls.TextBox txtAdmPervent;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvAdmPercent;

        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.DataGrid dgrdGPFLoanNature;

        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        #region Page_Load
        /// <summary>
        /// Binds the grid on the first request only. On every request it then hides the error label
        /// and clears lblMessage, before postback handlers run.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (!Page.IsPostBack)
                    BindDataGrid();
                ErrorLabel1.Visible = false;
                lblMessage.Text = "";
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
		

        }
        #endregion

        #region Bind DataGrid
        /// <summary>
        /// Reloads all loan natures at the grid's current page index. Its own catch reports any
        /// failure, so callers carry on after it returns.
        /// </summary>
        private void BindDataGrid()
        {
            try
            {
                dgrdGPFLoanNature.DataSource = bz.GetGPFLoanNature();
                dgrdGPFLoanNature.DataBind();
            }
            catch(Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }
        #endregion 

        #region Error Message (Show)
        /// <summary>
        /// Every catch block on this page reports through this method.
        /// </summary>
        private void ShowErrorMessage(string errMessage)
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = errMessage;
        }
        #endregion 

        #region OnInit
        /// <summary>
        /// The grid handlers are attached in InitializeComponent, before base.OnInit, so they are
        /// in place for this request's grid events.
        /// </summary>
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
            this.dgrdGPFLoanNature.ItemCommand += new DataGridCommandEventHandler(this.dgrdGPFLoanNature_ItemCommand);
            this.dgrdGPFLoanNature.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdGPFLoanNature_PageIndexChanged);
            this.dgrdGPFLoanNature.ItemDataBound += new DataGridItemEventHandler(dgrdGPFLoanNature_ItemDataBound);
        }
        #endregion

        #region dgrdGPFLoanNature_PageIndexChanged
        /// <summary>
        /// Sets the requested page and then rebinds, because the grid shows a new page only after
        /// DataBind.
        /// </summary>
        private void dgrdGPFLoanNature_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            try
            {
                dgrdGPFLoanNature.CurrentPageIndex = e.NewPageIndex;
                BindDataGrid();
            }
            catch(Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }
        #endregion 

        #region btnSave Click
        /// <summary>
        /// Checks all three inputs joined into one string and stops with 'Enter valid Input' when
        /// PreventSqlInjection returns false.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            if (sec.PreventSqlInjection(txtAdmPervent.Text + txtNatureCode.Text + txtNatureDesc.Text ) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // The caption is compared case-sensitively. 'Save' inserts and shows an alert;
                // 'Update' updates without one. Only an exception from these calls skips the clear
                // and rebind below.
                if(btnSave.Text == "Save")
                {
                    bz.SaveGPFLoanNature(txtNatureCode.Text,txtNatureDesc.Text,txtAdmPervent.Text);
                    ShowAlert("Saved Successfully...");
                }
                else if(btnSave.Text == "Update")
                {
                    bz.GPFLoanNatureUpt(txtNatureCode.Text,txtNatureDesc.Text,txtAdmPervent.Text);
                }
                ClearFields();
                BindDataGrid();
            }
            catch(Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
            
        }
        #endregion 

        #region Clear All Fields
        /// <summary>
        /// Returns the form to insert mode: blank fields, the Save caption, and the code and
        /// description boxes editable again after an Edit locked them.
        /// </summary>
        private void ClearFields()
        {
            txtNatureCode.Text = "";
            txtNatureDesc.Text = "";
            txtAdmPervent.Text = "";
            btnSave.Text = "Save";
            txtNatureCode.Enabled = true;
            txtNatureDesc.Enabled = true;
        }
        #endregion 

        #region Show Alert Message
        /// <summary>
        /// Emits a startup alert. Apostrophes become double quotes so they cannot close the
        /// single-quoted argument. With the fixed key 'change', only the first alert registered in
        /// a request is emitted.
        /// </summary>
        private void ShowAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'","\"");

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(),"change", sb.ToString());
        }
        #endregion

        #region ItemCommand Event
        private void dgrdGPFLoanNature_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                // Command names are upper-cased, so 'Edit' or 'Delete' match in any case.
                switch (e.CommandName.ToUpper())
                {
                    #region Edit
                    case "EDIT":
                    {
                        // Labels are looked up inside cells 0 to 2 of the clicked row. A missing
                        // label throws, and the catch below reports it.
                        txtNatureCode.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblNatureCode")).Text;
                        txtNatureDesc.Text = ((Label)e.Item.Cells[1].FindControl("dgrdlblNatureDesc")).Text;
                        txtAdmPervent.Text = ((Label)e.Item.Cells[2].FindControl("dgrdlblAdmPercent")).Text;
                        btnSave.Text = "Update";
                        // Only the percentage stays editable, so the code still identifies the row
                        // for GPFLoanNatureUpt.
                        txtNatureCode.Enabled = false;
                        txtNatureDesc.Enabled = false;
                    }
                        break;
                        #endregion 

                    #region Delete
                    case "DELETE":
                    {
                        // The code comes from the clicked row's own label, not from the form.
                        string strNatureCode = ((Label)e.Item.Cells[0].FindControl("dgrdlblNatureCode")).Text;
                        bz.DeleteGPFLoanNature(strNatureCode);
                        // Items.Count still holds the rows shown before the delete. Example: on
                        // the second page (index 1) with one row, deleting that row moves the
                        // index to 0, so the rebind does not land on an empty page.
                        if (dgrdGPFLoanNature.Items.Count == 1 && dgrdGPFLoanNature.CurrentPageIndex > 0)
                            dgrdGPFLoanNature.CurrentPageIndex--;
                        ShowAlert("Deleted Successfully...");
                        BindDataGrid();
                    }
                        break;
                        #endregion 

                    // Any other command name falls through without action.
                    default:
                        break;

                }

            }
            catch(Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }
        #endregion 

        #region dgrdGPFLoanNature_ItemDataBound
        /// <summary>
        /// Attaches the delete confirmation to the link in cell 3 of each data row. When
        /// fnconfirmation returns false, the postback is cancelled.
        /// </summary>
        private void dgrdGPFLoanNature_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                if((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
                {
                    ((LinkButton)e.Item.Cells[3].FindControl("lnkDelete")).Attributes.Add("onclick","return fnconfirmation('Are you sure to delete this record...');");
                }
            }
            catch(Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }
        #endregion 

        #region btnCancel_Click
        /// <summary>
        /// Returns to insert mode without rebinding the grid.
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearFields();
        }
        #endregion 


    }
}
