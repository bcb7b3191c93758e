/*
 * Keeps an employee's service history, one row per post held, in a grid, and lets the user add,
 * edit and delete posts. The grid is loaded by employee id and suffix through BindDataGrid, which
 * every grid event calls again after its change. The text of btnSave is the page's mode: "Add New"
 * or "Update". Edit sets it to "Update" and cancel sets it back to "Add New". btnSave_Click reads
 * that text to decide whether a new post number is generated. Page_Load does no work, so the grid
 * stays empty until a handler binds it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules.PreAuditBZ;
namespace bravoDor.WebUI.PreAudit
{
    /// <summary>
    /// Page name : ServiceDetails.aspx
    /// Namespace : bravoDor.WebUI.PreAudit
    /// Purpose : To save and edit the service details
    /// </summary>
    public partial class ServiceDetails : System.Web.UI.Page
    {
        #region Variable Declaration

        /// <summary>
        /// Description : Object to access businessrules layer
        /// </summary>
        clsServiceDetailsBZ _objService;
        /// <summary>
        /// Created only inside btnSave_Click, where it issues the next post number for a new row.
        /// </summary>
        clsAutoGenerationBZ _objAuto;
        /// <summary>
        /// Used only in btnSave_Click to screen the combined text fields before anything is
        /// written.
        /// </summary>
        bravoDor.SystemFrameworks.Security sec = new bravoDor.SystemFrameworks.Security();
        #endregion


        #region Events

        /// <summary>
        /// Description :  This event is raised when the page is loaded.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {

        }
        #endregion

        #region Web Form Designer generated code

        /// <summary>
        /// Description :  This event is raised when the page is initialized.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Attaching the grid handlers during Init means grid events raised later in a postback
            // reach them.
            base.OnInit(e);
        }

        /// <summary>
        /// Description :  This method is used to initialize the componenet.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgrdService.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdService_ItemCommand);
            this.dgrdService.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdService_PageIndexChanged);
            this.dgrdService.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdService_ItemDataBound);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Description : This method is used to bind data.
        /// </summary>
        /// <param name="m_idno"></param>
        /// <param name="m_idsuffix"></param>
        public void BindDataGrid(string m_idno, string m_idsuffix)
        {
            try
            {
                // A fresh business object is made on each bind, so no state from an earlier call
                // is reused.
                _objService = new clsServiceDetailsBZ();
                dgrdService.DataSource = _objService.SelectService(m_idno, m_idsuffix);
                // Items.Count counts only the rows of the current page. It is 0 only when the
                // query returned nothing.
                dgrdService.DataBind();
                //Show footer if no records found
                dgrdService.ShowFooter = (dgrdService.Items.Count > 0 ? false : true);
            }
            catch (Exception ex)
            {
                // Any failure in the query or the bind is shown in the error label instead of
                // ending the request.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Description : This method is used to clear data.
        /// </summary>
        public void ClearDatas()
        {
            try
            {
                // The employee id, suffix, order date and session choices keep their values here.
                // This lets the next entry be made for the same employee.
                txtPostNo.Text = "";
                txtPostName.Text = "";
                txtFromDate.Text = "";
                txtTodate.Text = "";
                txtPlace.Text = "";
                txtOrderNo.Text = "";
                txtSubstance.Text = "";
                txtBasicPay.Text = "";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Description :  This method is used to handle the cancel button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnCance_Click(object sender, EventArgs e)
        {
            try
            {
                // Undoes the lock that Edit puts on the employee id. Resetting the button text
                // returns btnSave to insert mode.
                txtEmpIdNo.Enabled = true;
                btnSave.Text = "Add New";
                ClearDatas();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        private void AutoFill_IdSuffix(object sender, EventArgs e)
        {
            // Copies the id and the selected suffix from the embedded PersonalDetails control,
            // then loads that employee's posts. It throws if no suffix item is selected.
            txtEmpIdNo.Text = ((TextBox)PersonalDetails1.FindControl("txtEMPIDNo")).Text;
            string m_strSuffix = ((DropDownList)PersonalDetails1.FindControl("drpEMPSuffix")).SelectedItem.Text;
            txtEMPSuffix.Text = m_strSuffix;
            BindDataGrid(txtEmpIdNo.Text, m_strSuffix);
        }
        private void MessageAlert(string msg)
        {
            string strScript = "<script>alert('" + msg + "');</script>";
            // With the same type and key "Message", only the first script registered in a request
            // is rendered.
            ClientScript.RegisterStartupScript(this.GetType(), "Message", strScript);
        }

        /// <summary>
        /// Description :  This method is used to handle the item command.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void dgrdService_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    // Edit loads the row's labels into the inputs. The post number carried into
                    // txtPostNo becomes the key that the Update path of btnSave_Click writes back.
                    case "Edit":
                        {
                            btnSave.Text = "Update";
                            // The employee id is locked so an edited post cannot be moved to
                            // another employee.
                            txtEmpIdNo.Enabled = false;
                            txtPostNo.Text = ((Label)e.Item.FindControl("lbldPostNo")).Text;
                            txtPostName.Text = ((Label)e.Item.FindControl("lbldPostName")).Text;
                            txtFromDate.Text = ((Label)e.Item.FindControl("lbldFromDate")).Text;
                            txtTodate.Text = ((Label)e.Item.FindControl("lbldToDate")).Text;
                            txtPlace.Text = ((Label)e.Item.FindControl("lbldPlace")).Text;
                            txtOrderNo.Text = ((Label)e.Item.FindControl("lbldOrderNo")).Text;
                            txtOrderDate.Text = ((Label)e.Item.FindControl("lbldOrderDate")).Text;
                            txtSubstance.Text = ((Label)e.Item.FindControl("lbldSubstance")).Text;
                            txtBasicPay.Text = ((Label)e.Item.FindControl("lbldBasicPay")).Text;
                            string m_strFromSession = ((Label)e.Item.FindControl("lbldFromSession")).Text;
                            string m_strTOSession = ((Label)e.Item.FindControl("lbldToSession")).Text;
                            // FindByText needs the label's text to match a session item's text
                            // exactly.
                            ddlFromSession.SelectedIndex = ddlFromSession.Items.IndexOf(ddlFromSession.Items.FindByText(m_strFromSession));
                            ddlToSession.SelectedIndex = ddlToSession.Items.IndexOf(ddlToSession.Items.FindByText(m_strTOSession));
                            // Rebinding keeps the grid filled, because Page_Load never binds it on
                            // postback.
                            BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                            break;
                        }

                    case "Delete":
                        {
                            _objService = new clsServiceDetailsBZ();
                            // A row is identified by employee id, suffix and post number together.
                            // The id and suffix come from the text boxes, not from the row.
                            _objService.DeleteService(txtEmpIdNo.Text, txtEMPSuffix.Text, ((Label)e.Item.FindControl("lbldPostNo")).Text);
                            BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                            break;
                        }

                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Description :  This method is used to handle the item data bind.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgrdService_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            try
            {
                // Header, footer and pager rows carry no delete link, so only data rows are
                // checked.
                if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                    if (((LinkButton)e.Item.Cells[7].FindControl("lnkDelete")).Text == "Delete")
                    {
                        // The onclick returns whatever fnconfirmation returns. A false result
                        // stops the link's postback, so the delete command is never raised.
                        string strConformation = "return fnconfirmation('Are you sure to Delete the Vendor')";
                        ((LinkButton)e.Item.Cells[7].FindControl("lnkDelete")).Attributes.Add("onclick", strConformation);
                    }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one writes the error straight into the response.
                Response.Write(ex.Message);
            }

        }
        private string FormatGivenDate(string _strDate)
        {

            // Empty or blank input gives "", which the Add methods receive in place of a date.
            if (_strDate.Trim().Length > 0)
            {
                // Reorders the fixed positions dd?mm?yyyy into mm/dd/yyyy. Characters 3-4 come
                // first, then 0-1, then 6-9. The separators at positions 2 and 5 are not checked.
                // Input shorter than 10 characters throws ArgumentOutOfRangeException, which the
                // catch in btnSave_Click shows in the error label.
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);

            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Description :  This method is used to handle the submit button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Dates and session choices are not part of this check. When it fails, nothing is
            // saved and the grid is left as it was.
            if (!(sec.PreventSqlInjection(txtBasicPay.Text + txtEmpIdNo.Text + txtEMPSuffix.Text + txtOrderNo.Text + txtPlace.Text + txtPostName.Text + txtPostNo.Text + txtSubstance.Text)))
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                _objService = new clsServiceDetailsBZ();
                _objAuto = new clsAutoGenerationBZ();
                // The button text, kept in view state across postbacks, picks the branch. Any
                // other text saves nothing.
                if (btnSave.Text == "Add New")
                {
                    // An empty To date sends the row through the method that takes no To date or
                    // To session.
                    if (txtTodate.Text != "")
                    {
                        // The generated number is written back to txtPostNo before the insert, so
                        // the stored row and the text box show the same post number.
                        txtPostNo.Text = _objAuto.GeneratePostNo(txtEmpIdNo.Text, txtEMPSuffix.Text).ToString();
                        _objService.AddService(txtEmpIdNo.Text, txtEMPSuffix.Text, txtPostNo.Text, txtPostName.Text, FormatGivenDate(txtFromDate.Text), ddlFromSession.SelectedItem.Text, FormatGivenDate(txtTodate.Text), ddlToSession.SelectedItem.Text, txtPlace.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), txtSubstance.Text, txtBasicPay.Text);
                        // After the insert, UpdateService is called with the id, suffix and post
                        // name.
                        _objService.UpdateService(txtEmpIdNo.Text, txtEMPSuffix.Text, txtPostName.Text);
                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                        MessageAlert("Record Saved");
                    }
                    else
                    {
                        txtPostNo.Text = _objAuto.GeneratePostNo(txtEmpIdNo.Text, txtEMPSuffix.Text).ToString();
                        _objService.AddServiceWithoutToDate(txtEmpIdNo.Text, txtEMPSuffix.Text, txtPostNo.Text, txtPostName.Text, FormatGivenDate(txtFromDate.Text), ddlFromSession.SelectedItem.Text, txtPlace.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), txtSubstance.Text, txtBasicPay.Text);
                        _objService.UpdateService(txtEmpIdNo.Text, txtEMPSuffix.Text, txtPostName.Text);
                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                        MessageAlert("Record Saved");
                    }
                }
                #region Update
                else if (btnSave.Text == "Update")
                {
                    // This path reuses the post number loaded by Edit and calls the same Add
                    // methods as an insert. It makes no UpdateService call and shows no alert.
                    if (txtTodate.Text != "")
                    {
                        _objService.AddService(txtEmpIdNo.Text, txtEMPSuffix.Text, txtPostNo.Text, txtPostName.Text, FormatGivenDate(txtFromDate.Text), ddlFromSession.SelectedItem.Text, FormatGivenDate(txtTodate.Text), ddlToSession.SelectedItem.Text, txtPlace.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), txtSubstance.Text, txtBasicPay.Text);
                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                    }
                    else
                    {
                        _objService.AddServiceWithoutToDate(txtEmpIdNo.Text, txtEMPSuffix.Text, txtPostNo.Text, txtPostName.Text, FormatGivenDate(txtFromDate.Text), ddlFromSession.SelectedItem.Text, txtPlace.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), txtSubstance.Text, txtBasicPay.Text);
                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // A failure after one business call has run does not undo that call. Whatever was
                // already written stays.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        /// <summary>
        /// Description :  This method is used to  handle the selectedindex changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drpEMPSuffix_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Rebinds using the suffix already in the text box.
                BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Description :  This method is used to handle the page index changed event.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void dgrdService_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The new index must be set before the bind, so that DataBind renders the page the
            // user chose.
            dgrdService.CurrentPageIndex = e.NewPageIndex;
            BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
        }
        #endregion

        protected void txtPostName_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
