/*
 * Maintains the refp4 records. A DataGrid lists them from MasterBZ, and text boxes hold the code,
 * DP code, subject, description and order of the row being saved, updated or searched. The DP code
 * is assembled from three drop-downs and accepted only after CheckDigit confirms it, and editing a
 * row splits the stored code back into those drop-downs. The Save button's text selects insert or
 * update, and dgItems_EditCommand1 switches it to "Update". A search stores its two terms in
 * ViewState so paging can repeat it, and Bind2Grid removes them to return to the full list.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Text;
using System.Data.OleDb;
namespace bravoDor.WebUI.Masters
{
    public partial class Refp4 : System.Web.UI.Page
    {
        Security sec = new Security();
        MasterBZ bz = new MasterBZ();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Added on every request, so key presses in the order box go through the client-side
            // numeralsOnly.
            txtOrder.Attributes.Add("onkeypress", "return numeralsOnly(event)");
            if (!Page.IsPostBack)
            {
                // The grid and the two bound drop-downs load only on the first request.
                Bind2Grid();
                BindBudSub();
                BindRefp2();
            }
        }

        private void BindBudSub()
        {
            SqlDataReader sqldaBreak = null;
            ListItem lstDefault = new ListItem("--Select--", "");
            try
            {
                // The reader feeds drpDPCode with MHCODE as both value and text, so the value
                // joined in drpnum_SelectedIndexChanged equals the text matched in
                // dgItems_EditCommand1.
                sqldaBreak = bz.GetDPCode4P4();
                drpDPCode.DataSource = sqldaBreak;
                drpDPCode.DataValueField = "MHCODE";
                drpDPCode.DataTextField = "MHCODE";
                drpDPCode.DataBind();
            }
            catch (Exception ex)
            {
                // Only the message is carried into the new ApplicationException; the original
                // exception type and stack trace are not kept.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (sqldaBreak != null)
                {
                    // Disposing in finally closes the reader whether binding succeeded or threw.
                    sqldaBreak.Dispose();
                }
            }
        }

        private void BindRefp2()
        {
            SqlDataReader sqldaBreak = null;
            try
            {
                ListItem lstDefault = new ListItem("--Select--", "");
                // Follows the BindBudSub pattern, filling the middle drop-down from the CODE
                // column.
                sqldaBreak = bz.GetCodep3();
                drpDPCode1.DataSource = sqldaBreak;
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
                if (sqldaBreak != null)
                {
                    sqldaBreak.Dispose();
                }
            }
        }
        public void SaveData()
        {
            try
            {

                // txtCODE must hold an integer; empty or non-numeric text makes Convert.ToInt32
                // throw, and the message lands in ErrorLabel1.
                if (bz.refp4Ins(Convert.ToInt32(txtCODE.Text), txtDPCODE.Text, txtSubject.Text, txtDesc.Text, txtOrder.Text) == true)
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

        public void UpdateData()
        {
            try
            {

                // Unlike SaveData, the code is passed as text; txtCODE is disabled while editing,
                // so it still carries the loaded row's key.
                if (bz.refp4Upt(txtCODE.Text, txtDPCODE.Text, txtSubject.Text, txtDesc.Text,txtOrder.Text) == true)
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
        protected void btnsave_Click(object sender, EventArgs e)
        {
            if (sec.PreventSqlInjection(txtCODE.Text + txtDPCODE.Text + txtDesc.Text + txtOrder.Text + txtSubject.Text) != true)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            lblMessage1.Text = null;
            try
            {

                if (btnsave.Text.ToUpper() == "SAVE")
                {
                    SaveData();
                }
                else if (btnsave.Text.ToUpper() == "UPDATE")
                {
                    UpdateData();
                    // Returns to insert mode after an update attempt, whether it succeeded or not.
                    btnsave.Text = "SAVE";
                }
                // ClearForm also re-enables txtCODE, which editing disabled.
                ClearForm();
                Bind2Grid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        private void Bind2Grid()
        {
            // Dropping the search terms makes later paging walk the full list instead of the last
            // search.
            ViewState.Remove("SearchDP");
            ViewState.Remove("SearchDesc");
            dgItems.DataSource = bz.refp4Get();
            dgItems.DataBind();
        }

        private void ClearForm()
        {
            txtCODE.Text = null;
            txtDPCODE.Text = null;
            txtSubject.Text = null;
            txtDesc.Text = null;
            txtOrder.Text = null;
            txtCODE.Enabled = true;
        }


        protected void dgItems_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                 
                string strdgrdlblID = ((Label)e.Item.Cells[0].FindControl("dgrdlblCode")).Text;
                bz.refp4Delete(strdgrdlblID);
                ShowAlert("Deleted Successfully");
                Bind2Grid();
                btnsave.Text = "Save";
            }
        }

        protected void dgItems_EditCommand1(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
           
            txtCODE.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblCode")).Text;
            txtDPCODE.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblDPCode")).Text;
            txtSubject.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblSubject")).Text;
            txtDesc.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblDesc")).Text;
            txtOrder.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblOrder")).Text;
            // Locking txtCODE keeps the key fixed while the button reads "Update", because
            // UpdateData uses it to find the row.
            txtCODE.Enabled = false;
            btnsave.Text = "Update";


            // The stored 15-digit code is split back into its drop-down parts: 11 characters, then
            // 3, then the final check digit. A code shorter than 15 characters is not split.
            if (txtDPCODE.Text.Length >= 15)
            {
            // FindByText returns null for a part that is not in the list, IndexOf then gives -1,
            // and the selection is cleared; a code whose first 11 characters are not in drpDPCode
            // leaves no selection there.
            drpDPCode.SelectedIndex = drpDPCode.Items.IndexOf(drpDPCode.Items.FindByText(txtDPCODE.Text.Substring(0, 11)));
            drpDPCode1.SelectedIndex = drpDPCode1.Items.IndexOf(drpDPCode1.Items.FindByText(txtDPCODE.Text.Substring(11, 3)));
            drpnum.SelectedIndex = drpnum.Items.IndexOf(drpnum.Items.FindByText(txtDPCODE.Text.Substring(14, 1)));
            }
        }

        protected void dgItems_PageIndexChanged1(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            // SearchDP is set only by btnsearch_Click and removed by Bind2Grid, so a non-null
            // value means the grid is showing a search.
            if (ViewState["SearchDP"] != null)
            {
                // The stored terms are searched again after the new page index is set, so the
                // search result pages instead of the full list.
                BindSearch((string)ViewState["SearchDP"], (string)ViewState["SearchDesc"]);
                return;
            }
            Bind2Grid();
        }

        protected void dgItems_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
        }

        private void ShowAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot end the single-quoted
            // JavaScript string it is placed in.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sbMsg = new StringBuilder();
            sbMsg.Append("<script language='JavaScript'>\n");
            sbMsg.Append("alert('");
            sbMsg.Append(errMessage);
            sbMsg.Append("');");
            sbMsg.Append("\n </script>");
            // Only the first alert registered under this type and "change" key in a request is
            // emitted.
            ClientScript.RegisterStartupScript(this.GetType(), "change", sbMsg.ToString());
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Clears the text boxes and re-enables txtCODE; the button text and drop-down
            // selections are left as they are.
            ClearForm();
        }
        protected void btnsearch_Click(object sender, EventArgs e)
        {


            if (sec.PreventSqlInjection(txtCODE.Text + txtDPCODE.Text + txtDesc.Text + txtOrder.Text + txtSubject.Text) != true)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Starting at page 0 keeps a shorter result from opening on a page past its end.
            dgItems.CurrentPageIndex = 0;
            // Both terms are kept for dgItems_PageIndexChanged1, which repeats the search on each
            // page change.
            ViewState["SearchDP"] = txtDPCODE.Text;
            ViewState["SearchDesc"] = txtDesc.Text;
            BindSearch(txtDPCODE.Text, txtDesc.Text);
                // After a search the button reads "Update", so the next Save click calls
                // UpdateData with whatever the boxes hold.
                btnsave.Text = "Update";
        }

        private void BindSearch(string dpCode, string desc)
        {
            SqlDataReader data = bz.GetRefp4(dpCode, desc);
            DataTable newShiftsDataTable = new DataTable();
            // Loading the reader into a DataTable lets a DataView filter the rows in memory after
            // the MasterBZ query.
            newShiftsDataTable.Load(data);

            DataView dv = new DataView(newShiftsDataTable);
            // The two tests are joined with OR, so a row passes when DPCODE contains dpCode or
            // DESC contains desc; both terms are escaped first.
            dv.RowFilter = "DPCODE like '%" + EscapeLikeValue(dpCode) + "%'" + "OR " + " DESC like '%" + EscapeLikeValue(desc) + "%'";

                dgItems.DataSource = dv;
                dgItems.DataBind();
        }

        /// <summary>
        /// Brackets make [, ], % and * literal in a DataView LIKE pattern, and a doubled quote
        /// keeps the value inside the quoted literal; for example "50%" becomes "50[%]" and
        /// "O'Neil" becomes "O''Neil".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '[':
                    case ']':
                    case '%':
                    case '*':
                        sb.Append('[').Append(c).Append(']');
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Both helpers create a new CheckDigit and pass "P" as its second argument;
        /// drpnum_SelectedIndexChanged uses this one to test a code and ReturnCheckDigit to report
        /// the expected digit.
        /// </summary>
        private bool doCheckDigit(string DPCode)
        {
            CheckDigit chkDigit = new CheckDigit();
            return chkDigit.DoCheckDigit(DPCode, "P");


        }

        private int ReturnCheckDigit(string DPCode)
        {

            CheckDigit chkDigit = new CheckDigit();
            return chkDigit.ReturnCheckDigit(DPCode, "P");

        }

       

        protected void drpnum_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The three selected values are joined in list order, the same 11, 3 and 1 character
            // layout that dgItems_EditCommand1 splits apart.
            string strDPCode = drpDPCode.SelectedValue.ToString() + drpDPCode1.SelectedValue.ToString() + drpnum.SelectedValue.ToString();
            if (!doCheckDigit(strDPCode))
            {
                // On failure the expected check digit is shown and txtDPCODE keeps its previous
                // value.
                lblMessage1.Text = "Pl. verify 15digit DP Code, Check digit is :" + ReturnCheckDigit(strDPCode);
                return;
            }
            lblMessage1.Text = "";
            // Only a code that passes is copied into txtDPCODE, and the box is then locked against
            // hand edits.
            txtDPCODE.Text = strDPCode;
            txtDPCODE.Enabled = false;

        }
    }
}
