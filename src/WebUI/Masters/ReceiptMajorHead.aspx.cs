/*
 * Maintains receipt major heads, each with a bill type, a major head and four description fields,
 * through one form and a paged DataGrid backed by MasterBZ. Grid Edit copies a row into the six
 * text boxes and sets the Save caption to Update. Grid Delete removes the row using its DataKeys
 * entry. Whatever the caption, btnSave_Click passes all six fields to SaveReceiptMajorHead. Each
 * write rebinds the grid, and every catch sends the exception text through ShowErrorMessage into
 * ErrorLabel1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Masters
{
    public class ReceiptMajorHead : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmReceiptMajorHead;
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblReceiptBillType;
        protected System.Web.UI.WebControls.TextBox txtReceiptBillType;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtDOCode;
        protected System.Web.UI.WebControls.Label lblBilltypehelp;
        protected System.Web.UI.WebControls.Label lblReceiptMajorHead;
        protected System.Web.UI.WebControls.TextBox txtReceiptMajorHead;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqMajorHead;
        protected System.Web.UI.WebControls.Label lblDescr1;
        protected System.Web.UI.WebControls.TextBox txtDescription1;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqDescription;
        protected System.Web.UI.WebControls.Label lblDescr2;
        protected System.Web.UI.WebControls.TextBox txtDescription2;
        protected System.Web.UI.WebControls.Label lblDescr3;
        protected System.Web.UI.WebControls.TextBox txtDescription3;
        protected System.Web.UI.WebControls.Label lblDescr4;
        protected System.Web.UI.WebControls.TextBox txtDescription4;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.DataGrid dgrdReceiptMajorHead;

        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        /// <summary>
        /// Supplies the major head list and performs the save and delete calls.
        /// </summary>
        protected bravoDor.BusinessRules.MasterBZ bz = new bravoDor.BusinessRules.MasterBZ();
        /// <summary>
        /// Gates btnSave_Click through PreventSqlInjection.
        /// </summary>
        private Security sec = new Security();
        
        #region Page Load
        /// <summary>
        /// The label is hidden before binding, so a bind failure that BindDataGrid reports on the
        /// first request stays visible.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
            if (!Page.IsPostBack)
            {
                BindDataGrid();
            }
        }
        #endregion 

        #region OnInit
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.dgrdReceiptMajorHead.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdReceiptMajorHead_ItemCommand);
            this.dgrdReceiptMajorHead.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdReceiptMajorHead_PageIndexChanged);
            this.dgrdReceiptMajorHead.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdReceiptMajorHead_ItemDataBound);
        }
        #endregion 

        #region Bind Datagrid
        /// <summary>
        /// Reloads every major head at the grid's current page index. Its own catch reports
        /// failures, so callers continue after it returns.
        /// </summary>
        private void BindDataGrid()
        {
            try
            {
                dgrdReceiptMajorHead.DataSource = bz.GetReceiptMajorHeadList();
                dgrdReceiptMajorHead.DataBind();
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

        #region ItemCommand Event
        private void dgrdReceiptMajorHead_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                // Command names are upper-cased, so 'Edit' or 'Delete' match in any case. There is
                // no default branch, so other commands do nothing.
                switch(e.CommandName.ToUpper())
                {
                    #region Edit
                    case "EDIT":
                    {
                        // Copies labels from cells 0 to 5 of the clicked row into the matching
                        // boxes. A missing label throws, and the catch below reports it.
                        txtReceiptBillType.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblBillType")).Text;
                        txtReceiptMajorHead.Text = ((Label)e.Item.Cells[1].FindControl("dgrdlblMajorHead")).Text;
                        txtDescription1.Text=((Label)e.Item.Cells[2].FindControl("dgrdlblDescription1")).Text;
                        txtDescription2.Text=((Label)e.Item.Cells[3].FindControl("dgrdlblDescription2")).Text;
                        txtDescription3.Text=((Label)e.Item.Cells[4].FindControl("dgrdlblDescription3")).Text;
                        txtDescription4.Text=((Label)e.Item.Cells[5].FindControl("dgrdlblDescription4")).Text;
                        // Only the caption changes here and no box is locked. btnSave_Click sets
                        // the caption back to Save whatever it was.
                        btnSave.Text = "Update";
                    }
                        break;
                        #endregion 

                    #region Delete

                   
                      case "DELETE":
                        {
                            // DataKeys holds the keys of the rows on the current page, and
                            // ItemIndex counts from the top of that page, so together they select
                            // the clicked row's key.
                            bz.DeleteReceiptMajorHead(dgrdReceiptMajorHead.DataKeys[e.Item.ItemIndex].ToString());
                            ShowAlert("Deleted Successfully...");
                            // Items.Count still reflects the rows shown before the delete.
                            // Example: on page index 2 with one row left, the index drops to 1
                            // before the rebind, so no empty page is shown.
                            if (dgrdReceiptMajorHead.Items.Count == 1 && dgrdReceiptMajorHead.CurrentPageIndex > 0)
                                dgrdReceiptMajorHead.CurrentPageIndex--;
                            BindDataGrid();
                        }
                        break;
                        #endregion 

                }

            }
            catch(Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }
        #endregion 

        #region dgrdReceiptMajorHead_ItemDataBound
        /// <summary>
        /// Attaches the delete confirmation to the link in cell 6 of each data row. When
        /// fnconfirmation returns false, the postback is cancelled.
        /// </summary>
        private void dgrdReceiptMajorHead_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                if((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
                {
                    ((LinkButton)e.Item.Cells[6].FindControl("lnkDelete")).Attributes.Add("onclick","return fnconfirmation('Are you sure to delete this record...');");
                }
            }
            catch(Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }
        #endregion 

        #region PageIndexChanged
        /// <summary>
        /// Sets the requested page and then rebinds, because the grid shows a new page only after
        /// DataBind.
        /// </summary>
        private void dgrdReceiptMajorHead_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            try
            {
                dgrdReceiptMajorHead.CurrentPageIndex = e.NewPageIndex;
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
        /// Restores an empty form with the Save caption. Edit disables no box, so nothing needs
        /// re-enabling.
        /// </summary>
        private void ClearFields()
        {
            txtDescription1.Text = "";
            txtDescription2.Text="";
            txtDescription3.Text="";
            txtDescription4.Text="";
            txtReceiptBillType.Text = "";
            txtReceiptMajorHead.Text = "";
            btnSave.Text = "Save";
        }
        #endregion 

        #region btnCancel Click
        /// <summary>
        /// Drops an edit in progress without rebinding the grid.
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearFields();
        }
        #endregion 

        #region btnSave Click
        /// <summary>
        /// Checks all six inputs joined into one string and stops with 'Enter valid Input' when
        /// PreventSqlInjection returns false.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            if (sec.PreventSqlInjection(txtDescription1.Text + txtDescription2.Text + txtDescription3.Text + txtDescription4.Text + txtReceiptBillType.Text + txtReceiptMajorHead.Text ) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                
                    // The caption is set to Save both before and after the save. If
                    // SaveReceiptMajorHead throws, the alert, clear and rebind are skipped, and
                    // the entered values stay in the form.
                    btnSave.Text="Save";
                    bz.SaveReceiptMajorHead(txtReceiptBillType.Text,txtReceiptMajorHead.Text,txtDescription1.Text,txtDescription2.Text,txtDescription3.Text,txtDescription4.Text);
                    ShowAlert("Saved Successfully...");
                    ClearFields();
                    BindDataGrid();
                    btnSave.Text="Save";
               
            }
            catch(Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }

       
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
    }
}
