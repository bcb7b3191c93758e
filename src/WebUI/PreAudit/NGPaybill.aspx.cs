/*
 * Provides a page for entering gross and net pay-bill amounts against a token number, keyed by
 * bas, unit, department, DO code, designation, month and year. On the first request it fills the
 * department, DO code and designation lists from MasterBZ and pre-fills token, gross and net from
 * session values. The Save/Update button's caption decides whether NGPayBillBZ inserts or updates,
 * and the grid is then re-read with the same seven selectors. Grid Edit copies a row's labels into
 * the text boxes and switches the caption to Update, Delete removes a row by token number, and
 * Clear switches the caption back to Save. Exceptions in the handlers are shown in ErrorLabel2
 * instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.PreAuditBZ;


namespace bravoDor.WebUI.PreAudit
{
	public class NGPaybill : System.Web.UI.Page
	{
		/// <summary>
		/// Business object for pay-bill rows; each handler creates a fresh instance before using
		/// it, because a new page object serves every request.
		/// </summary>
		NGPayBillBZ ngbz;

		protected HtmlForm NGPayBill;
		protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
		protected bravoDor.WebUI.UserControls.volume Volume1;
		protected Label lblFormTitle;
		protected Label lblBasNo;
		protected DropDownList drpBasNo;
		protected Label lblUnitNo;
		protected DropDownList drpUnitNo;
		protected Label lbldesig;
		protected DropDownList cbodesig;
		protected Label lbldept;
		protected DropDownList cbodept;
		protected Label lbldocode;
		protected DropDownList cbodocode;
		protected Label lblTokenNo;
		protected TextBox txttokenno;
		protected Label lblmonth;
		protected bravoDor.WebUI.UserControls.MonthCombo MonthCombo1;
		protected Label lblyear;
		protected bravoDor.WebUI.UserControls.YearCombo YearCombo1;
		protected Label lblGross;
		protected TextBox txtgross;
		protected RegularExpressionValidator grsvalidator;
		protected Label lblNet;
		protected TextBox txtnet;
		protected RegularExpressionValidator netvalidator;
		protected Label lblslo;
		protected TextBox txtslo;
		protected Button btnAddNew;
		protected Button btnClear;
		protected DataGrid dgItems;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel2;
		protected bravoDor.WebUI.UserControls.Footer Footer1;
	
		#region PageLoad Events
		/// <summary>
		/// Filling the lists only on the first request keeps the user's selections on postbacks,
		/// since rebinding would reset them.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!Page.IsPostBack)
			{
				//while Loading the Page for first time the Ddls are loaded with the binddept() and other Binds
				BindDept();
				BindDOCODE();
				BindDesig();

				// Convert.ToString turns a missing session entry into an empty string, so the
				// boxes start blank instead of throwing.
				txttokenno.Text=Convert.ToString(Session["tokenno"]);
				txtgross.Text=Convert.ToString(Session["GrossAmt"]);
				txtnet.Text=Convert.ToString(Session["BillAmt"]);
			}
		}
		#endregion

        #region Web Form Designer generated code
        /// <summary>
        /// Grid handlers are attached before base.OnInit so they are in place when postback events
        /// are raised later in the page life cycle.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
            this.dgItems.PageIndexChanged += new DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.dgItems.ItemDataBound += new DataGridItemEventHandler(this.dgItems_ItemDataBound);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Shared by the three Bind methods; each of its Get calls hands back a SqlDataReader that
        /// the caller must close.
        /// </summary>
        MasterBZ bz = new MasterBZ();
        
        /// <summary>
        /// Registered under the fixed key "Message", so if two alerts are registered in one
        /// request, only the first is rendered.
        /// </summary>
        private void MessageAlert(string msg)
        {
			string strScript = "<script>alert('" + msg + "');</script>";
			ClientScript.RegisterStartupScript(this.GetType(),"Message",strScript);
        }
 
        /// <summary>
        /// DataBind reads the whole reader before Close releases it; the list stores DepartmentCode
        /// as the value and shows DepartmentName.
        /// </summary>
        private void BindDept()
        {
            //DropDownList 'Department' binding
            SqlDataReader dr = bz.GetDept();
            cbodept.DataSource = dr;
            cbodept.DataValueField = "DepartmentCode";
            cbodept.DataTextField = "DepartmentName";
            cbodept.DataBind();
            dr.Close();
        }

        private void BindDOCODE()
        {
            //DropDownList 'DOCODE' binding
            SqlDataReader dr = bz.GetDOCODE();
            cbodocode.DataSource = dr;
            cbodocode.DataValueField = "DOCODE";
            cbodocode.DataTextField = "DODESC";
            cbodocode.DataBind();
            dr.Close();
        }

        private void BindDesig()
        {
            //DropDownList 'Designation' binding
            SqlDataReader dr = bz.GetDesig();
            cbodesig.DataSource = dr;
            cbodesig.DataValueField = "Desig_Code";
            cbodesig.DataTextField = "Desig";
            cbodesig.DataBind();
            dr.Close();
        }


		#endregion

        /// <summary>
        /// Used only to screen the concatenated text-box input before any save.
        /// </summary>
        private bravoDor.SystemFrameworks.Security objsec = new bravoDor.SystemFrameworks.Security();
        protected void btnAddNew_Click(object sender, System.EventArgs e)
        {
            ngbz = new NGPayBillBZ();
            // The four text boxes are joined and checked as one string; a rejected string stops
            // the handler before any database call.
            if (!objsec.PreventSqlInjection(txttokenno.Text + txtslo.Text + txtgross.Text + txtnet.Text))
            {
                ErrorLabel2.Visible = true;
                ErrorLabel2.ErrorText = "Enter valid Input";
                return;
            }
            try
            {

                //when the button text is Save then insert the record
                if (btnAddNew.Text == "Save")
                {
                    // Bas and unit are passed as displayed text, while department, DO code and
                    // designation are passed as their codes. An empty or non-numeric token, year
                    // or amount makes Convert throw, and the catch below shows the message.
                    ngbz.AddNGPayBill(drpBasNo.SelectedItem.Text, drpUnitNo.SelectedItem.Text, cbodept.SelectedItem.Value.ToString(), cbodocode.SelectedItem.Value.ToString(), cbodesig.SelectedItem.Value.ToString(), Convert.ToInt64(txttokenno.Text), MonthCombo1.SelectItemText, Convert.ToInt32(YearCombo1.SelectItemText), Convert.ToDecimal(txtgross.Text), Convert.ToDecimal(txtnet.Text), txtslo.Text);
                    BindDataGrid(drpBasNo.SelectedItem.Text, drpUnitNo.SelectedItem.Text, cbodept.SelectedItem.Value.ToString(), cbodocode.SelectedItem.Value.ToString(), cbodesig.SelectedItem.Value.ToString(), MonthCombo1.SelectItemText, YearCombo1.SelectItemText);
                    MessageAlert("Record Saved!");
                    ErrorLabel2.ErrorText = "";
                }
                //when the button text is Update then update the record
                else if (btnAddNew.Text == "Update")
                {
                    // Takes the same argument list as the insert, so the row is identified by the
                    // selectors plus the token number in the text box.
                    ngbz.UpdateGPayBill(drpBasNo.SelectedItem.Text, drpUnitNo.SelectedItem.Text, cbodept.SelectedItem.Value.ToString(), cbodocode.SelectedItem.Value.ToString(), cbodesig.SelectedItem.Value.ToString(), Convert.ToInt64(txttokenno.Text), MonthCombo1.SelectItemText, Convert.ToInt32(YearCombo1.SelectItemText), Convert.ToDecimal(txtgross.Text), Convert.ToDecimal(txtnet.Text), txtslo.Text);
                    BindDataGrid(drpBasNo.SelectedItem.Text, drpUnitNo.SelectedItem.Text, cbodept.SelectedItem.Value.ToString(), cbodocode.SelectedItem.Value.ToString(), cbodesig.SelectedItem.Value.ToString(), MonthCombo1.SelectItemText, YearCombo1.SelectItemText);
                    MessageAlert("Record Saved!");
                    ErrorLabel2.ErrorText = "";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel2.Visible = true;
                ErrorLabel2.ErrorText = ex.Message;
            }
        }

        //to bind datagrid
        private void BindDataGrid(string bas, string unit, string dep, string docode, string desig, string month, string year)
        {
            try
            {
                ngbz = new NGPayBillBZ();
                dgItems.DataSource = ngbz.SelectNGPayBill(bas, unit, dep, docode, desig, month, year);
                dgItems.DataBind();
                // The footer is shown only for an empty result: with 0 items ShowFooter is true,
                // and with 3 items it is false.
                dgItems.ShowFooter = (dgItems.Items.Count > 0) ? false : true;
            }
            catch (Exception ex)
            {
                ErrorLabel2.Visible = true;
                ErrorLabel2.ErrorText = ex.Message;
            }
        }

        //DataGrid ItemCommand Event
        private void dgItems_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            //Check the CommandName of the LinkButton
            try
            {
                // Edit and Delete are the only command names handled; any other command does
                // nothing.
                switch (e.CommandName)
                {
                    //When user press the Edit linkbutton
                    case "Edit":
                        //Bind the Record to the Form control
                        btnAddNew.Text = "Update";
                        // These lookups rely on the grid template having labels with exactly these
                        // IDs; a missing ID gives null and the cast's Text access throws, which
                        // the catch reports.
                        txtgross.Text = ((Label)e.Item.FindControl("lbldggross")).Text;
                        txtnet.Text = ((Label)e.Item.FindControl("lbldgnet")).Text;
                        txttokenno.Text = ((Label)e.Item.FindControl("lbldgtokenno")).Text;
                        txtslo.Text = ((Label)e.Item.FindControl("lbldgslo")).Text;
                        // The grid is rebound so it still shows its rows after the command
                        // postback.
                        BindDataGrid(drpBasNo.SelectedItem.Text, drpUnitNo.SelectedItem.Text, cbodept.SelectedItem.Value.ToString(), cbodocode.SelectedItem.Value.ToString(), cbodesig.SelectedItem.Value.ToString(), MonthCombo1.SelectItemText, YearCombo1.SelectItemText);
                        break;

                    //When the user Press the Delete linkbutton
                    case "Delete":
                        ngbz = new NGPayBillBZ();
                        // The row to delete is identified by the current selectors plus the token
                        // number read from the clicked row's label.
                        ngbz.DeleteNGPayBill(drpBasNo.SelectedItem.Text, drpUnitNo.SelectedItem.Text, cbodept.SelectedItem.Value.ToString(), cbodocode.SelectedItem.Value.ToString(), cbodesig.SelectedItem.Value.ToString(), MonthCombo1.SelectItemText, YearCombo1.SelectItemText, Convert.ToInt64(((Label)e.Item.FindControl("lbldgtokenno")).Text));
                        BindDataGrid(drpBasNo.SelectedItem.Text, drpUnitNo.SelectedItem.Text, cbodept.SelectedItem.Value.ToString(), cbodocode.SelectedItem.Value.ToString(), cbodesig.SelectedItem.Value.ToString(), MonthCombo1.SelectItemText, YearCombo1.SelectItemText);
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel2.Visible = true;
                ErrorLabel2.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Only data rows get the handler, so header and footer rows are skipped; the link is
        /// looked up in the third cell. Because the onclick returns the script's result, a false
        /// return stops the postback and the delete.
        /// </summary>
        private void dgItems_ItemDataBound(object sender, DataGridItemEventArgs e)
        {

            if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item))
            {
                if (((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Text == "Delete")
                {
                    string js = "return fnconfirmation('Are you sure to Delete the Vendor')";
                    ((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", js);
                }
            }
        }

        /// <summary>
        /// Clears only the amounts and the slo text, keeping token and selectors, and returns the
        /// button to insert mode.
        /// </summary>
        protected void btnClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                txtgross.Text = "";
                txtslo.Text = "";
                txtnet.Text = "";
                btnAddNew.Text = "Save";
                ErrorLabel2.ErrorText = "";
            }
            catch (Exception ex)
            {
                ErrorLabel2.Visible = true;
                ErrorLabel2.ErrorText = ex.Message;
            }
        }

        //DataGrid Paging Event
        //Handles changing pages on the DataGrid
        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index must be set before rebinding so DataBind renders that page.
            dgItems.CurrentPageIndex = e.NewPageIndex;
            BindDataGrid(drpBasNo.SelectedItem.Text, drpUnitNo.SelectedItem.Text, cbodept.SelectedItem.Value.ToString(), cbodocode.SelectedItem.Value.ToString(), cbodesig.SelectedItem.Value.ToString(), MonthCombo1.SelectItemText, YearCombo1.SelectItemText);
        }




    }
}
