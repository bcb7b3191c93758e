/*
 * Edits a budget-check flag for one DO code and DP code pair. A DO code can be typed or picked
 * from cboDrawingOfficer; either way the DP code list is refilled for it and SyncDOCodeAndDOCombo
 * keeps box and list in step. Picking a DP code reads the current flag into chBudgetcheck, and
 * saving writes it as Y or N with the session's userid, then clears the form. Session must hold
 * TOCode and userid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Text;
using System.Data.SqlClient;

namespace bravoDor.WebUI.SuperUser
{
    public partial class SPDefault : System.Web.UI.Page
    {

        CounterBZ counter = new CounterBZ();
        private SystemFrameworks.Security objsec = new SystemFrameworks.Security();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden at the start of each request, so an error shows only on the request that
            // raised it; handlers set it visible again.
            ErrorLabel1.Visible = false;
            if (!Page.IsPostBack)
            {
                BindDDOCodes();
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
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

        }
        #endregion

        private void BindDDOCodes()
        {
            // DO codes for the session's TOCode; the using block disposes the reader once DataBind
            // has copied its rows.
            using (SqlDataReader dr = counter.GetAllDOCodes(Session["TOCode"].ToString()))
            {
                cboDrawingOfficer.DataSource = dr;
                cboDrawingOfficer.DataValueField = "DOCode";
                cboDrawingOfficer.DataTextField = "DODesc";
                cboDrawingOfficer.DataBind();
            }

        }
        private void PopulateDPCode()
        {
            ListItem li = new ListItem("--Select--", "");
            try
            {
                // Reads the text box, not the dropdown; cboDrawingOfficer_SelectedIndexChanged
                // copies the selection into the box first, so both agree.
                cbodpcode.DataSource = counter.FillDPCode(txtDOCode.Text);

                cbodpcode.DataValueField = "DPCode";
                cbodpcode.DataTextField = "DPCode";
                cbodpcode.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The DP list is filled from the text as typed, before SyncDOCodeAndDOCombo
                // upper-cases or clears it.
                Session["gDOCode"] = txtDOCode.Text;
                PopulateDPCode();
                SyncDOCodeAndDOCombo();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        private void SyncDOCodeAndDOCombo()
        {
            lblMessage.Text = "";
            // An empty box takes the dropdown's current value instead.
            if (txtDOCode.Text == "" || txtDOCode.Text == null)
            {
                txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = txtDOCode.Text;
            }
            else
            {
                // Items are matched by value after upper-casing, so a code typed in lower case
                // still finds its item.
                ListItem li = cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
                int find = cboDrawingOfficer.Items.IndexOf(li);
                if (find >= 0)
                {
                    cboDrawingOfficer.SelectedIndex = find;
                }
                else
                {
                    // The typed text is HTML-encoded because it is written into a label; the
                    // selection and the box are then cleared.
                    lblMessage.Text = HttpUtility.HtmlEncode(txtDOCode.Text) + " is not valid.";
                    cboDrawingOfficer.SelectedIndex = -1;
                    txtDOCode.Text = "";
                }
            }
            txtDOCode.Text = txtDOCode.Text.ToUpper();

        }

        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtDOCode.Text = cboDrawingOfficer.SelectedItem.Value.ToString();
            PopulateDPCode();
            SyncDOCodeAndDOCombo();
        }

        protected void cbodpcode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool budgetchk = false;
            // Reads the stored flag for the pair; the button text only mirrors it, since
            // btnSave_Click makes the same update call either way.
            budgetchk = counter.DOBudgetCheck(txtDOCode.Text, cbodpcode.SelectedItem.Text,Session["TOCode"].ToString());
            chBudgetcheck.Checked = budgetchk;
            btnSave.Text = budgetchk ? "Update" : "Save";
        }
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // Only the typed DO code is screened; the DP code comes from the dropdown's items.
            if (!objsec.PreventSqlInjection(txtDOCode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // The checkbox state is stored as Y or N.
                string strBudgetcheck = chBudgetcheck.Checked ? "Y" : "N";
                counter.UpdateDOBudgetCheck(strBudgetcheck, txtDOCode.Text, cbodpcode.SelectedItem.Text,Session["userid"].ToString());
                ClearFields();
                MessageAlert("Record Updated Successfully");
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        private void ClearFields()
        {
            txtDOCode.Text = "";
            // Deselects the DP code; the DP list itself and the checkbox keep their contents.
            cbodpcode.SelectedItem.Selected = false;
            btnSave.Text = "Save";
        }
        private void MessageAlert(string errMessage)
        {
            // Single quotes become double quotes so the message stays inside the single-quoted
            // JavaScript string.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder strB = new StringBuilder();

            strB.Append("<script language='JavaScript'>\n");
            strB.Append("alert('");
            strB.Append(errMessage);
            strB.Append("');");
            strB.Append("\n </script>");
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", strB.ToString());
        }
    }
}
