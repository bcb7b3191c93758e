/*
 * Code-behind for a page that records leave orders for one employee, identified by an ID number
 * and a suffix, and lists that employee's leave records in a paged grid. The add button works in
 * two modes, chosen by its caption. "Add New" goes through LeaveCalculation, which checks and
 * adjusts the leave balances shown in the PersonalDetails1 control, saves them, and then inserts
 * the leave row. "Update" sends the form straight to AddLeave. The grid's Edit command fills the
 * form and switches the button to "Update", and Clear switches it back. Nearly every action ends
 * by rebinding the grid, and errors are shown in ErrorLabel1 rather than thrown.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using bravoDor.BusinessRules.PreAuditBZ;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.WebUI.PreAudit
{
    public partial class LeaveParticulars : System.Web.UI.Page
    {
        /// <summary>
        /// Screens the text of the add button's input fields before anything is saved.
        /// </summary>
        bravoDor.SystemFrameworks.Security objsec = new bravoDor.SystemFrameworks.Security();
        /// <summary>
        /// Each method that needs these business objects assigns a new instance before using it, so
        /// no state carries over between calls or requests.
        /// </summary>
        clsLeaveBZ _objLeave;
        clsPersonal _objPersonal;
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs InitializeComponent before the base initialisation so the grid's command, paging
        /// and binding handlers are attached before postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {                      
            this.dgrdLeave.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdLeave_ItemCommand);
            this.dgrdLeave.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgrdLeave_PageIndexChanged);
            this.dgrdLeave.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdLeave_ItemDataBound);
        }
        #region User_Defined_Functions

        /// <summary>
        /// Rebinds the grid from the two text boxes, not from the sender, so it shows the records
        /// for whatever ID and suffix are currently typed.
        /// </summary>
        private void drpEMPSuffix_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                BindDataGrid(txtEmpIdNo.Text,txtEMPSuffix.Text);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        /// <summary>
        /// Shows a browser alert after the page loads. The text is placed inside single quotes as
        /// it is, and the fixed key "Message" means only one such script is registered per request.
        /// </summary>
        private void Message(string msg)
        {
            string message = "<script>alert('" + msg + "');</script>";
            ClientScript.RegisterStartupScript(this.GetType(), "Message", message);
        }
        /// <summary>
        /// Copies the ID number and the selected suffix text out of PersonalDetails1 into this
        /// page's text boxes, then loads that employee's leave records. The suffix is taken from
        /// SelectedItem, so the dropdown needs a selection or the call throws.
        /// </summary>
        private void AutoFill_IdSuffix(object sender, System.EventArgs e)
        {
            txtEmpIdNo.Text = ((TextBox)PersonalDetails1.FindControl("txtEMPIDNo")).Text;
            string _strIdsuffix = ((DropDownList)PersonalDetails1.FindControl("drpEMPSuffix")).SelectedItem.Text;
            txtEMPSuffix.Text = _strIdsuffix;
            BindDataGrid(txtEmpIdNo.Text, _strIdsuffix);
        }

        /// <summary>
        /// Reloads the grid from SelectLeave each time instead of keeping data between requests.
        /// Paging, editing and deleting all rely on this call to show the current rows.
        /// </summary>
        private void BindDataGrid(string m_idno, string m_idsuffix)
        {
            try
            {
                dgrdLeave.Visible = true;
                _objLeave = new clsLeaveBZ();
                dgrdLeave.DataSource = _objLeave.SelectLeave(m_idno, m_idsuffix);
                dgrdLeave.DataBind();
                // Shows the footer only when the bound page has no rows. For example, an employee
                // with no leave gets an empty grid with its footer visible.
                dgrdLeave.ShowFooter = (dgrdLeave.Items.Count > 0 ? false : true);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        #endregion

        #region Button_Events

        /// <summary>
        /// Hides the grid, re-enables the ID and suffix boxes that Edit disabled, and resets the
        /// button caption so the next click takes the "Add New" path again.
        /// </summary>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                dgrdLeave.Visible =false;
                txtEmpIdNo.Enabled = true;
                txtEMPSuffix.Enabled = true;
                btnAddNew.Text = "Add New";
                txtRemarks.Text = "";
                txtDaysAdmissible.Text = "";
                txtFromDate.Text = "";
                txtOrderDate.Text = "";
                txtOrderNo.Text = "";
                txtPost.Text = "";
                txtStation.Text = "";
                txtToDate.Text = "";
                txtGazettePage.Text = "";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// The listed text boxes are joined into one string and checked in a single call. If the
        /// check fails, nothing is saved and the grid is not rebound.
        /// </summary>
        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            if (!objsec.PreventSqlInjection(txtEmpIdNo.Text + txtEMPSuffix.Text + txtPost.Text + txtStation.Text + txtOrderNo.Text + txtGazettePage.Text + txtDaysAdmissible.Text + txtRemarks.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try

            {

                // The button caption decides the path. Edit sets it to "Update" and Clear sets it
                // back to "Add New"; any other caption does nothing.
                if (btnAddNew.Text == "Add New")
                {
                    // The grid is rebound whether or not LeaveCalculation succeeds. The success
                    // alert appears only when it returns true, and on false the method has already
                    // shown its own alert or error.
                    if (LeaveCalculation())
                        Message("Record Saved");
                    BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                }
                else if (btnAddNew.Text == "Update")
                {
                    // The update path calls AddLeave with the edited values and does not touch the
                    // leave balances in PersonalDetails1.
                    _objLeave = new clsLeaveBZ();
                    _objLeave.AddLeave(txtEmpIdNo.Text, txtEMPSuffix.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), drpKindOfLeave.SelectedItem.Text, txtGazettePage.Text, FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), txtDaysAdmissible.Text, txtPost.Text, txtStation.Text, txtRemarks.Text);
                    Message("Record Updated");
                    BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                }

                
                
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        /// <summary>
        /// Swaps the first two fields of a fixed-width date string, for example "25/12/2023"
        /// becomes "12/25/2023". Characters are taken at fixed positions 0-1, 3-4 and 6-9, so a
        /// non-empty value shorter than ten characters throws ArgumentOutOfRangeException. A blank
        /// or whitespace-only value gives an empty string.
        /// </summary>
        private string FormatGivenDate(string _strDate)
        {
            // Trim is used only for the emptiness test. The substrings are cut from the untrimmed
            // text, so leading spaces shift every position.
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else
            {
                return "";
            }
        }
        #endregion

        #region Event_Handler

        /// <summary>
        /// Handles the grid's row commands. It reads values from labels in the clicked row, so the
        /// item template must contain the lbld... labels named here.
        /// </summary>
        private void dgrdLeave_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    // Fills the form from the clicked row and locks the ID and suffix boxes, so
                    // the following "Update" save applies to the same employee.
                    case "Edit":
                        {
                            btnAddNew.Text = "Update";
                            txtEmpIdNo.Enabled = false;
                            txtEMPSuffix.Enabled = false;
                            txtOrderNo.Text = ((Label)e.Item.FindControl("lbldOrderNo")).Text;
                            txtOrderDate.Text = ((Label)e.Item.FindControl("lbldOrderDate")).Text;
                            // The leave kind is matched by display text. If no dropdown item has
                            // that text, the previous selection is kept.
                            ListItem _kindItem = drpKindOfLeave.Items.FindByText(((Label)e.Item.FindControl("lbldKindOfLeave")).Text);
                            if (_kindItem != null)
                            {
                                drpKindOfLeave.ClearSelection();
                                _kindItem.Selected = true;
                            }
                            txtGazettePage.Text = ((Label)e.Item.FindControl("lbldGazettePage")).Text;
                            // These dates come from the grid labels and are saved later through
                            // FormatGivenDate, so they must be in the same day/month/year layout
                            // that method expects.
                            txtFromDate.Text = ((Label)e.Item.FindControl("lbldGrantedFrom")).Text;
                            txtToDate.Text = ((Label)e.Item.FindControl("lbldGrantedTo")).Text;
                            txtDaysAdmissible.Text = ((Label)e.Item.FindControl("lbldAdmissibleDays")).Text;
                            txtRemarks.Text = ((Label)e.Item.FindControl("lbldRemarks")).Text;
                            txtPost.Text = ((Label)e.Item.FindControl("lbldPost")).Text;
                            txtStation.Text = ((Label)e.Item.FindControl("lbldStation")).Text;
                            BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                            break;
                        }
                    // Deletes by employee and order number. The order number label is converted to
                    // Int16, so a blank, non-numeric or out-of-range value throws and is reported
                    // in ErrorLabel1.
                    case "Delete":
                        {
                            _objLeave = new clsLeaveBZ();
                            _objLeave.DeleteLeave(txtEmpIdNo.Text, txtEMPSuffix.Text, Convert.ToInt16(((Label)e.Item.FindControl("lbldOrderNo")).Text));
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
        #endregion

        /// <summary>
        /// Adds a client-side confirmation to each data row's delete link. Header, footer and pager
        /// rows are skipped because they have no such link.
        /// </summary>
        private void dgrdLeave_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        { 
                 
            try
            {
                if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem ||
                e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item)
                {

                    // The script is added only when the link's caption is exactly "Delete". The
                    // onclick returns fnconfirmation's result, and a false return stops the
                    // postback.
                    if (((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Text == "Delete")
                    {
                        string _confirmation_message = "return fnconfirmation('Are you sure to Delete the Vendor')";
                        ((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", _confirmation_message);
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
        /// For "Prefix" and "Suffix" the days box is forced to "0" and disabled, so those kinds are
        /// saved with zero admissible days. Any other kind re-enables it without changing its
        /// value.
        /// </summary>
        protected void drpKindOfLeave_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (drpKindOfLeave.SelectedItem.Text == "Prefix" || drpKindOfLeave.SelectedItem.Text == "Suffix")
            {
                txtDaysAdmissible.Text = "0";
                lblDaysAdmissible.Enabled = false;
                txtDaysAdmissible.Enabled = false;
            }
            else
            {
                lblDaysAdmissible.Enabled = true;
                txtDaysAdmissible.Enabled = true;

            }
        }

        /// <summary>
        /// Returns true after saving, or when the selected value matches no case, in which case
        /// nothing is saved. It returns false when a balance is short or any step throws, including
        /// an empty balance table or non-numeric day counts.
        /// </summary>
        public bool LeaveCalculation()
        {
            DataTable dt = new DataTable();
            try
            {
                _objPersonal = new clsPersonal();
                _objLeave = new clsLeaveBZ();
                // Availability is read from the stored balances. The amounts that are changed and
                // saved come from the PersonalDetails1 text boxes, so the check and the
                // subtraction can use different sources.
                dt = _objPersonal.AvailableLeave(txtEmpIdNo.Text, txtEMPSuffix.Text);

                /* Leaves */
                int _avail_earned_leave = Convert.ToInt32(dt.Rows[0][0].ToString());
                // The first row's columns are read by position, in the order earned, half-pay,
                // unearned private, unearned medical, extraordinary.
                int _avail_halfpay_leave = Convert.ToInt32(dt.Rows[0][1].ToString());
                int _avail_unearned_private_leave = Convert.ToInt32(dt.Rows[0][2].ToString());
                int _avail_unearned_medical_leave = Convert.ToInt32(dt.Rows[0][3].ToString());
                int _avail_extra_ordinary_leave = Convert.ToInt32(dt.Rows[0][4].ToString());
                //Variables Declaration

                int _updated_earned_leave;
                int _new_earned_leave;

                int _updated_unearned_private_leave;
                int _new_unearned_private_leave;

                int _updated_unearned_medical_leave;
                int _new_unearned_medical_leave;

                int _updated_halfpay_leave;
                int _new_halfpay_leave;

                // Cases branch on the dropdown value, not its text. In each saving case the
                // balance update comes before AddLeave, so if AddLeave throws, the changed balance
                // has already been written.
                switch (drpKindOfLeave.SelectedItem.Value)
                {
                    case "0"://PRIVILEGE
                        {
                            // Example: stored earned balance 30 and 10 days requested passes the
                            // check. A text box value of 30 becomes 20, and that is saved.
                            if (_avail_earned_leave >= Convert.ToInt32(txtDaysAdmissible.Text))
                            {
                                _updated_earned_leave = Convert.ToInt32(((TextBox)PersonalDetails1.FindControl("txtEarnedLEave")).Text);
                                _new_earned_leave = _updated_earned_leave - Convert.ToInt32(txtDaysAdmissible.Text);
                                ((TextBox)PersonalDetails1.FindControl("txtEarnedLEave")).Text = _new_earned_leave.ToString();
                                // UpdateEarnedLeave receives all five balances from
                                // PersonalDetails1, not only the one just changed. Every box must
                                // hold valid text at this point.
                                _objPersonal.UpdateEarnedLeave(((TextBox)PersonalDetails1.FindControl("txtEMPIDNo")).Text, ((DropDownList)PersonalDetails1.FindControl("drpEMPSuffix")).SelectedItem.Text, ((TextBox)PersonalDetails1.FindControl("txtEarnedLEave")).Text, ((TextBox)PersonalDetails1.FindControl("txtHalfPay")).Text, ((TextBox)PersonalDetails1.FindControl("txtUnearnedPrivate")).Text, ((TextBox)PersonalDetails1.FindControl("txtUnearnedMedical")).Text, ((TextBox)PersonalDetails1.FindControl("txtExtraordinary")).Text);
                                _objLeave.AddLeave(txtEmpIdNo.Text, txtEMPSuffix.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), drpKindOfLeave.SelectedItem.Text, txtGazettePage.Text, FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), txtDaysAdmissible.Text, txtPost.Text, txtStation.Text, txtRemarks.Text);
                            }
                            else
                            {
                                MessageAlert("Leave Credit Not Available");
                                return false;
                            }
                            break;
                        }
                    // Unearned private leave has no availability check. The requested days are
                    // added to the running total; for example, 5 plus 7 days gives 12.
                    case "1"://UNEARNED-PRIVILEGE
                        {
                            _updated_unearned_private_leave = Convert.ToInt32(((TextBox)PersonalDetails1.FindControl("txtUnearnedPrivate")).Text);
                            _new_unearned_private_leave = _updated_unearned_private_leave + Convert.ToInt32(txtDaysAdmissible.Text);
                            ((TextBox)PersonalDetails1.FindControl("txtUnearnedPrivate")).Text = _new_unearned_private_leave.ToString();
                            _objPersonal.UpdateEarnedLeave(((TextBox)PersonalDetails1.FindControl("txtEMPIDNo")).Text, ((DropDownList)PersonalDetails1.FindControl("drpEMPSuffix")).SelectedItem.Text, ((TextBox)PersonalDetails1.FindControl("txtEarnedLEave")).Text, ((TextBox)PersonalDetails1.FindControl("txtHalfPay")).Text, ((TextBox)PersonalDetails1.FindControl("txtUnearnedPrivate")).Text, ((TextBox)PersonalDetails1.FindControl("txtUnearnedMedical")).Text, ((TextBox)PersonalDetails1.FindControl("txtExtraordinary")).Text);
                            _objLeave.AddLeave(txtEmpIdNo.Text, txtEMPSuffix.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), drpKindOfLeave.SelectedItem.Text, txtGazettePage.Text, FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), txtDaysAdmissible.Text, txtPost.Text, txtStation.Text, txtRemarks.Text);
                            break;
                        }
                    // Unearned medical leave is accumulated the same way, by adding the requested
                    // days to its total without a check.
                    case "2": //UNEARNED-MEDICAL
                        {
                            _updated_unearned_medical_leave = Convert.ToInt32(((TextBox)PersonalDetails1.FindControl("txtUnearnedMedical")).Text);
                            _new_unearned_medical_leave = _updated_unearned_medical_leave + Convert.ToInt32(txtDaysAdmissible.Text);
                            ((TextBox)PersonalDetails1.FindControl("txtUnearnedMedical")).Text = _new_unearned_medical_leave.ToString();
                            _objPersonal.UpdateEarnedLeave(((TextBox)PersonalDetails1.FindControl("txtEMPIDNo")).Text, ((DropDownList)PersonalDetails1.FindControl("drpEMPSuffix")).SelectedItem.Text, ((TextBox)PersonalDetails1.FindControl("txtEarnedLEave")).Text, ((TextBox)PersonalDetails1.FindControl("txtHalfPay")).Text, ((TextBox)PersonalDetails1.FindControl("txtUnearnedPrivate")).Text, ((TextBox)PersonalDetails1.FindControl("txtUnearnedMedical")).Text, ((TextBox)PersonalDetails1.FindControl("txtExtraordinary")).Text);
                            _objLeave.AddLeave(txtEmpIdNo.Text, txtEMPSuffix.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), drpKindOfLeave.SelectedItem.Text, txtGazettePage.Text, FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), txtDaysAdmissible.Text, txtPost.Text, txtStation.Text, txtRemarks.Text);
                            break;
                        }
                    // Half-pay leave is checked against the stored half-pay balance, then
                    // subtracted from the half-pay text box.
                    case "3": //HALF-PAY UNDER 2/3
                        {
                            if (_avail_halfpay_leave >= Convert.ToInt32(txtDaysAdmissible.Text))
                            {
                                _updated_halfpay_leave = Convert.ToInt32(((TextBox)PersonalDetails1.FindControl("txtHalfPay")).Text);
                                _new_halfpay_leave = _updated_halfpay_leave - Convert.ToInt32(txtDaysAdmissible.Text);
                                ((TextBox)PersonalDetails1.FindControl("txtHalfPay")).Text = _new_halfpay_leave.ToString();
                                _objPersonal.UpdateEarnedLeave(((TextBox)PersonalDetails1.FindControl("txtEMPIDNo")).Text, ((DropDownList)PersonalDetails1.FindControl("drpEMPSuffix")).SelectedItem.Text, ((TextBox)PersonalDetails1.FindControl("txtEarnedLEave")).Text, ((TextBox)PersonalDetails1.FindControl("txtHalfPay")).Text, ((TextBox)PersonalDetails1.FindControl("txtUnearnedPrivate")).Text, ((TextBox)PersonalDetails1.FindControl("txtUnearnedMedical")).Text, ((TextBox)PersonalDetails1.FindControl("txtExtraordinary")).Text);
                                _objLeave.AddLeave(txtEmpIdNo.Text, txtEMPSuffix.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), drpKindOfLeave.SelectedItem.Text, txtGazettePage.Text, FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), txtDaysAdmissible.Text, txtPost.Text, txtStation.Text, txtRemarks.Text);
                            }
                            else
                            {
                                MessageAlert("Leave Credit Not Available");
                                return false;
                            }
                            break;
                        }
                    // This case checks and reduces the half-pay balance by the full requested
                    // days, in the same way as the case above.
                    case "4": //FULL-PAY
                        {
                            if (_avail_halfpay_leave >= Convert.ToInt32(txtDaysAdmissible.Text))
                            {
                                _updated_halfpay_leave = Convert.ToInt32(((TextBox)PersonalDetails1.FindControl("txtHalfPay")).Text);
                                _new_halfpay_leave = _updated_halfpay_leave - Convert.ToInt32(txtDaysAdmissible.Text);
                                ((TextBox)PersonalDetails1.FindControl("txtHalfPay")).Text = _new_halfpay_leave.ToString();
                                _objPersonal.UpdateEarnedLeave(((TextBox)PersonalDetails1.FindControl("txtEMPIDNo")).Text, ((DropDownList)PersonalDetails1.FindControl("drpEMPSuffix")).SelectedItem.Text, ((TextBox)PersonalDetails1.FindControl("txtEarnedLEave")).Text, ((TextBox)PersonalDetails1.FindControl("txtHalfPay")).Text, ((TextBox)PersonalDetails1.FindControl("txtUnearnedPrivate")).Text, ((TextBox)PersonalDetails1.FindControl("txtUnearnedMedical")).Text, ((TextBox)PersonalDetails1.FindControl("txtExtraordinary")).Text);
                                _objLeave.AddLeave(txtEmpIdNo.Text, txtEMPSuffix.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), drpKindOfLeave.SelectedItem.Text, txtGazettePage.Text, FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), txtDaysAdmissible.Text, txtPost.Text, txtStation.Text, txtRemarks.Text);

                            }
                            else
                            {
                                MessageAlert("Leave Credit Not Available");
                                return false;
                            }
                            break;
                        }
                    // Adds the requested days to the extraordinary total and removes one tenth of
                    // them, rounded down by integer division, from the earned balance. For
                    // example, 25 days adds 25 to extraordinary and takes 2 from earned. There is
                    // no availability check, so earned can go below zero.
                    case "5"://Extra-Ordinary
                        {
                            /*Privilege*/
                            int _upd_earned = Convert.ToInt32(((TextBox)PersonalDetails1.FindControl("txtEarnedLEave")).Text);

                            /*Extra-Ordinary*/
                            int _upd_extra = Convert.ToInt32(((TextBox)PersonalDetails1.FindControl("txtExtraordinary")).Text);

                            /*10*/

                            int _one_ten = Convert.ToInt16(txtDaysAdmissible.Text) / 10;


                            // The one-tenth figure is parsed as Int16, so day counts above 32767
                            // throw here even though the other conversions accept larger values.
                            int _new_extra = _upd_extra + Convert.ToInt32(txtDaysAdmissible.Text);

                            int _new_earned = _upd_earned - _one_ten;

                            ((TextBox)PersonalDetails1.FindControl("txtExtraordinary")).Text = _new_extra.ToString();
                            ((TextBox)PersonalDetails1.FindControl("txtEarnedLEave")).Text = _new_earned.ToString();
                            _objPersonal.UpdateEarnedLeave(((TextBox)PersonalDetails1.FindControl("txtEMPIDNo")).Text, ((DropDownList)PersonalDetails1.FindControl("drpEMPSuffix")).SelectedItem.Text, ((TextBox)PersonalDetails1.FindControl("txtEarnedLEave")).Text, ((TextBox)PersonalDetails1.FindControl("txtHalfPay")).Text, ((TextBox)PersonalDetails1.FindControl("txtUnearnedPrivate")).Text, ((TextBox)PersonalDetails1.FindControl("txtUnearnedMedical")).Text, ((TextBox)PersonalDetails1.FindControl("txtExtraordinary")).Text);
                            _objLeave.AddLeave(txtEmpIdNo.Text, txtEMPSuffix.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), drpKindOfLeave.SelectedItem.Text, txtGazettePage.Text, FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), txtDaysAdmissible.Text, txtPost.Text, txtStation.Text, txtRemarks.Text);
                            break;
                        }

                    // These two kinds only insert the leave row and leave every balance unchanged.
                    case "6": //EOL
                        {
                            _objLeave.AddLeave(txtEmpIdNo.Text, txtEMPSuffix.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), drpKindOfLeave.SelectedItem.Text, txtGazettePage.Text, FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), txtDaysAdmissible.Text, txtPost.Text, txtStation.Text, txtRemarks.Text);
                            break;

                        }
                    case "7": //In-Lieu
                        {
                            _objLeave.AddLeave(txtEmpIdNo.Text, txtEMPSuffix.Text, txtOrderNo.Text, FormatGivenDate(txtOrderDate.Text), drpKindOfLeave.SelectedItem.Text, txtGazettePage.Text, FormatGivenDate(txtFromDate.Text), FormatGivenDate(txtToDate.Text), txtDaysAdmissible.Text, txtPost.Text, txtStation.Text, txtRemarks.Text);
                            break;
                        }
                    
                                    

                }
                // Reached after any case completes, or when no case matches.
                return true;
              
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return false;
            }

        }


        /// <summary>
        /// DataGrid paging only changes the page index, so the grid is rebound with the same
        /// employee for the new page to show.
        /// </summary>
        private void dgrdLeave_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgrdLeave.CurrentPageIndex = e.NewPageIndex;
            BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
        }
        /// <summary>
        /// Turns single quotes into double quotes so the text cannot end the single-quoted alert
        /// string. The key "change" is separate from Message's key, so both alerts can be
        /// registered in the same request.
        /// </summary>
        private void MessageAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder stbMsg = new System.Text.StringBuilder();
            stbMsg.Append("<script language = 'JavaScript'>\n");
            stbMsg.Append("alert('");
            stbMsg.Append(errMessage);
            stbMsg.Append("');");
            stbMsg.Append("\n</script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", stbMsg.ToString());
        }

    }
}
