/*
 * Maintains rows keyed by a code, each also holding a DP code, subject, description, a numeric
 * order and two further text fields, through a grid and an entry form. The DP code is assembled
 * from three drop-downs and copied into the form only after a CheckDigit test. The Save button's
 * text chooses between insert and update. Inserts and updates rethrow their exceptions, so
 * btnSave_Click reports them and keeps the typed values. Search filters the business-layer result
 * with a DataView, and paging, saving or deleting reloads the full list.
 */
namespace bravoDor.WebUI.Masters
{
    using bravoDor.BusinessRules;
    using bravoDor.SystemFrameworks;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using bravoDor.WebUI.UserControls;

    public class Refp3 : Page
    {
        private Security sec = new Security();
        private MasterBZ bz = new MasterBZ();
        private DataTable dt = new DataTable();
        protected Button btnCancel;
        protected Button btnsave;
        protected Button btnsearch;
        protected DataGrid dgItems;
        protected DropDownList drpDPCode;
        protected DropDownList drpDPCode1;
        protected DropDownList drpnum;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        protected HtmlForm form1;
        protected Label lblCODE;
        protected Label lblDESC;
        protected Label lblDPCODE;
        protected Label lblFormTitle;
        protected Label lblMessage1;
        protected Label lblOrder;
        protected Label lblRSANO;
        protected Label lblSearch;
        protected Label lblSubDisp;
        protected Label lblSubject1;
        protected StripHeader StripHeader1;
        protected TextBox txtCODE;
        protected TextBox txtDESC;
        protected TextBox txtDPCODE;
        protected TextBox txtORDER;
        protected TextBox txtRSANO;
        protected TextBox txtSUBDISP;
        protected TextBox txtSUBJECT;

