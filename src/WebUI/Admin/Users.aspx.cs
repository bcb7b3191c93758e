/*
 * Manages user accounts for the office held in Session["TOCode"]: it lists them in a grid and
 * adds, updates, looks up and deletes single users. Page_Load fills the type and status lists and
 * the grid on the first request. The Search button and the grid's Edit command load a user into
 * the form. Save checks the input, encodes both passwords by user type, and then looks up the user
 * ID to decide between insert and update. The fields PWD, SecPWD, AuditBAS and AuditUnit carry
 * values from btnSave_Click to SaveRecord or UpdateRecord within one request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Data.SqlTypes;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Reporting.WebForms;
using System.Runtime.Remoting;
using System.Text;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Admin
{
    public class Users : System.Web.UI.Page
    {
        /// <summary>
        /// masBz supplies the user types, statuses and user rows. Bz supplies the BAS and unit
        /// lists that BASUnitload binds.
        /// </summary>
        MastersBZ masBz = new MastersBZ();
        MasterBZ Bz = new MasterBZ();
        Security sec = new Security();
        RevertEcsBZ revertEcs = new RevertEcsBZ();
        /// <summary>
        /// ASP.NET builds a new page object for each request, so these four fields hold values only
        /// during one btnSave_Click call.
        /// </summary>
        private string PWD;
        private string AuditBAS;
        private string AuditUnit;
        private string SecPWD;

        protected bravoDor.WebUI.UserControls.StripHeader Stripheader2;
        protected Label lblFormTitle;
        protected Label lblUserID;
        protected TextBox txtUserID;
        protected RequiredFieldValidator rfvUserId;
        protected Label lblUserName;
        protected TextBox txtUserName;
        protected Label lblPassword;
        protected TextBox txtPassword;
        protected RequiredFieldValidator rfvPwd;
        protected Label lblSecondPwd;
        protected TextBox txtSecondaryPwd;
        protected RequiredFieldValidator rfvSecdPwd;
        protected Label lblUserType;
        protected DropDownList cboUserType;
        protected Label lblUserStatus;
        protected DropDownList cboUserStatus;
        protected Label lblTocode;
        protected TextBox txtTOCode;
        protected Label lblBAS;
        protected DropDownList DrpBAS;
        protected Label lblUnit;
        protected DropDownList DrpUnit;
        protected Label lblMessage;
        protected Label lblMessage1;
        protected Button btnSave;
        protected Button btnCacel;
        protected Button btnSearch;
        protected Button btnDel;
        protected DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Session["TOCode"] must be set before this runs. If it is missing, ToString throws
            // here, outside any try block.
            txtTOCode.Text = Session["TOCode"].ToString();

            ErrorLabel1.Visible = false;
            // The lists and the grid are bound only on the first request. Postbacks reuse the
            // items the page restores, so the selections a user makes survive.
            if (!Page.IsPostBack)
            {
                try
                {
                    BindUserType();
                    BindUserStatus();
                    Bind2DataGrid();
                }
                catch (Exception exp)
                {
                    ErrorLabel1.ErrorText = exp.Message.ToString();
                    return;
                }
            }
            // This writes the posted text back into each password box's value attribute so the
            // text is still shown after a postback. btnCacel_Click and
            // cboUserType_SelectedIndexChanged clear the attribute again later in the same
            // request.
            txtPassword.Attributes.Add("value", txtPassword.Text);
            txtSecondaryPwd.Attributes.Add("value", txtSecondaryPwd.Text);

        }
        private void BindUserType()
        {
            cboUserType.DataSource = masBz.masUserTypesGet();
            cboUserType.DataValueField = "UserTypeId";
            cboUserType.DataTextField = "UserTypeDesc";
            cboUserType.DataBind();

        }
        private void BindUserStatus()
        {
            cboUserStatus.DataSource = masBz.masUserStatusGet();
            cboUserStatus.DataValueField = "StatusId";
            cboUserStatus.DataTextField = "StatusDesc";
            cboUserStatus.DataBind();

        }

        #region Web Form Designer generated code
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
            this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);

        }
        #endregion

        /// <summary>
        /// The order is: input check, then password rules, then encoding, then audit fields, then
        /// the existence lookup that picks insert or update. Each failure before the lookup returns
        /// early without touching the database.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            string ErrorDetails = string.Empty;
            var primaryflag = true;
            var SecondaryFlag = true;

            // All five text inputs are joined and checked as one string. If any of them fails, the
            // single message "Enter valid Input" is shown.
            if (!sec.PreventSqlInjection(txtPassword.Text + txtSecondaryPwd.Text + txtTOCode.Text + txtUserID.Text + txtUserName.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            else
            {
                // The secondary password is validated only if the primary one passes. ErrorDetails
                // holds the text from whichever call failed, and it is prefixed with "Primary " or
                // "Secondary ".
                primaryflag = revertEcs.ValidatePassword(txtPassword.Text, out ErrorDetails);
                if (primaryflag == true)
                {
                    SecondaryFlag = revertEcs.ValidatePassword(txtSecondaryPwd.Text, out ErrorDetails);
                    if (SecondaryFlag == false)
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = "Secondary " + ErrorDetails;
                        return;
                    }
                }
                else
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Primary " + ErrorDetails;
                    return;
                }
            }

            // For type value 31 both passwords go through EncryptSringForCta, with 1 for the
            // primary and 2 for the secondary. For every other type, only the primary is passed to
            // hashMD5 and the secondary is stored as typed.
            if (cboUserType.SelectedItem.Value == "31")
            {
                PWD = sec.EncryptSringForCta(txtPassword.Text, 1);
                SecPWD = sec.EncryptSringForCta(txtSecondaryPwd.Text, 2);
            }
            else
            {
                PWD = bravoDor.SystemFrameworks.Security.hashMD5(txtPassword.Text);
                SecPWD = txtSecondaryPwd.Text;
            }

            // Only types 2, 3 and 4 keep a BAS and unit selection. For every other type both
            // values are sent as null.
            if (cboUserType.SelectedItem.Value == "2" || cboUserType.SelectedItem.Value == "3" || cboUserType.SelectedItem.Value == "4")
            {
                AuditBAS = DrpBAS.SelectedItem.Value;
                AuditUnit = DrpUnit.SelectedItem.Value;
            }
            else
            {
                AuditBAS = null;
                AuditUnit = null;
            }

            lblMessage.Text = "";
            SqlDataReader rds = null;

            try
            {
                // Whether the user exists decides the branch, not the button's current caption:
                // the caption is overwritten from the lookup result.
                rds = masBz.UsersGet(txtUserID.Text, Session["TOCode"].ToString());

                txtTOCode.Text = Session["TOCode"].ToString();

                // Example: if UsersGet returns a row for the entered ID, the caption becomes
                // "Update" and UpdateRecord runs. If it returns no row, the caption becomes "Save"
                // and SaveRecord runs.
                if (rds.Read()) btnSave.Text = "Update";
                else btnSave.Text = "Save";

                if (btnSave.Text.ToUpper() == "SAVE") SaveRecord();
                else if (btnSave.Text.ToUpper() == "UPDATE") UpdateRecord();
                // If SaveRecord or UpdateRecord throws, these two steps are skipped and the
                // message is shown in the catch block.
                ClearForm();
                Bind2DataGrid();
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
            finally
            {
                // The reader is disposed here whether the save succeeded or threw.
                if (rds != null) rds.Dispose();
            }
        }
        /// <summary>
        /// Convert.ToInt16 needs the type value to be numeric. A successful insert reports in
        /// lblMessage1, while a failure reports in lblMessage.
        /// </summary>
        private void SaveRecord()
        {
            if (masBz.masUsersIns(txtUserID.Text, txtUserName.Text, PWD, SecPWD, Convert.ToInt16(cboUserType.SelectedItem.Value), cboUserStatus.SelectedItem.Value, txtTOCode.Text, AuditBAS, AuditUnit))
            {
                lblMessage1.Text = "Saved successfully.";
            }
            else lblMessage.Text = "Saving failed...";
        }
        /// <summary>
        /// After a successful update the caption goes back to "Save", ready for the next entry.
        /// </summary>
        private void UpdateRecord()
        {
            if (masBz.masUsersUpt(txtUserID.Text, txtUserName.Text, PWD, SecPWD, Convert.ToInt16(cboUserType.SelectedItem.Value), cboUserStatus.SelectedItem.Value, txtTOCode.Text, AuditBAS, AuditUnit))
            {
                lblMessage1.Text = "Updated successfully.";
                btnSave.Text = "Save";
            }
            else lblMessage.Text = "Updation failed...";
        }
        /// <summary>
        /// Fills the form from the stored row for the entered user ID, selecting list items by
        /// their stored values.
        /// </summary>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtPassword.Text + txtSecondaryPwd.Text + txtTOCode.Text + txtUserID.Text + txtUserName.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            SqlDataReader rds = null;
            try
            {
                rds = masBz.UsersGet(txtUserID.Text, Session["TOCode"].ToString());
                // The reader is loaded into a table so the first row can be read by column name.
                // If no row is found, the form is left unchanged.
                DataTable dt = new DataTable();
                dt.Load(rds);
                if (dt.Rows.Count != 0)
                {
                    txtUserName.Text = dt.Rows[0]["UserName"].ToString();
                    string usertype = dt.Rows[0]["UserTypeID"].ToString();
                    // Inside this block the local sec hides the Security field of the same name.
                    string sec = dt.Rows[0]["BillAuditSection"].ToString();
                    string secunit = dt.Rows[0]["BillAuditSectionUnit"].ToString();
                    // If the stored value is not in the list, IndexOf gives -1 and setting
                    // SelectedIndex to -1 clears the selection.
                    ListItem li = cboUserType.Items.FindByValue(usertype);
                    cboUserType.SelectedIndex = cboUserType.Items.IndexOf(li);
                    string userstatus = dt.Rows[0]["StatusID"].ToString();
                    ListItem lue = cboUserStatus.Items.FindByValue(userstatus);
                    cboUserStatus.SelectedIndex = cboUserStatus.Items.IndexOf(lue);
                    txtTOCode.Text = dt.Rows[0]["TOCode"].ToString();
                    // BASUnitload must run before the BAS and unit items are selected, because its
                    // DataBind replaces the list items.
                    if (cboUserType.SelectedItem.Value == "2" || cboUserType.SelectedItem.Value == "3" || cboUserType.SelectedItem.Value == "4")
                    {
                        BASUnitload();
                        lblBAS.Visible = true;
                        lblUnit.Visible = true;
                        DrpBAS.Visible = true;
                        DrpUnit.Visible = true;
                        // An empty stored BAS or unit falls back to the first list item.
                        if (sec == null || sec == "")
                        {
                            DrpBAS.SelectedIndex = 0;
                        }
                        else
                        {
                            ListItem BAS = DrpBAS.Items.FindByValue(sec);
                            DrpBAS.SelectedIndex = DrpBAS.Items.IndexOf(BAS);
                        }
                        if (secunit == null || secunit == "")
                        {
                            DrpUnit.SelectedIndex = 0;
                        }
                        else
                        {
                            ListItem Unit = DrpUnit.Items.FindByValue(secunit);
                            DrpUnit.SelectedIndex = DrpUnit.Items.IndexOf(Unit);
                        }
                    }
                }
            }
            catch(Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
            finally
            {
                if (rds != null) rds.Dispose();
            }
        }


        /// <summary>
        /// Builds an inline script that calls alert with the message and registers it as a startup
        /// script.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            // Single quotes are turned into double quotes so the message cannot end the
            // alert('...') string literal early.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder constructalert = new StringBuilder();
            constructalert.Append("<script language='JavaScript'>\n");
            constructalert.Append("alert('");
            constructalert.Append(errMessage);
            constructalert.Append("');");
            constructalert.Append("\n </script>");
            // Scripts are registered under the key "change" for this page type, so only the first
            // script with that key is kept per request.
            ClientScript.RegisterStartupScript(this.GetType(), "change", constructalert.ToString());
        }
        /// <summary>
        /// Binds every user for the session's TOCode. Paging uses dgItems.CurrentPageIndex, which
        /// dgItems_PageIndexChanged sets before it calls this method.
        /// </summary>
        private void Bind2DataGrid()
        {
            dgItems.DataSource = masBz.masUsersGetAll(Session["TOCode"].ToString());
            dgItems.DataBind();
        }
        /// <summary>
        /// Returns the form to new-user mode: the ID box is editable again, the caption reads
        /// "Save", and the BAS and unit controls are hidden.
        /// </summary>
        protected void btnCacel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
            txtUserID.Enabled = true;
            btnSave.Text = "Save";
            DrpBAS.Visible = false;
            DrpUnit.Visible = false;
            cboUserType.SelectedIndex = 0;
            // Page_Load has already copied the posted passwords into these attributes during this
            // request, so they must be cleared here or the boxes would show the old text again.
            txtPassword.Attributes["value"] = string.Empty;
            txtSecondaryPwd.Attributes["value"] = string.Empty;
            lblBAS.Visible = false;
            lblUnit.Visible = false;
        }
        /// <summary>
        /// Clears only the ID, the name and lblMessage. The passwords, the lists and lblMessage1
        /// keep their values.
        /// </summary>
        private void ClearForm()
        {
            txtUserID.Text = null;
            txtUserName.Text = null;

            lblMessage.Text = "";
        }
        private void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            Bind2DataGrid();
        }
   
        /// <summary>
        /// Deletes the user with the entered ID within the session's TOCode after the same input
        /// check that Save uses.
        /// </summary>
        protected void btnDel_Click(object sender, System.EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtPassword.Text + txtSecondaryPwd.Text + txtTOCode.Text + txtUserID.Text + txtUserName.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            if (masBz.UsersDel(txtUserID.Text, Session["TOCode"].ToString()))
            {
                lblMessage1.Text = "Deleted successfully.";
            }
            else lblMessage.Text = "Deletion failed...";
            // The grid is rebound whether or not the delete succeeded.
            Bind2DataGrid();
            ClearForm();
        }

        #region datagrid_properties
        /// <summary>
        /// Handles only the "Edit" command: it copies the clicked row into the form and switches
        /// the page to update mode.
        /// </summary>
        private void dgItems_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Edit")
                {
                    SqlDataReader rds;
                    // The user ID comes from the dlblUserid label in the clicked grid row.
                    string param = ((Label)e.Item.FindControl("dlblUserid")).Text;
                    rds = masBz.UsersGet(param, Session["TOCode"].ToString());
                    DataTable dt = new DataTable();
                    dt.Load(rds);
                    // Rows[0] throws if UsersGet returns no row. The catch block below then shows
                    // the message and the form is left as it was.
                    string sec = dt.Rows[0]["BillAuditSection"].ToString();
                    string secunit = dt.Rows[0]["BillAuditSectionUnit"].ToString();


                    txtUserID.Text = ((Label)e.Item.FindControl("dlblUserid")).Text;
                    txtUserName.Text = ((Label)e.Item.FindControl("dlblUName")).Text;
                    // Type and status are matched by their display text shown in the grid, unlike
                    // btnSearch_Click, which matches stored values.
                    ListItem li = cboUserType.Items.FindByText(((Label)e.Item.FindControl("dlblUType")).Text);
                    cboUserType.SelectedIndex = cboUserType.Items.IndexOf(li);
                    ListItem lue = cboUserStatus.Items.FindByText(((Label)e.Item.FindControl("dlblUStatus")).Text);
                    cboUserStatus.SelectedIndex = cboUserStatus.Items.IndexOf(lue);
                    if (cboUserType.SelectedItem.Value == "2" || cboUserType.SelectedItem.Value == "3" || cboUserType.SelectedItem.Value == "4")
                    {
                        BASUnitload();
                        lblUnit.Visible = true;
                        lblBAS.Visible = true;
                        DrpBAS.Visible = true;
                        DrpUnit.Visible = true;
                        if (sec == null || sec == "")
                        {
                            DrpBAS.SelectedIndex = 0;
                        }
                        else
                        {
                            ListItem BAS = DrpBAS.Items.FindByValue(sec);
                            DrpBAS.SelectedIndex = DrpBAS.Items.IndexOf(BAS);
                        }
                        if (secunit == null || secunit == "")
                        {
                            DrpUnit.SelectedIndex = 0;
                        }
                        else
                        {
                            ListItem Unit = DrpUnit.Items.FindByValue(secunit);
                            DrpUnit.SelectedIndex = DrpUnit.Items.IndexOf(Unit);
                        }
                    }
                    // The ID box is locked so the row being edited keeps its key.
                    txtUserID.Enabled = false;
                    btnSave.Text = "Update";
                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }
        #endregion

        /// <summary>
        /// For types 2, 3 and 4 this shows both dropdowns and rebinds them from Bz for the
        /// session's TOCode. For any other type it changes nothing.
        /// </summary>
        public void BASUnitload()
        {
            if (cboUserType.SelectedItem.Value.ToString() == "2" || cboUserType.SelectedItem.Value.ToString() == "3" || cboUserType.SelectedItem.Value.ToString() == "4")
            {
                lblBAS.Visible = true;
                DrpBAS.Visible = true;
                DrpBAS.DataSource = Bz.TNTC70AMasBASGet(Session["TOCode"].ToString());
                DrpBAS.DataTextField = "BASDESC";
                DrpBAS.DataValueField = "BASCode";
                DrpBAS.DataBind();
                lblUnit.Visible = true;
                DrpUnit.Visible = true;
                DrpUnit.DataSource = Bz.UnitGet(Session["TOCode"].ToString());
                DrpUnit.DataValueField = "UnitCode";
                DrpUnit.DataTextField = "DESC";
                DrpUnit.DataBind();
            }
        }

        /// <summary>
        /// Choosing type value 31 resets the form to new-user mode and shows a message. Any other
        /// type goes to BASUnitload.
        /// </summary>
        protected void cboUserType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboUserType.SelectedItem.Value == "31")
            {
                ClearForm();
                txtUserID.Enabled = true;
                btnSave.Text = "Save";
                DrpBAS.Visible = false;
                DrpUnit.Visible = false;
                // The type list is put back at its first item, so type 31 does not stay selected.
                cboUserType.SelectedIndex = 0;
                txtPassword.Attributes["value"] = string.Empty;
                txtSecondaryPwd.Attributes["value"] = string.Empty;
                lblBAS.Visible = false;
                lblUnit.Visible = false;
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Cannot Create/Update Password for this User... ";
            }
            else
            {
                // For a type other than 2, 3 or 4, BASUnitload does nothing, so the BAS and unit
                // controls keep whatever visibility they had.
                BASUnitload();
            }

        }
    }
}
