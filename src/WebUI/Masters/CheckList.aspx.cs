/*
 * Maintains checklist entries per bill type through a form of description, rules, display, order
 * and stage fields above a paged grid. The grid normally lists every entry from QueryGet.
 * btnSearch narrows it to the chosen bill type, but any page change goes back to the full list.
 * Editing a row copies it into the form, stores its data key in hidval and switches btnSave to
 * "Update". The hidval key then drives both update and delete, while inserts use the selected bill
 * type instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
namespace bravoDor.WebUI.Masters
{
	/// <summary>
	/// Summary description for CheckList.
	/// </summary>
	public class CheckList : System.Web.UI.Page
	{
        protected bravoDor.WebUI.UserControls.StripHeader Stripheader2;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblBilltype;
        protected System.Web.UI.WebControls.DropDownList cboBillType;
        protected System.Web.UI.WebControls.HiddenField hidval;
        protected System.Web.UI.WebControls.Label lblDescr;
        protected System.Web.UI.WebControls.TextBox txtDescr;
        protected System.Web.UI.WebControls.Label lblDescr1;
        protected System.Web.UI.WebControls.TextBox txtDescr1;
        protected System.Web.UI.WebControls.Label lblDescr2;
        protected System.Web.UI.WebControls.TextBox txtDescr2;
        protected System.Web.UI.WebControls.Label lblDescr3;
        protected System.Web.UI.WebControls.TextBox txtDescr3;
        protected System.Web.UI.WebControls.Label lblRules;
        protected System.Web.UI.WebControls.TextBox txtRules;
        protected System.Web.UI.WebControls.Label lbldisplay;
        protected System.Web.UI.WebControls.TextBox txtdisplay;
        protected System.Web.UI.WebControls.Label lblOrders;
        protected System.Web.UI.WebControls.TextBox txtOrders;
        protected System.Web.UI.WebControls.Label lblStage;
        protected System.Web.UI.WebControls.TextBox txtStage;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnDel;
        protected System.Web.UI.WebControls.DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        /// <summary>
        /// Business objects are rebuilt with each page instance and share no state between
        /// requests.
        /// </summary>
        MasterBZ bz = new MasterBZ();
        CounterBZ CBZ = new CounterBZ();
        Security sec = new Security();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorLabel1.Visible = false;
            if (!IsPostBack)
            {
                try
                {
                    // Grid and bill-type list are bound only on the first request, not on
                    // postbacks.
                    Bind2DataGrid();
                    BindBillType();
                }
                catch (Exception ex)
                {
                    ErrorLabel1.ErrorText = ex.Message.ToString();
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
             this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.dgItems.EditCommand+=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);
        }
        /// <summary>
        /// BillType is the value and BillDesc the text. The reader is closed after DataBind has
        /// copied its rows.
        /// </summary>
        private void BindBillType()
        {
            SqlDataReader dr;
            dr = bz.GetBillType();
            cboBillType.DataSource = dr;
            cboBillType.DataValueField = "BillType";
            cboBillType.DataTextField = "BillDesc";
            cboBillType.DataBind();
            dr.Close();
        }
        public void SaveRecord()
        {
            // txtOrders must hold a whole number such as "3". An empty or decimal value makes
            // Convert.ToInt32 throw, and btnSave_Click's catch shows it.
            bool res = bz.QueryIns(cboBillType.SelectedItem.Value, txtDescr.Text, txtDescr1.Text, txtDescr2.Text, txtDescr3.Text, txtRules.Text, Convert.ToInt32(txtOrders.Text), txtdisplay.Text, txtStage.Text);
            if (res)
            {
                lblMessage.Text = "Saved successfully.";
            }
            else
            {
                lblMessage.Text = "Saving failed...";
            }
        }
        public void UpdateRecord()
        {
            // The row is identified by the key in hidval, and no bill type is passed, so an update
            // cannot change it; cboBillType is also disabled while editing. An empty hidval throws
            // here.
            bool res = bz.QueryUpt(Convert.ToInt32(hidval.Value), txtDescr.Text, txtDescr1.Text, txtDescr2.Text, txtDescr3.Text, txtRules.Text, Convert.ToInt32(txtOrders.Text), txtdisplay.Text, txtStage.Text);
            if (res)
            {
                lblMessage.Text = "Updated successfully.";
            }
            else
            {
                lblMessage.Text = "Updation failed...";
            }
        }
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtDescr.Text + txtDescr1.Text + txtDescr2.Text + txtDescr3.Text + txtdisplay.Text + txtOrders.Text + txtRules.Text + txtStage.Text ))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage.Text = "";
            lblMessage1.Text = "";
            try
            {
                // The caption is the mode flag set by dgItems_EditCommand. After an update, the
                // caption and the bill-type list are put back for insert.
                if (btnSave.Text.ToUpper() == "SAVE")
                {
                    SaveRecord();
                }
                else if (btnSave.Text.ToUpper() == "UPDATE")
                {
                    UpdateRecord();
                    btnSave.Text = "Save";
                    cboBillType.Enabled = true;
                }
                // ClearForm leaves hidval as it is, so it still holds the key of the last edited
                // row.
                ClearForm();
                Bind2DataGrid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtDescr.Text + txtDescr1.Text + txtDescr2.Text + txtDescr3.Text + txtdisplay.Text + txtOrders.Text + txtRules.Text + txtStage.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage.Text = "";
            lblMessage1.Text = "";
            // Returning to the first page keeps a shorter result from being shown at a page index
            // it no longer has.
            dgItems.CurrentPageIndex = 0;
            SqlDataReader dr = bz.getChecklist(cboBillType.SelectedItem.Value);
            DataTable dt = new DataTable();
            dt.Load(dr);
            dgItems.DataSource = dt;
            dgItems.DataBind();
        }

        private void Bind2DataGrid()
        {
            // Queried afresh on every call; paging depends on this rather than on a cache.
            dgItems.DataSource = bz.QueryGet();
            dgItems.DataBind();
        }

        private void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            // An empty bound cell renders as "&nbsp;", so it is mapped back to an empty string
            // before the bill-type lookup.
            string strBillType = (e.Item.Cells[1].Text == "&nbsp;") ? "" : e.Item.Cells[1].Text;
            // DataKeys holds the grid's key field for each row on the current page, indexed by
            // ItemIndex, so the key is available without showing it in a cell.
            hidval.Value = dgItems.DataKeys[e.Item.ItemIndex].ToString();

            ListItem selval = cboBillType.Items.FindByValue(strBillType);
            // An unknown bill type gives IndexOf(null), which is -1, so no explicit selection is
            // made.
            cboBillType.SelectedIndex = cboBillType.Items.IndexOf(selval);
            txtDescr.Text = ((Label)e.Item.FindControl("dglblDescr")).Text;
            txtDescr1.Text = ((Label)e.Item.FindControl("dglblDescr1")).Text;
            txtDescr2.Text = ((Label)e.Item.FindControl("dglblDescr2")).Text;
            txtDescr3.Text = ((Label)e.Item.FindControl("dglblDescr3")).Text;
            txtRules.Text = ((Label)e.Item.FindControl("dglblRules")).Text;
            txtOrders.Text = ((Label)e.Item.FindControl("dglblOrders")).Text;
            txtdisplay.Text = ((Label)e.Item.FindControl("dglbldisplay")).Text;
            txtStage.Text = ((Label)e.Item.FindControl("dglblStage")).Text;
            // Locking the bill type matches UpdateRecord, which does not send it.
            cboBillType.Enabled = false;
            btnSave.Text = "Update";
        }
       protected void btnCancel_Click(object sender, System.EventArgs e)
       {
           // Returns to insert mode and reloads the full list. hidval keeps its last key.
           ClearForm();
           cboBillType.Enabled = true;
           btnSave.Text = "Save";
           Bind2DataGrid();
            lblMessage.Text = "";
            lblMessage1.Text = "";
        }
        private void ClearForm()
        {
            // Resets only the visible inputs and the bill-type selection. The caption, the
            // bill-type lock and hidval are left to the callers.
            cboBillType.SelectedIndex = 0;
            txtDescr.Text = ""; txtDescr1.Text = ""; txtDescr2.Text = ""; txtDescr3.Text = "";
            txtRules.Text = ""; txtOrders.Text = ""; txtdisplay.Text = ""; txtStage.Text = "";
        }
        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Re-queries the full list for the new page, even when the grid was showing a search
            // result.
            dgItems.CurrentPageIndex = e.NewPageIndex;
            Bind2DataGrid();
        }
        protected void dgItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            

        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            // With no row edited, hidval is empty, so "0" is sent rather than failing to parse,
            // and CheckDel receives key 0.
            if (hidval.Value == "")
            {
                hidval.Value = "0";
            }

            bool res = CBZ.CheckDel(Convert.ToInt32(hidval.Value));
            if (res)
            {
                // On success only the grid is refreshed; the form and hidval still hold the
                // deleted row's values.
                lblMessage1.Text = "Delete Successfully";
                Bind2DataGrid();
            }
            else
            {
                lblMessage.Text = "Not Deleted";
            }
            
                
            
        }
	}
}