        /// <summary>
        /// Fills the first drop-down, the leading part of the DP code, with the MHCODE column from
        /// GetDPCode4P3. The reader is disposed in finally after DataBind has read it.
        /// </summary>
        private void BindBudSub()
        {
            SqlDataReader reader = null;
            new ListItem("--Select--", "");
            try
            {
                reader = this.bz.GetDPCode4P3();
                this.drpDPCode.DataSource = reader;
                this.drpDPCode.DataValueField = "MHCODE";
                this.drpDPCode.DataTextField = "MHCODE";
                this.drpDPCode.DataBind();
            }
            catch (Exception exception)
            {
                // Load failures are rethrown as ApplicationException with only the message, and
                // Page_Load does not catch them.
                throw new ApplicationException(exception.Message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }

        private void Bind2Grid()
        {
            this.dgItems.DataSource = this.bz.refp3Get();
            this.dgItems.DataBind();
        }

        private void BindRefp2()
        {
            SqlDataReader reader = null;
            try
            {
                ListItem item = new ListItem("--Select--", "");
                reader = this.bz.GetCodep3();
                this.drpDPCode1.DataSource = reader;
                this.drpDPCode1.DataValueField = "CODE";
                this.drpDPCode1.DataTextField = "CODE";
                this.drpDPCode1.DataBind();
            }
            catch (Exception exception)
            {
                throw new ApplicationException(exception.Message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }

        /// <summary>
        /// Clears all seven text boxes but not their enabled state. btnCancel and the update path
        /// re-enable the code box themselves.
        /// </summary>
        private void ClearForm()
        {
            this.txtCODE.Text = null;
            this.txtDPCODE.Text = null;
            this.txtRSANO.Text = null;
            this.txtSUBDISP.Text = null;
            this.txtSUBJECT.Text = null;
            this.txtORDER.Text = null;
            this.txtDESC.Text = null;
        }

        private bool doCheckDigit(string DPCode)
        {
            CheckDigit digit = new CheckDigit();
            return digit.DoCheckDigit(DPCode, "P");
        }

        protected void drpnum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The three selections are joined in order, using the same 11 + 3 + 1 character layout
            // that Edit splits back apart.
            string str = this.drpDPCode.SelectedValue.ToString() + this.drpDPCode1.SelectedValue.ToString() + this.drpnum.SelectedValue.ToString();
            if (!this.doCheckDigit(str))
            {
                // An invalid code is not copied into the form. The message gives the digit that
                // ReturnCheckDigit computes for that string.
                this.lblMessage1.Text = "Pl. verify 15digit DP Code, Check digit is :" + this.ReturnCheckDigit(str).ToString();
            }
            else
            {
                this.lblMessage1.Text = "";
                this.txtDPCODE.Text = str;
                // Once valid, the DP code box is disabled and nothing on this page enables it
                // again. Edit and ClearForm still overwrite its text.
                this.txtDPCODE.Enabled = false;
            }
        }

        protected void dgItems_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                string code = ((Label) e.Item.Cells[0].FindControl("dgrdlblCode")).Text;
                // Rows are deleted by code alone. The success alert follows whenever refp3Delete
                // returns without throwing.
                this.bz.refp3Delete(code);
                this.ShowAlert("Deleted Successfully");
                this.Bind2Grid();
                this.btnsave.Text = "Save";
            }
        }

        protected void dgItems_EditCommand1(object source, DataGridCommandEventArgs e)
        {
            // Each field comes from the clicked row's template label. The code box is then
            // disabled so an edit keeps the row's code.
            this.txtCODE.Text = ((Label) e.Item.Cells[0].FindControl("dgrdlblCode")).Text;
            this.txtDPCODE.Text = ((Label) e.Item.Cells[0].FindControl("dgrdlblDPCode")).Text;
            this.txtRSANO.Text = ((Label) e.Item.Cells[0].FindControl("dgrdlblRsaNo")).Text;
            this.txtSUBDISP.Text = ((Label) e.Item.Cells[0].FindControl("dgrdlblSubDisp")).Text;
            this.txtSUBJECT.Text = ((Label) e.Item.Cells[0].FindControl("dgrdlblSubject")).Text;
            this.txtORDER.Text = ((Label) e.Item.Cells[0].FindControl("dgrdlblOrder")).Text;
            this.txtDESC.Text = ((Label) e.Item.Cells[0].FindControl("dgrdlblDesc")).Text;
            this.txtCODE.Enabled = false;
            this.btnsave.Text = "Update";
            // Reselecting the drop-downs needs a DP code of at least 15 characters, split at 0-10,
            // 11-13 and 14, or Substring throws. A part missing from its list yields index -1 and
            // no selection.
            this.drpDPCode.SelectedIndex = this.drpDPCode.Items.IndexOf(this.drpDPCode.Items.FindByText(this.txtDPCODE.Text.Substring(0, 11)));
            this.drpDPCode1.SelectedIndex = this.drpDPCode1.Items.IndexOf(this.drpDPCode1.Items.FindByText(this.txtDPCODE.Text.Substring(11, 3)));
            this.drpnum.SelectedIndex = this.drpnum.Items.IndexOf(this.drpnum.Items.FindByText(this.txtDPCODE.Text.Substring(14, 1)));
        }

        protected void dgItems_PageIndexChanged1(object source, DataGridPageChangedEventArgs e)
        {
            this.dgItems.CurrentPageIndex = e.NewPageIndex;
            this.Bind2Grid();
        }

        private int ReturnCheckDigit(string DPCode)
        {
            CheckDigit digit = new CheckDigit();
            return digit.ReturnCheckDigit(DPCode, "P");
        }

        /// <summary>
        /// Cancel fully returns to insert mode: the fields are cleared, the code box is editable
        /// and the button reads "Save".
        /// </summary>
        protected void btnCancel_Click1(object sender, EventArgs e)
        {
            this.ClearForm();
            this.txtCODE.Enabled = true;
            this.btnsave.Text = "Save";
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (!this.sec.PreventSqlInjection(this.txtCODE.Text + this.txtDPCODE.Text + this.txtRSANO.Text + this.txtSUBDISP.Text + this.txtDESC.Text + this.txtSUBJECT.Text + this.txtORDER.Text))
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = "Enter valid Input";
            }
            else
            {
                this.lblMessage1.Text = null;
                try
                {
                    // The button text is the mode flag and is compared after upper-casing, so the
                    // "SAVE" set after an update still selects insert.
                    if (this.btnsave.Text.ToUpper() == "SAVE")
                    {
                        this.SaveData();
                    }
                    else if (this.btnsave.Text.ToUpper() == "UPDATE")
                    {
                        this.UpdateData();
                        // These two resets run only if UpdateData did not throw. After a failed
                        // update the form stays in Update mode with the code box disabled.
                        this.btnsave.Text = "SAVE";
                        this.txtCODE.Enabled = true;
                    }
                    // Skipped when SaveData or UpdateData rethrows, so the user's input stays in
                    // the form alongside the error.
                    this.ClearForm();
                    this.Bind2Grid();
                }
                catch (Exception exception)
                {
                    // The error label is made visible with the message.
                    this.ErrorLabel1.Visible = true;
                    this.ErrorLabel1.ErrorText = exception.Message;
                }
            }
        }

