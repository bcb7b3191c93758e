/*
 * Records numbered objections against an employee identified by an ID number and suffix. The grid
 * lists objections for the ID and suffix currently in the text boxes, and every change rebinds it
 * from those two values. Add New asks clsAutoGenerationBZ for the next objection number and then
 * stores the objection through clsObjectionsBZ. Edit locks the ID and suffix boxes and loads the
 * row into the form, Delete removes a row by its objection number, and Clear unlocks the boxes and
 * returns to Add New mode. Exceptions are shown in ErrorLabel1.
 */
#region NameSpaces

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;

using bravoDor.BusinessRules.PreAuditBZ;

#endregion

//Namespace is Collection Of Classes, so we can organize our classes in Logical Manners   
namespace bravoDor.WebUI.PreAudit
{
    public class Objections : System.Web.UI.Page
    {
        /// <summary>
        /// Both business objects are created fresh inside each handler that uses them.
        /// </summary>
        private clsObjectionsBZ _objObjections;
        private clsAutoGenerationBZ _objAuto;

        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.volume Volume1;
        /// <summary>
        /// Its child controls txtEMPIDNo and drpEMPSuffix are read by ID in AutoFill_IdSuffix.
        /// </summary>
        protected bravoDor.WebUI.UserControls.PersonalDetails PersonalDetails1;
        protected Label lblEmpIdNo;
        protected TextBox txtEmpIdNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblSuffix;
        protected TextBox txtEMPSuffix;
        protected RequiredFieldValidator RfdSuffix2;
        protected Label lblObjectionNo;
        protected TextBox txtObjectionNo;
        protected Label lblDescription;
        protected TextBox txtDescription;
        protected Button btnAddNew;
        protected Button btnClear;
        protected DataGrid dgrdObjections;
        protected ValidationSummary valid;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        #region PageLoad
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //Put user code to initialize the page here
        }
        #endregion

