/*
 * Code-behind for a page that records earnings and deductions for one employee under a date and
 * McNo. Each change goes through clsEarningsBZ (add, select, delete) and is followed by
 * BindDataGrid, which reloads the grid, sums its amounts and stores the total and McNo in Session.
 * The Add button switches between "Add New" and "Update" modes when a grid row is edited or the
 * form is cleared. The Apply button works in two clicks: the first relabels the form and asks for
 * a new date and McNo, and the second copies the rows still in the grid under them. Failures are
 * caught in each handler and shown through ErrorLabel1 rather than thrown to the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.PreAuditBZ;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.PreAudit
{
    public class EarningsAndDeductions : Page
    {
        /// <summary>
        /// Used only by btnAdd_Click to screen the typed fields before anything is saved.
        /// </summary>
        bravoDor.SystemFrameworks.Security objsec = new bravoDor.SystemFrameworks.Security();
        /// <summary>
        /// Both business objects are created fresh inside each method that uses them, so these
        /// fields keep no state between calls.
        /// </summary>
        PreCommonBZ _objFill;
        clsEarningsBZ _objEarnings;

        protected TopHeader TopHeader1;
        protected volume Volume1;
        protected UserControls.PersonalDetails PersonalDetails1;
        protected Label lblEmpIdNo;
        protected TextBox txtEmpIdNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblSuffix;
        protected TextBox txtEMPSuffix;
        protected RequiredFieldValidator RfdSuffix2;
        protected Label lblDate;
        protected TextBox txtDate;
        protected RequiredFieldValidator rfvEarningsDate;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblMcNo;
        protected TextBox txtMcNo;
        protected RequiredFieldValidator Requiredfieldvalidator1;
        protected RegularExpressionValidator mcvalidator;
        protected Label lblPayBreakUp;
        protected DropDownList ddlPayBreakUp;
        protected Label lblAmount;
        protected TextBox txtAmount;
        protected RegularExpressionValidator amyvalidator;
        protected Label lblReason;
        protected TextBox txtReason;
        protected Button btnAdd;
        protected Button btnClear;
        protected DataGrid dgrdPayBreakUp;
        protected Label lblTotal;
        protected Label txtTotal;
        protected Button btnApply;
        protected ValidationSummary valid;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        /// <summary>
        /// The drop-down is filled on the first request only; on postbacks it keeps its items
        /// through view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //if for normal first load
                if (!Page.IsPostBack)
                {
                    FillPayBreakUp();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // The grid's command and data-bound handlers are attached here, before base.OnInit, so
            // they are in place before the grid raises any events.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            dgrdPayBreakUp.ItemCommand += new DataGridCommandEventHandler(dgrdPayBreakUp_ItemCommand);
            dgrdPayBreakUp.ItemDataBound += new DataGridItemEventHandler(dgrdPayBreakUp_ItemDataBound);
        }

        private void FillPayBreakUp()
        {
            // The placeholder has an empty value and goes in at index 0 after DataBind, because
            // DataBind replaces the whole item list.
            ListItem listItem = new ListItem("--Select--", "");

            try
            {
                _objFill = new PreCommonBZ();

                // Item text comes from the SUBJECT column and item value from CODE; the saving
                // code later reads SelectedItem.Text, so the text is what gets stored.
                ddlPayBreakUp.DataSource = _objFill.FillPayBreakUp();
                ddlPayBreakUp.DataTextField = "SUBJECT";
                ddlPayBreakUp.DataValueField = "CODE";
                ddlPayBreakUp.DataBind();
                ddlPayBreakUp.Items.Insert(0, listItem);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Copies the employee ID and the selected suffix text from the PersonalDetails user
        /// control into this page's boxes, then loads that employee's rows for the current date and
        /// McNo.
        /// </summary>
        private void AutoFill_IdSuffix(object sender, EventArgs e)
        {
            txtEmpIdNo.Text = ((TextBox)PersonalDetails1.FindControl("txtEMPIDNo")).Text;
            
            string empPanSuffix = ((DropDownList)PersonalDetails1.FindControl("drpEMPSuffix")).SelectedItem.Text;
            
            txtEMPSuffix.Text = empPanSuffix;
            BindDataGrid(txtEmpIdNo.Text, empPanSuffix, FormatGivenDate(txtDate.Text), txtMcNo.Text);
        }
        /// <summary>
        /// Reloads the grid for the given employee, suffix, date and McNo. It then totals the
        /// amount column into txtTotal and stores that total and the McNo in Session. A grid row
        /// whose amount is not a valid decimal makes the conversion throw, which is reported
        /// through ErrorLabel1.
        /// </summary>
        public void BindDataGrid(string m_idno, string m_idsuffix, string m_date, string m_mcno)
        {
            dgrdPayBreakUp.Visible = true;

            decimal total = 0;

            try
            {
                _objEarnings = new clsEarningsBZ();

                dgrdPayBreakUp.DataSource = _objEarnings.SelectEarnings(m_idno, m_idsuffix, m_date, m_mcno);
                dgrdPayBreakUp.DataBind();

                // The footer is shown only when the query returned no rows, for example 0 items
                // gives ShowFooter = true.
                dgrdPayBreakUp.ShowFooter = (dgrdPayBreakUp.Items.Count > 0 ? false : true);

                
                foreach (DataGridItem item1 in dgrdPayBreakUp.Items)
                {

                    // The sum is taken from the rendered labels, so rows with amounts 100.50 and
                    // 20 give a total of 120.50.
                    decimal to = Convert.ToDecimal(((Label)item1.FindControl("lbldAmount")).Text);
                    total = total + to;
                }

                txtTotal.Text = Convert.ToString(total);
                Session["GrossTotal"] = txtTotal.Text;
                Session["McNo"] = m_mcno;

            }
            catch (Exception eX)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = eX.Message;
            }

        }

        protected void btnAdd_Click(object sender, EventArgs e){

            // All five fields are joined into one string and checked once, so any single field
            // that fails rejects the whole save.
            if(!objsec.PreventSqlInjection(txtEmpIdNo.Text+txtEMPSuffix.Text+txtAmount.Text+txtReason.Text+txtMcNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }

            switch (btnAdd.Text)
            {
                // The label of btnAdd selects the mode. The Edit command sets "Update" and
                // btnClear_Click sets it back to "Add New".
                case "Add New":

                    try
                    {
                        _objEarnings = new clsEarningsBZ();
                        // The pay breakup is sent as the drop-down's display text, not its CODE
                        // value.
                        _objEarnings.Add_Earnings(
                            txtEmpIdNo.Text,
                            txtEMPSuffix.Text,
                            FormatGivenDate(txtDate.Text), 
                            txtMcNo.Text,
                            ddlPayBreakUp.SelectedItem.Text.ToString(), 
                            txtAmount.Text,
                            txtReason.Text
                            );

                        // The alert is registered before the rebind. If the rebind fails, the page
                        // still shows the saved message along with the error label.
                        MessageAlert("Record Saved");

                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text,FormatGivenDate(txtDate.Text), txtMcNo.Text);
                    }
                    catch (Exception ee)
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = ee.Message;
                    }

                    break;

                


                // This branch makes the same Add_Earnings call with the same arguments; only the
                // alert text differs.
                case "Update":

                    try
                    {
                        _objEarnings = new clsEarningsBZ();
                        _objEarnings.Add_Earnings(
                            txtEmpIdNo.Text,
                            txtEMPSuffix.Text,
                            FormatGivenDate(txtDate.Text),
                            txtMcNo.Text,
                            ddlPayBreakUp.SelectedItem.Text,
                            txtAmount.Text,
                            txtReason.Text
                            );

                        MessageAlert("Record Updated");

                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text, FormatGivenDate(txtDate.Text), txtMcNo.Text);
                    }
                    catch (Exception ee)
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = ee.Message;
                    }

                    break;
                

            }
        }

        /// <summary>
        /// Resets the page to entry mode. It hides the grid, shows the entry fields again, restores
        /// the default labels and button texts, and enables the ID box that Edit disabled.
        /// </summary>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                txtTotal.Text = "";
                dgrdPayBreakUp.Visible = false;
                FillPayBreakUp();
                lblPayBreakUp.Visible = true;
                ddlPayBreakUp.Visible = true;
                lblAmount.Visible = true;
                txtAmount.Visible = true;
                lblReason.Visible = true;
                txtReason.Visible = true;
                lblEmpIdNo.Text = "EmpID No";
                lblDate.Text = "Date";
                btnAdd.Text = "Add New";
                btnApply.Text = "Apply the Same For Next Month";
                txtEmpIdNo.Enabled = true;
                txtAmount.Text = "";
                txtReason.Text = "";
                btnAdd.Visible = true;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Empties the amount and reason boxes and refills the drop-down, so the selection returns
        /// to "--Select--" at index 0.
        /// </summary>
        public void ClearDatas()
        {
            try
            {
                txtAmount.Text = "";
                txtReason.Text = "";
                FillPayBreakUp();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        protected void txtMcNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // While "Add Record" waits, the grid keeps the month being copied.
                if (btnApply.Text == "Add Record")
                    return;
                // Loads the rows for the new McNo and then clears the entry fields so values from
                // the previous McNo are not saved under it.
                BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text, FormatGivenDate(txtDate.Text), txtMcNo.Text);
                ClearDatas();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        private void dgrdPayBreakUp_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    // Moves the clicked row into the entry fields and switches btnAdd to "Update".
                    // The ID box is locked so the edited row stays under the same employee.
                    case "Edit":
                        btnAdd.Text = "Update";
                        txtEmpIdNo.Enabled = false;
                        FillPayBreakUp();                       
                        // The drop-down is refilled first so its list is complete, then the item
                        // whose stored text matches the row's pay breakup label is selected.
                        ddlPayBreakUp.SelectedIndex = ddlPayBreakUp.Items.IndexOf(AppGlobal.FindByStoredText(ddlPayBreakUp.Items, ((Label)e.Item.FindControl("lbldPayBreakUp")).Text));
                        txtAmount.Text = ((Label)e.Item.FindControl("lbldAmount")).Text;
                        txtReason.Text = ((Label)e.Item.FindControl("lbldReason")).Text;
                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text, FormatGivenDate(txtDate.Text), txtMcNo.Text);
                        break;

                    // The row to delete is identified by employee, suffix, formatted date, McNo
                    // and the row's pay breakup text.
                    case "Delete":
                        _objEarnings = new clsEarningsBZ();
                        _objEarnings.DeleteEarnings(
                            txtEmpIdNo.Text,
                            txtEMPSuffix.Text, 
                            FormatGivenDate(txtDate.Text), 
                            txtMcNo.Text,
                            ((Label)e.Item.FindControl("lbldPayBreakUp")).Text 
                        );
                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text, FormatGivenDate(txtDate.Text), txtMcNo.Text);
                        break;
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Only data rows (Item and AlternatingItem) get the check, because header and footer rows
        /// have no lnkDelete link.
        /// </summary>
        private void dgrdPayBreakUp_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item))
            {
                if (((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Text == "Delete")
                {
                    // The link's onclick returns the result of the client confirm function, so the
                    // postback happens only if the user confirms.
                    string js = "return fnconfirmation('Are you sure to Delete the Vendor')";

                    ((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", js);
                }
            }
        }
        /// <summary>
        /// Copies every row still in the grid under the given key. The grid holds the rows of the
        /// previously loaded month, since txtMcNo_TextChanged does not rebind while the Apply
        /// button reads "Add Record".
        /// </summary>
        private void MovePaybreakupDetailsToNextMonth(string m_idno, string m_idsuffix, string m_date, string m_mcno)
        {
            try
            {

                

                _objEarnings = new clsEarningsBZ();

                string dreason = "";
                string damount = "";
                string dpaybreakup = "";

                // If one Add_Earnings call throws, the loop stops and rows already added stay
                // saved.
                foreach(DataGridItem item in dgrdPayBreakUp.Items)
                {
                    dreason = ((Label)item.FindControl("lbldReason")).Text;
                    damount = ((Label)item.FindControl("lbldAmount")).Text;
                    dpaybreakup = ((Label)item.FindControl("lbldPayBreakUp")).Text;
                    // The row's reason, amount and pay breakup are written HTML-encoded straight
                    // into the response before each insert.
                    Response.Write(HttpUtility.HtmlEncode(dreason + damount + dpaybreakup));
                        _objEarnings.Add_Earnings(
                                m_idno,
                                m_idsuffix,
                                m_date,
                                m_mcno,
                                dpaybreakup,
                                damount,
                                dreason
                            );

                    
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// First click: hides the entry fields, relabels the date and McNo prompts and sets the
        /// button to "Add Record". Second click: copies the grid rows under the date and McNo now
        /// entered, then shows the rows under that key.
        /// </summary>
        protected void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // The label is read before it is overwritten below, because the copy step depends
                // on what it said at the time of this click.
                string _sButton = btnApply.Text;
                lblPayBreakUp.Visible = false;
                ddlPayBreakUp.Visible = false;
                lblAmount.Visible = false;
                txtAmount.Visible = false;
                lblReason.Visible = false;
                txtReason.Visible = false;
                lblEmpIdNo.Text = "EmpID No";

                btnApply.Text = "Add Record";

                lblDate.Text = "Enter New Date";
                lblReason.Text = "Enter New McNo";
                
                btnAdd.Visible = false;

                // The first click asks for the new date and McNo; "Add Record" copies the rows under them.
                if (_sButton == "Add Record")
                    MovePaybreakupDetailsToNextMonth(
                        txtEmpIdNo.Text,
                        txtEMPSuffix.Text,
                        FormatGivenDate(txtDate.Text),
                        txtMcNo.Text);

                // Runs on both clicks. After the second click it shows the rows just copied under
                // the new date and McNo.
                BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text, FormatGivenDate(txtDate.Text), txtMcNo.Text);
                
                

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Registers the alert as a startup script under the key "Message". Only one script is
        /// registered per request for a given type and key, so a second call in the same request is
        /// ignored.
        /// </summary>
        private void MessageAlert(string msg)
        {
            // The text is placed inside single quotes in the script, so callers here pass fixed
            // strings.
            string js = "<script>alert('" + msg + "');</script>";
            ClientScript.RegisterStartupScript(GetType(), "Message", js);
        }

        /// <summary>
        /// Swaps the first two parts of a slash-separated date, so "AB/CD/EFGH" becomes
        /// "CD/AB/EFGH". Blank or whitespace input returns an empty string.
        /// </summary>
        private string FormatGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                // Reads fixed positions 0-1, 3-4 and 6-9, so non-blank input shorter than ten
                // characters throws from Substring, and the calling handler's catch reports it.
                return (_strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4));
            }
            else
            {
                return "";
            }
        }
    }
}