        protected void btnsearch_Click(object sender, EventArgs e)
        {
            if (!this.sec.PreventSqlInjection(this.txtCODE.Text + this.txtDPCODE.Text + this.txtRSANO.Text + this.txtSUBDISP.Text + this.txtDESC.Text + this.txtSUBJECT.Text + this.txtORDER.Text))
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = "Enter valid Input";
            }
            else
            {
                // Returning to page 0 keeps the index inside the possibly smaller filtered result.
                this.dgItems.CurrentPageIndex = 0;
                SqlDataReader reader = this.bz.GetRefp3(this.txtDPCODE.Text, this.txtDESC.Text);
                DataTable table = new DataTable();
                table.Load(reader);
                DataView view = new DataView(table);
                // A row is kept if either escaped term matches. For example, DP code "12" or
                // description "road" is enough on its own.
                view.RowFilter = "DPCODE like '%" + EscapeLikeValue(this.txtDPCODE.Text) + "%'OR  DESC like '%" + EscapeLikeValue(this.txtDESC.Text) + "%'";
                this.dgItems.DataSource = view;
                this.dgItems.DataBind();
                this.btnsave.Text = "Save";
            }
        }

        /// <summary>
        /// Each [, ], % and * is bracketed so it matches literally in the LIKE pattern, and a
        /// single quote is doubled. For example, "a*b" becomes "a[*]b".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder builder = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '[':
                    case ']':
                    case '%':
                    case '*':
                        builder.Append('[').Append(c).Append(']');
                        break;
                    case '\'':
                        builder.Append("''");
                        break;
                    default:
                        builder.Append(c);
                        break;
                }
            }
            return builder.ToString();
        }

        private void ShowAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot end the alert's string
            // literal. The fixed key "change" means only the first alert per request is
            // registered.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder builder = new StringBuilder();
            builder.Append("<script language='JavaScript'>\n");
            builder.Append("alert('");
            builder.Append(errMessage);
            builder.Append("');");
            builder.Append("\n </script>");
            base.ClientScript.RegisterStartupScript(base.GetType(), "change", builder.ToString());
        }

        public void SaveData()
        {
            try
            {
                // Convert.ToInt32 on the order box throws FormatException when the text is empty
                // or non-numeric. That exception, like any other from the insert, is shown and
                // rethrown.
                if (this.bz.refp3Ins(this.txtCODE.Text, this.txtDPCODE.Text, this.txtRSANO.Text, this.txtSUBDISP.Text, this.txtSUBJECT.Text, Convert.ToInt32(this.txtORDER.Text), this.txtDESC.Text))
                {
                    this.lblMessage1.Text = "Saved Succeessfully";
                }
                else
                {
                    this.lblMessage1.Text = "Saved Failed";
                }
            }
            catch (Exception exception)
            {
                this.ErrorLabel1.ErrorText = exception.Message;
                // Rethrowing lets btnSave_Click make the error visible and skip clearing the form.
                throw;
            }
        }

        public void UpdateData()
        {
            try
            {
                if (this.bz.refp3Upt(this.txtCODE.Text, this.txtDPCODE.Text, this.txtRSANO.Text, this.txtSUBDISP.Text, this.txtSUBJECT.Text, Convert.ToInt32(this.txtORDER.Text), this.txtDESC.Text))
                {
                    this.lblMessage1.Text = "Update Successfully";
                }
                else
                {
                    this.lblMessage1.Text = "Update Failed";
                }
            }
            catch (Exception exception)
            {
                this.ErrorLabel1.ErrorText = exception.Message;
                throw;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The keypress filter runs only in the browser. The server still relies on
            // Convert.ToInt32 in SaveData and UpdateData to reject bad order values.
            this.txtORDER.Attributes.Add("onkeypress", "return numeralsOnly(event)");
            if (!base.Page.IsPostBack)
            {
                // The grid and the first two drop-downs load only on the first visit; later
                // requests rely on view state.
                this.Bind2Grid();
                this.BindBudSub();
                this.BindRefp2();
            }
        }
    }
}
