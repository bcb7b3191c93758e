/*
 * Maintains the refpen records much like the refp4 page. It uses a DataGrid from MasterBZ, text
 * boxes for DP code, subject and description, and a DP code built from three drop-downs and
 * checked with CheckDigit. Rows are identified by a numeric ID read from the grid. Editing or
 * deleting a row stores that ID in Session["ID"], and UpdateData reads it back on the later Save
 * postback. The Save button's text chooses insert or update. A search filters the MasterBZ result
 * in memory with both terms required, and the result is not kept for paging.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;
using System.Data.SqlClient;
using System.Data;
using bravoDor.SystemFrameworks;
using System.Text;

namespace bravoDor.WebUI.Masters
{
    public partial class Refpen : System.Web.UI.Page
    {
        /// <summary>
        /// Set per request only: a new page instance handles each postback, so the value that must
        /// outlive a request travels in Session["ID"].
        /// </summary>
        private int ID;
        Security sec = new Security();
        MasterBZ bz = new MasterBZ();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Bind2Grid();
                // The grid and the two bound drop-downs load only on the first request.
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
                 // MHCODE serves as both value and text, so the value joined in
                 // drpnum_SelectedIndexChanged matches the text searched in dgItems_EditCommand1.
                 sqldaBreak = bz.GetDPCode4Pen();
                drpDPCode.DataSource = sqldaBreak;
                drpDPCode.DataValueField = "MHCODE";
                drpDPCode.DataTextField = "MHCODE";
                drpDPCode.DataBind();
            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception; the original type and stack
                // trace are not kept.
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
                    // An insert sends only the DP code, subject and description; no ID is passed.
                    if (bz.refpenIns(txtDPCODE.Text, txtSUBJECT.Text, txtDESC.Text) == true)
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
            // This runs after the try, so the DP code box is disabled whether the insert
            // succeeded, failed or threw.
            txtDPCODE.Enabled = false;
        }

        public void UpdateData()
        {
            try
            {
                    // Session["ID"] is set by dgItems_EditCommand1 or dgItems_DeleteCommand; if
                    // neither has run in this session, ToString throws and the message goes to
                    // ErrorLabel1.
                    ID = Convert.ToInt32(Session["ID"].ToString());

                    if (bz.refpenUpt(txtDPCODE.Text, txtSUBJECT.Text, txtDESC.Text, ID) == true)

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
            if (sec.PreventSqlInjection(txtDPCODE.Text + txtSUBJECT.Text + txtDESC.Text) != true)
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
            dgItems.DataSource = bz.refpenGet();
            dgItems.DataBind();
        }

        protected void dgItems_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                // Convert.ToInt32 throws if the dgrdlblID label is not numeric; the ID is also
                // written to Session["ID"], where a later update would read it.
                ID = Convert.ToInt32(((Label)e.Item.Cells[0].FindControl("dgrdlblID")).Text);
                Session["ID"] = Convert.ToString(ID);
                string strdgrdlblDPCode = ((Label)e.Item.Cells[0].FindControl("dgrdlblDPCode")).Text;
                // Both the row's DP code and its ID are passed to refpenDelete.
                bz.refpenDelete(strdgrdlblDPCode, ID);
                ShowAlert("Deleted Successfully");
                Bind2Grid();
                btnsave.Text = "Save";
            }
        }

        protected void dgItems_EditCommand1(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // The row ID goes to Session["ID"] because UpdateData runs on a later postback, in a
            // new page instance where the ID field starts at 0.
            ID = Convert.ToInt32(((Label)e.Item.Cells[0].FindControl("dgrdlblID")).Text);
            Session["ID"] = Convert.ToString(ID);
            txtDPCODE.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblDPCode")).Text;
            txtSUBJECT.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblSubject")).Text;
            txtDESC.Text = ((Label)e.Item.Cells[0].FindControl("dgrdlblDesc")).Text;
            // Locking the DP code keeps it as loaded while the button reads "Update".
            txtDPCODE.Enabled = false;
            btnsave.Text = "Update";

            // These splits need a DP code of at least 15 characters, or Substring throws; a part
            // missing from its list gives index -1 and clears that selection.
            drpDPCode.SelectedIndex = drpDPCode.Items.IndexOf(drpDPCode.Items.FindByText(txtDPCODE.Text.Substring(0, 11)));
            drpDPCode1.SelectedIndex = drpDPCode1.Items.IndexOf(drpDPCode1.Items.FindByText(txtDPCODE.Text.Substring(11, 3)));
            drpnum.SelectedIndex = drpnum.Items.IndexOf(drpnum.Items.FindByText(txtDPCODE.Text.Substring(14, 1)));
        }

        protected void dgItems_PageIndexChanged1(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgItems.CurrentPageIndex = e.NewPageIndex;
            // Paging rebinds the full list, so a search result is dropped on page change.
            Bind2Grid();
        }

        private void ShowAlert(string errMessage)
        {
            // Single quotes become double quotes so the message stays inside the single-quoted
            // JavaScript string.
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

        private void ClearForm()
        {
            // Only the text is cleared; txtDPCODE keeps its enabled state.
            txtDPCODE.Text = null;
            txtSUBJECT.Text = null;
            txtDESC.Text = null;
        }

        protected void btncancel_Click1(object sender, EventArgs e)
        {
            ClearForm();
        }
        protected void btnsearch_Click(object sender, EventArgs e)
        {
            if (sec.PreventSqlInjection(txtDPCODE.Text + txtSUBJECT.Text + txtDESC.Text) != true)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Page 0 keeps a shorter result from opening on a page past its end.
            dgItems.CurrentPageIndex = 0;
            SqlDataReader data = bz.GetRefpen(txtDPCODE.Text, txtDESC.Text);
            DataTable newShiftsDataTable = new DataTable();
            // The reader is loaded into a DataTable so a DataView can filter the rows in memory.
            newShiftsDataTable.Load(data);

            DataView dv = new DataView(newShiftsDataTable);
            // The tests are joined with AND, so a row must contain the DP code term in DPCODE and
            // the description term in DESC; with "ab" and "x", only rows matching both remain.
            dv.RowFilter = "DPCODE like '%" + EscapeLikeValue(txtDPCODE.Text) + "%'" + "AND " + " DESC like '%" + EscapeLikeValue(txtDESC.Text) + "%'"; ;

            dgItems.DataSource = dv;
            dgItems.DataBind();
            // A search returns the button to insert mode.
            btnsave.Text = "Save";
        }

       
        /// <summary>
        /// Brackets make [, ], % and * literal in the LIKE pattern, and quotes are doubled; "a*b"
        /// becomes "a[*]b".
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

        #region check digit
        /// <summary>
        /// Both helpers create a new CheckDigit and pass "P"; one tests a code and the other
        /// returns its expected digit.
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
        #endregion

        protected void drpnum_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Joined in list order, this forms the code that dgItems_EditCommand1 later splits at
            // positions 11 and 14.
            string strDPCode = drpDPCode.SelectedValue.ToString() + drpDPCode1.SelectedValue.ToString() + drpnum.SelectedValue.ToString();
            if (!doCheckDigit(strDPCode))
            {
                // On failure the expected check digit is shown and txtDPCODE is left unchanged.
                lblMessage1.Text = "Pl. verify 15digit DP Code, Check digit is :" + ReturnCheckDigit(strDPCode);
                return;
            }
            lblMessage1.Text = "";
            // Only a passing code reaches txtDPCODE, and the box is then locked.
            txtDPCODE.Text = strDPCode;
            txtDPCODE.Enabled = false;

        }
    }
}
