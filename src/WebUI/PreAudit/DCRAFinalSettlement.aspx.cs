/*
 * Runs a page for recording, editing, searching and deleting final-settlement entries, all tagged
 * "DCRG" and scoped to the treasury code held in Session["TOCode"]. The form's text boxes and
 * combo boxes hold one entry, while the DataGrid lists saved entries. Editing a grid row copies it
 * into the form and flips the save button's caption to "Update", and btnSave_Click uses that
 * caption to pick between insert and update. Dates are typed as dd/MM/yyyy and reordered by
 * FormatGivenDate before each business-layer call. ClearForm returns the form to insert mode and
 * rebinds the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules.PreAuditBZ;
using bravoDor.SystemFrameworks;
using System.Text;
using System.Configuration.Assemblies;


namespace bravoDor.WebUI.PreAudit
{
    public partial class DCRAFinalSettlement : System.Web.UI.Page
    {
        /// <summary>
        /// Used only for the input check that runs before save and delete.
        /// </summary>
        Security sec = new Security();
        /// <summary>
        /// Business-layer object behind every data call on the page, for reads and writes alike.
        /// </summary>
        PreCommonBZ bz = new PreCommonBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid and lists are filled only on the first request. On postback they keep their
            // view-state items, so selections made by the user survive.
            if (!IsPostBack)
            {
                Bind2DataGrid();
                bindDepartment("--Select--");
                BindDDO(drpDDO, "--Select--");
            }
            // Page_Load runs before control events, so this reset happens first and a handler
            // later in the same request can still set a message.
            I1.Visible = false;
            lblMessage.Text = string.Empty;
            lblMessage1.Text = string.Empty;
        }
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs first so the grid handlers are attached during init.
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);
            this.dgItems.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgItems_ItemDataBound);
        }

        #endregion

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // The check runs on all eight text boxes joined into one string, so one bad field
            // blocks the whole save.
            bool ss = sec.PreventSqlInjection(txtTapalNo.Text + txtTapalDate.Text + txtAuthNo.Text + txtAuthDate.Text + txtAmount.Text + txtPPONo.Text + txtDOR.Text + txtTokenNo.Text);
            if (ss == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo();
            dtfi.ShortDatePattern = @"dd/MM/yyyy";
            // Today's date at midnight; the dates typed in are compared against it.
            DateTime nowDat = Convert.ToDateTime(System.DateTime.Today, dtfi);
            // The text box is read as dd/MM/yyyy through dtfi. Text in another layout is either
            // refused with a message or is read with a different meaning.
            DateTime TapDat;
            if (!DateTime.TryParse(txtTapalDate.Text.Trim(), dtfi, System.Globalization.DateTimeStyles.None, out TapDat))
            {
                ErrorAlert("Enter valid Tapal Date");
                return;
            }
            // A tapal date of today passes, because both values are at midnight and only a later
            // date is larger.
            if (TapDat > nowDat)
            {
                ErrorAlert("Tapal Date Cannot Be Greater Than ToDay date");
                return;
            }
            DateTime TapDat1;
            if (!DateTime.TryParse(txtAuthDate.Text.Trim(), dtfi, System.Globalization.DateTimeStyles.None, out TapDat1))
            {
                ErrorAlert("Enter valid Authorization Date");
                return;
            }
            if (TapDat1 > nowDat)
            {
                ErrorAlert("Authorization Date Cannot Be Greater Than ToDay date");
                return;
            }
            lblMessage.Text = null;
            lblMessage1.Text = null;
            try
            {
                // The caption is the only mode flag: dgItems_EditCommand sets "Update" and
                // ClearForm sets "Save".
                if (btnSave.Text.ToUpper() == "SAVE")
                {
                    SaveRecord();
                }
                else if (btnSave.Text.ToUpper() == "UPDATE")
                {
                    UpdateRecord();
                }

                // This runs even when SaveRecord or UpdateRecord reports failure, because both
                // catch their own exceptions, so the form is emptied either way.
                ClearForm();
                Bind2DataGrid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        protected void btnclear_Click(object sender, System.EventArgs e)
        {
            ClearForm();
        }
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            try
            {

                DataSet ds = new DataSet();
                // Filters by the tapal number box only. A missing TOCode session value throws, and
                // the catch shows the message.
                ds = bz.GetDCRAGsearch(txtTapalNo.Text, "DCRG", Session["TOCode"].ToString());
                dgItems.DataSource = ds;
                dgItems.DataBind();
            }
            catch (Exception ex)
            {
                this.lblMessage.Text = ex.Message.ToString();
            }
        }
        protected void btnDelete_Click(object sender, System.EventArgs e)
        {
            bool ss = sec.PreventSqlInjection(txtTapalNo.Text + txtTapalDate.Text + txtAuthNo.Text + txtAuthDate.Text + txtAmount.Text + txtPPONo.Text + txtDOR.Text + txtTokenNo.Text);
            if (ss == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // The record is found by tapal number, the reordered tapal date, PPO number, the
            // "DCRG" tag and the session treasury code. txtTapalDate must be empty or at least ten
            // characters for FormatGivenDate.
            Boolean bol_record_deleted = bz.DELETEDCRAFinal_Settlement(txtTapalNo.Text, FormatGivenDate(txtTapalDate.Text), txtPPONo.Text, "DCRG", Session["TOCode"].ToString());            
            if (bol_record_deleted == true)
            {
                ShowAlert("Deleted Successfully...");
            }
            else
            {
                lblMessage.Text = "Deletion failed...";
            }
            Bind2DataGrid();
            ClearForm();
        }
        private void dgItems_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // Header, footer and pager rows have no lnkDelete link, so only data rows get the
                // confirm prompt.
                if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
                {
                    ((LinkButton)(e.Item.Cells[2].FindControl("lnkDelete"))).Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");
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
            // The grid's own delete link lands here; the keys are read from the row's labels, not
            // from the form.
            if (e.CommandName == "Delete")
            {
                String TapalNo = ((Label)(e.Item.FindControl("TapalNo"))).Text;
                String TapalDate = ((Label)(e.Item.FindControl("TapalDate"))).Text;
                String PPOGPFNo = ((Label)(e.Item.FindControl("PPOGPFNo"))).Text;


                Boolean bol_record_deleted = bz.DELETEDCRAFinal_Settlement(TapalNo, FormatGivenDate(TapalDate), PPOGPFNo, "DCRG", Session["TOCode"].ToString());

                if (bol_record_deleted == true)
                {
                    ShowAlert("Deleted Successfully...");
                }
                else
                {
                    lblMessage.Text = "Deletion failed...";
                }
                Bind2DataGrid();
                ClearForm();
                // ClearForm already resets the caption; this line sets it to "Save" again.
                btnSave.Text = "Save";
            }
        }
        private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                // Fills the form from the row's labels, using the same values SaveRecord stored.
                txtTokenNo.Text = ((Label)(e.Item.FindControl("TokenNo"))).Text;
                txtDOR.Text = ((Label)(e.Item.FindControl("DOR"))).Text;
                drpDDO.SelectedValue = ((Label)(e.Item.FindControl("DDOCode"))).Text;
                txtTapalNo.Text = ((Label)(e.Item.FindControl("TapalNo"))).Text;
                txtTapalDate.Text = ((Label)(e.Item.FindControl("TapalDate"))).Text;
                txtAuthNo.Text = ((Label)(e.Item.FindControl("AGAuthNo"))).Text;
                txtAuthDate.Text = ((Label)(e.Item.FindControl("AGAuthDate"))).Text;
                txtAmount.Text = ((Label)(e.Item.FindControl("Amount"))).Text;
                txtPPONo.Text = ((Label)(e.Item.FindControl("PPOGPFNo"))).Text;
                txtNameDesignation.Text = ((Label)(e.Item.FindControl("Name"))).Text;

                string Des = ((Label)(e.Item.FindControl("Designation"))).Text;
                // The designation label holds "department-designation", as joined in SaveRecord. A
                // value with no '-' makes StrDes[1] throw, and the empty catch below stops the
                // fill at that point.
                string[] StrDes = Des.Split('-');
                Drpdept.SelectedValue = StrDes[0].ToString();
                // The designation list must be rebound for this department before its value can be
                // selected.
                bindDesignation(Drpdept.SelectedValue.ToString(), "--Select--");
                Drpdesignaion.SelectedValue = StrDes[1].ToString();
                
                btnSave.Text = "Update";
                
                #region Textboxes Enablings
                // Token number, tapal number and tapal date are locked while editing; ClearForm
                // unlocks the tapal fields again.
                txtTokenNo.Enabled = false;
                txtTapalDate.Enabled = false;
                txtTapalNo.Enabled = false;
                #endregion                
            }
            catch (Exception)
            {

            }
        }
        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index must be set before rebinding, or the grid shows the old page.
            dgItems.CurrentPageIndex = e.NewPageIndex;
            this.Bind2DataGrid();
        }
        private void ShowAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot end the JavaScript string
            // literal.
            errMessage = errMessage.Replace("'", "\"");        
            StringBuilder stb = new StringBuilder();
            stb.Append("<script language='JavaScript'>\n");
            stb.Append("alert('");
            stb.Append(errMessage);
            stb.Append("');");
            stb.Append("\n </script>");
            // ErrorAlert uses the same type and key, and ClientScript keeps only the first script
            // registered under a key, so at most one alert is shown per request.
            ClientScript.RegisterStartupScript(this.GetType(), "change", stb.ToString());
        }
        /// <summary>
        /// For binding gridview
        /// </summary>
        /// 
        #region Binding

        public void Bind2DataGrid()
        {
            try
            {
                
                // Lists every "DCRG" entry for the session treasury code; paging is handled by the
                // grid.
                dgItems.DataSource = bz.GetDCRAFinal_Settlement("DCRG", Session["TOCode"].ToString());
                dgItems.DataBind();
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }
        /// <summary>
        /// for clearing text boxes
        /// </summary>
        /// 
        public void ClearForm()
        {
            txtTapalNo.Text = string.Empty;
            txtTapalDate.Text = string.Empty;
            txtAuthNo.Text = string.Empty;
            txtAuthDate.Text = string.Empty;
            txtAmount.Text = string.Empty;
            txtNameDesignation.Text = string.Empty;
            txtPPONo.Text = string.Empty;
            txtDOR.Text = string.Empty;


            // Token number stays disabled and keeps its text; only the other text boxes are
            // emptied.
            txtTokenNo.Enabled = false;
            txtTapalNo.Enabled = true;
            txtTapalDate.Enabled = true;
            txtPPONo.Enabled = true;

            btnSave.Text = "Save";
            // Rebinding here means callers that also call Bind2DataGrid afterwards load the grid
            // twice.
            Bind2DataGrid();
            Drpdept.SelectedIndex = 0;
            Drpdept.SelectedIndex = 0;
            // Index -1 clears the designation selection without rebinding its list.
            Drpdesignaion.SelectedIndex = -1;
            BindDDO(drpDDO, "--Select--");
            txtTapalNo.CausesValidation = false;


        }
        /// <summary>
        /// for saving record
        /// </summary>
        /// 
        public void SaveRecord()
        {
            try
            {
                lblMessage.Text = string.Empty;
                lblMessage1.Text = string.Empty;
                // Department and designation are stored together as "dept-desig", which
                // dgItems_EditCommand splits on '-'. Every date goes through FormatGivenDate, and
                // the amount is passed as raw text.
                Boolean bol_record_saved = bz.InsertDCRAFinal_Settlement(drpDDO.SelectedItem.Value, txtTapalNo.Text, FormatGivenDate(txtTapalDate.Text), txtAuthNo.Text,
                FormatGivenDate(txtAuthDate.Text), txtAmount.Text, txtNameDesignation.Text, (Drpdept.SelectedValue) + '-' + (Drpdesignaion.SelectedValue), txtPPONo.Text, FormatGivenDate(txtDOR.Text), "DCRG", Session["TOCode"].ToString());

                // A false return and a thrown exception are reported in different places:
                // lblMessage for false, ErrorLabel1 for an exception.
                if (bol_record_saved == true)
                {
                    this.lblMessage1.Text = "Saved successfully.";
                }
                else
                {
                    this.lblMessage.Text = "Saving failed...";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder stb = new StringBuilder();
            stb.Append("<script language='JavaScript'>\n");
            stb.Append("alert('");
            stb.Append(errMessage);
            stb.Append("');");
            stb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", stb.ToString());
        }

        /// <summary>
        /// For Updating Record
        /// </summary>
        /// 
        public void UpdateRecord()
        {
            try
            {
                // Same argument layout as the insert. Tapal number and date come from the text
                // boxes that edit mode locked, so they still name the row being edited.
                Boolean bol_record_updated = bz.UPDATEDCRAFinal_Settlement(drpDDO.SelectedValue, txtTapalNo.Text, FormatGivenDate(txtTapalDate.Text), txtAuthNo.Text,
                FormatGivenDate(txtAuthDate.Text), txtAmount.Text, txtNameDesignation.Text, (Drpdept.SelectedValue) + '-' + (Drpdesignaion.SelectedValue), txtPPONo.Text, FormatGivenDate(txtDOR.Text), "DCRG", Session["TOCode"].ToString());
                if (bol_record_updated == true)
                {
                    this.lblMessage1.Text = "Updated successfully.";
                }
                else
                {
                    this.lblMessage.Text = "Updation failed...";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// for changing date format
        /// </summary>
        /// <param name="_strDate"></param>
        /// <returns></returns>
        /// 
        private String FormatGivenDate(String _strDate)
        {
            // Whitespace-only input gives "", which is passed through for an empty date.
            if ((_strDate.Trim()).Length > 0)
            {
                // Expects dd/MM/yyyy: characters 3-4 are the month, 0-1 the day and 6-9 the year,
                // so DD/MM/YYYY becomes MM/DD/YYYY. Text shorter than ten characters makes
                // Substring throw ArgumentOutOfRangeException.
                return (_strDate.Substring(3, 2) + '/' + _strDate.Substring(0, 2) + '/' + _strDate.Substring(6, 4));
            }
            else
            {
                return "";
            }
        }
        #endregion "Grid functions"
        #region"Binding Dept and Desgi"
        public void bindDesignation(String Dept, string StartingText)
        {
            ListItem li1 = new ListItem("--Select--", "");
            DataSet ds = bz.GetDesignationCodeMas(Dept);
            this.Drpdesignaion.DataSource = ds;
            this.Drpdesignaion.DataValueField = "DesigCode";
            this.Drpdesignaion.DataTextField = "Designation";
            Drpdesignaion.DataBind();
            // The placeholder goes in at index 0 after binding, so DataBind does not remove it.
            Drpdesignaion.Items.Insert(0, StartingText);
            Drpdesignaion.SelectedIndex = 0;
            // Sets the value of the placeholder item just inserted, so "--Select--" posts as "-1".
            Drpdesignaion.SelectedItem.Value = "-1";

        }
        public void bindDepartment(string StartingText)
        {
            ListItem li1 = new ListItem("--Select--", "");
            // Departments load once on first request; the designation list fills when a department
            // is chosen.
            DataSet ds = bz.GetAllDepartments();
            this.Drpdept.DataSource = ds;
            this.Drpdept.DataValueField = "DepartmentCode";
            this.Drpdept.DataTextField = "DepartmentName";
            Drpdept.DataBind();
            Drpdept.Items.Insert(0, StartingText);
            Drpdept.SelectedIndex = 0;
            Drpdept.SelectedItem.Value = "-1";

        }
        public void BindDDO(DropDownList ddlList, string StartingText)
        {
            ListItem li1 = new ListItem("--Select--", "");
            DataSet dst = bz.GetDDOCodeMas();

            // The data is always bound to drpDDO, while the placeholder goes into ddlList; the
            // only caller passes drpDDO as ddlList.
            this.drpDDO.DataSource = dst;
            this.drpDDO.DataValueField = "DOCODE";
            this.drpDDO.DataTextField = "DODESC";
            drpDDO.DataBind();
            ddlList.Items.Insert(0, StartingText);
            ddlList.SelectedIndex = 0;
            ddlList.SelectedItem.Value = "-1";
        }
        #endregion
        protected void btnView_Click(object sender, EventArgs e)
        {
        }
        protected void Drpdept_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloading designations resets that list to its placeholder, so any earlier
            // designation choice is lost.
            bindDesignation(Drpdept.SelectedValue.ToString(), "--Select--");
        }
    }
}
