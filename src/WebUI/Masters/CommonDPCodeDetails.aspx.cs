/*
 * Maintains a list of common DP codes, each paired with a bill type, through a form above a paged
 * grid, with all data access going through MasterBZ. The first request fills the grid and the
 * bill-type drop-down, and later postbacks rely on view state, rebinding the grid after each save,
 * delete, cancel or page change. Edit on a grid row copies that row into the form and locks the
 * bill type, while Delete removes the row by DP code and bill type after a client-side
 * confirmation. Typed text is screened by Security before saving or searching.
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
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Masters
{
    public partial class CommonDPCodeDetails : System.Web.UI.Page
    {
        #region <Member Variable>
       
        /// <summary>
        /// Business-layer object used for every list, save, delete and lookup call on this page; a
        /// new one is created for each request.
        /// </summary>
        protected MasterBZ bz = new MasterBZ();
        /// <summary>
        /// Screens the typed text before it reaches a save or a search.
        /// </summary>
        Security sec = new Security();
        #endregion

        #region <Page Events>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Binding only on the first request keeps the user's grid page and drop-down
                // choice across postbacks, since both are restored from view state.
                if (!this.Page.IsPostBack)
                {
                    BindDataGrid();
                    BindBillTypeNature();
                }
                ErrorLabel1.Visible = false;// reset the Error Control Message

            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }
        #endregion

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Hooks the grid's command, paging and row-binding events; OnInit calls it before
        /// base.OnInit, so the handlers are in place before the page processes postback events.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgrdCommonDPCode.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdCommonDPCode_ItemCommand);
            this.dgrdCommonDPCode.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdCommonDPCode_PageIndexChanged);
            this.dgrdCommonDPCode.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdCommonDPCode_ItemDataBound);

        }

        #region <User-Defined Methods>
        //Bind DataGrid
        private void BindDataGrid()
        {
            try
            {
                dgrdCommonDPCode.DataSource = bz.GetCommonDPCodeList();
                dgrdCommonDPCode.DataBind();
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }
        //Bind BillType Nature DropDownList
        private void BindBillTypeNature()
        {
            try
            {
                ListItem item = new ListItem("--Select--", "");
                // Each bill nature is shown as text while its bill type is the item value, the
                // same value the grid's dgrdlblBillType label holds when a row is edited.
                drpBillTypeNature.DataSource = bz.GetBillNatureList();
                drpBillTypeNature.DataTextField = "BillNature";
                drpBillTypeNature.DataValueField = "BillType";
                drpBillTypeNature.DataBind();
                // The placeholder with an empty value is inserted only after DataBind, which would
                // otherwise replace the item list.
                drpBillTypeNature.Items.Insert(0, item);

            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }
        #endregion

        #region <Button Click Events>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            ClearFields();
            BindDataGrid();
        }
        // CLear all the Text Field and Drop down Item
        private void ClearFields()
        {
            txtDPCode.Text = "";
            txtDPDescription.Text = "";
            // With no item marked selected, the drop-down falls back to its first item, the
            // "--Select--" placeholder, and the list is unlocked again after an edit.
            drpBillTypeNature.SelectedItem.Selected = false;
            drpBillTypeNature.Enabled = true;
            btnSave.Text = "Save";
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Code and description are checked as one joined string; a rejection shows the message
            // and skips the save.
            if (!sec.PreventSqlInjection(txtDPCode.Text + txtDPDescription.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }

            try
            {
                // The caption is reset before the call, and the same SaveCommonDPCode call runs
                // whether the button read Save or Update; the bill type comes from the selected
                // item's value.
                btnSave.Text = "Save";
                //Save Record
                bz.SaveCommonDPCode(txtDPCode.Text, txtDPDescription.Text,drpBillTypeNature.SelectedItem.Value);
                ShowAlert("Saved Successfully...");

                // Clearing and rebinding happen only after the save returns; an exception skips
                // them and leaves the entered values in the form.
                ClearFields();
                BindDataGrid();
                btnSave.Text = "Save";
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }

        #endregion

        // To set the grid page index by its index
        private void dgrdCommonDPCode_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            try
            {
                // The grid shows the new page only after it is rebound, and the rebind reloads the
                // full list rather than any earlier search result.
                dgrdCommonDPCode.CurrentPageIndex = e.NewPageIndex;
                BindDataGrid();
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }


        /// <summary>
        /// Only data rows carry lnkDelete, so header, footer and pager rows are skipped; the
        /// onclick returns fnconfirmation's result, and a false result stops the link's postback so
        /// the delete never reaches the server.
        /// </summary>
        private void dgrdCommonDPCode_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // ADD ATTRIBUTE FOR DELETE BUTTON IN THE GRID 
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
( (LinkButton)e.Item.Cells[4].FindControl("lnkDelete") ).Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");

                }

            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }


        private void dgrdCommonDPCode_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                string dpCode,billType;

                // Upper-casing the command name lets Edit or Delete match in any letter case;
                // other commands fall through and do nothing.
                switch (e.CommandName.ToUpper())
                {
                    // EDIT MODE 
                    case "EDIT":
                        txtDPCode.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblDPCode")).Text;
                        txtDPDescription.Text = ((Label)e.Item.Cells[1].FindControl("dgrdlblDescription")).Text;
                        // Clearing the current selection first avoids two items being marked
                        // selected, which a DropDownList rejects when it renders.
                        drpBillTypeNature.SelectedItem.Selected = false;
                        // If the row's bill type is not in the list, FindByValue returns null, and
                        // the resulting exception is caught below and shown through
                        // ShowErrorMessage.
                        drpBillTypeNature.Items.FindByValue(((Label)e.Item.Cells[3].FindControl("dgrdlblBillType")).Text).Selected = true;
                        btnSave.Text = "Update";
                        // The bill type stays locked while editing until ClearFields unlocks it.
                        drpBillTypeNature.Enabled = false;
                        break;


                    // Delete MODE
                    case "DELETE":
                        // The DP code and bill type read from the row's labels are the two values
                        // that identify the record to delete.
                        dpCode = ((Label)e.Item.Cells[0].FindControl("dgrdlblDPCode")).Text;
                        billType = ((Label)e.Item.Cells[3].FindControl("dgrdlblBillType")).Text;

                        bz.DeleteCommonDPCode(dpCode, billType);
                        ShowAlert("Deleted Successfully...");
                        BindDataGrid();
                        break;


                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }
        // Show Error Message
        private void ShowErrorMessage(string errMessage)
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = errMessage;


        }
        //Show the Message in Alert
        private void ShowAlert(string errMessage)
        {
            // Single quotes become double quotes so the message can't end the quoted string inside
            // alert('...').
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder msgStr = new System.Text.StringBuilder();
            msgStr.Append("<script language='JavaScript'>\n");
            msgStr.Append("alert('");
            msgStr.Append(errMessage);
            msgStr.Append("');");
            msgStr.Append("\n </script>");
            // Because the key "change" is fixed, a second alert registered for the same request
            // would be ignored.
            ClientScript.RegisterStartupScript(this.GetType(), "change", msgStr.ToString());

        }

        #region <Button Click Events>
        // search  
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtDPCode.Text + txtDPDescription.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Resetting to the first page keeps the grid from pointing past the end of a shorter
            // result.
            dgrdCommonDPCode.SelectedIndex = 0;
            dgrdCommonDPCode.CurrentPageIndex = 0;
            // Only the DP code is passed to the lookup, while the description takes part in the
            // input check alone; DataTable.Load copies every row from the reader into a table the
            // grid can bind to.
            SqlDataReader sdr = bz.GetCommonDPCodeDetail(txtDPCode.Text);
            DataTable dt = new DataTable();
            dt.Load(sdr);
            dgrdCommonDPCode.DataSource = dt;
            dgrdCommonDPCode.DataBind();

        }
        #endregion
    }
}
