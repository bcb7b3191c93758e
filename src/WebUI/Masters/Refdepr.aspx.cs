/*
 * Maintains a list of DP-code rows, each with a subject and description, through a grid and an
 * entry form. A DP code is assembled from three drop-downs and copied into the form only when it
 * passes a check-digit test. The first two drop-downs are filled from the business layer on first
 * load. The Save button's text selects insert or update, and the row id for an update travels from
 * the grid to UpdateData through Session["ID"]. Search filters the business-layer result again
 * with a DataView, while paging, saving and deleting reload the unfiltered list.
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

    public class Refdepr : Page
    {
        private MasterBZ bz = new MasterBZ();
        protected Button btnCancel;
        protected Button btnSave;
        protected Button btnSearch;
        protected DataGrid dgItems;
        protected DropDownList drpDPCode;
        protected DropDownList drpDPCode1;
        protected DropDownList drpnum;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;
        protected HtmlForm form1;
        /// <summary>
        /// Holds the row id only for the current request, because page fields do not survive
        /// between requests. Session["ID"] carries the id from Edit or Delete to UpdateData.
        /// </summary>
        private int ID;
        protected Label lblDESC;
        protected Label lblDPCODE;
        protected Label lblFormTitle;
        protected Label lblMessage;
        protected Label lblSearch;
        protected Label lblSUBJECT;
        private Security objsec = new Security();
        protected StripHeader StripHeader1;
        protected TextBox txtDESC;
        protected TextBox txtDPCODE;
        protected TextBox txtSUBJECT;

        /// <summary>
        /// Fills the middle drop-down with the CODE column from the reader. DataBind reads the
        /// reader through before the finally block disposes it.
        /// </summary>
        private void BindBudDet()
        {
            SqlDataReader reader = null;
            try
            {
                ListItem item = new ListItem("--Select--", "");
                reader = this.bz.GetCodep2();
                this.drpDPCode1.DataSource = reader;
                this.drpDPCode1.DataValueField = "CODE";
                this.drpDPCode1.DataTextField = "CODE";
                this.drpDPCode1.DataBind();
            }
            catch (Exception exception)
            {
                // Any load failure is rethrown as ApplicationException carrying only the original
                // message, and Page_Load does not catch it.
                throw new ApplicationException(exception.Message);
            }
            finally
            {
                if (reader != null)
                {
                    // This disposes the reader, not the dropdown control.
                    reader.Dispose();
                }
            }
        }

        private void BindBudSub()
        {
            SqlDataReader reader = null;
            new ListItem("--Select--", "");
            try
            {
                reader = this.bz.GetDPCode4Depr();
                this.drpDPCode.DataSource = reader;
                this.drpDPCode.DataValueField = "MHCODE";
                this.drpDPCode.DataTextField = "MHCODE";
                this.drpDPCode.DataBind();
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

        private void Bind2Grid()
        {
            this.dgItems.DataSource = this.bz.refdeprGet();
            this.dgItems.DataBind();
        }

        private void ClearForm()
        {
            // Only the text is cleared. The DP code box keeps whatever enabled state Edit, the
            // drop-downs or SaveData left it in.
            this.txtDPCODE.Text = null;
            this.txtSUBJECT.Text = null;
            this.txtDESC.Text = null;
        }

        private bool doCheckDigit(string DPCode)
        {
            CheckDigit digit = new CheckDigit();
            return digit.DoCheckDigit(DPCode, "P");
        }

        protected void drpnum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The code is the three selected values joined in order. For example, an 11-character
            // first part, a 3-character middle part and a 1-character last part give the 15
            // characters that Edit later splits.
            string str = this.drpDPCode.SelectedValue.ToString() + this.drpDPCode1.SelectedValue.ToString() + this.drpnum.SelectedValue.ToString();
            if (!this.doCheckDigit(str))
            {
                // On a failed check the code is not copied to the form. The message shows the
                // digit that ReturnCheckDigit computes for the same string.
                this.lblMessage.Text = "Pl. verify 15digit DP Code, Check digit is :" + this.ReturnCheckDigit(str).ToString();
            }
            else
            {
                this.lblMessage.Text = "";
                this.txtDPCODE.Text = str;
                this.txtDPCODE.Enabled = false;
            }
        }

        protected void dgItems_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                this.ID = Convert.ToInt32(((Label) e.Item.Cells[0].FindControl("dgrdlblID")).Text);
                // Delete also writes Session["ID"], which UpdateData reads. The value left there
                // is therefore the last row touched by Edit or Delete.
                this.Session["ID"] = Convert.ToString(this.ID);
                string dP = ((Label) e.Item.Cells[0].FindControl("dgrdlblDPCode")).Text;
                this.bz.refdeprDelete(dP, this.ID);
                this.ShowAlert("Deleted Successfully");
                this.Bind2Grid();
                this.btnSave.Text = "Save";
            }
        }

        protected void dgItems_EditCommand(object source, DataGridCommandEventArgs e)
        {
            this.ID = Convert.ToInt32(((Label) e.Item.Cells[0].FindControl("dgrdlblID")).Text);
            this.Session["ID"] = Convert.ToString(this.ID);
            this.txtDPCODE.Text = ((Label) e.Item.Cells[0].FindControl("dgrdlblDPCode")).Text;
            this.txtSUBJECT.Text = ((Label) e.Item.Cells[0].FindControl("dgrdlblSubject")).Text;
            this.txtDESC.Text = ((Label) e.Item.Cells[0].FindControl("dgrdlblDesc")).Text;
            this.txtDPCODE.Enabled = false;
            this.btnSave.Text = "Update";
            // The drop-downs are reselected by splitting the stored code at characters 0-10, 11-13
            // and 14, so the code must be at least 15 characters or Substring throws. A part that
            // is not found in its list gives index -1, which leaves that list with no selection.
            this.drpDPCode.SelectedIndex = this.drpDPCode.Items.IndexOf(this.drpDPCode.Items.FindByText(this.txtDPCODE.Text.Substring(0, 11)));
            this.drpDPCode1.SelectedIndex = this.drpDPCode1.Items.IndexOf(this.drpDPCode1.Items.FindByText(this.txtDPCODE.Text.Substring(11, 3)));
            this.drpnum.SelectedIndex = this.drpnum.Items.IndexOf(this.drpnum.Items.FindByText(this.txtDPCODE.Text.Substring(14, 1)));
        }

        protected void dgItems_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Paging rebinds through Bind2Grid, so moving to another page shows the full list
            // rather than the last search result.
            this.dgItems.CurrentPageIndex = e.NewPageIndex;
            this.Bind2Grid();
        }

        private int ReturnCheckDigit(string DPCode)
        {
            CheckDigit digit = new CheckDigit();
            return digit.ReturnCheckDigit(DPCode, "P");
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel clears only the three text boxes. The button text and the DP code box's
            // enabled state stay as they were.
            this.ClearForm();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (!this.objsec.PreventSqlInjection(this.txtSUBJECT.Text + this.txtDPCODE.Text + this.txtDESC.Text))
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = "Enter valid Input";
            }
            else
            {
                this.lblMessage.Text = null;
                try
                {
                    // The button text is the mode flag. After an update it is set to "SAVE", which
                    // the case-insensitive test still treats as insert mode.
                    if (this.btnSave.Text.ToUpper() == "SAVE")
                    {
                        this.SaveData();
                    }
                    else if (this.btnSave.Text.ToUpper() == "UPDATE")
                    {
                        this.UpdateData();
                        this.btnSave.Text = "SAVE";
                    }
                    // SaveData and UpdateData catch their own exceptions, so the form is cleared
                    // and the list reloaded even after a failed write.
                    this.ClearForm();
                    this.Bind2Grid();
                }
                catch (Exception exception)
                {
                    this.ErrorLabel1.ErrorText = exception.Message;
                }
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (!this.objsec.PreventSqlInjection(this.txtSUBJECT.Text + this.txtDPCODE.Text + this.txtDESC.Text))
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = "Enter valid Input";
            }
            else
            {
                // Search starts from the first page because the old page index could lie beyond
                // the end of a smaller result.
                this.dgItems.CurrentPageIndex = 0;
                SqlDataReader reader = this.bz.GetRefdepr(this.txtDPCODE.Text, this.txtDESC.Text);
                DataTable table = new DataTable();
                table.Load(reader);
                DataView view = new DataView(table);
                // A row is kept only if it contains both typed strings. For example, DP code "12"
                // with description "road" keeps rows matching both. The typed text is escaped
                // first so it cannot end the quoted pattern.
                view.RowFilter = "DPCODE like '%" + EscapeLikeValue(this.txtDPCODE.Text) + "%'AND  DESC like '%" + EscapeLikeValue(this.txtDESC.Text) + "%'";
                this.dgItems.DataSource = view;
                this.dgItems.DataBind();
                // After a search the button returns to save mode, since no row has been loaded
                // into the form.
                this.btnSave.Text = "Save";
            }
        }

        /// <summary>
        /// Makes a value literal inside a DataView LIKE pattern. Each [, ], % and * is wrapped in
        /// brackets, and a single quote is doubled. For example, "50%" becomes "50[%]" and "it's"
        /// becomes "it''s".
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
                if (this.bz.RefdeprIns(this.txtDPCODE.Text, this.txtSUBJECT.Text, this.txtDESC.Text))
                {
                    this.lblMessage.Text = "Saved Succeessfully";
                }
                else
                {
                    this.lblMessage.Text = "Saved Failed";
                }
            }
            catch (Exception exception)
            {
                this.ErrorLabel1.ErrorText = exception.Message;
            }
            // Runs after the try whether or not the insert succeeded, leaving the DP code box
            // disabled. The caller then clears the text.
            this.txtDPCODE.Enabled = false;
        }

        public void UpdateData()
        {
            try
            {
                // Session["ID"] must have been set by Edit or Delete. If it is missing, ToString
                // on null throws, and the catch below shows the message.
                this.ID = Convert.ToInt32(this.Session["ID"].ToString());
                if (this.bz.refdeprUpt(this.txtDPCODE.Text, this.txtSUBJECT.Text, this.txtDESC.Text, this.ID))
                {
                    this.lblMessage.Text = "Update Successfully";
                }
                else
                {
                    this.lblMessage.Text = "Update Failed";
                }
            }
            catch (Exception exception)
            {
                this.ErrorLabel1.ErrorText = exception.Message;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                this.Bind2Grid();
                this.BindBudSub();
                this.BindBudDet();
            }
        }
    }
}