        #region WebForm Designer generated code
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            //Tell visual studio to call the function when the event occur
            this.dgrdObjections.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdObjections_ItemCommand);
            this.dgrdObjections.PageIndexChanged += new DataGridPageChangedEventHandler(this.dgrdObjections_PageIndexChanged);
            this.dgrdObjections.ItemDataBound += new DataGridItemEventHandler(this.dgrdObjections_ItemDataBound);
        }
        #endregion

        //Methods
        
        private void MessageAlert(string msg)
        {
          // As with any startup script under the fixed key "Message", only the first alert
          // registered in a request is rendered.
          string strScript = "<script>alert('" + msg + "');</script>";
          ClientScript.RegisterStartupScript(this.GetType(),"Message",strScript);
        }

        //Autofill txtEmpIdNo and txtEMPSuffix from PersonalDetails Control Depends on user selection
        private void AutoFill_IdSuffix(object sender, EventArgs e)
        {
            // Copies the ID and suffix from the personal-details control and lists that employee's
            // objections. FindControl returns null for an unknown ID, and an empty suffix list has
            // no SelectedItem; either case throws here.
            txtEmpIdNo.Text = ((TextBox)PersonalDetails1.FindControl("txtEMPIDNo")).Text;
            String TempSuff = ((DropDownList)PersonalDetails1.FindControl("drpEMPSuffix")).SelectedItem.Text;
            txtEMPSuffix.Text = TempSuff;
            
            BindDataGrid(txtEmpIdNo.Text, TempSuff);
        }

        private bravoDor.SystemFrameworks.Security objsec = new bravoDor.SystemFrameworks.Security();
        protected void btnAddNew_Click(object sender, System.EventArgs e)
        {
            // All four inputs are checked as one joined string, and a rejected string stops the
            // handler before any generation or save.
            if (!objsec.PreventSqlInjection(txtEmpIdNo.Text + txtEMPSuffix.Text + txtDescription.Text + txtObjectionNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                _objAuto = new clsAutoGenerationBZ();
                _objObjections = new clsObjectionsBZ();

                // The caption is the mode flag: Clear sets "Add New", and Edit sets "Update".
                if (btnAddNew.Text == "Add New")
                {
                    // The generated number is written into the text box first, so the save uses it
                    // and the user sees it. Convert.ToInt16 accepts only -32768 to 32767, so a
                    // larger number throws and is reported.
                    txtObjectionNo.Text = _objAuto.GenerateObjectionNo(txtEmpIdNo.Text, txtEMPSuffix.Text).ToString();
                    _objObjections.AddObjections(txtEmpIdNo.Text, txtEMPSuffix.Text, Convert.ToInt16(txtObjectionNo.Text), txtDescription.Text);
                    MessageAlert("Record Saved");
                    BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                }
                else if (btnAddNew.Text == "Update")
                {
                    // Uses the objection number loaded into the text box by Edit.
                    _objObjections.AddObjections(txtEmpIdNo.Text, txtEMPSuffix.Text, Convert.ToInt16(txtObjectionNo.Text), txtDescription.Text);
                    MessageAlert("Record Updated");
                    BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        //Events
        private void drpEMPSuffix_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebinds from the text boxes, not from the personal-details control.
                BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Lists the objections for one ID and suffix.
        /// </summary>
        private void BindDataGrid(string m_idno, string m_idsuffix)
        {
            try
            {
                _objObjections = new clsObjectionsBZ();
                dgrdObjections.DataSource = _objObjections.SelectObjections(m_idno, m_idsuffix);
                dgrdObjections.DataBind();
                // The footer appears only when the list is empty, for example 0 rows gives true
                // and 2 rows gives false.
                dgrdObjections.ShowFooter = (dgrdObjections.Items.Count > 0) ? false : true;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        //DataGrid ItemCommand Event
        //Check the CommandName of the LinkButton
        private void dgrdObjections_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                switch (e.CommandName)
                {
                    case "Edit":
                        btnAddNew.Text = "Update";
                        // ID and suffix are locked while editing so the loaded objection stays
                        // tied to the same employee until Clear.
                        txtEmpIdNo.Enabled = false;
                        txtEMPSuffix.Enabled = false;
                        txtObjectionNo.Text = ((Label)e.Item.FindControl("lbldObjectionNo")).Text;
                        txtDescription.Text = ((Label)e.Item.FindControl("lbldDescription")).Text;
                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                        break;
                    case "Delete":
                        _objObjections = new clsObjectionsBZ();
                        // The row to delete is identified by the text-box ID and suffix plus the
                        // clicked row's objection number.
                        _objObjections.DeleteObjections(txtEmpIdNo.Text, txtEMPSuffix.Text, Convert.ToInt16(((Label)e.Item.FindControl("lbldObjectionNo")).Text));
                        BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        //Attach the javaScript function to deletelinkbutton to each row on eventtriggered
        private void dgrdObjections_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only data rows get the handler, and the link is found in the third cell. The onclick
            // returns the script's result, so a false return cancels the delete postback.
            if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item))
            {
                if (((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Text == "Delete")
                {
                    string js = "return fnconfirmation('Are you sure to Delete the Vendor')";
                    ((LinkButton)e.Item.Cells[2].FindControl("lnkDelete")).Attributes.Add("onclick", js);
                }
            }
        }

        protected void btnClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Unlocks the identity boxes and clears the objection fields; the ID and suffix
                // text is left in place.
                txtEmpIdNo.Enabled = true;
                txtEMPSuffix.Enabled = true;
                txtObjectionNo.Text = "";
                txtDescription.Text = "";
                btnAddNew.Text = "Add New";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void dgrdObjections_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The page index is set before rebinding so the chosen page is rendered.
            dgrdObjections.CurrentPageIndex = e.NewPageIndex;
            BindDataGrid(txtEmpIdNo.Text, txtEMPSuffix.Text);
        }       
    }
}
