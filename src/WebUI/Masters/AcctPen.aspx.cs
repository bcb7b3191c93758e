/*
 * Lists, adds, updates and deletes records keyed by CCODE and DPCODE: the grid shows them, the
 * form saves or updates one, and a grid row can be loaded into the form or deleted. The
 * 15-character DP code is assembled from three dropdowns and must pass a check digit before it
 * reaches the form. The text of btnsave is the form's mode, "Save" or "Update": row edit and
 * search switch it to Update, and a finished update or a delete switches it back. After each save
 * or update the form is cleared and the grid is rebound from the full list.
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
using bravoDor.BusinessRules.ReportClass;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Masters
{
    public partial class AcctPen : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer object used for the grid's list and search, the insert, update and
        /// delete, and the two DP-code dropdown lists.
        /// </summary>
        MasterBZ bz = new MasterBZ();
        DataTable dt = new DataTable();
        /// <summary>
        /// Supplies PreventSqlInjection, which screens the five text fields before save and search.
        /// </summary>
        private SystemFrameworks.Security objsec = new SystemFrameworks.Security();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Dropdowns and grid are bound only on the first request; postbacks do not rebind
            // them, so the user's selections survive.
            if (!Page.IsPostBack)
            {
                Bind2Grid();
                BindBudSub();
                BindRefp2();
            }
        }
        /// <summary>
        /// Fills drpDPCode with MHCODE values, the first 11 characters of a DP code as
        /// dgItems_EditCommand1 splits it. The reader is disposed in finally after DataBind has
        /// copied its rows; any failure is rethrown as ApplicationException carrying only the
        /// message.
        /// </summary>
        private void BindBudSub()
        {
            SqlDataReader dr = null;
            ListItem li = new ListItem("--Select--", "");

            try
            {
                dr = bz.GetDPCode1();
                drpDPCode.DataSource = dr;
                drpDPCode.DataValueField = "MHCODE";
                drpDPCode.DataTextField = "MHCODE";
                drpDPCode.DataBind();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }

        }

        /// <summary>
        /// Fills drpDPCode1 with CODE values, the three characters at positions 11 to 13 of a DP
        /// code, with the same reader disposal and error wrapping as BindBudSub.
        /// </summary>
        private void BindRefp2()
        {
            SqlDataReader dr = null;
            ListItem li = new ListItem("--Select--", "");

            try
            {
                dr = bz.GetCodep3();
                drpDPCode1.DataSource = dr;
                drpDPCode1.DataValueField = "CODE";
                drpDPCode1.DataTextField = "CODE";
                drpDPCode1.DataBind();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }

        }



        /// <summary>
        /// Inserts the form's five fields and reports the boolean outcome in lblMessage1.
        /// Exceptions end here in ErrorLabel1, so btnSave_Click still clears the form and rebinds
        /// the grid after a failed insert.
        /// </summary>
        public void SaveData()
        {
            try
            {
                if (bz.AcctpenIns1(txtCCODE.Text, txtDPCODE.Text, txtDESC.Text, txtFild.Text, txtSubject.Text))
                {
                    lblMessage1.Text = "Saved Succeessfully";
                }
                else
                {
                    lblMessage1.Text = "Saved Failed";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        /// <summary>
        /// Same pattern as SaveData but updates; txtCCODE is disabled while editing, so the CCODE
        /// sent is the one loaded from the grid row.
        /// </summary>
        public void UpdateData()
        {
            try
            {
                if (bz.AcctpenUpt(txtCCODE.Text, txtDPCODE.Text, txtDESC.Text, txtFild.Text, txtSubject.Text))
                {
                    lblMessage1.Text = "Update Successfully";
                }
                else
                {
                    lblMessage1.Text = "Update Failed";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        /// <summary>
        /// Binds the full unfiltered list; paging, delete and save all come back here, so a search
        /// result does not survive them.
        /// </summary>
        private void Bind2Grid()
        {
            dgItems.DataSource = bz.AcctpenGet();
            dgItems.DataBind();
        }

        /// <summary>
        /// Re-enables txtCCODE, which dgItems_EditCommand1 disables for editing.
        /// </summary>
        private void ClearForm()
        {
            txtCCODE.Text = null;
            txtDPCODE.Text = null;
            txtDESC.Text = null;
            txtFild.Text = null;
            txtSubject.Text = null;
            txtCCODE.Enabled = true;
        }

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // All five fields are joined and screened as one string; on failure the handler stops
            // before any save or update.
            if (!objsec.PreventSqlInjection(txtCCODE.Text + txtDPCODE.Text + txtDESC.Text + txtFild.Text + txtSubject.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage1.Text = null;
            try
            {
                // Comparing upper-cased lets the "Update" and "Save" texts set elsewhere match;
                // any other text matches neither branch and only clears and rebinds.
                if (btnsave.Text.ToUpper() == "SAVE")
                {

                    SaveData();
                }
                else if (btnsave.Text.ToUpper() == "UPDATE")
                {
                    UpdateData();
                    // A finished update returns the form to insert mode.
                    btnsave.Text = "SAVE";
                }


                ClearForm();
                Bind2Grid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = ex.Message;
            }
        }


        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            ClearForm();
        }



        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (!objsec.PreventSqlInjection(txtCCODE.Text + txtDPCODE.Text + txtDESC.Text + txtFild.Text + txtSubject.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Back to the first page, so the filtered rows are not looked for at a page index they
            // may not reach.
            dgItems.CurrentPageIndex = 0;
            SqlDataReader reader = bz.GetAcctpen(txtDPCODE.Text, txtDESC.Text);
            DataTable table = new DataTable();
            // The reader is loaded into a DataTable because a DataView needs a table to filter.
            table.Load(reader);
            DataView view = new DataView(table);

            // Keeps rows whose DPCODE or DESC contains the typed text. Single quotes are doubled
            // for the filter literal, so a'b is sent as a''b; an empty box gives '%%', which
            // matches any non-null value.
            view.RowFilter = "DPCODE like '%" + txtDPCODE.Text.Replace("'", "''") + "%'OR  DESC like '%" + txtDESC.Text.Replace("'", "''") + "%'";
            dgItems.DataSource = view;

            dgItems.DataBind();
            // Switches to update mode, so the next save updates rather than inserts.
            btnsave.Text = "Update";





        }



        protected void dgItems_PageIndexChanged1(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            // Rebinds from the full list, so a search result shown before is replaced on paging.
            Bind2Grid();
        }

        protected void dgItems_EditCommand1(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Copies the row's five label values into the form for editing.
            txtCCODE.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblCCode")).Text;
            txtDPCODE.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblDPCode")).Text;
            txtDESC.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblDesc")).Text;
            txtFild.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblFild")).Text;
            txtSubject.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblSubject")).Text;

            // CCODE, with DPCODE, identifies the record (as in the delete below), so it is locked
            // while editing; ClearForm unlocks it.
            txtCCODE.Enabled = false;

            btnsave.Text = "Update";
            // Splits the 15-character DP code back into the dropdowns: characters 0-10 for
            // drpDPCode, 11-13 for drpDPCode1, 14 for drpnum. When no item matches, FindByText
            // gives null, IndexOf gives -1 and the list has no selection; a code shorter than 15
            // characters makes Substring throw.
            drpDPCode.SelectedIndex = drpDPCode.Items.IndexOf(drpDPCode.Items.FindByText(txtDPCODE.Text.Substring(0, 11)));
            drpDPCode1.SelectedIndex = drpDPCode1.Items.IndexOf(drpDPCode1.Items.FindByText(txtDPCODE.Text.Substring(11, 3)));
            drpnum.SelectedIndex = drpnum.Items.IndexOf(drpnum.Items.FindByText(txtDPCODE.Text.Substring(14, 1)));

        }

        protected void dgItems_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                string strCCode = ((Label)e.Item.Cells[0].FindControl("dgrdlblCCode")).Text;
                string strDPCode = ((Label)e.Item.Cells[0].FindControl("dgrdlblDPCode")).Text;
                bz.AcctpenDelete(strCCode,strDPCode);
                // Items.Count still holds the rows shown before the delete: if the deleted row was
                // alone on a later page, that page disappears on rebind, so the index steps back
                // one, e.g. from 2 to 1.
                if (dgItems.Items.Count == 1 && dgItems.CurrentPageIndex > 0)
                    dgItems.CurrentPageIndex = dgItems.CurrentPageIndex - 1;
                ShowAlert("Deleted Successfully");
                Bind2Grid();
                // Back to insert mode.
                btnsave.Text = "Save";

            }

        }

        private void ShowAlert(string errMessage)
        {
            // The message goes inside a single-quoted JavaScript string, so single quotes become
            // double quotes to keep the literal closed; the fixed key "change" lets only one such
            // alert register per request.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder strB = new System.Text.StringBuilder();

            strB.Append("<script language='JavaScript'>\n");
            strB.Append("alert('");
            strB.Append(errMessage);
            strB.Append("');");
            strB.Append("\n </script>");
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", strB.ToString());
        }

        /// <summary>
        /// True when the code passes CheckDigit; both helpers pass "P" as its second argument.
        /// </summary>
        private bool doCheckDigit(string DPCode)
        {
            CheckDigit objNewDP = new CheckDigit();
            return objNewDP.DoCheckDigit(DPCode, "P");
        }

        /// <summary>
        /// Gives the check digit CheckDigit expects for the code, shown in the error message.
        /// </summary>
        private int ReturnCheckDigit(string DPCode)
        {
            CheckDigit objNewDP = new CheckDigit();
            return objNewDP.ReturnCheckDigit(DPCode, "P");
        }


        protected void drpnum_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // Joins the three selections into the 11-, 3- and 1-character parts of a DP code;
            // SelectedValue is empty while a list has no selection.
            string dpcode = drpDPCode.SelectedValue.ToString() + drpDPCode1.SelectedValue.ToString() + drpnum.SelectedValue.ToString();

            if (!doCheckDigit(dpcode))
            {
                // A failed check leaves the form untouched and shows the digit the check expects.
                lblMessage1.Text = "Pl. verify 15digit DP Code, Check digit is :" + ReturnCheckDigit(dpcode).ToString();



                return;
            }

            lblMessage1.Text = ""; ;
            // Only a code that passed the check reaches txtDPCODE, which is then locked so it
            // changes only through the dropdowns.
            txtDPCODE.Text = dpcode;
            txtDPCODE.Enabled = false;







        }
    }
}
